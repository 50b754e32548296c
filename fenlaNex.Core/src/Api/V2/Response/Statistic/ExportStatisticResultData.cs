using System;

namespace fenlaNex.Core.Api.V2.Response.Statistic
{
    /// <summary>
    /// Statistik-Daten.
    /// </summary>
    public class ExportStatisticResultData
    {
        /// <summary>
        /// Angeforderte Leistung.
        /// </summary>
        public ExportStatisticResultDataRequest Request { get; set; }

        /// <summary>
        /// Absender.
        /// </summary>
        public ExportStatisticResultDataSender Sender { get; set; }

        /// <summary>
        /// Auftrag.
        /// </summary>
        public ExportStatisticResultDataOrder Order { get; set; }
    }

    /// <summary>
    /// Auftragsdetails.
    /// </summary>
    public class ExportStatisticResultDataOrder
    {
        /// <summary>
        /// Id des Auftrags.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Datum des Auftrags.
        /// </summary>
        public DateTime? OrderCreated { get; set; }
    }

    /// <summary>
    /// Leistungsformular.
    /// </summary>
    public class ExportStatisticResultDataForm
    {
        /// <summary>
        /// Name des Leistungsformuilars.
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Angeforderte Leistung.
    /// </summary>
    public class ExportStatisticResultDataRequest
    {
        /// <summary>
        /// Einsendernummer.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// Name der Leistung.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Leistungsformular.
        /// </summary>
        public ExportStatisticResultDataForm Form { get; set; }
    }
}

namespace fenlaNex.Core.Api.V2.Response.Statistic
{
    /// <summary>
    /// Absender.
    /// </summary>
    public class ExportStatisticResultDataSender
    {
    }
}
