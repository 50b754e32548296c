namespace fenlaNex.Web
{
    using System;
    
    
    public partial class Resources {
        
        /// <summary>
        /// Every property in this class reads its text fresh from ResourceManager on each access
        /// and keeps no copy. A change of resourceCulture therefore shows up on the next read. The
        /// key literal must match the resource entry exactly, including case, because
        /// ResourceManager compares names case-sensitively unless IgnoreCase is set. The property
        /// name may differ from the key, but renaming the key literal without renaming the entry
        /// makes GetString return null.
        /// </summary>
        public static string notification_MessageDeliveryError {
            get {
                // GetString falls back through parent cultures to the neutral resources. It
                // returns null only when no culture, including the neutral one, holds the key.
                // Callers that format or concatenate this text should expect that null.
                return ResourceManager.GetString("notification_MessageDeliveryError", resourceCulture);
            }
        }
        
        public static string notification_MessageDeliverySuccess {
            get {
                return ResourceManager.GetString("notification_MessageDeliverySuccess", resourceCulture);
            }
        }
        
        public static string notification_NoTypesFound {
            get {
                return ResourceManager.GetString("notification_NoTypesFound", resourceCulture);
            }
        }
        
        public static string notification_offerPrinted {
            get {
                return ResourceManager.GetString("notification_offerPrinted", resourceCulture);
            }
        }
        
        public static string notification_orderCanceled {
            get {
                return ResourceManager.GetString("notification_orderCanceled", resourceCulture);
            }
        }
        
        public static string notification_orderFinalized {
            get {
                return ResourceManager.GetString("notification_orderFinalized", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three "PrintedBeforeFinalized" texts differ only by what was printed. The key suffix
        /// is the only thing that tells them apart, so a wrong literal here shows the wrong notice
        /// without any error.
        /// </summary>
        public static string notification_orderPrintedAllBeforeFinalized {
            get {
                return ResourceManager.GetString("notification_orderPrintedAllBeforeFinalized", resourceCulture);
            }
        }
        
        public static string notification_orderPrintedLabelsBeforeFinalized {
            get {
                return ResourceManager.GetString("notification_orderPrintedLabelsBeforeFinalized", resourceCulture);
            }
        }
        
        public static string notification_orderPrintedReceiptsBeforeFinalized {
            get {
                return ResourceManager.GetString("notification_orderPrintedReceiptsBeforeFinalized", resourceCulture);
            }
        }
        
        public static string notification_orderSaved {
            get {
                return ResourceManager.GetString("notification_orderSaved", resourceCulture);
            }
        }
        
        public static string notification_ProcessLaboratoryInquirySuccess {
            get {
                return ResourceManager.GetString("notification_ProcessLaboratoryInquirySuccess", resourceCulture);
            }
        }
        
        public static string notification_QuickSearchInvalid {
            get {
                return ResourceManager.GetString("notification_QuickSearchInvalid", resourceCulture);
            }
        }
        
        public static string notification_ReceiveBarcodeNotExistsError {
            get {
                return ResourceManager.GetString("notification_ReceiveBarcodeNotExistsError", resourceCulture);
            }
        }
        
        public static string notification_ReceiveBarcodeSenderId {
            get {
                return ResourceManager.GetString("notification_ReceiveBarcodeSenderId", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Redeploy, Reprocess and RevertRedeploy keys share the
        /// "SomeCouldNotBeRedeployedAgain" suffix. Each property must keep its own prefix, or two
        /// notices will show the same text.
        /// </summary>
        public static string notification_RedeployDataboxMessageSomeCouldNotBeRedeployedAgain {
            get {
                return ResourceManager.GetString("notification_RedeployDataboxMessageSomeCouldNotBeRedeployedAgain", resourceCulture);
            }
        }
        
        public static string notification_RedeployDataboxMessageSuccess {
            get {
                return ResourceManager.GetString("notification_RedeployDataboxMessageSuccess", resourceCulture);
            }
        }
        
        public static string notification_ReprocessDataboxMessageSomeCouldNotBeRedeployedAgain {
            get {
                return ResourceManager.GetString("notification_ReprocessDataboxMessageSomeCouldNotBeRedeployedAgain", resourceCulture);
            }
        }
        
        public static string notification_ReprocessDataboxMessageSuccess {
            get {
                return ResourceManager.GetString("notification_ReprocessDataboxMessageSuccess", resourceCulture);
            }
        }
        
        public static string notification_ResetWarningLimitSuccess {
            get {
                return ResourceManager.GetString("notification_ResetWarningLimitSuccess", resourceCulture);
            }
        }
        
        public static string notification_ResolveLaboratoryInquirySuccess {
            get {
                return ResourceManager.GetString("notification_ResolveLaboratoryInquirySuccess", resourceCulture);
            }
        }
        
        public static string notification_RevertRedeployDataboxMessageSomeCouldNotBeRedeployedAgain {
            get {
                return ResourceManager.GetString("notification_RevertRedeployDataboxMessageSomeCouldNotBeRedeployedAgain", resourceCulture);
            }
        }
        
        public static string notification_RevertRedeployDataboxMessageSuccess {
            get {
                return ResourceManager.GetString("notification_RevertRedeployDataboxMessageSuccess", resourceCulture);
            }
        }
        
        public static string notification_ReviveDoctorSuccess {
            get {
                return ResourceManager.GetString("notification_ReviveDoctorSuccess", resourceCulture);
            }
        }
        
        public static string notification_ReviveFaqSuccess {
            get {
                return ResourceManager.GetString("notification_ReviveFaqSuccess", resourceCulture);
            }
        }
        
        public static string notification_ReviveLaboratorySenderSuccess {
            get {
                return ResourceManager.GetString("notification_ReviveLaboratorySenderSuccess", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodeError {
            get {
                return ResourceManager.GetString("notification_SendBarcodeError", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodeNotFound {
            get {
                return ResourceManager.GetString("notification_SendBarcodeNotFound", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodeRange {
            get {
                return ResourceManager.GetString("notification_SendBarcodeRange", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodesError {
            get {
                return ResourceManager.GetString("notification_SendBarcodesError", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodesStillAtSenderError {
            get {
                return ResourceManager.GetString("notification_SendBarcodesStillAtSenderError", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodeSuccess {
            get {
                return ResourceManager.GetString("notification_SendBarcodeSuccess", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodeTypeError {
            get {
                return ResourceManager.GetString("notification_SendBarcodeTypeError", resourceCulture);
            }
        }
        
        public static string notification_SendBarcodeWithDeletedTypeError {
            get {
                return ResourceManager.GetString("notification_SendBarcodeWithDeletedTypeError", resourceCulture);
            }
        }
        
        public static string notification_SenderLimitSetToGeneral {
            get {
                return ResourceManager.GetString("notification_SenderLimitSetToGeneral", resourceCulture);
            }
        }
        
        public static string notification_TypeCannotBeCreated {
            get {
                return ResourceManager.GetString("notification_TypeCannotBeCreated", resourceCulture);
            }
        }
        
        public static string notification_TypeCreated {
            get {
                return ResourceManager.GetString("notification_TypeCreated", resourceCulture);
            }
        }
        
        public static string notification_TypeEditError {
            get {
                return ResourceManager.GetString("notification_TypeEditError", resourceCulture);
            }
        }
        
        public static string notification_TypeEditSuccess {
            get {
                return ResourceManager.GetString("notification_TypeEditSuccess", resourceCulture);
            }
        }
        
        public static string notification_TypeNameChanged {
            get {
                return ResourceManager.GetString("notification_TypeNameChanged", resourceCulture);
            }
        }
        
        public static string notification_UploadELVSuccess {
            get {
                return ResourceManager.GetString("notification_UploadELVSuccess", resourceCulture);
            }
        }
        
        public static string notification_ValidationError {
            get {
                return ResourceManager.GetString("notification_ValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys drop the "notification_" prefix. Sorting and lookup depend only on
        /// the literal, so the prefix carries no meaning for ResourceManager.
        /// </summary>
        public static string NotifyOnDoctorCreation {
            get {
                return ResourceManager.GetString("NotifyOnDoctorCreation", resourceCulture);
            }
        }
        
        public static string NotPermittedTypesOfInsured {
            get {
                return ResourceManager.GetString("NotPermittedTypesOfInsured", resourceCulture);
            }
        }
        
        public static string NotPossible {
            get {
                return ResourceManager.GetString("NotPossible", resourceCulture);
            }
        }
        
        public static string NotPossibleWhenUsingMicrobiology {
            get {
                return ResourceManager.GetString("NotPossibleWhenUsingMicrobiology", resourceCulture);
            }
        }
        
        public static string NotSelected {
            get {
                return ResourceManager.GetString("NotSelected", resourceCulture);
            }
        }
        
        public static string NotSpecified {
            get {
                return ResourceManager.GetString("NotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        /// NotSpecified, NotSpecifiedWithBrackets, NotSpecifiedWithoutBrackets and
        /// NotSpecifiedWithZeroIdent are separate entries. A translation must supply each one, or
        /// that culture falls back to the neutral text for the missing one only.
        /// </summary>
        public static string NotSpecifiedWithBrackets {
            get {
                return ResourceManager.GetString("NotSpecifiedWithBrackets", resourceCulture);
            }
        }
        
        public static string NotSpecifiedWithoutBrackets {
            get {
                return ResourceManager.GetString("NotSpecifiedWithoutBrackets", resourceCulture);
            }
        }
        
        public static string NotSpecifiedWithZeroIdent {
            get {
                return ResourceManager.GetString("NotSpecifiedWithZeroIdent", resourceCulture);
            }
        }
        
        public static string NotTrusted {
            get {
                return ResourceManager.GetString("NotTrusted", resourceCulture);
            }
        }
        
        public static string NotUsed {
            get {
                return ResourceManager.GetString("NotUsed", resourceCulture);
            }
        }
        
        public static string NoUnassignedSenders {
            get {
                return ResourceManager.GetString("NoUnassignedSenders", resourceCulture);
            }
        }
        
        public static string NoUserPermissionsAvailable {
            get {
                return ResourceManager.GetString("NoUserPermissionsAvailable", resourceCulture);
            }
        }
        
        public static string NoValidCategory {
            get {
                return ResourceManager.GetString("NoValidCategory", resourceCulture);
            }
        }
        
        public static string NoValidCSVFileSelected {
            get {
                return ResourceManager.GetString("NoValidCSVFileSelected", resourceCulture);
            }
        }
        
        public static string NoValidJsonFileSelected {
            get {
                return ResourceManager.GetString("NoValidJsonFileSelected", resourceCulture);
            }
        }
        
        public static string NoValidUploadDocument {
            get {
                return ResourceManager.GetString("NoValidUploadDocument", resourceCulture);
            }
        }
        
        public static string NoValidXMLOrZIPFileSelected {
            get {
                return ResourceManager.GetString("NoValidXMLOrZIPFileSelected", resourceCulture);
            }
        }
        
        public static string NoValidZipFileSelected {
            get {
                return ResourceManager.GetString("NoValidZipFileSelected", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "Nr" is two letters long and easy to confuse with "Number". Each one is a
        /// separate entry.
        /// </summary>
        public static string Nr {
            get {
                return ResourceManager.GetString("Nr", resourceCulture);
            }
        }
        
        public static string NrOfAdditionalAnalytsInLaboratoryRequests {
            get {
                return ResourceManager.GetString("NrOfAdditionalAnalytsInLaboratoryRequests", resourceCulture);
            }
        }
        
        public static string NrOfAnalytsInCoreData {
            get {
                return ResourceManager.GetString("NrOfAnalytsInCoreData", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key reads "CoreDate", not "CoreData" like its neighbours. The literal has to stay as
        /// it is to match the resource entry.
        /// </summary>
        public static string NrOfCoreDateInElv {
            get {
                return ResourceManager.GetString("NrOfCoreDateInElv", resourceCulture);
            }
        }
        
        public static string NrOfDeletedAnalyts {
            get {
                return ResourceManager.GetString("NrOfDeletedAnalyts", resourceCulture);
            }
        }
        
        public static string NrOfDeletedLaboratoryRequests {
            get {
                return ResourceManager.GetString("NrOfDeletedLaboratoryRequests", resourceCulture);
            }
        }
        
        public static string NrOfDeletedMaterials {
            get {
                return ResourceManager.GetString("NrOfDeletedMaterials", resourceCulture);
            }
        }
        
        public static string NrOfLaboratoryRequestsInCoreData {
            get {
                return ResourceManager.GetString("NrOfLaboratoryRequestsInCoreData", resourceCulture);
            }
        }
        
        public static string NrOfMaterialsInCoreData {
            get {
                return ResourceManager.GetString("NrOfMaterialsInCoreData", resourceCulture);
            }
        }
        
        public static string NrOfNewAnalyts {
            get {
                return ResourceManager.GetString("NrOfNewAnalyts", resourceCulture);
            }
        }
        
        public static string NrOfNewLaboratoryRequests {
            get {
                return ResourceManager.GetString("NrOfNewLaboratoryRequests", resourceCulture);
            }
        }
        
        public static string NrOfNewMaterials {
            get {
                return ResourceManager.GetString("NrOfNewMaterials", resourceCulture);
            }
        }
        
        public static string NrOfUpdatedAnalyts {
            get {
                return ResourceManager.GetString("NrOfUpdatedAnalyts", resourceCulture);
            }
        }
        
        public static string NrOfUpdatedLaboratoryRequests {
            get {
                return ResourceManager.GetString("NrOfUpdatedLaboratoryRequests", resourceCulture);
            }
        }
        
        public static string NrOfUpdatedMaterials {
            get {
                return ResourceManager.GetString("NrOfUpdatedMaterials", resourceCulture);
            }
        }
        
        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }
        
        /// <summary>
        /// NumberFormat and OrderNoFormat return stored texts. If a caller uses one as a format
        /// pattern, an edit to the translation changes how numbers are formatted in that culture.
        /// </summary>
        public static string NumberFormat {
            get {
                return ResourceManager.GetString("NumberFormat", resourceCulture);
            }
        }
        
        public static string NumberOfAnimals {
            get {
                return ResourceManager.GetString("NumberOfAnimals", resourceCulture);
            }
        }
        
        public static string NumberOfAssociationsOfStatutoryHealthInsurancePhysicians {
            get {
                return ResourceManager.GetString("NumberOfAssociationsOfStatutoryHealthInsurancePhysicians", resourceCulture);
            }
        }
        
        public static string NumberOfEntries {
            get {
                return ResourceManager.GetString("NumberOfEntries", resourceCulture);
            }
        }
        
        public static string NumberOfFiles {
            get {
                return ResourceManager.GetString("NumberOfFiles", resourceCulture);
            }
        }
        
        public static string NumberOfIcdCodesInTheSystem {
            get {
                return ResourceManager.GetString("NumberOfIcdCodesInTheSystem", resourceCulture);
            }
        }
        
        public static string NumberOfLabelsForOwnPurpose {
            get {
                return ResourceManager.GetString("NumberOfLabelsForOwnPurpose", resourceCulture);
            }
        }
        
        public static string NumberOfOrderDocumentsToBeDeleted {
            get {
                return ResourceManager.GetString("NumberOfOrderDocumentsToBeDeleted", resourceCulture);
            }
        }
        
        public static string NumberOfPreparations {
            get {
                return ResourceManager.GetString("NumberOfPreparations", resourceCulture);
            }
        }
        
        public static string NumberOfPreparationsCategories {
            get {
                return ResourceManager.GetString("NumberOfPreparationsCategories", resourceCulture);
            }
        }
        
        public static string NumberOfPrintouts {
            get {
                return ResourceManager.GetString("NumberOfPrintouts", resourceCulture);
            }
        }
        
        public static string NumberOfResultDocumentsToBeDeleted {
            get {
                return ResourceManager.GetString("NumberOfResultDocumentsToBeDeleted", resourceCulture);
            }
        }
        
        public static string NumberOfResults {
            get {
                return ResourceManager.GetString("NumberOfResults", resourceCulture);
            }
        }
        
        public static string NumberOrChapter {
            get {
                return ResourceManager.GetString("NumberOrChapter", resourceCulture);
            }
        }
        
        public static string NumberRange {
            get {
                return ResourceManager.GetString("NumberRange", resourceCulture);
            }
        }
        
        public static string NumberRangeCurrentValue {
            get {
                return ResourceManager.GetString("NumberRangeCurrentValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NumberRangeError keys are spelled "Then" instead of "Than". The spelling belongs to
        /// the key and must match the resource entry, so it cannot be corrected in the literal
        /// alone.
        /// </summary>
        public static string NumberRangeError_CurrentLargerThenMax {
            get {
                return ResourceManager.GetString("NumberRangeError_CurrentLargerThenMax", resourceCulture);
            }
        }
        
        public static string NumberRangeError_CurrentLowerThenMin {
            get {
                return ResourceManager.GetString("NumberRangeError_CurrentLowerThenMin", resourceCulture);
            }
        }
        
        public static string NumberRangeError_MinEqualMax {
            get {
                return ResourceManager.GetString("NumberRangeError_MinEqualMax", resourceCulture);
            }
        }
        
        public static string NumberRangeError_MinLargerThenMax {
            get {
                return ResourceManager.GetString("NumberRangeError_MinLargerThenMax", resourceCulture);
            }
        }
        
        public static string NumberRangeError_ValueNegative {
            get {
                return ResourceManager.GetString("NumberRangeError_ValueNegative", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is one of six range error texts; the other five cover current above max, current
        /// below min, min equal to max, min above max, and a negative value. Each rule has its own
        /// key, so adding a rule needs a new entry in every culture file.
        /// </summary>
        public static string NumberRangeError_ValuesInOtherRange {
            get {
                return ResourceManager.GetString("NumberRangeError_ValuesInOtherRange", resourceCulture);
            }
        }
        
        public static string NumberRangeManagement {
            get {
                return ResourceManager.GetString("NumberRangeManagement", resourceCulture);
            }
        }
        
        public static string NumberRangeMaxValue {
            get {
                return ResourceManager.GetString("NumberRangeMaxValue", resourceCulture);
            }
        }
        
        public static string NumberRangeMinValue {
            get {
                return ResourceManager.GetString("NumberRangeMinValue", resourceCulture);
            }
        }
        
        public static string NumberRangeName {
            get {
                return ResourceManager.GetString("NumberRangeName", resourceCulture);
            }
        }
        
        public static string NumberRangePart {
            get {
                return ResourceManager.GetString("NumberRangePart", resourceCulture);
            }
        }
        
        /// <summary>
        /// "ToLong" is part of both this key and the next one and must match the entries exactly.
        /// </summary>
        public static string NumberRangePartToLong {
            get {
                return ResourceManager.GetString("NumberRangePartToLong", resourceCulture);
            }
        }
        
        public static string NumberRangeToLong {
            get {
                return ResourceManager.GetString("NumberRangeToLong", resourceCulture);
            }
        }
        
        public static string NumericValues {
            get {
                return ResourceManager.GetString("NumericValues", resourceCulture);
            }
        }
        
        public static string Occurrence {
            get {
                return ResourceManager.GetString("Occurrence", resourceCulture);
            }
        }
        
        /// <summary>
        /// The name suggests a count is inserted into this text. Any placeholder in the stored text
        /// has to survive translation, or formatting by the caller can throw a FormatException.
        /// </summary>
        public static string OfXCharacters {
            get {
                return ResourceManager.GetString("OfXCharacters", resourceCulture);
            }
        }
        
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        public static string OldPassword {
            get {
                return ResourceManager.GetString("OldPassword", resourceCulture);
            }
        }
        
        public static string oldProfileName {
            get {
                return ResourceManager.GetString("oldProfileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// OneDigit, OneLowercaseLetter, OneSpecialCharacter and OneUppercaseLetter are only the
        /// labels of the password rules. This property does not enforce any of them.
        /// </summary>
        public static string OneDigit {
            get {
                return ResourceManager.GetString("OneDigit", resourceCulture);
            }
        }
        
        public static string OneForAllForms {
            get {
                return ResourceManager.GetString("OneForAllForms", resourceCulture);
            }
        }
        
        public static string OneLowercaseLetter {
            get {
                return ResourceManager.GetString("OneLowercaseLetter", resourceCulture);
            }
        }
        
        public static string OneMinute {
            get {
                return ResourceManager.GetString("OneMinute", resourceCulture);
            }
        }
        
        public static string OneOfTheseResultsHasPathologicalAbnormalities {
            get {
                return ResourceManager.GetString("OneOfTheseResultsHasPathologicalAbnormalities", resourceCulture);
            }
        }
        
        public static string OnePerForm {
            get {
                return ResourceManager.GetString("OnePerForm", resourceCulture);
            }
        }
        
        public static string OneSpecialCharacter {
            get {
                return ResourceManager.GetString("OneSpecialCharacter", resourceCulture);
            }
        }
        
        public static string OneUppercaseLetter {
            get {
                return ResourceManager.GetString("OneUppercaseLetter", resourceCulture);
            }
        }
        
        public static string OnlyAvailableWhenOrdersAreCreatedViaProductTitle {
            get {
                return ResourceManager.GetString("OnlyAvailableWhenOrdersAreCreatedViaProductTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number in this key name is part of the text only. Changing a limit elsewhere does
        /// not update this message.
        /// </summary>
        public static string OnlyFiveResultsCanBePrinted {
            get {
                return ResourceManager.GetString("OnlyFiveResultsCanBePrinted", resourceCulture);
            }
        }
        
        public static string OnlyForOrder {
            get {
                return ResourceManager.GetString("OnlyForOrder", resourceCulture);
            }
        }
        
        public static string OnlyForSubsequentRequest {
            get {
                return ResourceManager.GetString("OnlyForSubsequentRequest", resourceCulture);
            }
        }
        
        public static string OnlyHighpathological {
            get {
                return ResourceManager.GetString("OnlyHighpathological", resourceCulture);
            }
        }
        
        public static string OnlyMaterialsFromTheSameLaboratoryCanBeAdded {
            get {
                return ResourceManager.GetString("OnlyMaterialsFromTheSameLaboratoryCanBeAdded", resourceCulture);
            }
        }
        
        public static string OnlyOrders {
            get {
                return ResourceManager.GetString("OnlyOrders", resourceCulture);
            }
        }
        
        public static string OnlyPathological {
            get {
                return ResourceManager.GetString("OnlyPathological", resourceCulture);
            }
        }
        
        public static string OnlyPreventive {
            get {
                return ResourceManager.GetString("OnlyPreventive", resourceCulture);
            }
        }
        
        public static string OnlyRequests {
            get {
                return ResourceManager.GetString("OnlyRequests", resourceCulture);
            }
        }
        
        public static string OnlyRequestsFromTheSameLaboratoryCanBeAdded {
            get {
                return ResourceManager.GetString("OnlyRequestsFromTheSameLaboratoryCanBeAdded", resourceCulture);
            }
        }
        
        public static string OnlyRequestsWithTheSameSubjectAreaCanBeAdded {
            get {
                return ResourceManager.GetString("OnlyRequestsWithTheSameSubjectAreaCanBeAdded", resourceCulture);
            }
        }
        
        public static string OnlyUnsignedDigitalPatterns {
            get {
                return ResourceManager.GetString("OnlyUnsignedDigitalPatterns", resourceCulture);
            }
        }
        
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        public static string OpenInternalNote {
            get {
                return ResourceManager.GetString("OpenInternalNote", resourceCulture);
            }
        }
        
        public static string OpenLaboratoryInquiries {
            get {
                return ResourceManager.GetString("OpenLaboratoryInquiries", resourceCulture);
            }
        }
        
        public static string OpenOrders {
            get {
                return ResourceManager.GetString("OpenOrders", resourceCulture);
            }
        }
        
        public static string OpenResult {
            get {
                return ResourceManager.GetString("OpenResult", resourceCulture);
            }
        }
        
        public static string OperatingSystem {
            get {
                return ResourceManager.GetString("OperatingSystem", resourceCulture);
            }
        }
        
        public static string OperationDate {
            get {
                return ResourceManager.GetString("OperationDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// The nine Operator_ keys label filter operators. A mismatch between an operator and its
        /// key shows the wrong label without any error.
        /// </summary>
        public static string Operator_Contains {
            get {
                return ResourceManager.GetString("Operator_Contains", resourceCulture);
            }
        }
        
        public static string Operator_EndsWith {
            get {
                return ResourceManager.GetString("Operator_EndsWith", resourceCulture);
            }
        }
        
        public static string Operator_Equals {
            get {
                return ResourceManager.GetString("Operator_Equals", resourceCulture);
            }
        }
        
        public static string Operator_GreaterThan {
            get {
                return ResourceManager.GetString("Operator_GreaterThan", resourceCulture);
            }
        }
        
        public static string Operator_GreaterThanOrEqualTo {
            get {
                return ResourceManager.GetString("Operator_GreaterThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Operator_LessThan {
            get {
                return ResourceManager.GetString("Operator_LessThan", resourceCulture);
            }
        }
        
        public static string Operator_LessThanOrEqualTo {
            get {
                return ResourceManager.GetString("Operator_LessThanOrEqualTo", resourceCulture);
            }
        }
        
        public static string Operator_NotEqualTo {
            get {
                return ResourceManager.GetString("Operator_NotEqualTo", resourceCulture);
            }
        }
        
        public static string Operator_StartsWith {
            get {
                return ResourceManager.GetString("Operator_StartsWith", resourceCulture);
            }
        }
        
        public static string OptionalImageForStamp {
            get {
                return ResourceManager.GetString("OptionalImageForStamp", resourceCulture);
            }
        }
        
        public static string OptionalLaboratoryRequests {
            get {
                return ResourceManager.GetString("OptionalLaboratoryRequests", resourceCulture);
            }
        }
        
        public static string OptionalRequests {
            get {
                return ResourceManager.GetString("OptionalRequests", resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        public static string OptionsForTakingTime {
            get {
                return ResourceManager.GetString("OptionsForTakingTime", resourceCulture);
            }
        }
        
        public static string OptionText {
            get {
                return ResourceManager.GetString("OptionText", resourceCulture);
            }
        }
        
        public static string OptionValue {
            get {
                return ResourceManager.GetString("OptionValue", resourceCulture);
            }
        }
        
        public static string Or {
            get {
                return ResourceManager.GetString("Or", resourceCulture);
            }
        }
        
        public static string Orange {
            get {
                return ResourceManager.GetString("Orange", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string OrderApproveSend {
            get {
                return ResourceManager.GetString("OrderApproveSend", resourceCulture);
            }
        }
        
        public static string OrderApproveSendAndClose {
            get {
                return ResourceManager.GetString("OrderApproveSendAndClose", resourceCulture);
            }
        }
        
        public static string OrderAttachmentNotFound {
            get {
                return ResourceManager.GetString("OrderAttachmentNotFound", resourceCulture);
            }
        }
        
        public static string OrderBenefit {
            get {
                return ResourceManager.GetString("OrderBenefit", resourceCulture);
            }
        }
        
        public static string OrderCanBeFinalized {
            get {
                return ResourceManager.GetString("OrderCanBeFinalized", resourceCulture);
            }
        }
        
        public static string OrderCanNoLongerBeCanceled {
            get {
                return ResourceManager.GetString("OrderCanNoLongerBeCanceled", resourceCulture);
            }
        }
        
        public static string OrderCannotBeCancelled {
            get {
                return ResourceManager.GetString("OrderCannotBeCancelled", resourceCulture);
            }
        }
        
        public static string OrderCannotBeCancelledDueToIncorrectInputCheckYourInput {
            get {
                return ResourceManager.GetString("OrderCannotBeCancelledDueToIncorrectInputCheckYourInput", resourceCulture);
            }
        }
        
        public static string OrderCannotBeCompleted {
            get {
                return ResourceManager.GetString("OrderCannotBeCompleted", resourceCulture);
            }
        }
        
        public static string OrderCannotBeCompletedDueToIncorrectInputCheckYourInput {
            get {
                return ResourceManager.GetString("OrderCannotBeCompletedDueToIncorrectInputCheckYourInput", resourceCulture);
            }
        }
        
        public static string OrderCannotBeFinalizedYet {
            get {
                return ResourceManager.GetString("OrderCannotBeFinalizedYet", resourceCulture);
            }
        }
        
        public static string OrderCannotBeSaved {
            get {
                return ResourceManager.GetString("OrderCannotBeSaved", resourceCulture);
            }
        }
        
        public static string OrderCannotBeSavedDueToIncorrectInputCheckYourInput {
            get {
                return ResourceManager.GetString("OrderCannotBeSavedDueToIncorrectInputCheckYourInput", resourceCulture);
            }
        }
        
        public static string OrderCompletedSuccessfully {
            get {
                return ResourceManager.GetString("OrderCompletedSuccessfully", resourceCulture);
            }
        }
        
        public static string OrderData {
            get {
                return ResourceManager.GetString("OrderData", resourceCulture);
            }
        }
        
        public static string OrderDataIsNotValid {
            get {
                return ResourceManager.GetString("OrderDataIsNotValid", resourceCulture);
            }
        }
        
        public static string OrderDate {
            get {
                return ResourceManager.GetString("OrderDate", resourceCulture);
            }
        }
        
        public static string OrderDiscardDocumentsMessage {
            get {
                return ResourceManager.GetString("OrderDiscardDocumentsMessage", resourceCulture);
            }
        }
        
        public static string OrderDocument {
            get {
                return ResourceManager.GetString("OrderDocument", resourceCulture);
            }
        }
        
        public static string OrderDocumentCleanupPrepareInformation {
            get {
                return ResourceManager.GetString("OrderDocumentCleanupPrepareInformation", resourceCulture);
            }
        }
        
        public static string OrderDocumentCleanupRunCancelled {
            get {
                return ResourceManager.GetString("OrderDocumentCleanupRunCancelled", resourceCulture);
            }
        }
        
        public static string OrderDocumentCleanupRunFailed {
            get {
                return ResourceManager.GetString("OrderDocumentCleanupRunFailed", resourceCulture);
            }
        }
        
        public static string OrderDocumentsCleanup {
            get {
                return ResourceManager.GetString("OrderDocumentsCleanup", resourceCulture);
            }
        }
        
        public static string OrderDocumentsHaveBeenDeleted {
            get {
                return ResourceManager.GetString("OrderDocumentsHaveBeenDeleted", resourceCulture);
            }
        }
        
        public static string OrderDocumentsWillBeDeletedThisCanTakeAMoment {
            get {
                return ResourceManager.GetString("OrderDocumentsWillBeDeletedThisCanTakeAMoment", resourceCulture);
            }
        }
        
        public static string OrderEntry {
            get {
                return ResourceManager.GetString("OrderEntry", resourceCulture);
            }
        }
        
        public static string OrderEntryCreation {
            get {
                return ResourceManager.GetString("OrderEntryCreation", resourceCulture);
            }
        }
        
        public static string OrderEntryLists {
            get {
                return ResourceManager.GetString("OrderEntryLists", resourceCulture);
            }
        }
        
        public static string OrderEntryMask {
            get {
                return ResourceManager.GetString("OrderEntryMask", resourceCulture);
            }
        }
        
        /// <summary>
        /// OrderEntryMask and OrderEntryMaskV3 are separate entries. Each needs its own
        /// translation.
        /// </summary>
        public static string OrderEntryMaskV3 {
            get {
                return ResourceManager.GetString("OrderEntryMaskV3", resourceCulture);
            }
        }
        
        public static string OrderFinalize {
            get {
                return ResourceManager.GetString("OrderFinalize", resourceCulture);
            }
        }
        
        public static string OrderForm {
            get {
                return ResourceManager.GetString("OrderForm", resourceCulture);
            }
        }
        
        public static string OrderForms {
            get {
                return ResourceManager.GetString("OrderForms", resourceCulture);
            }
        }
        
        /// <summary>
        /// "ClientX" and "SenderX" in these names suggest a value inserted by the caller. Keep any
        /// placeholder when translating.
        /// </summary>
        public static string OrderFormsForClientX {
            get {
                return ResourceManager.GetString("OrderFormsForClientX", resourceCulture);
            }
        }
        
        public static string OrderFormsForSenderX {
            get {
                return ResourceManager.GetString("OrderFormsForSenderX", resourceCulture);
            }
        }
        
        public static string OrderFromSaved {
            get {
                return ResourceManager.GetString("OrderFromSaved", resourceCulture);
            }
        }
        
        /// <summary>
        /// These two long keys are looked up by their full literal. A shortened key would not find
        /// the entry and would return null.
        /// </summary>
        public static string OrderGenerationPerFormNotPossibleForSendersWithTheFollowingCharacteristics {
            get {
                return ResourceManager.GetString("OrderGenerationPerFormNotPossibleForSendersWithTheFollowingCharacteristics", resourceCulture);
            }
        }
        
        public static string OrderGenerationPerFormNotPossibleWithActiveComponentClientManagement {
            get {
                return ResourceManager.GetString("OrderGenerationPerFormNotPossibleWithActiveComponentClientManagement", resourceCulture);
            }
        }
        
        public static string OrderHasAlreadyBeenApproved {
            get {
                return ResourceManager.GetString("OrderHasAlreadyBeenApproved", resourceCulture);
            }
        }
        
        public static string OrderInformation {
            get {
                return ResourceManager.GetString("OrderInformation", resourceCulture);
            }
        }
        
        public static string OrderIsCancelled {
            get {
                return ResourceManager.GetString("OrderIsCancelled", resourceCulture);
            }
        }
        
        public static string OrderIsCompleted {
            get {
                return ResourceManager.GetString("OrderIsCompleted", resourceCulture);
            }
        }
        
        public static string OrderIsPrePrinted {
            get {
                return ResourceManager.GetString("OrderIsPrePrinted", resourceCulture);
            }
        }
        
        public static string OrderIsSaved {
            get {
                return ResourceManager.GetString("OrderIsSaved", resourceCulture);
            }
        }
        
        public static string OrderItemName {
            get {
                return ResourceManager.GetString("OrderItemName", resourceCulture);
            }
        }
        
        public static string OrderItems {
            get {
                return ResourceManager.GetString("OrderItems", resourceCulture);
            }
        }
        
        public static string OrderItemSubName {
            get {
                return ResourceManager.GetString("OrderItemSubName", resourceCulture);
            }
        }
        
        public static string OrderLabel {
            get {
                return ResourceManager.GetString("OrderLabel", resourceCulture);
            }
        }
        
        public static string OrderLabelCount {
            get {
                return ResourceManager.GetString("OrderLabelCount", resourceCulture);
            }
        }
        
        /// <summary>
        /// OrderNoFormat, OrderNoFormatInvalid and OrderNoLength are only texts. Any rule on order
        /// numbers is checked elsewhere.
        /// </summary>
        public static string OrderNoFormat {
            get {
                return ResourceManager.GetString("OrderNoFormat", resourceCulture);
            }
        }
        
        public static string OrderNoFormatInvalid {
            get {
                return ResourceManager.GetString("OrderNoFormatInvalid", resourceCulture);
            }
        }
        
        public static string OrderNoLength {
            get {
                return ResourceManager.GetString("OrderNoLength", resourceCulture);
            }
        }
    }
}
