using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response.Result
{
    /// <summary>
    /// Ergebnisbestätigung exportieren.
    /// </summary>
    public class ExportResultConfirmationsResponse
    {
        /// <summary>
        /// Zusätzliche Geräteinformationen.
        /// </summary>
        public class Device
        {
            /// <summary>
            /// Gerätename.
            /// </summary>
            public string DeviceName { get; set; }

            /// <summary>
            /// Gerätemodel.
            /// </summary>
            public string Model { get; set; }
        }

        /// <summary>
        /// Ergebnis-Element.
        /// </summary>
        public class Result
        {
            /// <summary>
            /// Datum an dem das Ergebnis bestätigt wurde.
            /// </summary>
            public DateTime? ConfirmationDate { get; set; }

            /// <summary>
            /// Benutzer der das Ergebnis bestätigt hat.
            /// </summary>
            public User ConfirmedByUser { get; set; }

            /// <summary>
            /// Gerätedaten.
            /// </summary>
            public Device ConfirmedOnDevice { get; set; }

            /// <summary>
            /// Einheitliche Laboratorienummer des Ergebnisses.
            /// </summary>
            public string LabIdent { get; set; }

            /// <summary>
            /// Laborauftragsnummer des Ergebnisses.
            /// </summary>
            public string LabNo { get; set; }

            /// <summary>
            /// Datum an dem das Origianlergebnis bestätigt wurde.
            /// </summary>
            public DateTime? ReportDate { get; set; }

            /// <summary>
            /// Id des Ergebnisses.
            /// </summary>
            public int ResultId { get; set; }

            /// <summary>
            /// Detaildaten des Absenders.
            /// </summary>
            public SenderInfo Sender { get; set; }
        }

        /// <summary>
        /// Detaildaten des Absenders.
        /// </summary>
        public class SenderInfo
        {
            /// <summary>
            /// Betriebsstättennummer.
            /// </summary>
            public string BSNR { get; set; }

            /// <summary>
            /// Einsendernummer.
            /// </summary>
            public string CustomerNo { get; set; }

            /// <summary>
            /// Praxisname des Einsenders.
            /// </summary>
            public string Fullname { get; set; }
        }

        /// <summary>
        /// Daten des bestätigenden Benutzers.
        /// </summary>
        public class User
        {
            /// <summary>
            /// EMail-Adresse des Benutzers.
            /// </summary>
            public string Email { get; set; }

            /// <summary>
            /// Name des Benutzers.
            /// </summary>
            public string Fullname { get; set; }

            /// <summary>
            /// Benutzername des Benutzers.
            /// </summary>
            public string Username { get; set; }
        }

        /// <summary>
        /// Liste der bestätigten Ergebnisse.
        /// </summary>
        public IList<Result> ConfirmedResults;
    }
}
