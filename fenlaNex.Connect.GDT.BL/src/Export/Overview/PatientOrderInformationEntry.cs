using System.Collections.Generic;

namespace fenlaNex.Connect.GDT.BL.Export.Overview
{
    /// <summary>
    /// One order number with the requests it contains; the number can be set later, while the
    /// request list is created once and only filled.
    /// </summary>
    public class PatientOrderInformationEntry
    {
        /// <summary>
        /// Gibt die Anforderungsnummer des Patienten der Anforderungen an.
        /// </summary>
        public string OrderNumber { get; set; }

        /// <summary>
        /// Gibt die Liste der enthaltenen Anforderungen an.
        /// </summary>
        public IList<string> Requests { get; private set; }

        /// <summary>
        /// Initialisiert eine Instanz der Klasse.
        /// </summary>
        public PatientOrderInformationEntry()
        {
            // Created here so callers can add to Requests at once without a null check.
            this.Requests = new List<string>();
        }
    }
}
