namespace fenlaNex.Web {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ".resx"-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
    public partial class Resources {
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie den Auftragsdaten-Eintrag entfernen? ähnelt.
        /// </summary>
        public static string DoYouWantToRemoveTheOrderSubItem {
            get {
                return ResourceManager.GetString("DoYouWantToRemoveTheOrderSubItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie diese Kombination entfernen? ähnelt.
        /// </summary>
        public static string DoYouWantToRemoveThisCombination {
            get {
                return ResourceManager.GetString("DoYouWantToRemoveThisCombination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie Änderungen an Filter &quot;{0}&quot; speichern? ähnelt.
        /// </summary>
        public static string DoYouWantToSaveChangesToFilterX {
            get {
                return ResourceManager.GetString("DoYouWantToSaveChangesToFilterX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie einen komplexen Leistungsdatensatz auswählen? ähnelt.
        /// </summary>
        public static string DoYouWantToSelectAComplexService {
            get {
                return ResourceManager.GetString("DoYouWantToSelectAComplexService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die gefiltert von _MAX_-Einträge ähnelt.
        /// </summary>
        public static string DT_FilteredFromNTotalRecords {
            get {
                return ResourceManager.GetString("DT_FilteredFromNTotalRecords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeige Seite _PAGE_ von _PAGES_ ähnelt.
        /// </summary>
        public static string DT_ShowingPageNofN {
            get {
                return ResourceManager.GetString("DT_ShowingPageNofN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftragsnummer existiert bereits ähnelt.
        /// </summary>
        public static string DublicateOrderNumber {
            get {
                return ResourceManager.GetString("DublicateOrderNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Formular duplizieren ähnelt.
        /// </summary>
        public static string DuplicateForm {
            get {
                return ResourceManager.GetString("DuplicateForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Duplikatskennungen ähnelt.
        /// </summary>
        public static string DuplicateIdents {
            get {
                return ResourceManager.GetString("DuplicateIdents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dauer ähnelt.
        /// </summary>
        public static string Duration {
            get {
                return ResourceManager.GetString("Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Während des Stammdatenimports wurden am {0,date} folgende Änderungen vorgenommen: ähnelt.
        /// </summary>
        public static string DuringCoreDataImportOnDateTheFollowingChangesWereMade {
            get {
                return ResourceManager.GetString("DuringCoreDataImportOnDateTheFollowingChangesWereMade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamisch/gruppiert ähnelt.
        /// </summary>
        public static string DynamicGroupedLabeling {
            get {
                return ResourceManager.GetString("DynamicGroupedLabeling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dynamisch/Einzeln ähnelt.
        /// </summary>
        public static string DynamicSingleLabeling {
            get {
                return ResourceManager.GetString("DynamicSingleLabeling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EBM ähnelt.
        /// </summary>
        public static string EBM {
            get {
                return ResourceManager.GetString("EBM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EBM-Katalog ähnelt.
        /// </summary>
        public static string EbmCatalog {
            get {
                return ResourceManager.GetString("EbmCatalog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EBM-Daten ähnelt.
        /// </summary>
        public static string EbmData {
            get {
                return ResourceManager.GetString("EbmData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der EBM-Datensatz kann nicht gelöscht werden, da er von anderen Datensätzen verwendet wird ähnelt.
        /// </summary>
        public static string EbmDeleteError {
            get {
                return ResourceManager.GetString("EbmDeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zugelassene EBM-Leistungen ähnelt.
        /// </summary>
        public static string EbmFeeNumbers {
            get {
                return ResourceManager.GetString("EbmFeeNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EBM-Nummer ähnelt.
        /// </summary>
        public static string EbmNumber {
            get {
                return ResourceManager.GetString("EbmNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EBM-Parameter ähnelt.
        /// </summary>
        public static string EbmParameter {
            get {
                return ResourceManager.GetString("EbmParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anm. {0}: im selben Fachgebiet ähnelt.
        /// </summary>
        public static string EbmReferenceArea_Exception1 {
            get {
                return ResourceManager.GetString("EbmReferenceArea_Exception1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die in 2 Kalenderjahren ähnelt.
        /// </summary>
        public static string EbmReferenceArea_In2CalendarYears {
            get {
                return ResourceManager.GetString("EbmReferenceArea_In2CalendarYears", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im nenn Kalenderjahr ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InCalendarYear {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InCalendarYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Krankheitsfall ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InCaseOfIllness {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InCaseOfIllness", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Fall einer Reproduktion ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InCaseOfReproduction {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InCaseOfReproduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Behandlungsfall ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InCaseOfTreatment {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InCaseOfTreatment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Zykluskrankheit ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InCycleCase {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InCycleCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Fall einer ärztlichen Gruppe ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InDoctorGroupCase {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InDoctorGroupCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Fall der Ärzte ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InDoctorsCase {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InDoctorsCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die in derselben Sitzung ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InSameSession {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InSameSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die im Behandlungsfall für dasselbe Zielvolumen ähnelt.
        /// </summary>
        public static string EbmReferenceArea_InTreatmentCaseForSameTargetVolume {
            get {
                return ResourceManager.GetString("EbmReferenceArea_InTreatmentCaseForSameTargetVolume", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. 21 Tage nach Erbringung der Leistung nach Abschnitt 3.12 ähnelt.
        /// </summary>
        public static string EbmReferenceArea_Max21DaysAfterProvisionOfServiceOfSection312 {
            get {
                return ResourceManager.GetString("EbmReferenceArea_Max21DaysAfterProvisionOfServiceOfSection312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. 3 Tage nach Erbringung der Leistung nach Abschnitt 3.12 ähnelt.
        /// </summary>
        public static string EbmReferenceArea_Max3DaysAfterProvisionOfServiceOfSection312 {
            get {
                return ResourceManager.GetString("EbmReferenceArea_Max3DaysAfterProvisionOfServiceOfSection312", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Max. 3 Tage nach Erbringung der Leistung nach Abschnitt 3.6.2 ähnelt.
        /// </summary>
        public static string EbmReferenceArea_Max3DaysAfterProvisionOfServiceOfSection362 {
            get {
                return ResourceManager.GetString("EbmReferenceArea_Max3DaysAfterProvisionOfServiceOfSection362", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Am Behandlungstag ähnelt.
        /// </summary>
        public static string EbmReferenceArea_OnTreatmentDay {
            get {
                return ResourceManager.GetString("EbmReferenceArea_OnTreatmentDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pro Kalenderwoche ähnelt.
        /// </summary>
        public static string EbmReferenceArea_PerCalendarWeek {
            get {
                return ResourceManager.GetString("EbmReferenceArea_PerCalendarWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die pro Anmeldeform ähnelt.
        /// </summary>
        public static string EbmReferenceArea_PerForm {
            get {
                return ResourceManager.GetString("EbmReferenceArea_PerForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die pro Bedienung ähnelt.
        /// </summary>
        public static string EbmReferenceArea_PerService {
            get {
                return ResourceManager.GetString("EbmReferenceArea_PerService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die pro Episode des Kalendervierteljahres ähnelt.
        /// </summary>
        public static string EbmReferenceArea_PerTreatmentCasePerQuarter {
            get {
                return ResourceManager.GetString("EbmReferenceArea_PerTreatmentCasePerQuarter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pro Behandlungszyklus ähnelt.
        /// </summary>
        public static string EbmReferenceArea_PerTreatmentWeek {
            get {
                return ResourceManager.GetString("EbmReferenceArea_PerTreatmentWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiten ähnelt.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Auftrag konnte nicht abgeschlossen werden, da im System kein unbearbeiteter Referenzauftrag vorhanden ist. ähnelt.
        /// </summary>
        public static string EditableNoPendingDraft {
            get {
                return ResourceManager.GetString("EditableNoPendingDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tier bearbeiten ähnelt.
        /// </summary>
        public static string EditAnimal {
            get {
                return ResourceManager.GetString("EditAnimal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vertragsärztliche Vereinigung bearbeiten ähnelt.
        /// </summary>
        public static string EditAssociationOfStatutoryHealthInsurancePhysicians {
            get {
                return ResourceManager.GetString("EditAssociationOfStatutoryHealthInsurancePhysicians", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absender bearbeiten ähnelt.
        /// </summary>
        public static string EditClient {
            get {
                return ResourceManager.GetString("EditClient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kolaboratives Labor bearbeiten ähnelt.
        /// </summary>
        public static string EditCollaborativeLaboratory {
            get {
                return ResourceManager.GetString("EditCollaborativeLaboratory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art der Sammelrechnung bearbeiten ähnelt.
        /// </summary>
        public static string EditCollectiveInvoiceType {
            get {
                return ResourceManager.GetString("EditCollectiveInvoiceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komplexe Leistung bearbeiten ähnelt.
        /// </summary>
        public static string EditComplexService {
            get {
                return ResourceManager.GetString("EditComplexService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kontakt bearbeiten ähnelt.
        /// </summary>
        public static string EditContact {
            get {
                return ResourceManager.GetString("EditContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Probenbehälter bearbeiten ähnelt.
        /// </summary>
        public static string EditContainer {
            get {
                return ResourceManager.GetString("EditContainer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Probenbehälter {0} bearbeiten ähnelt.
        /// </summary>
        public static string EditContainerX {
            get {
                return ResourceManager.GetString("EditContainerX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stammdaten bearbeiten ähnelt.
        /// </summary>
        public static string EditCustomerBase {
            get {
                return ResourceManager.GetString("EditCustomerBase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisgerät bearbeiten ähnelt.
        /// </summary>
        public static string EditDatabox {
            get {
                return ResourceManager.GetString("EditDatabox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Arzt bearbeiten ähnelt.
        /// </summary>
        public static string EditDoctor {
            get {
                return ResourceManager.GetString("EditDoctor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dokument bearbeiten ähnelt.
        /// </summary>
        public static string EditDocument {
            get {
                return ResourceManager.GetString("EditDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FAQ bearbeiten ähnelt.
        /// </summary>
        public static string EditFaq {
            get {
                return ResourceManager.GetString("EditFaq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filter bearbeiten ähnelt.
        /// </summary>
        public static string EditFilter {
            get {
                return ResourceManager.GetString("EditFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldeform bearbeiten ähnelt.
        /// </summary>
        public static string EditForm {
            get {
                return ResourceManager.GetString("EditForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldeformular - Block bearbeiten ähnelt.
        /// </summary>
        public static string EditFormBlock {
            get {
                return ResourceManager.GetString("EditFormBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Globale Warngrenzen bearbeiten ähnelt.
        /// </summary>
        public static string EditGlobalWarningLimits {
            get {
                return ResourceManager.GetString("EditGlobalWarningLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die HzV-Vertrag bearbeiten ähnelt.
        /// </summary>
        public static string EditHzvContract {
            get {
                return ResourceManager.GetString("EditHzvContract", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ICD-10-GM-Code bearbeiten ähnelt.
        /// </summary>
        public static string EditICDCode {
            get {
                return ResourceManager.GetString("EditICDCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Krankenkassenverband bearbeiten ähnelt.
        /// </summary>
        public static string EditInsuranceAssociation {
            get {
                return ResourceManager.GetString("EditInsuranceAssociation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Probenbegleitschein bearbeiten ähnelt.
        /// </summary>
        public static string EditInterlaboratoryForm {
            get {
                return ResourceManager.GetString("EditInterlaboratoryForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Labor bearbeiten ähnelt.
        /// </summary>
        public static string EditLaboratory {
            get {
                return ResourceManager.GetString("EditLaboratory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nummernkreis für Folgeaufrag bearbeiten ähnelt.
        /// </summary>
        public static string EditLaboratoryNumberRange {
            get {
                return ResourceManager.GetString("EditLaboratoryNumberRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laboranforderung bearbeiten ähnelt.
        /// </summary>
        public static string EditLaboratoryRequest {
            get {
                return ResourceManager.GetString("EditLaboratoryRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laboranforderung {0} bearbeiten ähnelt.
        /// </summary>
        public static string EditLaboratoryRequestX {
            get {
                return ResourceManager.GetString("EditLaboratoryRequestX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lokalisierung bearbeiten ähnelt.
        /// </summary>
        public static string EditLocalization {
            get {
                return ResourceManager.GetString("EditLocalization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lokalisierung {0} bearbeiten ähnelt.
        /// </summary>
        public static string EditLocalizationX {
            get {
                return ResourceManager.GetString("EditLocalizationX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Werbetext bearbeiten ähnelt.
        /// </summary>
        public static string EditMaterial {
            get {
                return ResourceManager.GetString("EditMaterial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Werbetext {0} bearbeiten ähnelt.
        /// </summary>
        public static string EditMaterialX {
            get {
                return ResourceManager.GetString("EditMaterialX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitungsmodus aktiviert ähnelt.
        /// </summary>
        public static string EditModeEnabled {
            get {
                return ResourceManager.GetString("EditModeEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anwenderdaten bearbeiten ähnelt.
        /// </summary>
        public static string EditMyDatabox {
            get {
                return ResourceManager.GetString("EditMyDatabox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuigkeiten bearbeiten ähnelt.
        /// </summary>
        public static string EditNews {
            get {
                return ResourceManager.GetString("EditNews", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Referenzbereich bearbeiten ähnelt.
        /// </summary>
        public static string EditNormalRange {
            get {
                return ResourceManager.GetString("EditNormalRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nummernkreis bearbeiten ähnelt.
        /// </summary>
        public static string EditNumberRange {
            get {
                return ResourceManager.GetString("EditNumberRange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellung bearbeiten ähnelt.
        /// </summary>
        public static string EditOption {
            get {
                return ResourceManager.GetString("EditOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeiter ähnelt.
        /// </summary>
        public static string Editor {
            get {
                return ResourceManager.GetString("Editor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftrag bearbeiten ähnelt.
        /// </summary>
        public static string EditOrder {
            get {
                return ResourceManager.GetString("EditOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorlage bearbeiten ähnelt.
        /// </summary>
        public static string EditOrderTemplate {
            get {
                return ResourceManager.GetString("EditOrderTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die FK-Felder Editor ähnelt.
        /// </summary>
        public static string EditOwnField {
            get {
                return ResourceManager.GetString("EditOwnField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Patient bearbeiten ähnelt.
        /// </summary>
        public static string EditPatient {
            get {
                return ResourceManager.GetString("EditPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Präparat bearbeiten ähnelt.
        /// </summary>
        public static string EditPreparation {
            get {
                return ResourceManager.GetString("EditPreparation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Präparate-Kategorie bearbeiten ähnelt.
        /// </summary>
        public static string EditPreparationCategory {
            get {
                return ResourceManager.GetString("EditPreparationCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil bearbeiten ähnelt.
        /// </summary>
        public static string EditProfile {
            get {
                return ResourceManager.GetString("EditProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Profil wurde angepasst ähnelt.
        /// </summary>
        public static string EditProfileSuccessful {
            get {
                return ResourceManager.GetString("EditProfileSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anforderungsverzeichnis bearbeiten ähnelt.
        /// </summary>
        public static string EditRequestDirectory {
            get {
                return ResourceManager.GetString("EditRequestDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anforderungsverzeichnis {0} bearbeiten ähnelt.
        /// </summary>
        public static string EditRequestDirectoryX {
            get {
                return ResourceManager.GetString("EditRequestDirectoryX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laborprofilanforderung bearbeiten ähnelt.
        /// </summary>
        public static string EditRequestProfile {
            get {
                return ResourceManager.GetString("EditRequestProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anfragen des kolaborativen Labors bearbeiten ähnelt.
        /// </summary>
        public static string EditRequestsOfTheCollaborativeLaboratory {
            get {
                return ResourceManager.GetString("EditRequestsOfTheCollaborativeLaboratory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regeln für den Abrechnungsart bearbeiten ähnelt.
        /// </summary>
        public static string EditRulesForSettlementTypes {
            get {
                return ResourceManager.GetString("EditRulesForSettlementTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regeln für den Abrechnungstyp bearbeiten - Fehler während der Validierung: ähnelt.
        /// </summary>
        public static string EditRulesForSettlementTypesValidationError {
            get {
                return ResourceManager.GetString("EditRulesForSettlementTypesValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einsender bearbeiten ähnelt.
        /// </summary>
        public static string EditSender {
            get {
                return ResourceManager.GetString("EditSender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serie bearbeiten ähnelt.
        /// </summary>
        public static string EditSeries {
            get {
                return ResourceManager.GetString("EditSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standortniederlassung bearbeiten ähnelt.
        /// </summary>
        public static string EditServiceLocation {
            get {
                return ResourceManager.GetString("EditServiceLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abrechnungsart bearbeiten ähnelt.
        /// </summary>
        public static string EditType {
            get {
                return ResourceManager.GetString("EditType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenzierter Benutzer bearbeiten ähnelt.
        /// </summary>
        public static string EditUser {
            get {
                return ResourceManager.GetString("EditUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzergruppe bearbeiten ähnelt.
        /// </summary>
        public static string EditUserGroup {
            get {
                return ResourceManager.GetString("EditUserGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gültigkeit bearbeiten ähnelt.
        /// </summary>
        public static string EditValidity {
            get {
                return ResourceManager.GetString("EditValidity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Warngrenze der Typen bearbeiten ähnelt.
        /// </summary>
        public static string EditWarningLimitOfTypes {
            get {
                return ResourceManager.GetString("EditWarningLimitOfTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gültigkeitsdatum ähnelt.
        /// </summary>
        public static string EffectiveDate {
            get {
                return ResourceManager.GetString("EffectiveDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EGO ähnelt.
        /// </summary>
        public static string EGO {
            get {
                return ResourceManager.GetString("EGO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ELV ähnelt.
        /// </summary>
        public static string ElvFile {
            get {
                return ResourceManager.GetString("ElvFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ELV-Suche ähnelt.
        /// </summary>
        public static string ELVSearch {
            get {
                return ResourceManager.GetString("ELVSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail aussenden ähnelt.
        /// </summary>
        public static string EMail {
            get {
                return ResourceManager.GetString("EMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Adresse für ausgehende Nachrichten ähnelt.
        /// </summary>
        public static string EmailAddressForOutgoingMessages {
            get {
                return ResourceManager.GetString("EmailAddressForOutgoingMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail des Systemadministrators ähnelt.
        /// </summary>
        public static string EmailAddressOfSystemAdministrator {
            get {
                return ResourceManager.GetString("EmailAddressOfSystemAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Adresse ähnelt.
        /// </summary>
        public static string EmailAdress {
            get {
                return ResourceManager.GetString("EmailAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail kann aufgrund einer ungültigen E-Mail-Adresse nicht gesendet werden ähnelt.
        /// </summary>
        public static string EmailCouldNotBeSentDueToAnIncorrectEmail {
            get {
                return ResourceManager.GetString("EmailCouldNotBeSentDueToAnIncorrectEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail für Laboranfragen ähnelt.
        /// </summary>
        public static string EMailForLaboratoryInquiries {
            get {
                return ResourceManager.GetString("EMailForLaboratoryInquiries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail wurde versendet. Bitte überprüfen sie ihr Posteingang ähnelt.
        /// </summary>
        public static string EmailHasBeenSentPleaseCheckYourInboxNow {
            get {
                return ResourceManager.GetString("EmailHasBeenSentPleaseCheckYourInboxNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die E-Mail-Adresse ist ungültig ähnelt.
        /// </summary>
        public static string EMailInvalid {
            get {
                return ResourceManager.GetString("EMailInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absender ähnelt.
        /// </summary>
        public static string EmailSender {
            get {
                return ResourceManager.GetString("EmailSender", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Betreff ähnelt.
        /// </summary>
        public static string EmailSubject {
            get {
                return ResourceManager.GetString("EmailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Zugangsdaten zur Web-Oberfläche wurden an {0} versendet ähnelt.
        /// </summary>
        public static string EmailUsernameToUserWasSend {
            get {
                return ResourceManager.GetString("EmailUsernameToUserWasSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dringlichkeit ähnelt.
        /// </summary>
        public static string Emergency {
            get {
                return ResourceManager.GetString("Emergency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dringlichkeit/eilig ähnelt.
        /// </summary>
        public static string EmergencyOrHurried {
            get {
                return ResourceManager.GetString("EmergencyOrHurried", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eilergebnis ähnelt.
        /// </summary>
        public static string EmergencyResults {
            get {
                return ResourceManager.GetString("EmergencyResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leer ähnelt.
        /// </summary>
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leere Blöcke vorhanden ähnelt.
        /// </summary>
        public static string EmptyBlocksPresent {
            get {
                return ResourceManager.GetString("EmptyBlocksPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die {0} ist ein leerer Block und wird daher nicht in den Ausdruck aufgenommen. Überprüfen Sie die Parameter des Blocks. ähnelt.
        /// </summary>
        public static string EmptyCustomFormBlockMessage {
            get {
                return ResourceManager.GetString("EmptyCustomFormBlockMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wähle eine Zuordnung ähnelt.
        /// </summary>
        public static string EmptyOption {
            get {
                return ResourceManager.GetString("EmptyOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivieren ähnelt.
        /// </summary>
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wähle eine Zuordnung ähnelt.
        /// </summary>
        public static string EnableCustomColumns {
            get {
                return ResourceManager.GetString("EnableCustomColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bearbeitungsmodus aktivieren ähnelt.
        /// </summary>
        public static string EnableEditMode {
            get {
                return ResourceManager.GetString("EnableEditMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zwei-Faktor-Authentifizierung ähnelt.
        /// </summary>
        public static string EnableTwoFactorAuthentication {
            get {
                return ResourceManager.GetString("EnableTwoFactorAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kodierung ähnelt.
        /// </summary>
        public static string Encoding {
            get {
                return ResourceManager.GetString("Encoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tour beenden ähnelt.
        /// </summary>
        public static string EndTour {
            get {
                return ResourceManager.GetString("EndTour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie ein vierstelliges Jahr ein ähnelt.
        /// </summary>
        public static string EnterAfourDigitYear {
            get {
                return ResourceManager.GetString("EnterAfourDigitYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie eine Analyt-Kennung oder einen Namen ein ähnelt.
        /// </summary>
        public static string EnterAnAnalytIdentOrNameToAddAnAnalyt {
            get {
                return ResourceManager.GetString("EnterAnAnalytIdentOrNameToAddAnAnalyt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie einen Profilnamen ein ähnelt.
        /// </summary>
        public static string EnterAProfilename {
            get {
                return ResourceManager.GetString("EnterAProfilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Namen des neuen Profils ein ähnelt.
        /// </summary>
        public static string EnterNewProfileName {
            get {
                return ResourceManager.GetString("EnterNewProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Wiederherstellungscode hier ein ähnelt.
        /// </summary>
        public static string EnterRetrievalCodeHere {
            get {
                return ResourceManager.GetString("EnterRetrievalCodeHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Code von Ihrer Zwei-Faktor-Authentifizierungsmethode eingeben ähnelt.
        /// </summary>
        public static string EnterTheCodeFromYourTwoFactorAuthenticationMethod {
            get {
                return ResourceManager.GetString("EnterTheCodeFromYourTwoFactorAuthenticationMethod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Name einer neuen Laborabteilung ein ähnelt.
        /// </summary>
        public static string EnterTheNameOfANewLaboratorySection {
            get {
                return ResourceManager.GetString("EnterTheNameOfANewLaboratorySection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Name des neuen Formulars ein ähnelt.
        /// </summary>
        public static string EnterTheNameOfTheNewForm {
            get {
                return ResourceManager.GetString("EnterTheNameOfTheNewForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Namen des neuen Formulars Block ein ähnelt.
        /// </summary>
        public static string EnterTheNameOfTheNewFormBlock {
            get {
                return ResourceManager.GetString("EnterTheNameOfTheNewFormBlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Namen des neuen Laborprofils ein ähnelt.
        /// </summary>
        public static string EnterTheNameOfTheNewLaboratoryProfile {
            get {
                return ResourceManager.GetString("EnterTheNameOfTheNewLaboratoryProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie den Namen des neuen Labortests ein ähnelt.
        /// </summary>
        public static string EnterTheNameOfTheNewLaboratoryTest {
            get {
                return ResourceManager.GetString("EnterTheNameOfTheNewLaboratoryTest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie die Profilkennung ein ähnelt.
        /// </summary>
        public static string EnterTheProfileIdent {
            get {
                return ResourceManager.GetString("EnterTheProfileIdent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie die Labortestkennung ein ähnelt.
        /// </summary>
        public static string EnterTheTestIdent {
            get {
                return ResourceManager.GetString("EnterTheTestIdent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie Ihre E-Mail-Adresse ein, um Anweisungen zu erhalten ähnelt.
        /// </summary>
        public static string EnterYourEmailToReceiveInstructions {
            get {
                return ResourceManager.GetString("EnterYourEmailToReceiveInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geben Sie Ihr Passwort ein ähnelt.
        /// </summary>
        public static string EnterYourPassword {
            get {
                return ResourceManager.GetString("EnterYourPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einträge ähnelt.
        /// </summary>
        public static string Entries {
            get {
                return ResourceManager.GetString("Entries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingabebezeichnung ähnelt.
        /// </summary>
        public static string EntryDesignation {
            get {
                return ResourceManager.GetString("EntryDesignation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftragsdaten ähnelt.
        /// </summary>
        public static string EntryPoint_Order_OrderData {
            get {
                return ResourceManager.GetString("EntryPoint_Order_OrderData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Patientendaten ähnelt.
        /// </summary>
        public static string EntryPoint_Order_PatientData {
            get {
                return ResourceManager.GetString("EntryPoint_Order_PatientData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auftrag ähnelt.
        /// </summary>
        public static string EntryPoint_Orders_HeaderPartial {
            get {
                return ResourceManager.GetString("EntryPoint_Orders_HeaderPartial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Validierungsfehler in Gruppe ähnelt.
        /// </summary>
        public static string EnumerableMaxLengthValidationError {
            get {
                return ResourceManager.GetString("EnumerableMaxLengthValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Produktiv ähnelt.
        /// </summary>
        public static string EnvironmentState_Productive {
            get {
                return ResourceManager.GetString("EnvironmentState-Productive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testumgebung ähnelt.
        /// </summary>
        public static string EnvironmentState_Test {
            get {
                return ResourceManager.GetString("EnvironmentState-Test", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie ein Dokument aus ähnelt.
        /// </summary>
        public static string error_PleaseSelectADocument {
            get {
                return ResourceManager.GetString("error_PleaseSelectADocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie einen Untersuchungstyp aus ähnelt.
        /// </summary>
        public static string error_PleaseSelectAnInvestigationType {
            get {
                return ResourceManager.GetString("error_PleaseSelectAnInvestigationType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Genehmigen des Entwurfs ist ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string ErrorApprovingDraft {
            get {
                return ResourceManager.GetString("ErrorApprovingDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindestens ein Einsender hat nicht eine gültige Faxnummer ähnelt.
        /// </summary>
        public static string ErrorAtLeastOneEntryDoesNotHaveAValidFaxNumber {
            get {
                return ResourceManager.GetString("ErrorAtLeastOneEntryDoesNotHaveAValidFaxNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mindestens ein Einsender hat keine Faxnummer ähnelt.
        /// </summary>
        public static string ErrorAtLeastOneEntryHasNoFaxNumber {
            get {
                return ResourceManager.GetString("ErrorAtLeastOneEntryHasNoFaxNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültige Anzahl von Spalten - die Zahl muss größer als Null ähnelt.
        /// </summary>
        public static string ErrorColumnCountLargerThanNull {
            get {
                return ResourceManager.GetString("ErrorColumnCountLargerThanNull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Verwerfen des Entwurfs ist ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string ErrorDiscardingDraft {
            get {
                return ResourceManager.GetString("ErrorDiscardingDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string Errored {
            get {
                return ResourceManager.GetString("Errored", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler - Es wurden bereits Laboraufträge zu diesem Auftrag erstellt ähnelt.
        /// </summary>
        public static string ErrorLaboratoryOrdersAlreadyCreated {
            get {
                return ResourceManager.GetString("ErrorLaboratoryOrdersAlreadyCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler ähnelt.
        /// </summary>
        public static string ErrorMessage {
            get {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leider wird keine Anmeldeformularh. Ihr Zugriff wurde auf Formulare beschränkt, die diesem Profil zugeordnet sind. Bitte kontaktieren Sie Ihren Administrator. ähnelt.
        /// </summary>
        public static string ErrorNoFormsInProfile {
            get {
                return ResourceManager.GetString("ErrorNoFormsInProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist leider kein Auftrag zu dem angegebenen Eventcode vorhanden ähnelt.
        /// </summary>
        public static string ErrorNoRequestAvailable {
            get {
                return ResourceManager.GetString("ErrorNoRequestAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es konnten nicht alle Dateien abgerufen werden, sie wurden entweder bereits am IN-Forum abgerufen oder die Anforderung existierte nicht im System. ähnelt.
        /// </summary>
        public static string ErrorNotAllFilesHaveBeenRetrieved {
            get {
                return ResourceManager.GetString("ErrorNotAllFilesHaveBeenRetrieved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Verarbeiten Ihrer Anfrage ist ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string ErrorOccuredWhileProcessingYourRequest {
            get {
                return ResourceManager.GetString("ErrorOccuredWhileProcessingYourRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es können keine Folgeaufträge auf diesen Auftrag erstellt werden ähnelt.
        /// </summary>
        public static string ErrorSubseqentRequestsNotPossible {
            get {
                return ResourceManager.GetString("ErrorSubseqentRequestsNotPossible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es konnten keine Anmeldeform gefunden werden, die den abzurufenden Proben zugeordnet sind ähnelt.
        /// </summary>
        public static string ErrorSubsequentRequestNoForms {
            get {
                return ResourceManager.GetString("ErrorSubsequentRequestNoForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeitfehler ähnelt.
        /// </summary>
        public static string ErrorTime {
            get {
                return ResourceManager.GetString("ErrorTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist ein Fehler beim Laden des Kanals aufgetreten ähnelt.
        /// </summary>
        public static string ErrorWhenLoadingChannelGroups {
            get {
                return ResourceManager.GetString("ErrorWhenLoadingChannelGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist ein Fehler während der Auslastung von Anfragen aufgetreten ähnelt.
        /// </summary>
        public static string ErrorWhileLoadingInquiries {
            get {
                return ResourceManager.GetString("ErrorWhileLoadingInquiries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es ist ein Fehler beim Drucken aufgetreten ähnelt.
        /// </summary>
        public static string ErrorWhilePrinting {
            get {
                return ResourceManager.GetString("ErrorWhilePrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei dem Druck der Auftragsunterlagen ist ein Fehler aufgetreten. Überprüfen Sie gegebenfalls Ihre gedruckten Dokumente ähnelt.
        /// </summary>
        public static string ErrorWhilePrintingOrderDocumentsPleaseCheckYourPrintedDocuments {
            get {
                return ResourceManager.GetString("ErrorWhilePrintingOrderDocumentsPleaseCheckYourPrintedDocuments", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vereinbart ähnelt.
        /// </summary>
        public static string Established {
            get {
                return ResourceManager.GetString("Established", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kassenfinanzierter Beweis ähnelt.
        /// </summary>
        public static string EvidenceMedicalTreatment {
            get {
                return ResourceManager.GetString("EvidenceMedicalTreatment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Untersuchung ähnelt.
        /// </summary>
        public static string Examination {
            get {
                return ResourceManager.GetString("Examination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Untersuchungsgrund ähnelt.
        /// </summary>
        public static string ExaminationReason {
            get {
                return ResourceManager.GetString("ExaminationReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachkontrolle ähnelt.
        /// </summary>
        public static string ExaminationReason_ConditionPost {
            get {
                return ResourceManager.GetString("ExaminationReason_ConditionPost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorkontrolle ähnelt.
        /// </summary>
        public static string ExaminationReason_ConditionPre {
            get {
                return ResourceManager.GetString("ExaminationReason_ConditionPre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestätigungsuntersuchung ähnelt.
        /// </summary>
        public static string ExaminationReason_Confirmation {
            get {
                return ResourceManager.GetString("ExaminationReason_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschlussuntersuchung ähnelt.
        /// </summary>
        public static string ExaminationReason_Eliminiation {
            get {
                return ResourceManager.GetString("ExaminationReason_Eliminiation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abschlussuntersuchung ähnelt.
        /// </summary>
        public static string ExaminationReason_FinalChecking {
            get {
                return ResourceManager.GetString("ExaminationReason_FinalChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Behandlungsverlauf ähnelt.
        /// </summary>
        public static string ExaminationReason_FollowUp {
            get {
                return ResourceManager.GetString("ExaminationReason_FollowUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorsorgeuntersuchung ähnelt.
        /// </summary>
        public static string ExaminationReason_Precaution {
            get {
                return ResourceManager.GetString("ExaminationReason_Precaution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebniskontrolle ähnelt.
        /// </summary>
        public static string ExaminationReason_ResultChecking {
            get {
                return ResourceManager.GetString("ExaminationReason_ResultChecking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spezifische Suchlokalisation ähnelt.
        /// </summary>
        public static string ExaminationReason_SpecificSearching {
            get {
                return ResourceManager.GetString("ExaminationReason_SpecificSearching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Undifferenzierte Suchlokalisation ähnelt.
        /// </summary>
        public static string ExaminationReason_UnspecificSearching {
            get {
                return ResourceManager.GetString("ExaminationReason_UnspecificSearching", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vakzinationskontrolle ähnelt.
        /// </summary>
        public static string ExaminationReason_VaccinationControl {
            get {
                return ResourceManager.GetString("ExaminationReason_VaccinationControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Untersuchungsgrund-Ergänzungstext ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allergie ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Allergy {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Allergy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herz-Kreislauf-Krankheit ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Cardiovascular {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Cardiovascular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Medikamentverabreichung ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_DrugAdministration {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_DrugAdministration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Immunität nach Infektionskrankheit ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_ImmunityAfterInfection {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_ImmunityAfterInfection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infektionskrankheit ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Infection {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Infection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Andere ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Other {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eingriff ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Procedure {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Procedure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rheumatische Erkrankung ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Rheumatism {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Rheumatism", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reise ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Travelling {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Travelling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tumorerkrankung ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Tumor {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Tumor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fieber unbekannter Ursache ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_UnclearFever {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_UnclearFever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Impfung ähnelt.
        /// </summary>
        public static string ExaminationReasonSpecification_Vaccinations {
            get {
                return ResourceManager.GetString("ExaminationReasonSpecification_Vaccinations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beispiel ähnelt.
        /// </summary>
        public static string Example {
            get {
                return ResourceManager.GetString("Example", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beispiel-Ansicht ähnelt.
        /// </summary>
        public static string ExampleView {
            get {
                return ResourceManager.GetString("ExampleView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschluss ähnelt.
        /// </summary>
        public static string Exclusion {
            get {
                return ResourceManager.GetString("Exclusion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschlussnummer ähnelt.
        /// </summary>
        public static string ExclusionNumber {
            get {
                return ResourceManager.GetString("ExclusionNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschlussnummer, die gelöscht werden soll, wurde nicht gefunden ähnelt.
        /// </summary>
        public static string ExclusionNumberNotFound {
            get {
                return ResourceManager.GetString("ExclusionNumberNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufgebraucht ähnelt.
        /// </summary>
        public static string Exhausted {
            get {
                return ResourceManager.GetString("Exhausted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nachricht bestätigen ähnelt.
        /// </summary>
        public static string ExistingOrderConfirmMessage {
            get {
                return ResourceManager.GetString("ExistingOrderConfirmMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Auftrag wurde erstellt ähnelt.
        /// </summary>
        public static string ExistingOrderCreated {
            get {
                return ResourceManager.GetString("ExistingOrderCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Um mit den Schaltflächen zu interagieren, deaktivieren Sie bitte den Bearbeitungsmodus ähnelt.
        /// </summary>
        public static string ExitEditModeToUseButtons {
            get {
                return ResourceManager.GetString("ExitEditModeToUseButtons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vertrauenswürdige Geräte zurücksetzen ähnelt.
        /// </summary>
        public static string ExpireDeviceTrust {
            get {
                return ResourceManager.GetString("ExpireDeviceTrust", resourceCulture);
            }
        }
    }
}
