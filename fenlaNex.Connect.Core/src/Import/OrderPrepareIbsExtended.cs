using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Core.Import
{
    /// <summary>
    /// Both extra properties are created with the object and have no setter, so callers fill them
    /// instead of replacing them.
    /// </summary>
    public class OrderPrepareIbsExtended : OrderPrepare
    {
        public Dictionary<string, string> IbsRelevantFields { get; } = new Dictionary<string, string>();
        public OrderPrepareHospitalOrder HospitalOrder { get; } = new OrderPrepareHospitalOrder();
    }

    public class OrderPrepareHospitalOrder
    {
        /// <summary>
        /// Die Aufnahmenummer/Patientennummer (auch als Behandlungsfallnummer bezeichnet)
        /// </summary>
        public string PatientNumber { get; set; }

        public string VisitNumber { get; set; }

        /// <summary>
        /// Eindeutige Patienten-ID 
        /// - Der Wert wird exakt so von KIS ausgespielt.
        /// - Der "wichteste Wert", der sich auch nie ändert (!) bzw. der, der durch die XML
        ///   geflogen kommt, wenn wir es ihnen ankreuzen, muss aber in die fenlaNex-DB an dieser
        ///   Stelle geschrieben werden.
        /// </summary>
        public string KisIdent { get; set; }
    }
}
