namespace fenlaNex.Web {
    public partial class Resources {

        public static string ViewDatabox {
            get {
                return ResourceManager.GetString("ViewDatabox", resourceCulture);
            }
        }
        
        public static string ViewDate {
            get {
                return ResourceManager.GetString("ViewDate", resourceCulture);
            }
        }
        
        public static string ViewIncomingFile {
            get {
                return ResourceManager.GetString("ViewIncomingFile", resourceCulture);
            }
        }
        
        public static string ViewOutgoingFile {
            get {
                return ResourceManager.GetString("ViewOutgoingFile", resourceCulture);
            }
        }
        
        public static string Visible {
            get {
                return ResourceManager.GetString("Visible", resourceCulture);
            }
        }
        
        public static string VisibleToCurrentUser {
            get {
                return ResourceManager.GetString("VisibleToCurrentUser", resourceCulture);
            }
        }
        
        public static string VisitNumber {
            get {
                return ResourceManager.GetString("VisitNumber", resourceCulture);
            }
        }
        
        public static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        public static string VolumeMustBeGreaterThanZero {
            get {
                return ResourceManager.GetString("VolumeMustBeGreaterThanZero", resourceCulture);
            }
        }
        
        public static string WaitForResponse {
            get {
                return ResourceManager.GetString("WaitForResponse", resourceCulture);
            }
        }
        
        public static string WaitingToBeFetched {
            get {
                return ResourceManager.GetString("WaitingToBeFetched", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string WarningChangePatientData {
            get {
                return ResourceManager.GetString("WarningChangePatientData", resourceCulture);
            }
        }
        
        public static string WarningChangesAffectMultipleSenders {
            get {
                return ResourceManager.GetString("WarningChangesAffectMultipleSenders", resourceCulture);
            }
        }
        
        public static string WarningClientHasMappedSenders {
            get {
                return ResourceManager.GetString("WarningClientHasMappedSenders", resourceCulture);
            }
        }
        
        public static string WarningDeletingResultCanNotBeUndone {
            get {
                return ResourceManager.GetString("WarningDeletingResultCanNotBeUndone", resourceCulture);
            }
        }
        
        public static string WarningDeletingResultsCanNotBeUndone {
            get {
                return ResourceManager.GetString("WarningDeletingResultsCanNotBeUndone", resourceCulture);
            }
        }
        
        public static string WarningGlobalProfilesObsolete {
            get {
                return ResourceManager.GetString("WarningGlobalProfilesObsolete", resourceCulture);
            }
        }
        
        public static string WarningLanrAlreadyExists {
            get {
                return ResourceManager.GetString("WarningLanrAlreadyExists", resourceCulture);
            }
        }
        
        public static string WarningLimit {
            get {
                return ResourceManager.GetString("WarningLimit", resourceCulture);
            }
        }
        
        public static string WarningNumberRangeOutOfRange {
            get {
                return ResourceManager.GetString("WarningNumberRangeOutOfRange", resourceCulture);
            }
        }
        
        public static string WarningSenderLastOrderNumberChanged {
            get {
                return ResourceManager.GetString("WarningSenderLastOrderNumberChanged", resourceCulture);
            }
        }
        
        public static string WarningSkipMoreThen5StepsInOrderNumberHistory {
            get {
                return ResourceManager.GetString("WarningSkipMoreThen5StepsInOrderNumberHistory", resourceCulture);
            }
        }
        
        public static string Weather {
            get {
                return ResourceManager.GetString("Weather", resourceCulture);
            }
        }
        
        public static string Website {
            get {
                return ResourceManager.GetString("Website", resourceCulture);
            }
        }
        
        public static string Week {
            get {
                return ResourceManager.GetString("Week", resourceCulture);
            }
        }
        
        public static string Weekly {
            get {
                return ResourceManager.GetString("Weekly", resourceCulture);
            }
        }
        
        public static string Weeks {
            get {
                return ResourceManager.GetString("Weeks", resourceCulture);
            }
        }
        
        public static string WeightHeightRequired {
            get {
                return ResourceManager.GetString("WeightHeightRequired", resourceCulture);
            }
        }
        
        public static string WeightUnit {
            get {
                return ResourceManager.GetString("WeightUnit", resourceCulture);
            }
        }
        
        public static string Welcome {
            get {
                return ResourceManager.GetString("Welcome", resourceCulture);
            }
        }
        
        public static string WhenYouDontChooseAnyLocalizationTheSenderHasNoRestrictionsAndCanUseEveryLocalization {
            get {
                return ResourceManager.GetString("WhenYouDontChooseAnyLocalizationTheSenderHasNoRestrictionsAndCanUseEveryLocalization", resourceCulture);
            }
        }
        
        public static string White {
            get {
                return ResourceManager.GetString("White", resourceCulture);
            }
        }
        
        public static string Windows {
            get {
                return ResourceManager.GetString("Windows", resourceCulture);
            }
        }
        
        public static string WithoutLaboratoryProfile {
            get {
                return ResourceManager.GetString("WithoutLaboratoryProfile", resourceCulture);
            }
        }
        
        public static string WithoutLaboratorySection {
            get {
                return ResourceManager.GetString("WithoutLaboratorySection", resourceCulture);
            }
        }
        
        public static string Wop {
            get {
                return ResourceManager.GetString("Wop", resourceCulture);
            }
        }
        
        public static string WordBreakInfo {
            get {
                return ResourceManager.GetString("WordBreakInfo", resourceCulture);
            }
        }
        
        public static string WorkplaceName {
            get {
                return ResourceManager.GetString("WorkplaceName", resourceCulture);
            }
        }
        
        public static string WouldLikeToIgelInPrivateLg {
            get {
                return ResourceManager.GetString("WouldLikeToIgelInPrivateLg", resourceCulture);
            }
        }
        
        public static string WriteInBold {
            get {
                return ResourceManager.GetString("WriteInBold", resourceCulture);
            }
        }
        
        public static string WriteInItalics {
            get {
                return ResourceManager.GetString("WriteInItalics", resourceCulture);
            }
        }
        
        public static string WrongPasswordAttempts {
            get {
                return ResourceManager.GetString("WrongPasswordAttempts", resourceCulture);
            }
        }
        
        public static string XFilesSelected {
            get {
                return ResourceManager.GetString("XFilesSelected", resourceCulture);
            }
        }
        
        public static string XFold {
            get {
                return ResourceManager.GetString("XFold", resourceCulture);
            }
        }
        
        public static string XFurtherTransmissionsAvailable {
            get {
                return ResourceManager.GetString("XFurtherTransmissionsAvailable", resourceCulture);
            }
        }
        
        public static string XMaterialLabelsCanStillBeAssignedDynamically {
            get {
                return ResourceManager.GetString("XMaterialLabelsCanStillBeAssignedDynamically", resourceCulture);
            }
        }
        
        public static string XMinutes {
            get {
                return ResourceManager.GetString("XMinutes", resourceCulture);
            }
        }
        
        public static string XmlZipFile {
            get {
                return ResourceManager.GetString("XmlZipFile", resourceCulture);
            }
        }
        
        public static string XOfTheseResultsHavePathologicalAbnormalities {
            get {
                return ResourceManager.GetString("XOfTheseResultsHavePathologicalAbnormalities", resourceCulture);
            }
        }
        
        public static string XofY {
            get {
                return ResourceManager.GetString("XofY", resourceCulture);
            }
        }
        
        public static string XOrdersHaveBeenCreated {
            get {
                return ResourceManager.GetString("XOrdersHaveBeenCreated", resourceCulture);
            }
        }
        
        public static string XRequestFormsWerePrinted {
            get {
                return ResourceManager.GetString("XRequestFormsWerePrinted", resourceCulture);
            }
        }
        
        public static string Year {
            get {
                return ResourceManager.GetString("Year", resourceCulture);
            }
        }
        
        public static string Years {
            get {
                return ResourceManager.GetString("Years", resourceCulture);
            }
        }
        
        public static string Yellow {
            get {
                return ResourceManager.GetString("Yellow", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string YesDeleteResult {
            get {
                return ResourceManager.GetString("YesDeleteResult", resourceCulture);
            }
        }
        
        public static string YesResetFile {
            get {
                return ResourceManager.GetString("YesResetFile", resourceCulture);
            }
        }
        
        public static string YouCanDoASubsequentRequestOnlyIfYouOpenThisPageViaYourFenlaNexConnect {
            get {
                return ResourceManager.GetString("YouCanDoASubsequentRequestOnlyIfYouOpenThisPageViaYourFenlaNexConnect", resourceCulture);
            }
        }
        
        public static string YouCanDownloadAValidCsvTemplateX {
            get {
                return ResourceManager.GetString("YouCanDownloadAValidCsvTemplateX", resourceCulture);
            }
        }
        
        public static string YouCanFindAllMaterialsOnFormX {
            get {
                return ResourceManager.GetString("YouCanFindAllMaterialsOnFormX", resourceCulture);
            }
        }
        
        public static string YouCanNotChangeAnythingInHereSinceYouChangedTheType {
            get {
                return ResourceManager.GetString("YouCanNotChangeAnythingInHereSinceYouChangedTheType", resourceCulture);
            }
        }
        
        public static string YouCanNotRemoveYourOwnAdminRight {
            get {
                return ResourceManager.GetString("YouCanNotRemoveYourOwnAdminRight", resourceCulture);
            }
        }
        
        public static string YouCanNowManageYourFavoriteRequests {
            get {
                return ResourceManager.GetString("YouCanNowManageYourFavoriteRequests", resourceCulture);
            }
        }
        
        public static string YouCanUseTheCorrespondingMenuEntryToAddTheFirstContact {
            get {
                return ResourceManager.GetString("YouCanUseTheCorrespondingMenuEntryToAddTheFirstContact", resourceCulture);
            }
        }
        
        public static string YouDoNotHavePermissionToViewThisPageUsingTheCredentialsThatYouSupplied {
            get {
                return ResourceManager.GetString("YouDoNotHavePermissionToViewThisPageUsingTheCredentialsThatYouSupplied", resourceCulture);
            }
        }
        
        public static string YouDontHavePermissionToAccessTheRequestedDocument {
            get {
                return ResourceManager.GetString("YouDontHavePermissionToAccessTheRequestedDocument", resourceCulture);
            }
        }
        
        public static string YouDontHavePermissionToAccessTheRequestedPage {
            get {
                return ResourceManager.GetString("YouDontHavePermissionToAccessTheRequestedPage", resourceCulture);
            }
        }
        
        public static string YouDontHavePermissionToDisplayTheRequestedPatient {
            get {
                return ResourceManager.GetString("YouDontHavePermissionToDisplayTheRequestedPatient", resourceCulture);
            }
        }
        
        public static string YouHaveMadeChangesToTheAssignmentOfClients {
            get {
                return ResourceManager.GetString("YouHaveMadeChangesToTheAssignmentOfClients", resourceCulture);
            }
        }
        
        public static string YouHaveMadeChangesToTheMappingOfDoctorsWouldYouLikeToSaveThis {
            get {
                return ResourceManager.GetString("YouHaveMadeChangesToTheMappingOfDoctorsWouldYouLikeToSaveThis", resourceCulture);
            }
        }
        
        public static string YouHaveMadeChangesToTheMappingOfSendersWouldYouLikeToSaveThis {
            get {
                return ResourceManager.GetString("YouHaveMadeChangesToTheMappingOfSendersWouldYouLikeToSaveThis", resourceCulture);
            }
        }
        
        public static string YouHaveMadeChangesToTheMappingOfUsersWouldYouLikeToSaveThis {
            get {
                return ResourceManager.GetString("YouHaveMadeChangesToTheMappingOfUsersWouldYouLikeToSaveThis", resourceCulture);
            }
        }
        
        public static string YouHaveNoRequestsSelected {
            get {
                return ResourceManager.GetString("YouHaveNoRequestsSelected", resourceCulture);
            }
        }
        
        public static string YouHaveNotSelectedAFormToDisplayTheProfile {
            get {
                return ResourceManager.GetString("YouHaveNotSelectedAFormToDisplayTheProfile", resourceCulture);
            }
        }
        
        public static string YouHaveOneNewHighPathologicalResult {
            get {
                return ResourceManager.GetString("YouHaveOneNewHighPathologicalResult", resourceCulture);
            }
        }
        
        public static string YouHaveOneNewPathologicalResult {
            get {
                return ResourceManager.GetString("YouHaveOneNewPathologicalResult", resourceCulture);
            }
        }
        
        public static string YouHaveOneNewResult {
            get {
                return ResourceManager.GetString("YouHaveOneNewResult", resourceCulture);
            }
        }
        
        public static string YouHaveOneNewUrgentResult {
            get {
                return ResourceManager.GetString("YouHaveOneNewUrgentResult", resourceCulture);
            }
        }
        
        public static string YouHaveReceivedANewLaboratoryInquiryForResultXFromSenderY {
            get {
                return ResourceManager.GetString("YouHaveReceivedANewLaboratoryInquiryForResultXFromSenderY", resourceCulture);
            }
        }
        
        public static string YouHaveReceivedANewLaboratoryInquiryFromSenderX {
            get {
                return ResourceManager.GetString("YouHaveReceivedANewLaboratoryInquiryFromSenderX", resourceCulture);
            }
        }
        
        public static string YouHaveRequestedANewPasswordForProduct {
            get {
                return ResourceManager.GetString("YouHaveRequestedANewPasswordForProduct", resourceCulture);
            }
        }
        
        public static string YouHaveSelectedAtLeastOneOrderForWhichAResultIsAlreadyAvailable {
            get {
                return ResourceManager.GetString("YouHaveSelectedAtLeastOneOrderForWhichAResultIsAlreadyAvailable", resourceCulture);
            }
        }
        
        public static string YouHaveSelectedAtLeastOneOrderThatHasAlreadyBeenTransmitted {
            get {
                return ResourceManager.GetString("YouHaveSelectedAtLeastOneOrderThatHasAlreadyBeenTransmitted", resourceCulture);
            }
        }
        
        public static string YouHaveTheFollowingContactPossibilities {
            get {
                return ResourceManager.GetString("YouHaveTheFollowingContactPossibilities", resourceCulture);
            }
        }
        
        public static string YouHaveXNewHighPathologicalResults {
            get {
                return ResourceManager.GetString("YouHaveXNewHighPathologicalResults", resourceCulture);
            }
        }
        
        public static string YouHaveXNewPathologicalResults {
            get {
                return ResourceManager.GetString("YouHaveXNewPathologicalResults", resourceCulture);
            }
        }
        
        public static string YouHaveXNewResults {
            get {
                return ResourceManager.GetString("YouHaveXNewResults", resourceCulture);
            }
        }
        
        public static string YouHaveXNewUrgentResults {
            get {
                return ResourceManager.GetString("YouHaveXNewUrgentResults", resourceCulture);
            }
        }
        
        public static string YouMakeChangesOrIsANewOrderPleaseSaveTheOrder {
            get {
                return ResourceManager.GetString("YouMakeChangesOrIsANewOrderPleaseSaveTheOrder", resourceCulture);
            }
        }
        
        public static string YourAccountWasLockDueToTooLoginAttempts {
            get {
                return ResourceManager.GetString("YourAccountWasLockDueToTooLoginAttempts", resourceCulture);
            }
        }
        
        public static string YourAccountWillStayLockedForXMinutes {
            get {
                return ResourceManager.GetString("YourAccountWillStayLockedForXMinutes", resourceCulture);
            }
        }
        
        public static string YourActivationRequestForTheUseOf {
            get {
                return ResourceManager.GetString("YourActivationRequestForTheUseOf", resourceCulture);
            }
        }
        
        public static string YourChangedAccount {
            get {
                return ResourceManager.GetString("YourChangedAccount", resourceCulture);
            }
        }
        
        public static string YourEntriesHaveBeenCorrected {
            get {
                return ResourceManager.GetString("YourEntriesHaveBeenCorrected", resourceCulture);
            }
        }
        
        public static string YourEntry_Correction {
            get {
                return ResourceManager.GetString("YourEntry_Correction", resourceCulture);
            }
        }
        
        public static string YourLastSearchResults {
            get {
                return ResourceManager.GetString("YourLastSearchResults", resourceCulture);
            }
        }
        
        public static string YourNewAccount {
            get {
                return ResourceManager.GetString("YourNewAccount", resourceCulture);
            }
        }
        
        public static string YourNewAccountPasswordChange {
            get {
                return ResourceManager.GetString("YourNewAccountPasswordChange", resourceCulture);
            }
        }
        
        public static string YourNewAccountWasChanged {
            get {
                return ResourceManager.GetString("YourNewAccountWasChanged", resourceCulture);
            }
        }
        
        public static string YourNewAccountWasCreated {
            get {
                return ResourceManager.GetString("YourNewAccountWasCreated", resourceCulture);
            }
        }
        
        public static string YourNewPassword {
            get {
                return ResourceManager.GetString("YourNewPassword", resourceCulture);
            }
        }
        
        public static string YourNewPasswordIsXxx {
            get {
                return ResourceManager.GetString("YourNewPasswordIsXxx", resourceCulture);
            }
        }
        
        public static string YourPasswordMustAtLeastMeetTheFollowingCriteria {
            get {
                return ResourceManager.GetString("YourPasswordMustAtLeastMeetTheFollowingCriteria", resourceCulture);
            }
        }
        
        public static string YourProductTeam {
            get {
                return ResourceManager.GetString("YourProductTeam", resourceCulture);
            }
        }
        
        public static string YourProfileWillBeOverwrittenWithSelectedRequets {
            get {
                return ResourceManager.GetString("YourProfileWillBeOverwrittenWithSelectedRequets", resourceCulture);
            }
        }
        
        public static string YourReference {
            get {
                return ResourceManager.GetString("YourReference", resourceCulture);
            }
        }
        
        public static string YourSelectedJobsAreBeingCompletedAndIfApplicablePrinted {
            get {
                return ResourceManager.GetString("YourSelectedJobsAreBeingCompletedAndIfApplicablePrinted", resourceCulture);
            }
        }
        
        public static string YourSelectedJobsAreBeingPrinted {
            get {
                return ResourceManager.GetString("YourSelectedJobsAreBeingPrinted", resourceCulture);
            }
        }
        
        public static string YourSelectedRequetsts {
            get {
                return ResourceManager.GetString("YourSelectedRequetsts", resourceCulture);
            }
        }
        
        public static string YourSessionIsExpiredYouWillBeRedirected {
            get {
                return ResourceManager.GetString("YourSessionIsExpiredYouWillBeRedirected", resourceCulture);
            }
        }
        
        public static string YouStillHavePendingChanges {
            get {
                return ResourceManager.GetString("YouStillHavePendingChanges", resourceCulture);
            }
        }
        
        public static string YouTransferXPatientCoreDataToTargetPatient {
            get {
                return ResourceManager.GetString("YouTransferXPatientCoreDataToTargetPatient", resourceCulture);
            }
        }
        
        public static string YouWillDeleteTheFollowingProfile {
            get {
                return ResourceManager.GetString("YouWillDeleteTheFollowingProfile", resourceCulture);
            }
        }
        
        public static string Zip {
            get {
                return ResourceManager.GetString("Zip", resourceCulture);
            }
        }
        
        public static string ZipFile {
            get {
                return ResourceManager.GetString("ZipFile", resourceCulture);
            }
        }
        
        public static string ZipInvoiceRecipient {
            get {
                return ResourceManager.GetString("ZipInvoiceRecipient", resourceCulture);
            }
        }
        
        public static string ZipInvoiceRecipientRequired {
            get {
                return ResourceManager.GetString("ZipInvoiceRecipientRequired", resourceCulture);
            }
        }
        
        public static string ZipLocationDirectory {
            get {
                return ResourceManager.GetString("ZipLocationDirectory", resourceCulture);
            }
        }
        
        public static string ZipNotFound {
            get {
                return ResourceManager.GetString("ZipNotFound", resourceCulture);
            }
        }
        
        public static string ZipRequired {
            get {
                return ResourceManager.GetString("ZipRequired", resourceCulture);
            }
        }
    }
}
