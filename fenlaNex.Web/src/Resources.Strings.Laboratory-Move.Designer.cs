namespace fenlaNex.Web {
    public partial class Resources {
        
        public static string LaboratorySpecific {
            get {
                return ResourceManager.GetString("LaboratorySpecific", resourceCulture);
            }
        }
        
        public static string LaboratoryTest {
            get {
                return ResourceManager.GetString("LaboratoryTest", resourceCulture);
            }
        }
        
        public static string LaboratoryTestAlreadyExists {
            get {
                return ResourceManager.GetString("LaboratoryTestAlreadyExists", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string Lanr {
            get {
                return ResourceManager.GetString("Lanr", resourceCulture);
            }
        }
        
        public static string LanrAlreadyExists {
            get {
                return ResourceManager.GetString("LanrAlreadyExists", resourceCulture);
            }
        }
        
        public static string LANRFirstInducer {
            get {
                return ResourceManager.GetString("LANRFirstInducer", resourceCulture);
            }
        }
        
        public static string LanrIsNot9DigitsLong {
            get {
                return ResourceManager.GetString("LanrIsNot9DigitsLong", resourceCulture);
            }
        }
        
        public static string Last10Orders {
            get {
                return ResourceManager.GetString("Last10Orders", resourceCulture);
            }
        }
        
        public static string LastAccess {
            get {
                return ResourceManager.GetString("LastAccess", resourceCulture);
            }
        }
        
        public static string LastChange {
            get {
                return ResourceManager.GetString("LastChange", resourceCulture);
            }
        }
        
        public static string LastCheck {
            get {
                return ResourceManager.GetString("LastCheck", resourceCulture);
            }
        }
        
        public static string LastLockoutDate {
            get {
                return ResourceManager.GetString("LastLockoutDate", resourceCulture);
            }
        }
        
        public static string LastLogin {
            get {
                return ResourceManager.GetString("LastLogin", resourceCulture);
            }
        }
        
        public static string Lastname {
            get {
                return ResourceManager.GetString("Lastname", resourceCulture);
            }
        }
        
        public static string LastnameDoctorsOffice {
            get {
                return ResourceManager.GetString("LastnameDoctorsOffice", resourceCulture);
            }
        }
        
        public static string LastnamePractice {
            get {
                return ResourceManager.GetString("LastnamePractice", resourceCulture);
            }
        }
        
        public static string LastnameRequired {
            get {
                return ResourceManager.GetString("LastnameRequired", resourceCulture);
            }
        }
        
        public static string LastPasswordChanged {
            get {
                return ResourceManager.GetString("LastPasswordChanged", resourceCulture);
            }
        }
        
        public static string LastReadDayInsuranceCard {
            get {
                return ResourceManager.GetString("LastReadDayInsuranceCard", resourceCulture);
            }
        }
        
        public static string LastResult {
            get {
                return ResourceManager.GetString("LastResult", resourceCulture);
            }
        }
        
        public static string LastResultPathoValues {
            get {
                return ResourceManager.GetString("LastResultPathoValues", resourceCulture);
            }
        }
        
        public static string LastUpload {
            get {
                return ResourceManager.GetString("LastUpload", resourceCulture);
            }
        }
        
        public static string LastUsage {
            get {
                return ResourceManager.GetString("LastUsage", resourceCulture);
            }
        }
        
        public static string LegendOrderNumber {
            get {
                return ResourceManager.GetString("LegendOrderNumber", resourceCulture);
            }
        }
        
        public static string LegendOrderNumberFormatA {
            get {
                return ResourceManager.GetString("LegendOrderNumberFormatA", resourceCulture);
            }
        }
        
        public static string LegendOrderNumberFormatE {
            get {
                return ResourceManager.GetString("LegendOrderNumberFormatE", resourceCulture);
            }
        }
        
        public static string LegendOrderNumberFormatN {
            get {
                return ResourceManager.GetString("LegendOrderNumberFormatN", resourceCulture);
            }
        }
        
        public static string LegendOrderNumberFormatNumber {
            get {
                return ResourceManager.GetString("LegendOrderNumberFormatNumber", resourceCulture);
            }
        }
        
        public static string LegendOrderNumberFormatS {
            get {
                return ResourceManager.GetString("LegendOrderNumberFormatS", resourceCulture);
            }
        }
        
        public static string Length {
            get {
                return ResourceManager.GetString("Length", resourceCulture);
            }
        }
        
        public static string LengthOfXCharacters {
            get {
                return ResourceManager.GetString("LengthOfXCharacters", resourceCulture);
            }
        }
        
        public static string License {
            get {
                return ResourceManager.GetString("License", resourceCulture);
            }
        }
        
        public static string LicensedComponents {
            get {
                return ResourceManager.GetString("LicensedComponents", resourceCulture);
            }
        }
        
        public static string LicenseInformation {
            get {
                return ResourceManager.GetString("LicenseInformation", resourceCulture);
            }
        }
        
        public static string LicenseServerNotReachable {
            get {
                return ResourceManager.GetString("LicenseServerNotReachable", resourceCulture);
            }
        }
        
        public static string LicenseServerNotReachableText {
            get {
                return ResourceManager.GetString("LicenseServerNotReachableText", resourceCulture);
            }
        }
        
        public static string LicenseSuccessfullyRenewed {
            get {
                return ResourceManager.GetString("LicenseSuccessfullyRenewed", resourceCulture);
            }
        }
        
        public static string LifeNumber {
            get {
                return ResourceManager.GetString("LifeNumber", resourceCulture);
            }
        }
        
        public static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        public static string LinkToOpen {
            get {
                return ResourceManager.GetString("LinkToOpen", resourceCulture);
            }
        }
        
        public static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        public static string ListAndLabel {
            get {
                return ResourceManager.GetString("ListAndLabel", resourceCulture);
            }
        }
        
        public static string ListAndLabelDebugEnabled {
            get {
                return ResourceManager.GetString("ListAndLabelDebugEnabled", resourceCulture);
            }
        }
        
        public static string ListAndLabelLogFilePath {
            get {
                return ResourceManager.GetString("ListAndLabelLogFilePath", resourceCulture);
            }
        }
        
        public static string ListLabelPrinterDefinitionFile {
            get {
                return ResourceManager.GetString("ListLabelPrinterDefinitionFile", resourceCulture);
            }
        }
        
        public static string ListLabelProjectMissing {
            get {
                return ResourceManager.GetString("ListLabelProjectMissing", resourceCulture);
            }
        }
        
        public static string ListLabelTemplates {
            get {
                return ResourceManager.GetString("ListLabelTemplates", resourceCulture);
            }
        }
        
        public static string ListOfAnimals {
            get {
                return ResourceManager.GetString("ListOfAnimals", resourceCulture);
            }
        }
        
        public static string ListView {
            get {
                return ResourceManager.GetString("ListView", resourceCulture);
            }
        }
        
        public static string LoadingData {
            get {
                return ResourceManager.GetString("LoadingData", resourceCulture);
            }
        }
        
        public static string LoadingFailed {
            get {
                return ResourceManager.GetString("LoadingFailed", resourceCulture);
            }
        }
        
        public static string LoadingInquiry {
            get {
                return ResourceManager.GetString("LoadingInquiry", resourceCulture);
            }
        }
        
        public static string LoadingResult {
            get {
                return ResourceManager.GetString("LoadingResult", resourceCulture);
            }
        }
        
        public static string LoanList {
            get {
                return ResourceManager.GetString("LoanList", resourceCulture);
            }
        }
        
        public static string LoanTracking {
            get {
                return ResourceManager.GetString("LoanTracking", resourceCulture);
            }
        }
        
        public static string Localization {
            get {
                return ResourceManager.GetString("Localization", resourceCulture);
            }
        }
        
        public static string LocalizationCommentRequiredError {
            get {
                return ResourceManager.GetString("LocalizationCommentRequiredError", resourceCulture);
            }
        }
        
        public static string LocalizationIdent {
            get {
                return ResourceManager.GetString("LocalizationIdent", resourceCulture);
            }
        }
        
        public static string LocalizationNotFound {
            get {
                return ResourceManager.GetString("LocalizationNotFound", resourceCulture);
            }
        }
        
        public static string LocalizationPositionNotFound {
            get {
                return ResourceManager.GetString("LocalizationPositionNotFound", resourceCulture);
            }
        }
        
        public static string LocalizationPositions {
            get {
                return ResourceManager.GetString("LocalizationPositions", resourceCulture);
            }
        }
        
        public static string LocalizationRestriction {
            get {
                return ResourceManager.GetString("LocalizationRestriction", resourceCulture);
            }
        }
        
        public static string LocalizationRestrictionForSenderX {
            get {
                return ResourceManager.GetString("LocalizationRestrictionForSenderX", resourceCulture);
            }
        }
        
        public static string LocalizationsAndPositions {
            get {
                return ResourceManager.GetString("LocalizationsAndPositions", resourceCulture);
            }
        }
        
        public static string LocalizationStillUsedInProfile {
            get {
                return ResourceManager.GetString("LocalizationStillUsedInProfile", resourceCulture);
            }
        }
        
        public static string Location {
            get {
                return ResourceManager.GetString("Location", resourceCulture);
            }
        }
        
        public static string LocationIdent {
            get {
                return ResourceManager.GetString("LocationIdent", resourceCulture);
            }
        }
        
        public static string LocationOverview {
            get {
                return ResourceManager.GetString("LocationOverview", resourceCulture);
            }
        }
        
        public static string Locked {
            get {
                return ResourceManager.GetString("Locked", resourceCulture);
            }
        }
        
        public static string LockedUntil {
            get {
                return ResourceManager.GetString("LockedUntil", resourceCulture);
            }
        }
        
        public static string Log {
            get {
                return ResourceManager.GetString("Log", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }
        
        public static string LogManagement {
            get {
                return ResourceManager.GetString("LogManagement", resourceCulture);
            }
        }
        
        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        public static string LowerCaseLetter {
            get {
                return ResourceManager.GetString("LowerCaseLetter", resourceCulture);
            }
        }
        
        public static string LowerReferenceRange {
            get {
                return ResourceManager.GetString("LowerReferenceRange", resourceCulture);
            }
        }
        
        public static string MailSuccessfullySent {
            get {
                return ResourceManager.GetString("MailSuccessfullySent", resourceCulture);
            }
        }
        
        public static string MainLaboratory {
            get {
                return ResourceManager.GetString("MainLaboratory", resourceCulture);
            }
        }
        
        public static string MainPreparationCategory {
            get {
                return ResourceManager.GetString("MainPreparationCategory", resourceCulture);
            }
        }
        
        public static string Male {
            get {
                return ResourceManager.GetString("Male", resourceCulture);
            }
        }
        
        public static string MaleSign {
            get {
                return ResourceManager.GetString("MaleSign", resourceCulture);
            }
        }
        
        public static string ManageDoctorStamps {
            get {
                return ResourceManager.GetString("ManageDoctorStamps", resourceCulture);
            }
        }
        
        public static string ManageDoctorStampsForDoctorsOfClientX {
            get {
                return ResourceManager.GetString("ManageDoctorStampsForDoctorsOfClientX", resourceCulture);
            }
        }
        
        public static string ManageDoctorStampsForDoctorsOfSenderX {
            get {
                return ResourceManager.GetString("ManageDoctorStampsForDoctorsOfSenderX", resourceCulture);
            }
        }
        
        public static string ManageDoctorStampsHere {
            get {
                return ResourceManager.GetString("ManageDoctorStampsHere", resourceCulture);
            }
        }
        
        public static string ManageFormBlocks {
            get {
                return ResourceManager.GetString("ManageFormBlocks", resourceCulture);
            }
        }
        
        public static string ManageGlobalProfiles {
            get {
                return ResourceManager.GetString("ManageGlobalProfiles", resourceCulture);
            }
        }
        
        public static string ManageIndividualRequestsOfTheSender {
            get {
                return ResourceManager.GetString("ManageIndividualRequestsOfTheSender", resourceCulture);
            }
        }
        
        public static string ManageLaboratoryContactPersons {
            get {
                return ResourceManager.GetString("ManageLaboratoryContactPersons", resourceCulture);
            }
        }
        
        public static string ManageLaboratoryDocuments {
            get {
                return ResourceManager.GetString("ManageLaboratoryDocuments", resourceCulture);
            }
        }
        
        public static string ManageLaboratoryProfiles {
            get {
                return ResourceManager.GetString("ManageLaboratoryProfiles", resourceCulture);
            }
        }
        
        public static string ManageLaboratoryProfilesTooltip {
            get {
                return ResourceManager.GetString("ManageLaboratoryProfilesTooltip", resourceCulture);
            }
        }
        
        public static string ManageLaboratorySections {
            get {
                return ResourceManager.GetString("ManageLaboratorySections", resourceCulture);
            }
        }
        
        public static string ManageLaboratorySectionsAndAnalyts {
            get {
                return ResourceManager.GetString("ManageLaboratorySectionsAndAnalyts", resourceCulture);
            }
        }
        
        public static string ManageLaboratoryTests {
            get {
                return ResourceManager.GetString("ManageLaboratoryTests", resourceCulture);
            }
        }
        
        public static string Management {
            get {
                return ResourceManager.GetString("Management", resourceCulture);
            }
        }
        
        public static string ManagementOfLocalizationsIsNotAvailableSinceThisLaboratoryDoesNotHaveTheDepartmentOfMicrobiology {
            get {
                return ResourceManager.GetString("ManagementOfLocalizationsIsNotAvailableSinceThisLaboratoryDoesNotHaveTheDepartmentOfMicrobiology", resourceCulture);
            }
        }
        
        public static string ManageProfiles {
            get {
                return ResourceManager.GetString("ManageProfiles", resourceCulture);
            }
        }
        
        public static string ManageSenderNumberRanges {
            get {
                return ResourceManager.GetString("ManageSenderNumberRanges", resourceCulture);
            }
        }
        
        public static string ManageTestsForThisProfile {
            get {
                return ResourceManager.GetString("ManageTestsForThisProfile", resourceCulture);
            }
        }
        
        public static string ManageTestsForThisSection {
            get {
                return ResourceManager.GetString("ManageTestsForThisSection", resourceCulture);
            }
        }
        
        public static string Mandatory {
            get {
                return ResourceManager.GetString("Mandatory", resourceCulture);
            }
        }
        
        public static string MandatoryComment {
            get {
                return ResourceManager.GetString("MandatoryComment", resourceCulture);
            }
        }
        
        public static string MandatoryDisplayOfAdditionalInformation {
            get {
                return ResourceManager.GetString("MandatoryDisplayOfAdditionalInformation", resourceCulture);
            }
        }
        
        public static string MandatoryFields {
            get {
                return ResourceManager.GetString("MandatoryFields", resourceCulture);
            }
        }
        
        public static string MangeProfiles {
            get {
                return ResourceManager.GetString("MangeProfiles", resourceCulture);
            }
        }
        
        public static string Manual {
            get {
                return ResourceManager.GetString("Manual", resourceCulture);
            }
        }
        
        public static string Manually {
            get {
                return ResourceManager.GetString("Manually", resourceCulture);
            }
        }
        
        public static string ManualResultation {
            get {
                return ResourceManager.GetString("ManualResultation", resourceCulture);
            }
        }
        
        public static string ManualResultationOption {
            get {
                return ResourceManager.GetString("ManualResultationOption", resourceCulture);
            }
        }
        
        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }
        
        public static string MapSendersToClientAllInputsMissing {
            get {
                return ResourceManager.GetString("MapSendersToClientAllInputsMissing", resourceCulture);
            }
        }
        
        public static string MapSendersToClientClientInputMissing {
            get {
                return ResourceManager.GetString("MapSendersToClientClientInputMissing", resourceCulture);
            }
        }
        
        public static string MapSendersToClientInfoText {
            get {
                return ResourceManager.GetString("MapSendersToClientInfoText", resourceCulture);
            }
        }
        
        public static string MapSendersToClientSenderSelectionMissing {
            get {
                return ResourceManager.GetString("MapSendersToClientSenderSelectionMissing", resourceCulture);
            }
        }
        
        public static string MarkAsRead {
            get {
                return ResourceManager.GetString("MarkAsRead", resourceCulture);
            }
        }
        
        public static string MarkAsUnread {
            get {
                return ResourceManager.GetString("MarkAsUnread", resourceCulture);
            }
        }
        
        public static string MarkNewsAsRead {
            get {
                return ResourceManager.GetString("MarkNewsAsRead", resourceCulture);
            }
        }
        
        public static string MarkXResultsAsReadMessage {
            get {
                return ResourceManager.GetString("MarkXResultsAsReadMessage", resourceCulture);
            }
        }
        
        public static string MarkXResultsAsUnreadMessage {
            get {
                return ResourceManager.GetString("MarkXResultsAsUnreadMessage", resourceCulture);
            }
        }
        
        public static string Material {
            get {
                return ResourceManager.GetString("Material", resourceCulture);
            }
        }
        
        public static string MaterialAmount1 {
            get {
                return ResourceManager.GetString("MaterialAmount1", resourceCulture);
            }
        }
        
        public static string MaterialAmountX {
            get {
                return ResourceManager.GetString("MaterialAmountX", resourceCulture);
            }
        }
        
        public static string MaterialCalculation {
            get {
                return ResourceManager.GetString("MaterialCalculation", resourceCulture);
            }
        }
        
        public static string MaterialForFreetexts {
            get {
                return ResourceManager.GetString("MaterialForFreetexts", resourceCulture);
            }
        }
        
        public static string MaterialForOwnPurpose {
            get {
                return ResourceManager.GetString("MaterialForOwnPurpose", resourceCulture);
            }
        }
        
        public static string MaterialIdent {
            get {
                return ResourceManager.GetString("MaterialIdent", resourceCulture);
            }
        }
        
        public static string MaterialIdentInUse {
            get {
                return ResourceManager.GetString("MaterialIdentInUse", resourceCulture);
            }
        }
        
        public static string MaterialInformation {
            get {
                return ResourceManager.GetString("MaterialInformation", resourceCulture);
            }
        }
        
        public static string MaterialIsStillUsedInAtLeastOneMicrobiologyCombination {
            get {
                return ResourceManager.GetString("MaterialIsStillUsedInAtLeastOneMicrobiologyCombination", resourceCulture);
            }
        }
        
        public static string MaterialLabel {
            get {
                return ResourceManager.GetString("MaterialLabel", resourceCulture);
            }
        }
        
        public static string MaterialLabeling {
            get {
                return ResourceManager.GetString("MaterialLabeling", resourceCulture);
            }
        }
        
        public static string MaterialLabelOverflow {
            get {
                return ResourceManager.GetString("MaterialLabelOverflow", resourceCulture);
            }
        }
        
        public static string MaterialManagement {
            get {
                return ResourceManager.GetString("MaterialManagement", resourceCulture);
            }
        }
        
        public static string MaterialName {
            get {
                return ResourceManager.GetString("MaterialName", resourceCulture);
            }
        }
        
        public static string MaterialNotFound {
            get {
                return ResourceManager.GetString("MaterialNotFound", resourceCulture);
            }
        }
        
        public static string Materials {
            get {
                return ResourceManager.GetString("Materials", resourceCulture);
            }
        }
        
        public static string MaterialsNotFound {
            get {
                return ResourceManager.GetString("MaterialsNotFound", resourceCulture);
            }
        }
        
        public static string MaterialSummary {
            get {
                return ResourceManager.GetString("MaterialSummary", resourceCulture);
            }
        }
        
        public static string MaterialSummaryCurrentlyNotAvailable {
            get {
                return ResourceManager.GetString("MaterialSummaryCurrentlyNotAvailable", resourceCulture);
            }
        }
        
        public static string MaterialsWithoutALabelDetected {
            get {
                return ResourceManager.GetString("MaterialsWithoutALabelDetected", resourceCulture);
            }
        }
        
        public static string MaterialUnit {
            get {
                return ResourceManager.GetString("MaterialUnit", resourceCulture);
            }
        }
        
        public static string MaxCancelTime {
            get {
                return ResourceManager.GetString("MaxCancelTime", resourceCulture);
            }
        }
        
        public static string MaxHouseNumberLength {
            get {
                return ResourceManager.GetString("MaxHouseNumberLength", resourceCulture);
            }
        }
        
        public static string MaximumAge {
            get {
                return ResourceManager.GetString("MaximumAge", resourceCulture);
            }
        }
        
        public static string MaximumAllowedSizeUnknown {
            get {
                return ResourceManager.GetString("MaximumAllowedSizeUnknown", resourceCulture);
            }
        }
        
        public static string MaximumFieldLengthOfXCharactersHasBeenExceeded {
            get {
                return ResourceManager.GetString("MaximumFieldLengthOfXCharactersHasBeenExceeded", resourceCulture);
            }
        }
        
        public static string MaximumNumberOfPrintDocumentsExceeded {
            get {
                return ResourceManager.GetString("MaximumNumberOfPrintDocumentsExceeded", resourceCulture);
            }
        }
        
        public static string MaximumSubsequentRequestHours {
            get {
                return ResourceManager.GetString("MaximumSubsequentRequestHours", resourceCulture);
            }
        }
        
        public static string MaximumUserFiltersReached {
            get {
                return ResourceManager.GetString("MaximumUserFiltersReached", resourceCulture);
            }
        }
        
        public static string MaximumValue {
            get {
                return ResourceManager.GetString("MaximumValue", resourceCulture);
            }
        }
        
        public static string MaxValue {
            get {
                return ResourceManager.GetString("MaxValue", resourceCulture);
            }
        }
        
        public static string MedicationAtTaking {
            get {
                return ResourceManager.GetString("MedicationAtTaking", resourceCulture);
            }
        }
        
        public static string Medium {
            get {
                return ResourceManager.GetString("Medium", resourceCulture);
            }
        }
        
        public static string Member {
            get {
                return ResourceManager.GetString("Member", resourceCulture);
            }
        }
        
        public static string Merge {
            get {
                return ResourceManager.GetString("Merge", resourceCulture);
            }
        }
        
        public static string MergeSuccessful {
            get {
                return ResourceManager.GetString("MergeSuccessful", resourceCulture);
            }
        }
        
        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        public static string Message2 {
            get {
                return ResourceManager.GetString("Message2", resourceCulture);
            }
        }
        
        public static string Messages {
            get {
                return ResourceManager.GetString("Messages", resourceCulture);
            }
        }
        
        public static string MessageSender {
            get {
                return ResourceManager.GetString("MessageSender", resourceCulture);
            }
        }
        
        public static string MessageSenderName {
            get {
                return ResourceManager.GetString("MessageSenderName", resourceCulture);
            }
        }
        
        public static string messageState_Delivered {
            get {
                return ResourceManager.GetString("messageState_Delivered", resourceCulture);
            }
        }
        
        public static string messageState_Error {
            get {
                return ResourceManager.GetString("messageState_Error", resourceCulture);
            }
        }
        
        public static string messageState_Outdated {
            get {
                return ResourceManager.GetString("messageState_Outdated", resourceCulture);
            }
        }
        
        public static string messageState_Ready {
            get {
                return ResourceManager.GetString("messageState_Ready", resourceCulture);
            }
        }
        
        public static string messageState_ResultDeleted {
            get {
                return ResourceManager.GetString("messageState_ResultDeleted", resourceCulture);
            }
        }
        
        public static string messageState_Sent {
            get {
                return ResourceManager.GetString("messageState_Sent", resourceCulture);
            }
        }
        
        public static string messageState_Waiting {
            get {
                return ResourceManager.GetString("messageState_Waiting", resourceCulture);
            }
        }
        
        public static string MessageToLaboratory {
            get {
                return ResourceManager.GetString("MessageToLaboratory", resourceCulture);
            }
        }
        
        public static string Method {
            get {
                return ResourceManager.GetString("Method", resourceCulture);
            }
        }
        
        public static string MethodOfExamination {
            get {
                return ResourceManager.GetString("MethodOfExamination", resourceCulture);
            }
        }
        
        public static string Methods {
            get {
                return ResourceManager.GetString("Methods", resourceCulture);
            }
        }
        
        public static string MibiFormIsAssignedToOtherSender {
            get {
                return ResourceManager.GetString("MibiFormIsAssignedToOtherSender", resourceCulture);
            }
        }
        
        public static string MibiManageWithParentHint {
            get {
                return ResourceManager.GetString("MibiManageWithParentHint", resourceCulture);
            }
        }
        
        public static string MibiParentAddHint {
            get {
                return ResourceManager.GetString("MibiParentAddHint", resourceCulture);
            }
        }
        
        public static string MibiParentRemoveHint {
            get {
                return ResourceManager.GetString("MibiParentRemoveHint", resourceCulture);
            }
        }
        
        public static string Microbiology {
            get {
                return ResourceManager.GetString("Microbiology", resourceCulture);
            }
        }
        
        public static string MicrobiologyCombinationNotFound {
            get {
                return ResourceManager.GetString("MicrobiologyCombinationNotFound", resourceCulture);
            }
        }
        
        public static string MicrobiologyCombinations {
            get {
                return ResourceManager.GetString("MicrobiologyCombinations", resourceCulture);
            }
        }
        
        public static string MicrobiologyProfiles {
            get {
                return ResourceManager.GetString("MicrobiologyProfiles", resourceCulture);
            }
        }
        
        public static string MicrobiologyResult {
            get {
                return ResourceManager.GetString("MicrobiologyResult", resourceCulture);
            }
        }
        
        public static string Min1TransferError {
            get {
                return ResourceManager.GetString("Min1TransferError", resourceCulture);
            }
        }
        
        public static string MinersAssociationNumber {
            get {
                return ResourceManager.GetString("MinersAssociationNumber", resourceCulture);
            }
        }
        
        public static string MinimumAge {
            get {
                return ResourceManager.GetString("MinimumAge", resourceCulture);
            }
        }
        
        public static string MinimumPasswordLength {
            get {
                return ResourceManager.GetString("MinimumPasswordLength", resourceCulture);
            }
        }
        
        public static string MinimumQuantity {
            get {
                return ResourceManager.GetString("MinimumQuantity", resourceCulture);
            }
        }
        
        public static string MinimumValue {
            get {
                return ResourceManager.GetString("MinimumValue", resourceCulture);
            }
        }
        
        public static string Minute {
            get {
                return ResourceManager.GetString("Minute", resourceCulture);
            }
        }
        
        public static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        public static string MinValue {
            get {
                return ResourceManager.GetString("MinValue", resourceCulture);
            }
        }
        
        public static string MirthChannel {
            get {
                return ResourceManager.GetString("MirthChannel", resourceCulture);
            }
        }
        
        public static string MirthServer {
            get {
                return ResourceManager.GetString("MirthServer", resourceCulture);
            }
        }
        
        public static string MissingDocument {
            get {
                return ResourceManager.GetString("MissingDocument", resourceCulture);
            }
        }
        
        public static string MissingDocumentsFormIsBlockingPrinting {
            get {
                return ResourceManager.GetString("MissingDocumentsFormIsBlockingPrinting", resourceCulture);
            }
        }
        
        public static string MissingDocumentsFormsWithoutDocuments {
            get {
                return ResourceManager.GetString("MissingDocumentsFormsWithoutDocuments", resourceCulture);
            }
        }
        
        public static string MissingDocumentsModalTitle {
            get {
                return ResourceManager.GetString("MissingDocumentsModalTitle", resourceCulture);
            }
        }
        
        public static string MissingDocumentsSettlementTypeIsBlockingPrinting {
            get {
                return ResourceManager.GetString("MissingDocumentsSettlementTypeIsBlockingPrinting", resourceCulture);
            }
        }
        
        public static string MissingDocumentsSettlementTypesWithoutDocuments {
            get {
                return ResourceManager.GetString("MissingDocumentsSettlementTypesWithoutDocuments", resourceCulture);
            }
        }
        
        public static string MissingDocumentText {
            get {
                return ResourceManager.GetString("MissingDocumentText", resourceCulture);
            }
        }
        
        public static string MissingIdents {
            get {
                return ResourceManager.GetString("MissingIdents", resourceCulture);
            }
        }
        
        public static string MissingLabelFile {
            get {
                return ResourceManager.GetString("MissingLabelFile", resourceCulture);
            }
        }
        
        public static string MissingLabelFileText {
            get {
                return ResourceManager.GetString("MissingLabelFileText", resourceCulture);
            }
        }
        
        public static string MissingLLFile {
            get {
                return ResourceManager.GetString("MissingLLFile", resourceCulture);
            }
        }
        
        public static string MissingLLFileText {
            get {
                return ResourceManager.GetString("MissingLLFileText", resourceCulture);
            }
        }
        
        public static string MissingProfiles {
            get {
                return ResourceManager.GetString("MissingProfiles", resourceCulture);
            }
        }
        
        public static string Mobile {
            get {
                return ResourceManager.GetString("Mobile", resourceCulture);
            }
        }
        
        public static string Modified {
            get {
                return ResourceManager.GetString("Modified", resourceCulture);
            }
        }
        
        public static string ModifiedFrom {
            get {
                return ResourceManager.GetString("ModifiedFrom", resourceCulture);
            }
        }
        
        public static string ModifyAdditionalField {
            get {
                return ResourceManager.GetString("ModifyAdditionalField", resourceCulture);
            }
        }
        
        public static string ModifyAdditionalFieldGroup {
            get {
                return ResourceManager.GetString("ModifyAdditionalFieldGroup", resourceCulture);
            }
        }
        
        public static string Module_BarcodeManagement {
            get {
                return ResourceManager.GetString("Module_BarcodeManagement", resourceCulture);
            }
        }
        
        public static string Module_Basis {
            get {
                return ResourceManager.GetString("Module_Basis", resourceCulture);
            }
        }
        
        public static string Module_ClientManagment {
            get {
                return ResourceManager.GetString("Module_ClientManagment", resourceCulture);
            }
        }
        
        public static string Module_DataBox {
            get {
                return ResourceManager.GetString("Module_DataBox", resourceCulture);
            }
        }
        
        public static string Module_L2LManager {
            get {
                return ResourceManager.GetString("Module_L2LManager", resourceCulture);
            }
        }
        
        public static string Module_LoanManagement {
            get {
                return ResourceManager.GetString("Module_LoanManagement", resourceCulture);
            }
        }
        
        public static string Module_OrderComplete {
            get {
                return ResourceManager.GetString("Module_OrderComplete", resourceCulture);
            }
        }
        
        public static string Module_OrderEntryGeneralPractitioner {
            get {
                return ResourceManager.GetString("Module_OrderEntryGeneralPractitioner", resourceCulture);
            }
        }
        
        public static string Module_OrderEntryHospital {
            get {
                return ResourceManager.GetString("Module_OrderEntryHospital", resourceCulture);
            }
        }
        
        public static string Module_Results {
            get {
                return ResourceManager.GetString("Module_Results", resourceCulture);
            }
        }
        
        public static string Module_Screening {
            get {
                return ResourceManager.GetString("Module_Screening", resourceCulture);
            }
        }
        
        public static string Module_Statistics {
            get {
                return ResourceManager.GetString("Module_Statistics", resourceCulture);
            }
        }
        
        public static string Modules {
            get {
                return ResourceManager.GetString("Modules", resourceCulture);
            }
        }
        
        public static string Month {
            get {
                return ResourceManager.GetString("Month", resourceCulture);
            }
        }
        
        public static string Months {
            get {
                return ResourceManager.GetString("Months", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string MoreLanguages {
            get {
                return ResourceManager.GetString("MoreLanguages", resourceCulture);
            }
        }
        
        public static string MoreOptions {
            get {
                return ResourceManager.GetString("MoreOptions", resourceCulture);
            }
        }
        
        public static string MoreThanOneSenderAssigned {
            get {
                return ResourceManager.GetString("MoreThanOneSenderAssigned", resourceCulture);
            }
        }
        
        public static string MoreThanOneUserAssigned {
            get {
                return ResourceManager.GetString("MoreThanOneUserAssigned", resourceCulture);
            }
        }
        
        public static string MoveTheFaqDownInOrder {
            get {
                return ResourceManager.GetString("MoveTheFaqDownInOrder", resourceCulture);
            }
        }
    }
}
