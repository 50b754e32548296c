namespace fenlaNex.Web {
    public partial class Resources {

        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string CanceledOrder {
            get {
                return ResourceManager.GetString("CanceledOrder", resourceCulture);
            }
        }

        public static string Cancellation {
            get {
                return ResourceManager.GetString("Cancellation", resourceCulture);
            }
        }

        public static string CancellationDocument {
            get {
                return ResourceManager.GetString("CancellationDocument", resourceCulture);
            }
        }

        public static string CancellationNoLongerPossible {
            get {
                return ResourceManager.GetString("CancellationNoLongerPossible", resourceCulture);
            }
        }

        public static string CancelledOnDateAtTime {
            get {
                return ResourceManager.GetString("CancelledOnDateAtTime", resourceCulture);
            }
        }

        public static string CancelOrder {
            get {
                return ResourceManager.GetString("CancelOrder", resourceCulture);
            }
        }

        public static string CancelOrder2 {
            get {
                return ResourceManager.GetString("CancelOrder2", resourceCulture);
            }
        }

        public static string CancelRequests {
            get {
                return ResourceManager.GetString("CancelRequests", resourceCulture);
            }
        }

        public static string CancelSelection {
            get {
                return ResourceManager.GetString("CancelSelection", resourceCulture);
            }
        }

        public static string CancelStopPossibilityBy {
            get {
                return ResourceManager.GetString("CancelStopPossibilityBy", resourceCulture);
            }
        }

        public static string CannotDeleteLocalization {
            get {
                return ResourceManager.GetString("CannotDeleteLocalization", resourceCulture);
            }
        }

        public static string Castration {
            get {
                return ResourceManager.GetString("Castration", resourceCulture);
            }
        }

        public static string Category {
            get {
                return ResourceManager.GetString("Category", resourceCulture);
            }
        }

        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }

        public static string ChangeClientSenderTypeTooltip {
            get {
                return ResourceManager.GetString("ChangeClientSenderTypeTooltip", resourceCulture);
            }
        }

        public static string ChangedResultDataCommentInfo {
            get {
                return ResourceManager.GetString("ChangedResultDataCommentInfo", resourceCulture);
            }
        }

        public static string ChangeFieldLastInNumberRange {
            get {
                return ResourceManager.GetString("ChangeFieldLastInNumberRange", resourceCulture);
            }
        }

        public static string ChangesCouldNotBeSaved {
            get {
                return ResourceManager.GetString("ChangesCouldNotBeSaved", resourceCulture);
            }
        }

        public static string ChangesSavedSuccessfully {
            get {
                return ResourceManager.GetString("ChangesSavedSuccessfully", resourceCulture);
            }
        }

        public static string ChangesToMapping {
            get {
                return ResourceManager.GetString("ChangesToMapping", resourceCulture);
            }
        }

        public static string ChangeToRequest {
            get {
                return ResourceManager.GetString("ChangeToRequest", resourceCulture);
            }
        }

        public static string Channel {
            get {
                return ResourceManager.GetString("Channel", resourceCulture);
            }
        }

        public static string ChannelGroups {
            get {
                return ResourceManager.GetString("ChannelGroups", resourceCulture);
            }
        }

        public static string Chapter {
            get {
                return ResourceManager.GetString("Chapter", resourceCulture);
            }
        }

        public static string Check {
            get {
                return ResourceManager.GetString("Check", resourceCulture);
            }
        }

        public static string Checkbox {
            get {
                return ResourceManager.GetString("Checkbox", resourceCulture);
            }
        }

        public static string CheckCoreData {
            get {
                return ResourceManager.GetString("CheckCoreData", resourceCulture);
            }
        }

        public static string CheckingDatabaseConfiguration {
            get {
                return ResourceManager.GetString("CheckingDatabaseConfiguration", resourceCulture);
            }
        }

        public static string CheckingEmailConfiguration {
            get {
                return ResourceManager.GetString("CheckingEmailConfiguration", resourceCulture);
            }
        }

        public static string CheckInputs {
            get {
                return ResourceManager.GetString("CheckInputs", resourceCulture);
            }
        }

        public static string CheckOccurrence {
            get {
                return ResourceManager.GetString("CheckOccurrence", resourceCulture);
            }
        }

        public static string CheckOfDirectoryAccessRights {
            get {
                return ResourceManager.GetString("CheckOfDirectoryAccessRights", resourceCulture);
            }
        }

        public static string CheckRegistration {
            get {
                return ResourceManager.GetString("CheckRegistration", resourceCulture);
            }
        }

        public static string ChecksumOfLanrIsInvalid {
            get {
                return ResourceManager.GetString("ChecksumOfLanrIsInvalid", resourceCulture);
            }
        }

        public static string ChecksumOfLanrIsValidAndItHas9Digits {
            get {
                return ResourceManager.GetString("ChecksumOfLanrIsValidAndItHas9Digits", resourceCulture);
            }
        }

        public static string ChipNumber {
            get {
                return ResourceManager.GetString("ChipNumber", resourceCulture);
            }
        }

        public static string ChooseANewCollaborativeLaboratoryForAllAssignedSenders {
            get {
                return ResourceManager.GetString("ChooseANewCollaborativeLaboratoryForAllAssignedSenders", resourceCulture);
            }
        }

        public static string ChooseDocumentAndDescription {
            get {
                return ResourceManager.GetString("ChooseDocumentAndDescription", resourceCulture);
            }
        }

        public static string ChooseInsuranceAssociation {
            get {
                return ResourceManager.GetString("ChooseInsuranceAssociation", resourceCulture);
            }
        }

        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }

        public static string CityInvoiceRecipient {
            get {
                return ResourceManager.GetString("CityInvoiceRecipient", resourceCulture);
            }
        }

        public static string CityInvoiceRecipientRequired {
            get {
                return ResourceManager.GetString("CityInvoiceRecipientRequired", resourceCulture);
            }
        }

        public static string CityRequired {
            get {
                return ResourceManager.GetString("CityRequired", resourceCulture);
            }
        }

        public static string Clean {
            get {
                return ResourceManager.GetString("Clean", resourceCulture);
            }
        }

        public static string Cleanup {
            get {
                return ResourceManager.GetString("Cleanup", resourceCulture);
            }
        }

        public static string Cleanups {
            get {
                return ResourceManager.GetString("Cleanups", resourceCulture);
            }
        }

        public static string ClearSelection {
            get {
                return ResourceManager.GetString("ClearSelection", resourceCulture);
            }
        }

        public static string ClearSelectionCompletely {
            get {
                return ResourceManager.GetString("ClearSelectionCompletely", resourceCulture);
            }
        }

        public static string ClearSelectionQuestion {
            get {
                return ResourceManager.GetString("ClearSelectionQuestion", resourceCulture);
            }
        }

        public static string ClickAndHoldTheIconInFrontOfTheFormBlockNameToChangeTheOrder {
            get {
                return ResourceManager.GetString("ClickAndHoldTheIconInFrontOfTheFormBlockNameToChangeTheOrder", resourceCulture);
            }
        }

        public static string ClickAndHoldTheIconInFrontOfTheProfileNameToChangeTheOrder {
            get {
                return ResourceManager.GetString("ClickAndHoldTheIconInFrontOfTheProfileNameToChangeTheOrder", resourceCulture);
            }
        }

        public static string ClickAndHoldTheIconInFrontOfTheSectionNameToChangeTheOrder {
            get {
                return ResourceManager.GetString("ClickAndHoldTheIconInFrontOfTheSectionNameToChangeTheOrder", resourceCulture);
            }
        }

        public static string ClickHereToObtainInformationForUpdating {
            get {
                return ResourceManager.GetString("ClickHereToObtainInformationForUpdating", resourceCulture);
            }
        }

        public static string ClickToChangeDeviceStatus {
            get {
                return ResourceManager.GetString("ClickToChangeDeviceStatus", resourceCulture);
            }
        }

        public static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }

        public static string ClientAlreadyHasSenderFromLab {
            get {
                return ResourceManager.GetString("ClientAlreadyHasSenderFromLab", resourceCulture);
            }
        }

        public static string ClientAndSendersDeactivated {
            get {
                return ResourceManager.GetString("ClientAndSendersDeactivated", resourceCulture);
            }
        }

        public static string ClientAssignment {
            get {
                return ResourceManager.GetString("ClientAssignment", resourceCulture);
            }
        }

        public static string ClientDeactivationNotPossible {
            get {
                return ResourceManager.GetString("ClientDeactivationNotPossible", resourceCulture);
            }
        }

        public static string ClientFromLaboratoryWithOrderGenerationPerFormCannotBeAssigned {
            get {
                return ResourceManager.GetString("ClientFromLaboratoryWithOrderGenerationPerFormCannotBeAssigned", resourceCulture);
            }
        }

        public static string ClientFromSameLaboratoryAlreadyAssigned {
            get {
                return ResourceManager.GetString("ClientFromSameLaboratoryAlreadyAssigned", resourceCulture);
            }
        }

        public static string ClientGroups {
            get {
                return ResourceManager.GetString("ClientGroups", resourceCulture);
            }
        }

        public static string ClientManagement {
            get {
                return ResourceManager.GetString("ClientManagement", resourceCulture);
            }
        }

        public static string ClientName {
            get {
                return ResourceManager.GetString("ClientName", resourceCulture);
            }
        }

        public static string ClientNotFound {
            get {
                return ResourceManager.GetString("ClientNotFound", resourceCulture);
            }
        }

        public static string ClientProfiles {
            get {
                return ResourceManager.GetString("ClientProfiles", resourceCulture);
            }
        }

        public static string Clients {
            get {
                return ResourceManager.GetString("Clients", resourceCulture);
            }
        }

        public static string ClientSenderInfo {
            get {
                return ResourceManager.GetString("ClientSenderInfo", resourceCulture);
            }
        }

        public static string ClientSenderTypeWarning {
            get {
                return ResourceManager.GetString("ClientSenderTypeWarning", resourceCulture);
            }
        }

        public static string ClientsXHaveMibiForm {
            get {
                return ResourceManager.GetString("ClientsXHaveMibiForm", resourceCulture);
            }
        }

        public static string ClientType {
            get {
                return ResourceManager.GetString("ClientType", resourceCulture);
            }
        }

        public static string ClientTypeHospitalNotPossibleForOrderGenerationPerForm {
            get {
                return ResourceManager.GetString("ClientTypeHospitalNotPossibleForOrderGenerationPerForm", resourceCulture);
            }
        }

        public static string ClientWillBeDactivated {
            get {
                return ResourceManager.GetString("ClientWillBeDactivated", resourceCulture);
            }
        }

        public static string ClientXDeactivatedSendersMappedToClient {
            get {
                return ResourceManager.GetString("ClientXDeactivatedSendersMappedToClient", resourceCulture);
            }
        }

        public static string ClientXDeactivatedSendersMappedToClients {
            get {
                return ResourceManager.GetString("ClientXDeactivatedSendersMappedToClients", resourceCulture);
            }
        }

        public static string ClinicalIndication {
            get {
                return ResourceManager.GetString("ClinicalIndication", resourceCulture);
            }
        }

        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }

        public static string CloseCollaborativeLaboratory {
            get {
                return ResourceManager.GetString("CloseCollaborativeLaboratory", resourceCulture);
            }
        }

        public static string CollaborativeLaboratories {
            get {
                return ResourceManager.GetString("CollaborativeLaboratories", resourceCulture);
            }
        }

        public static string CollaborativeLaboratory {
            get {
                return ResourceManager.GetString("CollaborativeLaboratory", resourceCulture);
            }
        }

        public static string CollaborativeLaboratoryManagement {
            get {
                return ResourceManager.GetString("CollaborativeLaboratoryManagement", resourceCulture);
            }
        }

        public static string CollaborativeLaboratoryRequestIdent {
            get {
                return ResourceManager.GetString("CollaborativeLaboratoryRequestIdent", resourceCulture);
            }
        }

        public static string CollaborativeLaboratoryResult {
            get {
                return ResourceManager.GetString("CollaborativeLaboratoryResult", resourceCulture);
            }
        }

        public static string CollaborativeLaboratorySuccessfullyClosed {
            get {
                return ResourceManager.GetString("CollaborativeLaboratorySuccessfullyClosed", resourceCulture);
            }
        }

        public static string CollectionDate {
            get {
                return ResourceManager.GetString("CollectionDate", resourceCulture);
            }
        }

        public static string CollectionOfInsuranceDataByAlternateProcedure {
            get {
                return ResourceManager.GetString("CollectionOfInsuranceDataByAlternateProcedure", resourceCulture);
            }
        }

        public static string CollectiveInvoices {
            get {
                return ResourceManager.GetString("CollectiveInvoices", resourceCulture);
            }
        }

        public static string CollectiveInvoiceTypeDeletedSuccessfully {
            get {
                return ResourceManager.GetString("CollectiveInvoiceTypeDeletedSuccessfully", resourceCulture);
            }
        }

        public static string CollectiveInvoiceTypes {
            get {
                return ResourceManager.GetString("CollectiveInvoiceTypes", resourceCulture);
            }
        }

        public static string CollectiveInvoiceTypeStillAssigned {
            get {
                return ResourceManager.GetString("CollectiveInvoiceTypeStillAssigned", resourceCulture);
            }
        }

        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }

        public static string Column {
            get {
                return ResourceManager.GetString("Column", resourceCulture);
            }
        }

        public static string ColumnCount {
            get {
                return ResourceManager.GetString("ColumnCount", resourceCulture);
            }
        }

        public static string ColumnInForm {
            get {
                return ResourceManager.GetString("ColumnInForm", resourceCulture);
            }
        }

        public static string ColumnSort {
            get {
                return ResourceManager.GetString("ColumnSort", resourceCulture);
            }
        }

        public static string Comma {
            get {
                return ResourceManager.GetString("Comma", resourceCulture);
            }
        }

        public static string Comment {
            get {
                return ResourceManager.GetString("Comment", resourceCulture);
            }
        }

        public static string CommentOnMainOrder {
            get {
                return ResourceManager.GetString("CommentOnMainOrder", resourceCulture);
            }
        }

        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }

        public static string CompanyCard {
            get {
                return ResourceManager.GetString("CompanyCard", resourceCulture);
            }
        }

        public static string CompanyName {
            get {
                return ResourceManager.GetString("CompanyName", resourceCulture);
            }
        }

        public static string CompleteCancellation {
            get {
                return ResourceManager.GetString("CompleteCancellation", resourceCulture);
            }
        }

        public static string ComplexityForNewPasswords {
            get {
                return ResourceManager.GetString("ComplexityForNewPasswords", resourceCulture);
            }
        }

        public static string ComplexService {
            get {
                return ResourceManager.GetString("ComplexService", resourceCulture);
            }
        }

        public static string ComplexServiceNotAvailable {
            get {
                return ResourceManager.GetString("ComplexServiceNotAvailable", resourceCulture);
            }
        }

        public static string ComplexServiceNotAvailableForTreatment {
            get {
                return ResourceManager.GetString("ComplexServiceNotAvailableForTreatment", resourceCulture);
            }
        }

        public static string ComplexServicePanelPatient {
            get {
                return ResourceManager.GetString("ComplexServicePanelPatient", resourceCulture);
            }
        }

        public static string ComplexServices {
            get {
                return ResourceManager.GetString("ComplexServices", resourceCulture);
            }
        }

        public static string Configuration {
            get {
                return ResourceManager.GetString("Configuration", resourceCulture);
            }
        }

        public static string Confirm {
            get {
                return ResourceManager.GetString("Confirm", resourceCulture);
            }
        }

        public static string ConfirmationOfReceiptOfResultRequired {
            get {
                return ResourceManager.GetString("ConfirmationOfReceiptOfResultRequired", resourceCulture);
            }
        }

        public static string ConfirmationPrompt {
            get {
                return ResourceManager.GetString("ConfirmationPrompt", resourceCulture);
            }
        }

        public static string ConfirmChange {
            get {
                return ResourceManager.GetString("ConfirmChange", resourceCulture);
            }
        }

        public static string ConfirmChangingMultipleSenders {
            get {
                return ResourceManager.GetString("ConfirmChangingMultipleSenders", resourceCulture);
            }
        }

        public static string ConfirmDelete {
            get {
                return ResourceManager.GetString("ConfirmDelete", resourceCulture);
            }
        }

        public static string ConfirmDeleteInsuranceAssociation {
            get {
                return ResourceManager.GetString("ConfirmDeleteInsuranceAssociation", resourceCulture);
            }
        }

        public static string ConfirmDeleteSubjectX {
            get {
                return ResourceManager.GetString("ConfirmDeleteSubjectX", resourceCulture);
            }
        }

        public static string ConfirmDiscardDashboardChanges {
            get {
                return ResourceManager.GetString("ConfirmDiscardDashboardChanges", resourceCulture);
            }
        }

        public static string ConfirmDiscardXFromList {
            get {
                return ResourceManager.GetString("ConfirmDiscardXFromList", resourceCulture);
            }
        }

        public static string ConfirmNewPassword {
            get {
                return ResourceManager.GetString("ConfirmNewPassword", resourceCulture);
            }
        }

        public static string ConfirmNextOrder {
            get {
                return ResourceManager.GetString("ConfirmNextOrder", resourceCulture);
            }
        }

        public static string ConfirmPrintingWithoutConnect {
            get {
                return ResourceManager.GetString("ConfirmPrintingWithoutConnect", resourceCulture);
            }
        }

        public static string ConfirmResultReceipt {
            get {
                return ResourceManager.GetString("ConfirmResultReceipt", resourceCulture);
            }
        }

        public static string ConfirmSelection {
            get {
                return ResourceManager.GetString("ConfirmSelection", resourceCulture);
            }
        }

        public static string ConflictTreatmentTypesModalHeader {
            get {
                return ResourceManager.GetString("ConflictTreatmentTypesModalHeader", resourceCulture);
            }
        }

        public static string ConflictTreatmentTypesModalText {
            get {
                return ResourceManager.GetString("ConflictTreatmentTypesModalText", resourceCulture);
            }
        }

        public static string Congratulations {
            get {
                return ResourceManager.GetString("Congratulations", resourceCulture);
            }
        }

        public static string ConsultantExamination {
            get {
                return ResourceManager.GetString("ConsultantExamination", resourceCulture);
            }
        }

        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }

        public static string ContactDetails {
            get {
                return ResourceManager.GetString("ContactDetails", resourceCulture);
            }
        }

        public static string ContactInformation {
            get {
                return ResourceManager.GetString("ContactInformation", resourceCulture);
            }
        }

        public static string ContactLaboratory {
            get {
                return ResourceManager.GetString("ContactLaboratory", resourceCulture);
            }
        }

        public static string ContactName {
            get {
                return ResourceManager.GetString("ContactName", resourceCulture);
            }
        }

        public static string ContactPersons {
            get {
                return ResourceManager.GetString("ContactPersons", resourceCulture);
            }
        }

        public static string ContactPosition {
            get {
                return ResourceManager.GetString("ContactPosition", resourceCulture);
            }
        }

        public static string Contacts {
            get {
                return ResourceManager.GetString("Contacts", resourceCulture);
            }
        }

        public static string Container {
            get {
                return ResourceManager.GetString("Container", resourceCulture);
            }
        }

        public static string ContainerHasNoPicture {
            get {
                return ResourceManager.GetString("ContainerHasNoPicture", resourceCulture);
            }
        }

        public static string ContainerManagement {
            get {
                return ResourceManager.GetString("ContainerManagement", resourceCulture);
            }
        }

        public static string ContainerName {
            get {
                return ResourceManager.GetString("ContainerName", resourceCulture);
            }
        }

        public static string ContainerNotFound {
            get {
                return ResourceManager.GetString("ContainerNotFound", resourceCulture);
            }
        }

        public static string ContainerSenderManagement {
            get {
                return ResourceManager.GetString("ContainerSenderManagement", resourceCulture);
            }
        }

        public static string ContainerVolume {
            get {
                return ResourceManager.GetString("ContainerVolume", resourceCulture);
            }
        }

        public static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }

        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }

        public static string ContinueAndRemoveSubuser {
            get {
                return ResourceManager.GetString("ContinueAndRemoveSubuser", resourceCulture);
            }
        }

        public static string ContinueEditing {
            get {
                return ResourceManager.GetString("ContinueEditing", resourceCulture);
            }
        }

        public static string ContinueToList {
            get {
                return ResourceManager.GetString("ContinueToList", resourceCulture);
            }
        }

        public static string ContinueWithoutOptionalRequests {
            get {
                return ResourceManager.GetString("ContinueWithoutOptionalRequests", resourceCulture);
            }
        }

        public static string ContinueWithoutProfile {
            get {
                return ResourceManager.GetString("ContinueWithoutProfile", resourceCulture);
            }
        }

        public static string ContinueWithoutRetrievalCode {
            get {
                return ResourceManager.GetString("ContinueWithoutRetrievalCode", resourceCulture);
            }
        }

        public static string ContinuousNumber {
            get {
                return ResourceManager.GetString("ContinuousNumber", resourceCulture);
            }
        }

        public static string ContractKVDoesNotCorrespondToTheContractKVAtTheHeadOfficeOfTheReplacementFund {
            get {
                return ResourceManager.GetString("ContractKVDoesNotCorrespondToTheContractKVAtTheHeadOfficeOfTheReplacementFund", resourceCulture);
            }
        }

        public static string Conversion {
            get {
                return ResourceManager.GetString("Conversion", resourceCulture);
            }
        }

        public static string CopyingProcessCompleted {
            get {
                return ResourceManager.GetString("CopyingProcessCompleted", resourceCulture);
            }
        }

        public static string CopyProfileFromSender {
            get {
                return ResourceManager.GetString("CopyProfileFromSender", resourceCulture);
            }
        }

        public static string CopySenderProfile {
            get {
                return ResourceManager.GetString("CopySenderProfile", resourceCulture);
            }
        }

        public static string CopyToClipboard {
            get {
                return ResourceManager.GetString("CopyToClipboard", resourceCulture);
            }
        }

        public static string CoreData {
            get {
                return ResourceManager.GetString("CoreData", resourceCulture);
            }
        }

        public static string CoreDataHasBeenImported {
            get {
                return ResourceManager.GetString("CoreDataHasBeenImported", resourceCulture);
            }
        }

        public static string CoreDataOfTheSubject {
            get {
                return ResourceManager.GetString("CoreDataOfTheSubject", resourceCulture);
            }
        }

        public static string CorrespondsToRequestsOnForm {
            get {
                return ResourceManager.GetString("CorrespondsToRequestsOnForm", resourceCulture);
            }
        }

        public static string CostBearers {
            get {
                return ResourceManager.GetString("CostBearers", resourceCulture);
            }
        }

        public static string CostEstimate {
            get {
                return ResourceManager.GetString("CostEstimate", resourceCulture);
            }
        }

        public static string CostEstimateCount {
            get {
                return ResourceManager.GetString("CostEstimateCount", resourceCulture);
            }
        }

        public static string CostUnitAccountingArea {
            get {
                return ResourceManager.GetString("CostUnitAccountingArea", resourceCulture);
            }
        }

        public static string CostUnitGroup {
            get {
                return ResourceManager.GetString("CostUnitGroup", resourceCulture);
            }
        }

        public static string CoTreatment {
            get {
                return ResourceManager.GetString("CoTreatment", resourceCulture);
            }
        }

        public static string CouldNotCalculateOrderNumber {
            get {
                return ResourceManager.GetString("CouldNotCalculateOrderNumber", resourceCulture);
            }
        }

        public static string CouldNotCalculateOrderNumbersMissingTypeOfAccount {
            get {
                return ResourceManager.GetString("CouldNotCalculateOrderNumbersMissingTypeOfAccount", resourceCulture);
            }
        }

        public static string CounterBarcodes {
            get {
                return ResourceManager.GetString("CounterBarcodes", resourceCulture);
            }
        }

        public static string CounterContainer {
            get {
                return ResourceManager.GetString("CounterContainer", resourceCulture);
            }
        }

        public static string CountryCode {
            get {
                return ResourceManager.GetString("CountryCode", resourceCulture);
            }
        }

        public static string CreateANewBlock {
            get {
                return ResourceManager.GetString("CreateANewBlock", resourceCulture);
            }
        }

        public static string CreateANewCollaborativeLaboratoryAndTryAgain {
            get {
                return ResourceManager.GetString("CreateANewCollaborativeLaboratoryAndTryAgain", resourceCulture);
            }
        }

        public static string CreateANewLaboratoryContactForThisLaboratory {
            get {
                return ResourceManager.GetString("CreateANewLaboratoryContactForThisLaboratory", resourceCulture);
            }
        }

        public static string CreateASubsequentRequest {
            get {
                return ResourceManager.GetString("CreateASubsequentRequest", resourceCulture);
            }
        }

        public static string CreateCostEstimate {
            get {
                return ResourceManager.GetString("CreateCostEstimate", resourceCulture);
            }
        }

        public static string Created {
            get {
                return ResourceManager.GetString("Created", resourceCulture);
            }
        }

        public static string CreatedBy {
            get {
                return ResourceManager.GetString("CreatedBy", resourceCulture);
            }
        }

        public static string CreatedOn {
            get {
                return ResourceManager.GetString("CreatedOn", resourceCulture);
            }
        }

        public static string CreateNewProfile {
            get {
                return ResourceManager.GetString("CreateNewProfile", resourceCulture);
            }
        }

        public static string CreateOrders {
            get {
                return ResourceManager.GetString("CreateOrders", resourceCulture);
            }
        }

        public static string CreateOwnOrder {
            get {
                return ResourceManager.GetString("CreateOwnOrder", resourceCulture);
            }
        }

        public static string CreateProfile {
            get {
                return ResourceManager.GetString("CreateProfile", resourceCulture);
            }
        }

        public static string CreateSeparateLaboratoryOrder {
            get {
                return ResourceManager.GetString("CreateSeparateLaboratoryOrder", resourceCulture);
            }
        }

        public static string CreateTest {
            get {
                return ResourceManager.GetString("CreateTest", resourceCulture);
            }
        }

        public static string CreationDate {
            get {
                return ResourceManager.GetString("CreationDate", resourceCulture);
            }
        }

        public static string CreationDateTime {
            get {
                return ResourceManager.GetString("CreationDateTime", resourceCulture);
            }
        }

        public static string CreationOn {
            get {
                return ResourceManager.GetString("CreationOn", resourceCulture);
            }
        }

        public static string CsvHeader {
            get {
                return ResourceManager.GetString("CsvHeader", resourceCulture);
            }
        }

        public static string CsvHeaderCopied {
            get {
                return ResourceManager.GetString("CsvHeaderCopied", resourceCulture);
            }
        }

        public static string CsvHeaderScreeningImport {
            get {
                return ResourceManager.GetString("CsvHeaderScreeningImport", resourceCulture);
            }
        }

        public static string CumulativeFindingsForX {
            get {
                return ResourceManager.GetString("CumulativeFindingsForX", resourceCulture);
            }
        }

        public static string CumulativeReport {
            get {
                return ResourceManager.GetString("CumulativeReport", resourceCulture);
            }
        }

        public static string CumulativeResultView {
            get {
                return ResourceManager.GetString("CumulativeResultView", resourceCulture);
            }
        }

        public static string Curative {
            get {
                return ResourceManager.GetString("Curative", resourceCulture);
            }
        }

        public static string CurrentCounter {
            get {
                return ResourceManager.GetString("CurrentCounter", resourceCulture);
            }
        }

        public static string CurrentDateAndTime {
            get {
                return ResourceManager.GetString("CurrentDateAndTime", resourceCulture);
            }
        }

        public static string CurrentlyAssignedClient {
            get {
                return ResourceManager.GetString("CurrentlyAssignedClient", resourceCulture);
            }
        }

        public static string CurrentlyNoLaboratoryContactsExists {
            get {
                return ResourceManager.GetString("CurrentlyNoLaboratoryContactsExists", resourceCulture);
            }
        }

        public static string CurrentlyNoLocationsExists {
            get {
                return ResourceManager.GetString("CurrentlyNoLocationsExists", resourceCulture);
            }
        }

        public static string CurrentlyNoMicrobiologyCombinationsForOrderEntry {
            get {
                return ResourceManager.GetString("CurrentlyNoMicrobiologyCombinationsForOrderEntry", resourceCulture);
            }
        }

        public static string CurrentlyThereAreNoUnreadResults {
            get {
                return ResourceManager.GetString("CurrentlyThereAreNoUnreadResults", resourceCulture);
            }
        }

        public static string CurrentRevision {
            get {
                return ResourceManager.GetString("CurrentRevision", resourceCulture);
            }
        }

        public static string CurrentRevisionXFromX {
            get {
                return ResourceManager.GetString("CurrentRevisionXFromX", resourceCulture);
            }
        }

        public static string CurrentTime {
            get {
                return ResourceManager.GetString("CurrentTime", resourceCulture);
            }
        }

        public static string Custom {
            get {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }

        public static string CustomApi_v1 {
            get {
                return ResourceManager.GetString("CustomApi_v1", resourceCulture);
            }
        }

        public static string CustomColumns {
            get {
                return ResourceManager.GetString("CustomColumns", resourceCulture);
            }
        }

        public static string Customer {
            get {
                return ResourceManager.GetString("Customer", resourceCulture);
            }
        }

        public static string CustomerAndAnimal {
            get {
                return ResourceManager.GetString("CustomerAndAnimal", resourceCulture);
            }
        }

        public static string CustomerAssignedToSender {
            get {
                return ResourceManager.GetString("CustomerAssignedToSender", resourceCulture);
            }
        }

        public static string CustomerData {
            get {
                return ResourceManager.GetString("CustomerData", resourceCulture);
            }
        }

        public static string CustomerName {
            get {
                return ResourceManager.GetString("CustomerName", resourceCulture);
            }
        }

        public static string CustomerNo {
            get {
                return ResourceManager.GetString("CustomerNo", resourceCulture);
            }
        }

        public static string CustomerNoAlreadyExists {
            get {
                return ResourceManager.GetString("CustomerNoAlreadyExists", resourceCulture);
            }
        }

        public static string CustomerNoMissing {
            get {
                return ResourceManager.GetString("CustomerNoMissing", resourceCulture);
            }
        }

        public static string CustomerNotFound {
            get {
                return ResourceManager.GetString("CustomerNotFound", resourceCulture);
            }
        }

        public static string CustomerNotFoundOrNoAccess {
            get {
                return ResourceManager.GetString("CustomerNotFoundOrNoAccess", resourceCulture);
            }
        }

        public static string CustomerSuccessfullyAdded {
            get {
                return ResourceManager.GetString("CustomerSuccessfullyAdded", resourceCulture);
            }
        }

        public static string CustomFormBlockValidationMaxlength {
            get {
                return ResourceManager.GetString("CustomFormBlockValidationMaxlength", resourceCulture);
            }
        }

        public static string CustomFormBlockValidationNameAlreadyTaken {
            get {
                return ResourceManager.GetString("CustomFormBlockValidationNameAlreadyTaken", resourceCulture);
            }
        }
    }
}
