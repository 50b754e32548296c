using System;
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Order;

namespace fenlaNex.Core.Api.V2.Request.Order.Prepare
{
    /// <summary>
    /// Informationen über den Auftrag.
    /// </summary>
    public class OrderPrepareOrder
    {
        /// <summary>
        /// Lebenslange Arztnummer (LANR).
        /// </summary>
        public string Lanr { get; set; }
        
        /// <summary>
        /// Betriebsstättennummer (BSNR).
        /// </summary>
        public string Bsnr { get; set; }
        
        /// <summary>
        /// Information über eine bestehende Schwangerschaft.
        /// </summary>
        public OrderPreparePregnancyInformation Pregnancy { get; set; }
        
        /// <summary>
        /// Diagnoseinformation.
        /// </summary>
        public IList<string> Diagnosis { get; private set; }

        /// <summary>
        /// ICD-Code.
        /// </summary>
        public IList<string> Icd10Codes { get; private set; }

        /// <summary>
        /// bisherige Ergebnisse und Medikamente.
        /// </summary>
        public IList<string> ResultAndMedication { get; private set; }

        /// <summary>
        /// Sonstige Angaben.
        /// </summary>
        public IList<string> Orders { get; private set; }
        
        /// <summary>
        /// Ausschlussziffer.
        /// </summary>
        public string ExclusionNumber { get; set; }
        
        /// <summary>
        /// Unfallpatient.
        /// </summary>
        public bool Accident { get; set; }
        
        /// <summary>
        /// Infektion.
        /// </summary>
        public bool Infection { get; set; }
        
        /// <summary>
        /// Eilauftrag.
        /// </summary>
        public bool Hurried { get; set; }
        
        /// <summary>
        /// Minderberechtigung.
        /// </summary>
        public bool ReducedEntitlement { get; set; }
        
        /// <summary>
        /// Kennzeichen §116b SGB V.
        /// </summary>
        public bool Sgb116b { get; set; }
        
        /// <summary>
        /// Kennzeichen §14 SGB.
        /// </summary>
        public bool Sgb14 { get; set; }
        
        /// <summary>
        /// SER-Kennzeichen.
        /// </summary>
        public bool SER { get; set; }
        
        /// <summary>
        /// Datum der Probenentnahme.
        /// </summary>
        public DateTime? TakingDateTime { get; set; }
        
        /// <summary>
        /// Informationen über den Kostenträger.
        /// </summary>
        public OrderPrepareInsurance Insurance { get; set; }

        /// <summary>
        /// Set in the constructor, so it is never null after construction unless assigned null
        /// later.
        /// </summary>
        public OrderPrepareInvoiceRecipient InvoiceRecipient { get; set; }

        /// <summary>
        /// Status des Auftrags.
        /// </summary>
        public OrderPrepareState State { get; set; }

        /// <summary>
        /// Behandlungsart.
        /// </summary>
        public OrderPrepareTreatmentType TreatmentType { get; set; }
     
        /// <summary>
        /// DMP (Disease Management Program) Kennung.
        /// </summary>
        public DmpIdentifier DmpIdentifier { get; set; }
        
        /// <summary>
        /// Sonderpersonengruppe.
        /// </summary>
        public SpecialPersonGroup SpecialPersonGroup { get; set; }
        
        /// <summary>
        /// Körpergewicht des Patienten.
        /// </summary>
        public string PatientWeight { get; set; }
        
        /// <summary>
        /// Datum der Patientengewichtsmessung
        /// </summary>
        public DateTime? PatientWeightMeasureDate { get; set; }

        /// <summary>
        /// Körpergröße des Patienten.
        /// </summary>
        public string PatientHeight { get; set; }
        
        /// <summary>
        /// Datum der Patientenlängenmessung.
        /// </summary>
        public DateTime? PatientHeightMeasureDate { get; set; }

        /// <summary>
        /// Telefonnummer.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Fax number, next to PhoneNumber.
        /// </summary>
        public string FaxNumber { get; set; }

        /// <summary>
        /// Diverse Kommentare/Bemerkungen.
        /// </summary>
        public IList<string> Comments { get; private set; }

        /// <summary>
        /// Erster Tag des letzten Zyklus.
        /// </summary>
        public DateTime? FirstDayOfLastCycle { get; set; }

        /// <summary>
        /// Abrechnung durch.
        /// </summary>
        public BillingBy BillingBy { get; set; }

        /// <summary>
        /// Zusätzlicher Empfänger.
        /// </summary>
        public string AdditionalRecipient { get; set; }

        /// <summary>
        /// Liste der eingenommenen Medikamente.
        /// </summary>
        public List<string> MedicationIntakeAtTimeOfSampling { get; protected set; } = new List<string>();

        /// <summary>
        /// Erstveranlasser des Auftrags (wird zur Überweisung auf andere Ärzte
        /// benutzt).
        /// </summary>
        public OrderPrepareFirstInducer FirstInducer { get; set; } = new OrderPrepareFirstInducer();
        
        /// <summary>
        /// Gebührenordnung des Auftrags.
        /// </summary>
        public FeeRegulationsCompatibility FeeRegulations { get; set; } = FeeRegulationsCompatibility.Unknown;
        
        /// <summary>
        /// Liste der Single-Requests die erforderlich sind.
        /// </summary>
        public List<OrderPrepareOrderRequest> OrderRequests { get; set; } = new List<OrderPrepareOrderRequest>();

        /// <summary>
        /// Liste der zusätzlichen Felder.
        /// </summary>
        public List<OrderPrepareAdditionalFields> AdditionalFields { get; set; } = new List<OrderPrepareAdditionalFields>();

        /// <summary>
        /// Creates every nested object and list up front so callers can add to them without null
        /// checks. Diagnosis, Icd10Codes, ResultAndMedication, Orders and Comments have private
        /// setters, so these lists are only created here. Callers fill them by adding items; they
        /// cannot swap them out.
        /// </summary>
        public OrderPrepareOrder()
        {
            // Pregnancy, Insurance and InvoiceRecipient keep public setters, so a caller or
            // deserializer can still replace them with null.
            Pregnancy = new OrderPreparePregnancyInformation();
            Insurance = new OrderPrepareInsurance();
            InvoiceRecipient = new OrderPrepareInvoiceRecipient();
            // Without this the list properties would stay null, because their setters are private
            // and no initializer is declared.
            Diagnosis = new List<string>();
            Icd10Codes = new List<string>();
            ResultAndMedication = new List<string>();
            Orders = new List<string>();
            Comments = new List<string>();
        }
    }
}
