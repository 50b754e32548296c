using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common;
using fenlaNex.Core.Common.Order;
using fenlaNex.Core.Service.V1.Common;
using fenlaNex.Core.Service.V1.Localization;

namespace fenlaNex.Core.Service.V1.Sender
{
    /// <summary>
    /// Antwort auf Get-Anfrage, falls der Sender gefunden wurde.
    /// </summary>
    public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
    {
        /// <summary>
        /// Statuscode der Antwort.
        /// </summary>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Statusbezeichnung der Antwort.
        /// </summary>
        public string StatusDescription { get; set; }

        /// <summary>
        /// Angefragter Sender.
        /// </summary>
        public SenderInfo Sender { get; set; }

        /// <summary>
        /// Sender-Informationen.
        /// </summary>
        public class SenderInfo
        {
            /// <summary>
            /// Datenbank-Key.
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// Titel.
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// Vorname.
            /// </summary>
            public string Firstname { get; set; }

            /// <summary>
            /// Nachname
            /// </summary>
            public string Lastname { get; set; }

            /// <summary>
            /// Kompletter Name.
            /// </summary>
            public string Fullname
            {
                // This is computed on every read and has no setter. Newtonsoft writes it out but
                // does not read it back.
                get
                {
                    // Trims spaces and commas at both ends, so a missing name part leaves no stray
                    // separator. For example, a null Firstname with Lastname "Meyer" gives
                    // "Meyer", and "Anna" with "Meyer," gives "Anna Meyer". Title is not included.
                    return (Firstname + " " + Lastname).Trim(' ', ',');
                }
            }

            /// <summary>
            /// Zugehörige Praxis
            /// </summary>
            public SiteInfo Site { get; set; }

            /// <summary>
            /// Freifeld
            /// </summary>
            public string SpecialField { get; set; }

            /// <summary>
            /// Kundennummer.
            /// </summary>
            public string CustomerNo { get; set; }

            /// <summary>
            /// Kontaktinformationen.
            /// </summary>
            public ContactInfo Contact { get; set; }

            /// <summary>
            /// KBV Kundenprüfziffer.
            /// </summary>
            public string KbvChecksum { get; set; }

            /// <summary>
            /// Auftragseingabe-Informationen.
            /// </summary>
            public OrderEntryInfo OrderEntry { get; set; }

            /// <summary>
            /// Id des Labors, unter welchem der Sender verfügbar ist.
            /// </summary>
            public int LaboratoryId { get; set; }

            /// <summary>
            /// Notiz
            /// </summary>
            public string Note { get; set; }

            /// <summary>
            /// Erstellungsdatum.
            /// </summary>
            public DateTime CreatedOn { get; set; }

            /// <summary>
            /// Zulässige Regionalisierung
            /// </summary>
            [Obsolete("[AB 2016-09-23] Die Information sollte nicht nach außen getragen werden, sondern im Service genutzt werden um die Listen entsprechend zu filtern.")]
            public IEnumerable<int> AllowedLocalizations { get; set; }

            /// <summary>
            /// Personenstatus
            /// </summary>
            public PersonStatus? PersonStatus { get; set; }

            /// <summary>
            /// Wunschtermin bei freier Auftragserfassung setzen
            /// </summary>
            public bool SetTakingDateOnOrderApprove { get; set; }

            /// <summary>
            /// Kooperierendes Labor für Kassenleistungen.
            /// </summary>
            public bool HealthInsuranceCollaborativeLaboratory { get; set; }

		    /// <summary>
			/// Kooperierendes Labor für Privatleistungen.
			/// </summary>
			public bool PrivateCollaborativeLaboratory { get; set; }

            /// <summary>
            /// PVS-Freigabe vorhanden.
            /// </summary>
            public bool HasPvsApproval { get; set; }

            /// <summary>
            /// IGeL-Leistungen im Privatlabor
            /// </summary>
            public bool WouldLikeToIgelInPrivateLg { get; set; }

			/// <summary>
			/// Letzte Ergebnisse bei pathologischen Werten anzeigen.
			/// </summary>
			public bool ShowPathoValuesLastResult { get; set; }

			/// <summary>
			/// Verwendet digitale Vorlagen
			/// </summary>
			public bool UsesDigitalPatterns { get; set; }

		    /// <summary>
		    /// Darf Etiketten ohne Aufträge drucken
		    /// </summary>
		    public bool AllowPrintAdditionalLabels { get; set; }

		    /// <summary>
		    /// Darf Kostenvoranschlag bei der Auftragserfassung drucken
		    /// </summary>
		    public bool AllowPrintCostEstimate { get; set; }

		    /// <summary>
		    /// Auftrag bleibt nach dem Vorabdruck geöffnet
		    /// </summary>
		    public bool KeepOpenAfterPreprint { get; set; }

            /// <summary>
            /// Anzahl der Kostenvoranschlagsdrucke
            /// </summary>
            public int? CostEstimateCount { get; set; } = 1;

		    /// <summary>
		    /// Dokumente können vor dem Verbuchen gedruckt werden
		    /// </summary>
		    public bool AllowPrintDocumentsBeforeFinalized { get; set; }

		    /// <summary>
		    /// Etiketten können vor dem Verbuchen gedruckt werden
		    /// </summary>
		    public bool AllowPrintLabelsBeforeFinalized { get; set; }

			/// <summary>
			/// Rufnummer nicht aus Sender ziehen
			/// </summary>
			public bool DisableAutofillPhone { get; set; } = false;

			/// <summary>
			/// Faxnummer nicht aus Sender ziehen
			/// </summary>
			public bool DisableAutofillFax { get; set; } = false;

			/// <summary>
			/// Mehrere Faxnummern erlauben
			/// </summary>
			public bool AllowMultipleFaxNumbers { get; set; }

			/// <summary>
			/// Flag für manuelle PIN-Vergabe im Webclient
			/// </summary>
			public bool UsesManualRetrievalCode { get; set; }

            /// <summary>
			/// Datenbank-Id des kooperierenden Laboratoriums.
			/// </summary>
			public int? CollaborativeLaboratoryId { get; set; }

			/// <summary>
			/// Bearbeitungsart
			/// </summary>
			public OrderEntryMaskVersion OrderEntryMaskVersion { get; set; }

			/// <summary>
			/// Flag für die neue Mehrmandantenauftragseingabe
			/// </summary>
			public bool UseNewMultipleOrderEntryMask { get; set; }

			/// <summary>
			/// Flag welches bestimmt, ob die auftragslose Erfassung angezeigt wird.
			/// </summary>
			public bool UsesDashboardForm { get; set; }

			/// <summary>
			/// Flag welches bestimmt, ob die Auftragserfassung angezeigt wird.
			/// </summary>
			public bool UsesOrderEntry { get; set; }

			/// <summary>
			/// Mandant
			/// </summary>
			public int ClientId { get; set; }

			/// <summary>
			/// Sortierung der auftragslosen Erfassung
			/// </summary>
			public int DashboardFormOrder { get; set; }

			/// <summary>
			/// Arbeitsweise
			/// </summary>
			public bool IsWorkingPreanalytically { get; set; }

			/// <summary>
			/// Flag welches bestimmt, ob im Arbeitsbereich in der Auftragserfassung der Hinweis eines bestehenden Auftrags angezeigt wird.
			/// </summary>
			public bool ShowHintForExistingOrder { get; set; }

			/// <summary>
			/// Flag welches bestimmt, ob im Arbeitsbereich in der Auftragserfassung die Patientenangaben angezeigt werden.
			/// </summary>
			public bool UsesPatientInformation { get; set; }

			/// <summary>
			/// Flag welches bestimmt, ob bei einer Auftragserfassung die Patienten-PIN gedruckt wird
			/// </summary>
			public bool AllowPrintRetrievalCode { get; set; }

			/// <summary>
			/// Flag welches bestimmt, ob bei der Verbuchung auch die automatischen Exportergebnisse verbucht werden sollen.
			/// </summary>
			public bool IncludeDataExportWithPreprint { get; set; }

            /// <summary>
			/// Flag welches bestimmt, ob bei der Auftragserfassung zwingend eine Diagnose angegeben werden muss
			/// </summary>
			public bool DiagnosisRequired { get; set; }

            /// <summary>
            /// Datenbank Key des KBV-Verbands
            /// </summary>
            public int? KbvOkvId { get; set; }

            /// <summary>
            /// Flag welches bestimmt, ob nur Anforderungen der letzten Aufträge beim Webclient angezeigt werden.
            /// </summary>
            public bool GetOnlyRequestsFromRecentOrder { get; set; }

            /// <summary>
            /// Flag welches bestimmt, ob der Sender ein Krankenhaus ist.
            /// </summary>
            public bool IsHospitalSender { get; set; }
        }

        /// <summary>
        /// Stellt die Praxisinformation dar.
        /// </summary>
        public class SiteInfo
        {
            /// <summary>
            /// BSNR des Senders.
            /// </summary>
            public string BSNR { get; set; }

            /// <summary>
            /// Praxis-Name.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Adressdaten
            /// </summary>
            public AddressInfo Address { get; set; }
        }

        /// <summary>
        /// Stellt die Adressinformation dar.
        /// </summary>
        public class AddressInfo
        {
            /// <summary>
            /// Straße.
            /// </summary>
            public string Street { get; set; }

            /// <summary>
            /// Ländercode.
            /// </summary>
            public string CountryCode { get; set; }

            /// <summary>
            /// PLZ.
            /// </summary>
            public string Zip { get; set; }

            /// <summary>
            /// Ort.
            /// </summary>
            public string City { get; set; }

            /// <summary>
            /// Adresszusatz.
            /// </summary>
            public string AddressSupplement { get; set; }
        }

        /// <summary>
        /// Stellt die Kontaktinformationen dar.
        /// </summary>
        public class ContactInfo
        {
            /// <summary>
            /// E-Mail.
            /// </summary>
            public string Email { get; set; }

            /// <summary>
            /// Telefon.
            /// </summary>
            public string Phone { get; set; }

            /// <summary>
            /// Mobil.
            /// </summary>
            public string Mobile { get; set; }

            /// <summary>
            /// Fax.
            /// </summary>
            public string Fax { get; set; }

            /// <summary>
            /// weitere Faxnummern
            /// </summary>
            public IList<FaxNumbersInfo> FaxNumbers { get; set; }
        }

        /// <summary>
        /// Stellt die Auftragseingabe-Informationen dar.
        /// </summary>
        public class OrderEntryInfo
        {
            /// <summary>
            /// Anzahl der Etiketten die beim drucken erzeugt werden soll.
            /// </summary>
            public int OrderLabelCount { get; set; }

            /// <summary>
            /// Nummernkreis
            /// </summary>
            public NumberRangeInfo NumberRange { get; set; }

            /// <summary>
            /// Auftragsnummer-Erstellungsart
            /// </summary>
            public OrderNumberAllocationType OrderNumberAllocationType { get; set; }

            /// <summary>
            /// Zuletzt vergebene Auftragsnummer
            /// </summary>
            public long? LastOrderNumber { get; set; }
        }

        /// <summary>
        /// Id is nullable, so a number range may be absent from the data.
        /// </summary>
        public class NumberRangeInfo
        {
            /// <summary>
            /// Id des Nummernkreisbereiches
            /// </summary>
            public int? Id { get; set; }

            public string Part { get; set; }
        }

		/// <summary>
		/// Weitere Faxnummer mit Beschreibung
		/// </summary>
		public class FaxNumbersInfo
		{
			public string Fax { get; set; }

			public string Description { get; set; }
		}

        /// <summary>
        /// Informationen über das Laboratorium
        /// </summary>
        public class LaboratoryInfo
        {
            /// <summary>
            /// Laboratoriumsname
            /// </summary>
            public string LaboratoryName { get; set; }
        }

        /// <summary>
        /// Gibt den Zustand der Operation an.
        /// </summary>
        public enum StatusCode
        {
            /// <summary>
            /// Success is 0 and also the default, so an unset Status reads as Success. The Sender
            /// property is only filled when the status is Success.
            /// </summary>
            Success,
            /// <summary>
            /// Value 1. Add new codes after this one so that existing numbers stay the same.
            /// </summary>
            SenderNotFound
        }
    } // class
} // namespace
