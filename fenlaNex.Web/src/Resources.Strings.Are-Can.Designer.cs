namespace fenlaNex.Web {
    public partial class Resources {
        
        public static string AreYouSureYouWantToChangeTheVisibilityOfThisTour {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToChangeTheVisibilityOfThisTour", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToCloseThisCollaborativeLaboratoryThisStepCannotBeUndone {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToCloseThisCollaborativeLaboratoryThisStepCannotBeUndone", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteFilterX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteFilterX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheAdditionalFieldX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheAdditionalFieldX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheComplexServiceX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheComplexServiceX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheDoctorDirectory {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheDoctorDirectory", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheEbmCatalog {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheEbmCatalog", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheForm {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheForm", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheHzvContractX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheHzvContractX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheInterlaboratoryForm {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheInterlaboratoryForm", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheOrderX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheOrderX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheScreeningOrderTemplateX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheScreeningOrderTemplateX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteTheZipLocationDirectory {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheZipLocationDirectory", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisContact {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisContact", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisDataBox {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisDataBox", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisDoctor {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisDoctor", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisEntry {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisEntry", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisFaq {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisFaq", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisFormBlock {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisFormBlock", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisFormBlockRequest {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisFormBlockRequest", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisICDCode {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisICDCode", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisInquiry {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisInquiry", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisMaterial {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisMaterial", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisOrder {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisOrder", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisPreparation {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisPreparation", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisPreparationsCategory {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisPreparationsCategory", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisProfile {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisProfile", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisProfileTest {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisProfileTest", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisProfileWithMaterial {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisProfileWithMaterial", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisRequest {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisRequest", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisSection {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisSection", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisSectionTest {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisSectionTest", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisSender {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisSender", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisSenderGroup {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisSenderGroup", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisTemplate {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisTemplate", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisTour {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisTour", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisType {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisType", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisUser {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisUser", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToDeleteThisValue {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteThisValue", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToMarkThisDeviceAsNotTrustworthy {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToMarkThisDeviceAsNotTrustworthy", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToMoveThisResultToTheArchive {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToMoveThisResultToTheArchive", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToMoveThisTourToX {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToMoveThisTourToX", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToRedeployAllDataBoxMessagesOfThisRetrieval {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToRedeployAllDataBoxMessagesOfThisRetrieval", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToRedeployThisDataBoxMessage {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToRedeployThisDataBoxMessage", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToRemoveThisEbmNumberFromTheRequest {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToRemoveThisEbmNumberFromTheRequest", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToResetTheFailedLoginAttempts {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToResetTheFailedLoginAttempts", resourceCulture);
            }
        }
        
        public static string AreYouSureYouWantToResetThisRecordAndProcessTheOriginalFileAgainThroughTheVariousProcessSteps {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToResetThisRecordAndProcessTheOriginalFileAgainThroughTheVariousProces" +
                        "sSteps", resourceCulture);
            }
        }
        
        public static string AS {
            get {
                return ResourceManager.GetString("AS", resourceCulture);
            }
        }
        
        public static string Assessment {
            get {
                return ResourceManager.GetString("Assessment", resourceCulture);
            }
        }
        
        public static string Assign {
            get {
                return ResourceManager.GetString("Assign", resourceCulture);
            }
        }
        
        public static string AssignClient {
            get {
                return ResourceManager.GetString("AssignClient", resourceCulture);
            }
        }
        
        public static string AssignClientSenders {
            get {
                return ResourceManager.GetString("AssignClientSenders", resourceCulture);
            }
        }
        
        public static string AssignedAccountingTypes {
            get {
                return ResourceManager.GetString("AssignedAccountingTypes", resourceCulture);
            }
        }
        
        public static string AssignedAnimalSpecies {
            get {
                return ResourceManager.GetString("AssignedAnimalSpecies", resourceCulture);
            }
        }
        
        public static string AssignedContainer {
            get {
                return ResourceManager.GetString("AssignedContainer", resourceCulture);
            }
        }
        
        public static string AssignedContainers {
            get {
                return ResourceManager.GetString("AssignedContainers", resourceCulture);
            }
        }
        
        public static string AssignedDoctors {
            get {
                return ResourceManager.GetString("AssignedDoctors", resourceCulture);
            }
        }
        
        public static string AssignedForms {
            get {
                return ResourceManager.GetString("AssignedForms", resourceCulture);
            }
        }
        
        public static string AssignedHzvContracts {
            get {
                return ResourceManager.GetString("AssignedHzvContracts", resourceCulture);
            }
        }
        
        public static string AssignedLaboratoryRequests {
            get {
                return ResourceManager.GetString("AssignedLaboratoryRequests", resourceCulture);
            }
        }
        
        public static string AssignedLocalizations {
            get {
                return ResourceManager.GetString("AssignedLocalizations", resourceCulture);
            }
        }
        
        public static string AssignedOrderTemplates {
            get {
                return ResourceManager.GetString("AssignedOrderTemplates", resourceCulture);
            }
        }
        
        public static string AssignedRequests {
            get {
                return ResourceManager.GetString("AssignedRequests", resourceCulture);
            }
        }
        
        public static string AssignedSenders {
            get {
                return ResourceManager.GetString("AssignedSenders", resourceCulture);
            }
        }
        
        public static string AssignedTypeOfAccounts {
            get {
                return ResourceManager.GetString("AssignedTypeOfAccounts", resourceCulture);
            }
        }
        
        public static string AssignedUserGroups {
            get {
                return ResourceManager.GetString("AssignedUserGroups", resourceCulture);
            }
        }
        
        public static string AssignedUsers {
            get {
                return ResourceManager.GetString("AssignedUsers", resourceCulture);
            }
        }
        
        public static string AssignmentOfSettlementTypes {
            get {
                return ResourceManager.GetString("AssignmentOfSettlementTypes", resourceCulture);
            }
        }
        
        public static string AssignMibiForm {
            get {
                return ResourceManager.GetString("AssignMibiForm", resourceCulture);
            }
        }
        
        public static string AssignMibiFormSenderXToSenderY {
            get {
                return ResourceManager.GetString("AssignMibiFormSenderXToSenderY", resourceCulture);
            }
        }
        
        public static string AssignNewClient {
            get {
                return ResourceManager.GetString("AssignNewClient", resourceCulture);
            }
        }
        
        public static string AssignOtherClient {
            get {
                return ResourceManager.GetString("AssignOtherClient", resourceCulture);
            }
        }
        
        public static string AssignSenders {
            get {
                return ResourceManager.GetString("AssignSenders", resourceCulture);
            }
        }
        
        public static string AssignSendersForFormX {
            get {
                return ResourceManager.GetString("AssignSendersForFormX", resourceCulture);
            }
        }
        
        public static string AssignSendersToAssignCollectiveInvoiceTypes {
            get {
                return ResourceManager.GetString("AssignSendersToAssignCollectiveInvoiceTypes", resourceCulture);
            }
        }
        
        public static string AssignToNewParentUser {
            get {
                return ResourceManager.GetString("AssignToNewParentUser", resourceCulture);
            }
        }
        
        public static string AssignUser {
            get {
                return ResourceManager.GetString("AssignUser", resourceCulture);
            }
        }
        
        public static string AssignUserToGroup {
            get {
                return ResourceManager.GetString("AssignUserToGroup", resourceCulture);
            }
        }
        
        public static string AssociationOfStatutoryHealthInsurancePhysicians {
            get {
                return ResourceManager.GetString("AssociationOfStatutoryHealthInsurancePhysicians", resourceCulture);
            }
        }
        
        public static string ASubsequentRequestIsNoLongerPossible {
            get {
                return ResourceManager.GetString("ASubsequentRequestIsNoLongerPossible", resourceCulture);
            }
        }
        
        public static string Asv {
            get {
                return ResourceManager.GetString("Asv", resourceCulture);
            }
        }
        
        public static string AtDate {
            get {
                return ResourceManager.GetString("AtDate", resourceCulture);
            }
        }
        
        public static string AtLaboratory {
            get {
                return ResourceManager.GetString("AtLaboratory", resourceCulture);
            }
        }
        
        public static string Attention {
            get {
                return ResourceManager.GetString("Attention", resourceCulture);
            }
        }
        
        public static string AttentionActivatingDebugModeCanHaveNegativeEffectOnPrintSpeed {
            get {
                return ResourceManager.GetString("AttentionActivatingDebugModeCanHaveNegativeEffectOnPrintSpeed", resourceCulture);
            }
        }
        
        public static string AuditAssignmentToGroupAdded {
            get {
                return ResourceManager.GetString("AuditAssignmentToGroupAdded", resourceCulture);
            }
        }
        
        public static string AuditAssignmentToGroupRemoved {
            get {
                return ResourceManager.GetString("AuditAssignmentToGroupRemoved", resourceCulture);
            }
        }
        
        public static string AuditChange {
            get {
                return ResourceManager.GetString("AuditChange", resourceCulture);
            }
        }
        
        public static string AuditChangeValue {
            get {
                return ResourceManager.GetString("AuditChangeValue", resourceCulture);
            }
        }
        
        public static string AuditChangeValueForSender {
            get {
                return ResourceManager.GetString("AuditChangeValueForSender", resourceCulture);
            }
        }
        
        public static string AuditDoctor {
            get {
                return ResourceManager.GetString("AuditDoctor", resourceCulture);
            }
        }
        
        public static string AuditDoctorAssignmentAdded {
            get {
                return ResourceManager.GetString("AuditDoctorAssignmentAdded", resourceCulture);
            }
        }
        
        public static string AuditDoctorAssignmentRemoved {
            get {
                return ResourceManager.GetString("AuditDoctorAssignmentRemoved", resourceCulture);
            }
        }
        
        public static string AuditFor {
            get {
                return ResourceManager.GetString("AuditFor", resourceCulture);
            }
        }
        
        public static string AuditHzVContractAdded {
            get {
                return ResourceManager.GetString("AuditHzVContractAdded", resourceCulture);
            }
        }
        
        public static string AuditHzVContractDeleted {
            get {
                return ResourceManager.GetString("AuditHzVContractDeleted", resourceCulture);
            }
        }
        
        public static string AuditHzVContractRemoved {
            get {
                return ResourceManager.GetString("AuditHzVContractRemoved", resourceCulture);
            }
        }
        
        public static string AuditLaboratorySender {
            get {
                return ResourceManager.GetString("AuditLaboratorySender", resourceCulture);
            }
        }
        
        public static string AuditLog {
            get {
                return ResourceManager.GetString("AuditLog", resourceCulture);
            }
        }
        
        public static string AuditLogFor {
            get {
                return ResourceManager.GetString("AuditLogFor", resourceCulture);
            }
        }
        
        public static string AuditMaterialAddedToRequest {
            get {
                return ResourceManager.GetString("AuditMaterialAddedToRequest", resourceCulture);
            }
        }
        
        public static string AuditMaterialRemovedFromRequest {
            get {
                return ResourceManager.GetString("AuditMaterialRemovedFromRequest", resourceCulture);
            }
        }
        
        public static string AuditNoteAdded {
            get {
                return ResourceManager.GetString("AuditNoteAdded", resourceCulture);
            }
        }
        
        public static string AuditNoteRemoved {
            get {
                return ResourceManager.GetString("AuditNoteRemoved", resourceCulture);
            }
        }
        
        public static string AuditOrder {
            get {
                return ResourceManager.GetString("AuditOrder", resourceCulture);
            }
        }
        
        public static string AuditRequestAdded {
            get {
                return ResourceManager.GetString("AuditRequestAdded", resourceCulture);
            }
        }
        
        public static string AuditRequestAddedToDashboard {
            get {
                return ResourceManager.GetString("AuditRequestAddedToDashboard", resourceCulture);
            }
        }
        
        public static string AuditRequestAddedToForm {
            get {
                return ResourceManager.GetString("AuditRequestAddedToForm", resourceCulture);
            }
        }
        
        public static string AuditRequestAddedToSender {
            get {
                return ResourceManager.GetString("AuditRequestAddedToSender", resourceCulture);
            }
        }
        
        public static string AuditRequestMarkedAsFavorit {
            get {
                return ResourceManager.GetString("AuditRequestMarkedAsFavorit", resourceCulture);
            }
        }
        
        public static string AuditRequestProfile {
            get {
                return ResourceManager.GetString("AuditRequestProfile", resourceCulture);
            }
        }
        
        public static string AuditRequestRemoved {
            get {
                return ResourceManager.GetString("AuditRequestRemoved", resourceCulture);
            }
        }
        
        public static string AuditRequestRemovedFromDashboard {
            get {
                return ResourceManager.GetString("AuditRequestRemovedFromDashboard", resourceCulture);
            }
        }
        
        public static string AuditRequestRemovedFromForm {
            get {
                return ResourceManager.GetString("AuditRequestRemovedFromForm", resourceCulture);
            }
        }
        
        public static string AuditRequestRemovedFromSender {
            get {
                return ResourceManager.GetString("AuditRequestRemovedFromSender", resourceCulture);
            }
        }
        
        public static string AuditRequestUnmarkedAsFavorit {
            get {
                return ResourceManager.GetString("AuditRequestUnmarkedAsFavorit", resourceCulture);
            }
        }
        
        public static string AuditSenderFormAdded {
            get {
                return ResourceManager.GetString("AuditSenderFormAdded", resourceCulture);
            }
        }
        
        public static string AuditSenderFormEdited {
            get {
                return ResourceManager.GetString("AuditSenderFormEdited", resourceCulture);
            }
        }
        
        public static string AuditSenderFormRemoved {
            get {
                return ResourceManager.GetString("AuditSenderFormRemoved", resourceCulture);
            }
        }
        
        public static string AuditUserAssignmentAdded {
            get {
                return ResourceManager.GetString("AuditUserAssignmentAdded", resourceCulture);
            }
        }
        
        public static string AuditUserAssignmentRemoved {
            get {
                return ResourceManager.GetString("AuditUserAssignmentRemoved", resourceCulture);
            }
        }
        
        public static string AuditValueChanged {
            get {
                return ResourceManager.GetString("AuditValueChanged", resourceCulture);
            }
        }
        
        public static string AutomaticParticipantCheckDuringOrderCreation {
            get {
                return ResourceManager.GetString("AutomaticParticipantCheckDuringOrderCreation", resourceCulture);
            }
        }
        
        public static string AvailabilityAfterFirstRetrieval {
            get {
                return ResourceManager.GetString("AvailabilityAfterFirstRetrieval", resourceCulture);
            }
        }
        
        public static string Available {
            get {
                return ResourceManager.GetString("Available", resourceCulture);
            }
        }
        
        public static string AvailableAccountingTypes {
            get {
                return ResourceManager.GetString("AvailableAccountingTypes", resourceCulture);
            }
        }
        
        public static string AvailableAnimalSpecies {
            get {
                return ResourceManager.GetString("AvailableAnimalSpecies", resourceCulture);
            }
        }
        
        public static string AvailableDoctors {
            get {
                return ResourceManager.GetString("AvailableDoctors", resourceCulture);
            }
        }
        
        public static string AvailableForms {
            get {
                return ResourceManager.GetString("AvailableForms", resourceCulture);
            }
        }
        
        public static string AvailableHzvContracts {
            get {
                return ResourceManager.GetString("AvailableHzvContracts", resourceCulture);
            }
        }
        
        public static string AvailableLocalizations {
            get {
                return ResourceManager.GetString("AvailableLocalizations", resourceCulture);
            }
        }
        
        public static string AvailableOrderTemplates {
            get {
                return ResourceManager.GetString("AvailableOrderTemplates", resourceCulture);
            }
        }
        
        public static string AvailableSenders {
            get {
                return ResourceManager.GetString("AvailableSenders", resourceCulture);
            }
        }
        
        public static string AvailableTypeOfAccounts {
            get {
                return ResourceManager.GetString("AvailableTypeOfAccounts", resourceCulture);
            }
        }
        
        public static string AvailableUserGroups {
            get {
                return ResourceManager.GetString("AvailableUserGroups", resourceCulture);
            }
        }
        
        public static string AvailableUsers {
            get {
                return ResourceManager.GetString("AvailableUsers", resourceCulture);
            }
        }
        
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        public static string BackgroundBlockContent {
            get {
                return ResourceManager.GetString("BackgroundBlockContent", resourceCulture);
            }
        }
        
        public static string BackgroundBlockHeader {
            get {
                return ResourceManager.GetString("BackgroundBlockHeader", resourceCulture);
            }
        }
        
        public static string BackgroundColor {
            get {
                return ResourceManager.GetString("BackgroundColor", resourceCulture);
            }
        }
        
        public static string BackToDoctorManagement {
            get {
                return ResourceManager.GetString("BackToDoctorManagement", resourceCulture);
            }
        }
        
        public static string BackToEditClient {
            get {
                return ResourceManager.GetString("BackToEditClient", resourceCulture);
            }
        }
        
        public static string BackToEditFaq {
            get {
                return ResourceManager.GetString("BackToEditFaq", resourceCulture);
            }
        }
        
        public static string BackToEditLaboratory {
            get {
                return ResourceManager.GetString("BackToEditLaboratory", resourceCulture);
            }
        }
        
        public static string BackToEditUser {
            get {
                return ResourceManager.GetString("BackToEditUser", resourceCulture);
            }
        }
        
        public static string BackToFaqManagement {
            get {
                return ResourceManager.GetString("BackToFaqManagement", resourceCulture);
            }
        }
        
        public static string BackToForm {
            get {
                return ResourceManager.GetString("BackToForm", resourceCulture);
            }
        }
        
        public static string BackToFormManagement {
            get {
                return ResourceManager.GetString("BackToFormManagement", resourceCulture);
            }
        }
        
        public static string BackToGroup {
            get {
                return ResourceManager.GetString("BackToGroup", resourceCulture);
            }
        }
        
        public static string BackToInquiry {
            get {
                return ResourceManager.GetString("BackToInquiry", resourceCulture);
            }
        }
        
        public static string BackToInquiryOverviewPage {
            get {
                return ResourceManager.GetString("BackToInquiryOverviewPage", resourceCulture);
            }
        }
        
        public static string BackToLaboratoryManagement {
            get {
                return ResourceManager.GetString("BackToLaboratoryManagement", resourceCulture);
            }
        }
        
        public static string BackToLogin {
            get {
                return ResourceManager.GetString("BackToLogin", resourceCulture);
            }
        }
        
        public static string BackToMyUsers {
            get {
                return ResourceManager.GetString("BackToMyUsers", resourceCulture);
            }
        }
        
        public static string BackToOrder {
            get {
                return ResourceManager.GetString("BackToOrder", resourceCulture);
            }
        }
        
        public static string BackToOverview {
            get {
                return ResourceManager.GetString("BackToOverview", resourceCulture);
            }
        }
        
        public static string BackToPatient {
            get {
                return ResourceManager.GetString("BackToPatient", resourceCulture);
            }
        }
        
        public static string BackToResult {
            get {
                return ResourceManager.GetString("BackToResult", resourceCulture);
            }
        }
        
        public static string BackToResultsOverview {
            get {
                return ResourceManager.GetString("BackToResultsOverview", resourceCulture);
            }
        }
        
        public static string BackToSenderManagement {
            get {
                return ResourceManager.GetString("BackToSenderManagement", resourceCulture);
            }
        }
        
        public static string BackToUserManagement {
            get {
                return ResourceManager.GetString("BackToUserManagement", resourceCulture);
            }
        }
        
        public static string Barcode {
            get {
                return ResourceManager.GetString("Barcode", resourceCulture);
            }
        }
        
        public static string BarcodeAction {
            get {
                return ResourceManager.GetString("BarcodeAction", resourceCulture);
            }
        }
        
        public static string BarcodeFrom {
            get {
                return ResourceManager.GetString("BarcodeFrom", resourceCulture);
            }
        }
        
        public static string BarcodeIncorrect {
            get {
                return ResourceManager.GetString("BarcodeIncorrect", resourceCulture);
            }
        }
        
        public static string BarcodeLengthValidationErrorText {
            get {
                return ResourceManager.GetString("BarcodeLengthValidationErrorText", resourceCulture);
            }
        }
        
        public static string BarcodeManagement {
            get {
                return ResourceManager.GetString("BarcodeManagement", resourceCulture);
            }
        }
        
        public static string BarcodePrefix {
            get {
                return ResourceManager.GetString("BarcodePrefix", resourceCulture);
            }
        }
        
        public static string BarcodeSenderManagement {
            get {
                return ResourceManager.GetString("BarcodeSenderManagement", resourceCulture);
            }
        }
        
        public static string BarcodeSuffix {
            get {
                return ResourceManager.GetString("BarcodeSuffix", resourceCulture);
            }
        }
        
        public static string BarcodeTo {
            get {
                return ResourceManager.GetString("BarcodeTo", resourceCulture);
            }
        }
        
        public static string BarcodeToIsLowerThenBarcodeFrom {
            get {
                return ResourceManager.GetString("BarcodeToIsLowerThenBarcodeFrom", resourceCulture);
            }
        }
        
        public static string BarcodeType {
            get {
                return ResourceManager.GetString("BarcodeType", resourceCulture);
            }
        }
        
        public static string BarcodeValue {
            get {
                return ResourceManager.GetString("BarcodeValue", resourceCulture);
            }
        }
        
        public static string BEG {
            get {
                return ResourceManager.GetString("BEG", resourceCulture);
            }
        }
        
        public static string BelowAreTheResultsOfTheAccessRightsCheck {
            get {
                return ResourceManager.GetString("BelowAreTheResultsOfTheAccessRightsCheck", resourceCulture);
            }
        }
        
        public static string BelowTheBlocks {
            get {
                return ResourceManager.GetString("BelowTheBlocks", resourceCulture);
            }
        }
        
        public static string BG {
            get {
                return ResourceManager.GetString("BG", resourceCulture);
            }
        }
        
        public static string Billing {
            get {
                return ResourceManager.GetString("Billing", resourceCulture);
            }
        }
        
        public static string BillingAreaNotFound {
            get {
                return ResourceManager.GetString("BillingAreaNotFound", resourceCulture);
            }
        }
        
        public static string BillingInformation {
            get {
                return ResourceManager.GetString("BillingInformation", resourceCulture);
            }
        }
        
        public static string BillingPer {
            get {
                return ResourceManager.GetString("BillingPer", resourceCulture);
            }
        }
        
        public static string BillingPerIGeLWithEstimatedTotal {
            get {
                return ResourceManager.GetString("BillingPerIGeLWithEstimatedTotal", resourceCulture);
            }
        }
        
        public static string BillingPerIGeLWithTotal {
            get {
                return ResourceManager.GetString("BillingPerIGeLWithTotal", resourceCulture);
            }
        }
        
        public static string BillingVknr {
            get {
                return ResourceManager.GetString("BillingVknr", resourceCulture);
            }
        }
        
        public static string BirthdateIsInTheFuturePleaseCorrectYourInput {
            get {
                return ResourceManager.GetString("BirthdateIsInTheFuturePleaseCorrectYourInput", resourceCulture);
            }
        }
        
        public static string Block {
            get {
                return ResourceManager.GetString("Block", resourceCulture);
            }
        }
        
        public static string BlockBoldContent {
            get {
                return ResourceManager.GetString("BlockBoldContent", resourceCulture);
            }
        }
        
        public static string BlockBoldHeader {
            get {
                return ResourceManager.GetString("BlockBoldHeader", resourceCulture);
            }
        }
        
        public static string BlockContent {
            get {
                return ResourceManager.GetString("BlockContent", resourceCulture);
            }
        }
        
        public static string BlockHeader {
            get {
                return ResourceManager.GetString("BlockHeader", resourceCulture);
            }
        }
        
        public static string BlockItalicContent {
            get {
                return ResourceManager.GetString("BlockItalicContent", resourceCulture);
            }
        }
        
        public static string BlockItalicHeader {
            get {
                return ResourceManager.GetString("BlockItalicHeader", resourceCulture);
            }
        }
        
        public static string BlockSendingUntil {
            get {
                return ResourceManager.GetString("BlockSendingUntil", resourceCulture);
            }
        }
        
        public static string Blue {
            get {
                return ResourceManager.GetString("Blue", resourceCulture);
            }
        }
        
        public static string BMAE {
            get {
                return ResourceManager.GetString("BMAE", resourceCulture);
            }
        }
        
        public static string BornOn {
            get {
                return ResourceManager.GetString("BornOn", resourceCulture);
            }
        }
        
        public static string Bsnr {
            get {
                return ResourceManager.GetString("Bsnr", resourceCulture);
            }
        }
        
        public static string BsnrDoesNotMatchKV {
            get {
                return ResourceManager.GetString("BsnrDoesNotMatchKV", resourceCulture);
            }
        }
        
        public static string BSNRFirstInducer {
            get {
                return ResourceManager.GetString("BSNRFirstInducer", resourceCulture);
            }
        }
        
        public static string BVFG {
            get {
                return ResourceManager.GetString("BVFG", resourceCulture);
            }
        }
        
        public static string BVG {
            get {
                return ResourceManager.GetString("BVG", resourceCulture);
            }
        }
        
        public static string ByUserLanguage {
            get {
                return ResourceManager.GetString("ByUserLanguage", resourceCulture);
            }
        }
        
        public static string CalculatePregnancyWeekAndDay {
            get {
                return ResourceManager.GetString("CalculatePregnancyWeekAndDay", resourceCulture);
            }
        }
        
        public static string Calculation {
            get {
                return ResourceManager.GetString("Calculation", resourceCulture);
            }
        }
        
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        public static string CanBeEdit {
            get {
                return ResourceManager.GetString("CanBeEdit", resourceCulture);
            }
        }
    }
}
