namespace fenlaNex.Web
{
    public partial class Resources
    {

        public static string ExpiresOn
        {
            get
            {
                return ResourceManager.GetString("ExpiresOn", resourceCulture);
            }
        }

        public static string Export
        {
            get
            {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }

        public static string Exportable
        {
            get
            {
                return ResourceManager.GetString("Exportable", resourceCulture);
            }
        }

        public static string ExportDocumentsToCsv
        {
            get
            {
                return ResourceManager.GetString("ExportDocumentsToCsv", resourceCulture);
            }
        }

        public static string ExportDocumentsToVivy
        {
            get
            {
                return ResourceManager.GetString("ExportDocumentsToVivy", resourceCulture);
            }
        }

        public static string ExportLaboratoryOrderError
        {
            get
            {
                return ResourceManager.GetString("ExportLaboratoryOrderError", resourceCulture);
            }
        }

        public static string ExportProfileOverview
        {
            get
            {
                return ResourceManager.GetString("ExportProfileOverview", resourceCulture);
            }
        }

        public static string ExportRequestMappings
        {
            get
            {
                return ResourceManager.GetString("ExportRequestMappings", resourceCulture);
            }
        }

        public static string ExportToVivy
        {
            get
            {
                return ResourceManager.GetString("ExportToVivy", resourceCulture);
            }
        }

        public static string ExternalCustomerNumber
        {
            get
            {
                return ResourceManager.GetString("ExternalCustomerNumber", resourceCulture);
            }
        }

        public static string ExternalReferenceNumber
        {
            get
            {
                return ResourceManager.GetString("ExternalReferenceNumber", resourceCulture);
            }
        }

        public static string Failed
        {
            get
            {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }

        public static string FailedCount
        {
            get
            {
                return ResourceManager.GetString("FailedCount", resourceCulture);
            }
        }

        public static string FamilyInsurance
        {
            get
            {
                return ResourceManager.GetString("FamilyInsurance", resourceCulture);
            }
        }

        public static string FaqActive
        {
            get
            {
                return ResourceManager.GetString("FaqActive", resourceCulture);
            }
        }

        public static string FaqAll
        {
            get
            {
                return ResourceManager.GetString("FaqAll", resourceCulture);
            }
        }

        public static string FaqAnswer
        {
            get
            {
                return ResourceManager.GetString("FaqAnswer", resourceCulture);
            }
        }

        public static string FaqAnswerPlaceholder
        {
            get
            {
                return ResourceManager.GetString("FaqAnswerPlaceholder", resourceCulture);
            }
        }

        public static string FaqManagement
        {
            get
            {
                return ResourceManager.GetString("FaqManagement", resourceCulture);
            }
        }

        public static string FaqQuestion
        {
            get
            {
                return ResourceManager.GetString("FaqQuestion", resourceCulture);
            }
        }

        public static string FaqQuestionPlaceholder
        {
            get
            {
                return ResourceManager.GetString("FaqQuestionPlaceholder", resourceCulture);
            }
        }

        public static string FastEditor
        {
            get
            {
                return ResourceManager.GetString("FastEditor", resourceCulture);
            }
        }

        public static string FavoredRequests
        {
            get
            {
                return ResourceManager.GetString("FavoredRequests", resourceCulture);
            }
        }

        public static string Favorites
        {
            get
            {
                return ResourceManager.GetString("Favorites", resourceCulture);
            }
        }

        public static string Fax
        {
            get
            {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }

        public static string FaxDisabledPlaceholder
        {
            get
            {
                return ResourceManager.GetString("FaxDisabledPlaceholder", resourceCulture);
            }
        }

        public static string FaxNumberNotValid
        {
            get
            {
                return ResourceManager.GetString("FaxNumberNotValid", resourceCulture);
            }
        }

        public static string FeeNumbers
        {
            get
            {
                return ResourceManager.GetString("FeeNumbers", resourceCulture);
            }
        }

        public static string FeeRate
        {
            get
            {
                return ResourceManager.GetString("FeeRate", resourceCulture);
            }
        }

        public static string FeeRateOnefold
        {
            get
            {
                return ResourceManager.GetString("FeeRateOnefold", resourceCulture);
            }
        }

        public static string FeeRegulations
        {
            get
            {
                return ResourceManager.GetString("FeeRegulations", resourceCulture);
            }
        }

        public static string Female
        {
            get
            {
                return ResourceManager.GetString("Female", resourceCulture);
            }
        }

        public static string FemaleSign
        {
            get
            {
                return ResourceManager.GetString("FemaleSign", resourceCulture);
            }
        }

        public static string Fetched
        {
            get
            {
                return ResourceManager.GetString("Fetched", resourceCulture);
            }
        }

        public static string Field
        {
            get
            {
                return ResourceManager.GetString("Field", resourceCulture);
            }
        }

        public static string FieldAlreadyExistsPleaseChooseAnotherName
        {
            get
            {
                return ResourceManager.GetString("FieldAlreadyExistsPleaseChooseAnotherName", resourceCulture);
            }
        }

        public static string FieldDescription
        {
            get
            {
                return ResourceManager.GetString("FieldDescription", resourceCulture);
            }
        }

        public static string FieldDescriptionIsRequiredPleaseEnterAValidDescription
        {
            get
            {
                return ResourceManager.GetString("FieldDescriptionIsRequiredPleaseEnterAValidDescription", resourceCulture);
            }
        }

        public static string FieldDescriptionMustBeUnique
        {
            get
            {
                return ResourceManager.GetString("FieldDescriptionMustBeUnique", resourceCulture);
            }
        }

        public static string Fieldname
        {
            get
            {
                return ResourceManager.GetString("Fieldname", resourceCulture);
            }
        }

        public static string Fieldtype
        {
            get
            {
                return ResourceManager.GetString("Fieldtype", resourceCulture);
            }
        }

        public static string FieldXIsRequired
        {
            get
            {
                return ResourceManager.GetString("FieldXIsRequired", resourceCulture);
            }
        }

        public static string FieldXIsRequiredWhenPropertiesXAreSelected
        {
            get
            {
                return ResourceManager.GetString("FieldXIsRequiredWhenPropertiesXAreSelected", resourceCulture);
            }
        }

        public static string FileCouldNotBeImported
        {
            get
            {
                return ResourceManager.GetString("FileCouldNotBeImported", resourceCulture);
            }
        }

        public static string FileIsNoListLabelFile
        {
            get
            {
                return ResourceManager.GetString("FileIsNoListLabelFile", resourceCulture);
            }
        }

        public static string Filename
        {
            get
            {
                return ResourceManager.GetString("Filename", resourceCulture);
            }
        }

        public static string FileNotAllowed
        {
            get
            {
                return ResourceManager.GetString("FileNotAllowed", resourceCulture);
            }
        }

        public static string FileNotFound
        {
            get
            {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }

        public static string Filepath
        {
            get
            {
                return ResourceManager.GetString("Filepath", resourceCulture);
            }
        }

        public static string FillerString
        {
            get
            {
                return ResourceManager.GetString("FillerString", resourceCulture);
            }
        }

        public static string Filter
        {
            get
            {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        public static string FilterDate
        {
            get
            {
                return ResourceManager.GetString("FilterDate", resourceCulture);
            }
        }

        public static string FilterName
        {
            get
            {
                return ResourceManager.GetString("FilterName", resourceCulture);
            }
        }

        public static string FilterOptions
        {
            get
            {
                return ResourceManager.GetString("FilterOptions", resourceCulture);
            }
        }

        public static string FilterXAreadyExists
        {
            get
            {
                return ResourceManager.GetString("FilterXAreadyExists", resourceCulture);
            }
        }

        public static string FilterXHasBeenDeleted
        {
            get
            {
                return ResourceManager.GetString("FilterXHasBeenDeleted", resourceCulture);
            }
        }

        public static string FilterXHasBeenSaved
        {
            get
            {
                return ResourceManager.GetString("FilterXHasBeenSaved", resourceCulture);
            }
        }

        public static string FinalFinding
        {
            get
            {
                return ResourceManager.GetString("FinalFinding", resourceCulture);
            }
        }

        public static string FinalFindingAbbr
        {
            get
            {
                return ResourceManager.GetString("FinalFindingAbbr", resourceCulture);
            }
        }

        public static string Finalization
        {
            get
            {
                return ResourceManager.GetString("Finalization", resourceCulture);
            }
        }

        public static string FinalizeOrder
        {
            get
            {
                return ResourceManager.GetString("FinalizeOrder", resourceCulture);
            }
        }

        public static string FinalResult
        {
            get
            {
                return ResourceManager.GetString("FinalResult", resourceCulture);
            }
        }

        public static string FindAdditionalInformationAt
        {
            get
            {
                return ResourceManager.GetString("FindAdditionalInformationAt", resourceCulture);
            }
        }

        public static string FindingType
        {
            get
            {
                return ResourceManager.GetString("FindingType", resourceCulture);
            }
        }

        public static string FinishAndLogin
        {
            get
            {
                return ResourceManager.GetString("FinishAndLogin", resourceCulture);
            }
        }

        public static string FinishedOn
        {
            get
            {
                return ResourceManager.GetString("FinishedOn", resourceCulture);
            }
        }

        public static string FirstCreateCollectiveInvoiceTypes
        {
            get
            {
                return ResourceManager.GetString("FirstCreateCollectiveInvoiceTypes", resourceCulture);
            }
        }

        public static string FirstDayOfLastCycle
        {
            get
            {
                return ResourceManager.GetString("FirstDayOfLastCycle", resourceCulture);
            }
        }

        public static string Firstname
        {
            get
            {
                return ResourceManager.GetString("Firstname", resourceCulture);
            }
        }

        public static string FirstNameInvoiceRecipient
        {
            get
            {
                return ResourceManager.GetString("FirstNameInvoiceRecipient", resourceCulture);
            }
        }

        public static string FirstnameInvoiceRecipientRequired
        {
            get
            {
                return ResourceManager.GetString("FirstnameInvoiceRecipientRequired", resourceCulture);
            }
        }

        public static string FirstnameRequired
        {
            get
            {
                return ResourceManager.GetString("FirstnameRequired", resourceCulture);
            }
        }

        public static string FirstQuarter
        {
            get
            {
                return ResourceManager.GetString("FirstQuarter", resourceCulture);
            }
        }

        public static string FirstQuarterTo
        {
            get
            {
                return ResourceManager.GetString("FirstQuarterTo", resourceCulture);
            }
        }

        public static string FirstResult
        {
            get
            {
                return ResourceManager.GetString("FirstResult", resourceCulture);
            }
        }

        public static string FirstRetrieval
        {
            get
            {
                return ResourceManager.GetString("FirstRetrieval", resourceCulture);
            }
        }

        public static string FirstSettlementType
        {
            get
            {
                return ResourceManager.GetString("FirstSettlementType", resourceCulture);
            }
        }

        public static string Fixed
        {
            get
            {
                return ResourceManager.GetString("Fixed", resourceCulture);
            }
        }

        public static string FixedPrice
        {
            get
            {
                return ResourceManager.GetString("FixedPrice", resourceCulture);
            }
        }

        public static string FixedSettlementType
        {
            get
            {
                return ResourceManager.GetString("FixedSettlementType", resourceCulture);
            }
        }

        public static string FixedSettlementTypes
        {
            get
            {
                return ResourceManager.GetString("FixedSettlementTypes", resourceCulture);
            }
        }

        public static string FixedTakingTime
        {
            get
            {
                return ResourceManager.GetString("FixedTakingTime", resourceCulture);
            }
        }

        public static string FixedValue
        {
            get
            {
                return ResourceManager.GetString("FixedValue", resourceCulture);
            }
        }

        public static string FocusAdditionalFields
        {
            get
            {
                return ResourceManager.GetString("FocusAdditionalFields", resourceCulture);
            }
        }

        public static string FollowingDataTransferedFromOtherPatients
        {
            get
            {
                return ResourceManager.GetString("FollowingDataTransferedFromOtherPatients", resourceCulture);
            }
        }

        public static string FollowingDeviceDataIsAvailable
        {
            get
            {
                return ResourceManager.GetString("FollowingDeviceDataIsAvailable", resourceCulture);
            }
        }

        public static string FollowingMaterialsHaveToBeCorrected
        {
            get
            {
                return ResourceManager.GetString("FollowingMaterialsHaveToBeCorrected", resourceCulture);
            }
        }

        public static string FontColor
        {
            get
            {
                return ResourceManager.GetString("FontColor", resourceCulture);
            }
        }

        public static string FontColorBlockContent
        {
            get
            {
                return ResourceManager.GetString("FontColorBlockContent", resourceCulture);
            }
        }

        public static string FontColorBlockHeader
        {
            get
            {
                return ResourceManager.GetString("FontColorBlockHeader", resourceCulture);
            }
        }

        public static string For
        {
            get
            {
                return ResourceManager.GetString("For", resourceCulture);
            }
        }

        public static string Forbidden
        {
            get
            {
                return ResourceManager.GetString("Forbidden", resourceCulture);
            }
        }

        public static string ForbiddenAccessDenied
        {
            get
            {
                return ResourceManager.GetString("ForbiddenAccessDenied", resourceCulture);
            }
        }

        public static string ForcePasswordChangeAtFirstLogin
        {
            get
            {
                return ResourceManager.GetString("ForcePasswordChangeAtFirstLogin", resourceCulture);
            }
        }

        public static string ForElvUploadOnlyAllowedFiles
        {
            get
            {
                return ResourceManager.GetString("ForElvUploadOnlyAllowedFiles", resourceCulture);
            }
        }

        public static string Form
        {
            get
            {
                return ResourceManager.GetString("Form", resourceCulture);
            }
        }

        public static string FormAssignments
        {
            get
            {
                return ResourceManager.GetString("FormAssignments", resourceCulture);
            }
        }

        public static string Format
        {
            get
            {
                return ResourceManager.GetString("Format", resourceCulture);
            }
        }

        public static string FormblockDeleted
        {
            get
            {
                return ResourceManager.GetString("FormblockDeleted", resourceCulture);
            }
        }

        public static string FormBlockItemNotFound
        {
            get
            {
                return ResourceManager.GetString("FormBlockItemNotFound", resourceCulture);
            }
        }

        public static string FormBlockName
        {
            get
            {
                return ResourceManager.GetString("FormBlockName", resourceCulture);
            }
        }

        public static string FormBlockNotFound
        {
            get
            {
                return ResourceManager.GetString("FormBlockNotFound", resourceCulture);
            }
        }

        public static string FormBlockRequestEditor
        {
            get
            {
                return ResourceManager.GetString("FormBlockRequestEditor", resourceCulture);
            }
        }

        public static string FormBlocks
        {
            get
            {
                return ResourceManager.GetString("FormBlocks", resourceCulture);
            }
        }

        public static string FormDoesNotAllowSenderProflies
        {
            get
            {
                return ResourceManager.GetString("FormDoesNotAllowSenderProflies", resourceCulture);
            }
        }

        public static string FormManagement
        {
            get
            {
                return ResourceManager.GetString("FormManagement", resourceCulture);
            }
        }

        public static string FormName
        {
            get
            {
                return ResourceManager.GetString("FormName", resourceCulture);
            }
        }

        public static string FormNotFound
        {
            get
            {
                return ResourceManager.GetString("FormNotFound", resourceCulture);
            }
        }

        public static string FormSpacing
        {
            get
            {
                return ResourceManager.GetString("FormSpacing", resourceCulture);
            }
        }

        public static string FormSubgroup
        {
            get
            {
                return ResourceManager.GetString("FormSubgroup", resourceCulture);
            }
        }

        public static string FormType
        {
            get
            {
                return ResourceManager.GetString("FormType", resourceCulture);
            }
        }

        public static string FormXHasBeenRemovedPleaseCheckYourRequests
        {
            get
            {
                return ResourceManager.GetString("FormXHasBeenRemovedPleaseCheckYourRequests", resourceCulture);
            }
        }

        public static string FormXWasAddedAtPositionY
        {
            get
            {
                return ResourceManager.GetString("FormXWasAddedAtPositionY", resourceCulture);
            }
        }

        public static string FormXWasRemovedFromPositionY
        {
            get
            {
                return ResourceManager.GetString("FormXWasRemovedFromPositionY", resourceCulture);
            }
        }

        public static string ForSendingAccessDataAValidEmailAddressIsRequired
        {
            get
            {
                return ResourceManager.GetString("ForSendingAccessDataAValidEmailAddressIsRequired", resourceCulture);
            }
        }

        public static string ForTreatmentRelevantInformations
        {
            get
            {
                return ResourceManager.GetString("ForTreatmentRelevantInformations", resourceCulture);
            }
        }

        public static string FourthQuarter
        {
            get
            {
                return ResourceManager.GetString("FourthQuarter", resourceCulture);
            }
        }

        public static string FourthQuarterTo
        {
            get
            {
                return ResourceManager.GetString("FourthQuarterTo", resourceCulture);
            }
        }

        public static string Freetext
        {
            get
            {
                return ResourceManager.GetString("Freetext", resourceCulture);
            }
        }

        public static string FreetextInput
        {
            get
            {
                return ResourceManager.GetString("FreetextInput", resourceCulture);
            }
        }

        public static string FreetextMaterialUsage
        {
            get
            {
                return ResourceManager.GetString("FreetextMaterialUsage", resourceCulture);
            }
        }

        public static string FrequentlyRequested
        {
            get
            {
                return ResourceManager.GetString("FrequentlyRequested", resourceCulture);
            }
        }

        public static string From
        {
            get
            {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }

        public static string FromCoreData
        {
            get
            {
                return ResourceManager.GetString("FromCoreData", resourceCulture);
            }
        }

        public static string FromDateX
        {
            get
            {
                return ResourceManager.GetString("FromDateX", resourceCulture);
            }
        }

        public static string FromDateXUntilDateY
        {
            get
            {
                return ResourceManager.GetString("FromDateXUntilDateY", resourceCulture);
            }
        }

        public static string Fullname
        {
            get
            {
                return ResourceManager.GetString("Fullname", resourceCulture);
            }
        }

        public static string FunctionIsOnlyAvailableWhenUsingTheSettlementRules
        {
            get
            {
                return ResourceManager.GetString("FunctionIsOnlyAvailableWhenUsingTheSettlementRules", resourceCulture);
            }
        }

        public static string FurtherInformationAbout2FA
        {
            get
            {
                return ResourceManager.GetString("FurtherInformationAbout2FA", resourceCulture);
            }
        }

        public static string Future
        {
            get
            {
                return ResourceManager.GetString("Future", resourceCulture);
            }
        }

        public static string Gender
        {
            get
            {
                return ResourceManager.GetString("Gender", resourceCulture);
            }
        }

        public static string GenderIndependent
        {
            get
            {
                return ResourceManager.GetString("GenderIndependent", resourceCulture);
            }
        }

        public static string GenderSymbol
        {
            get
            {
                return ResourceManager.GetString("GenderSymbol", resourceCulture);
            }
        }

        public static string General
        {
            get
            {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        public static string GenerateOrders
        {
            get
            {
                return ResourceManager.GetString("GenerateOrders", resourceCulture);
            }
        }

        public static string GeneratePassword
        {
            get
            {
                return ResourceManager.GetString("GeneratePassword", resourceCulture);
            }
        }

        public static string GeneratePasswordError
        {
            get
            {
                return ResourceManager.GetString("GeneratePasswordError", resourceCulture);
            }
        }

        public static string GenerateStampOnReceipt
        {
            get
            {
                return ResourceManager.GetString("GenerateStampOnReceipt", resourceCulture);
            }
        }

        public static string GetBarcode
        {
            get
            {
                return ResourceManager.GetString("GetBarcode", resourceCulture);
            }
        }

        public static string GetFromArchive
        {
            get
            {
                return ResourceManager.GetString("GetFromArchive", resourceCulture);
            }
        }

        public static string GG
        {
            get
            {
                return ResourceManager.GetString("GG", resourceCulture);
            }
        }

        public static string GiveYourFilterAName
        {
            get
            {
                return ResourceManager.GetString("GiveYourFilterAName", resourceCulture);
            }
        }

        public static string GkvCollaborativeLaboratory
        {
            get
            {
                return ResourceManager.GetString("GkvCollaborativeLaboratory", resourceCulture);
            }
        }

        public static string GkvCollaborativeLaboratoryPreventive
        {
            get
            {
                return ResourceManager.GetString("GkvCollaborativeLaboratoryPreventive", resourceCulture);
            }
        }

        public static string GkvLaboratorySpecialist
        {
            get
            {
                return ResourceManager.GetString("GkvLaboratorySpecialist", resourceCulture);
            }
        }

        public static string GkvLaboratorySpecialistPreventive
        {
            get
            {
                return ResourceManager.GetString("GkvLaboratorySpecialistPreventive", resourceCulture);
            }
        }

        public static string GlobalCounter
        {
            get
            {
                return ResourceManager.GetString("GlobalCounter", resourceCulture);
            }
        }

        public static string Goa_M_I_II_Parameter
        {
            get
            {
                return ResourceManager.GetString("Goa_M_I_II_Parameter", resourceCulture);
            }
        }

        public static string GOAE
        {
            get
            {
                return ResourceManager.GetString("GOAE", resourceCulture);
            }
        }

        public static string GoaParameter
        {
            get
            {
                return ResourceManager.GetString("GoaParameter", resourceCulture);
            }
        }

        public static string GoBack
        {
            get
            {
                return ResourceManager.GetString("GoBack", resourceCulture);
            }
        }

        public static string GoBackToFaqEntry
        {
            get
            {
                return ResourceManager.GetString("GoBackToFaqEntry", resourceCulture);
            }
        }

        public static string GoBackToInquiry
        {
            get
            {
                return ResourceManager.GetString("GoBackToInquiry", resourceCulture);
            }
        }

        public static string GoBackToTheClientEditPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheClientEditPage", resourceCulture);
            }
        }

        public static string GoBackToTheDoctorMappings
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheDoctorMappings", resourceCulture);
            }
        }

        public static string GoBackToTheDoctorOverviewPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheDoctorOverviewPage", resourceCulture);
            }
        }

        public static string GoBackToTheFaqsOverviewPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheFaqsOverviewPage", resourceCulture);
            }
        }

        public static string GoBackToTheLaboratoryEditPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheLaboratoryEditPage", resourceCulture);
            }
        }

        public static string GoBackToTheLaboratoryInquiries
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheLaboratoryInquiries", resourceCulture);
            }
        }

        public static string GoBackToTheLaboratoryOverviewPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheLaboratoryOverviewPage", resourceCulture);
            }
        }

        public static string GoBackToTheMyUsersOverviewPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheMyUsersOverviewPage", resourceCulture);
            }
        }

        public static string GoBackToTheResult
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheResult", resourceCulture);
            }
        }

        public static string GoBackToTheResultOverview
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheResultOverview", resourceCulture);
            }
        }

        public static string GoBackToTheSenderOverviewPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheSenderOverviewPage", resourceCulture);
            }
        }

        public static string GoBackToTheUserOverviewPage
        {
            get
            {
                return ResourceManager.GetString("GoBackToTheUserOverviewPage", resourceCulture);
            }
        }

        public static string GoToResultsOverview
        {
            get
            {
                return ResourceManager.GetString("GoToResultsOverview", resourceCulture);
            }
        }

        public static string Green
        {
            get
            {
                return ResourceManager.GetString("Green", resourceCulture);
            }
        }

        public static string Grey
        {
            get
            {
                return ResourceManager.GetString("Grey", resourceCulture);
            }
        }

        public static string Group
        {
            get
            {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }

        public static string HaevgMembershipNumber
        {
            get
            {
                return ResourceManager.GetString("HaevgMembershipNumber", resourceCulture);
            }
        }

        public static string HaevgNumberIsNotANumber
        {
            get
            {
                return ResourceManager.GetString("HaevgNumberIsNotANumber", resourceCulture);
            }
        }

        public static string HasChildUser
        {
            get
            {
                return ResourceManager.GetString("HasChildUser", resourceCulture);
            }
        }

        public static string HasNhiApproval
        {
            get
            {
                return ResourceManager.GetString("HasNhiApproval", resourceCulture);
            }
        }

        public static string HasPvsApproval
        {
            get
            {
                return ResourceManager.GetString("HasPvsApproval", resourceCulture);
            }
        }

        public static string HeightUnit
        {
            get
            {
                return ResourceManager.GetString("HeightUnit", resourceCulture);
            }
        }

        public static string Hello
        {
            get
            {
                return ResourceManager.GetString("Hello", resourceCulture);
            }
        }

        public static string HelloLaboratory
        {
            get
            {
                return ResourceManager.GetString("HelloLaboratory", resourceCulture);
            }
        }

        public static string HelloUsername
        {
            get
            {
                return ResourceManager.GetString("HelloUsername", resourceCulture);
            }
        }

        public static string Help
        {
            get
            {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }

        public static string help_activatefaq
        {
            get
            {
                return ResourceManager.GetString("help_activatefaq", resourceCulture);
            }
        }

        public static string help_addconatiner
        {
            get
            {
                return ResourceManager.GetString("help_addconatiner", resourceCulture);
            }
        }

        public static string help_adddoctor
        {
            get
            {
                return ResourceManager.GetString("help_adddoctor", resourceCulture);
            }
        }

        public static string help_addfaq
        {
            get
            {
                return ResourceManager.GetString("help_addfaq", resourceCulture);
            }
        }

        public static string help_addFormBlock
        {
            get
            {
                return ResourceManager.GetString("help_addFormBlock", resourceCulture);
            }
        }

        public static string help_addGroupsToUser
        {
            get
            {
                return ResourceManager.GetString("help_addGroupsToUser", resourceCulture);
            }
        }

        public static string help_addlaboratorysection
        {
            get
            {
                return ResourceManager.GetString("help_addlaboratorysection", resourceCulture);
            }
        }

        public static string help_addmaterial
        {
            get
            {
                return ResourceManager.GetString("help_addmaterial", resourceCulture);
            }
        }

        public static string help_addnewfom
        {
            get
            {
                return ResourceManager.GetString("help_addnewfom", resourceCulture);
            }
        }

        public static string help_addnumberrange
        {
            get
            {
                return ResourceManager.GetString("help_addnumberrange", resourceCulture);
            }
        }

        public static string help_addrequest
        {
            get
            {
                return ResourceManager.GetString("help_addrequest", resourceCulture);
            }
        }

        public static string help_addresulttofavorites
        {
            get
            {
                return ResourceManager.GetString("help_addresulttofavorites", resourceCulture);
            }
        }

        public static string help_addsender
        {
            get
            {
                return ResourceManager.GetString("help_addsender", resourceCulture);
            }
        }

        public static string help_adduser
        {
            get
            {
                return ResourceManager.GetString("help_adduser", resourceCulture);
            }
        }

        public static string help_AssignUserHere
        {
            get
            {
                return ResourceManager.GetString("help_AssignUserHere", resourceCulture);
            }
        }

        public static string help_backtocontainerlist
        {
            get
            {
                return ResourceManager.GetString("help_backtocontainerlist", resourceCulture);
            }
        }

        public static string help_backtoformblocklist
        {
            get
            {
                return ResourceManager.GetString("help_backtoformblocklist", resourceCulture);
            }
        }

        public static string help_backtoformlist
        {
            get
            {
                return ResourceManager.GetString("help_backtoformlist", resourceCulture);
            }
        }

        public static string help_backtomateriallist
        {
            get
            {
                return ResourceManager.GetString("help_backtomateriallist", resourceCulture);
            }
        }

        public static string help_backtonumberrangelist
        {
            get
            {
                return ResourceManager.GetString("help_backtonumberrangelist", resourceCulture);
            }
        }

        public static string help_backtorequestlist
        {
            get
            {
                return ResourceManager.GetString("help_backtorequestlist", resourceCulture);
            }
        }

        public static string help_CollaborativeLaboratoryManagement
        {
            get
            {
                return ResourceManager.GetString("help_CollaborativeLaboratoryManagement", resourceCulture);
            }
        }

        public static string help_deactivatefaq
        {
            get
            {
                return ResourceManager.GetString("help_deactivatefaq", resourceCulture);
            }
        }

        public static string help_deletedoctor
        {
            get
            {
                return ResourceManager.GetString("help_deletedoctor", resourceCulture);
            }
        }

        public static string help_deletepatient
        {
            get
            {
                return ResourceManager.GetString("help_deletepatient", resourceCulture);
            }
        }

        public static string help_deletetype
        {
            get
            {
                return ResourceManager.GetString("help_deletetype", resourceCulture);
            }
        }

        public static string help_disablesender
        {
            get
            {
                return ResourceManager.GetString("help_disablesender", resourceCulture);
            }
        }

        public static string help_editpatient
        {
            get
            {
                return ResourceManager.GetString("help_editpatient", resourceCulture);
            }
        }

        public static string help_enablesender
        {
            get
            {
                return ResourceManager.GetString("help_enablesender", resourceCulture);
            }
        }

        public static string help_importexportrequests
        {
            get
            {
                return ResourceManager.GetString("help_importexportrequests", resourceCulture);
            }
        }

        public static string help_joindoctors
        {
            get
            {
                return ResourceManager.GetString("help_joindoctors", resourceCulture);
            }
        }

        public static string help_joinDoctorsToClients
        {
            get
            {
                return ResourceManager.GetString("help_joinDoctorsToClients", resourceCulture);
            }
        }

        public static string help_mainPreparationCategory
        {
            get
            {
                return ResourceManager.GetString("help_mainPreparationCategory", resourceCulture);
            }
        }

        public static string help_managecontainer
        {
            get
            {
                return ResourceManager.GetString("help_managecontainer", resourceCulture);
            }
        }

        public static string help_ManageDoctorStamps
        {
            get
            {
                return ResourceManager.GetString("help_ManageDoctorStamps", resourceCulture);
            }
        }

        public static string help_manageformblocks
        {
            get
            {
                return ResourceManager.GetString("help_manageformblocks", resourceCulture);
            }
        }

        public static string help_manageforms
        {
            get
            {
                return ResourceManager.GetString("help_manageforms", resourceCulture);
            }
        }

        public static string help_ManageGlobaleProfilesHere
        {
            get
            {
                return ResourceManager.GetString("help_ManageGlobaleProfilesHere", resourceCulture);
            }
        }

        public static string help_managematerial
        {
            get
            {
                return ResourceManager.GetString("help_managematerial", resourceCulture);
            }
        }

        public static string help_managenumberrange
        {
            get
            {
                return ResourceManager.GetString("help_managenumberrange", resourceCulture);
            }
        }

        public static string help_manageprofiles
        {
            get
            {
                return ResourceManager.GetString("help_manageprofiles", resourceCulture);
            }
        }

        public static string help_ManageProfilesHere
        {
            get
            {
                return ResourceManager.GetString("help_ManageProfilesHere", resourceCulture);
            }
        }

        public static string help_managesenders
        {
            get
            {
                return ResourceManager.GetString("help_managesenders", resourceCulture);
            }
        }

        public static string help_moveresulttoarchiv
        {
            get
            {
                return ResourceManager.GetString("help_moveresulttoarchiv", resourceCulture);
            }
        }

        public static string help_neworder
        {
            get
            {
                return ResourceManager.GetString("help_neworder", resourceCulture);
            }
        }

        public static string help_removeresultfromfavorites
        {
            get
            {
                return ResourceManager.GetString("help_removeresultfromfavorites", resourceCulture);
            }
        }

        public static string help_restoredoctor
        {
            get
            {
                return ResourceManager.GetString("help_restoredoctor", resourceCulture);
            }
        }

        public static string help_senderForms
        {
            get
            {
                return ResourceManager.GetString("help_senderForms", resourceCulture);
            }
        }

        public static string help_showcumulative
        {
            get
            {
                return ResourceManager.GetString("help_showcumulative", resourceCulture);
            }
        }

        public static string help_showorders
        {
            get
            {
                return ResourceManager.GetString("help_showorders", resourceCulture);
            }
        }

        public static string help_showresults
        {
            get
            {
                return ResourceManager.GetString("help_showresults", resourceCulture);
            }
        }

        public static string help_unassignedSenders
        {
            get
            {
                return ResourceManager.GetString("help_unassignedSenders", resourceCulture);
            }
        }

        public static string help_undodeletepatient
        {
            get
            {
                return ResourceManager.GetString("help_undodeletepatient", resourceCulture);
            }
        }

        public static string HelpAdditionalDocuments
        {
            get
            {
                return ResourceManager.GetString("HelpAdditionalDocuments", resourceCulture);
            }
        }

        public static string HelpAddNewListLabelProject
        {
            get
            {
                return ResourceManager.GetString("HelpAddNewListLabelProject", resourceCulture);
            }
        }

        public static string HelpAddNews
        {
            get
            {
                return ResourceManager.GetString("HelpAddNews", resourceCulture);
            }
        }

        public static string HelpExportListLabelProjects
        {
            get
            {
                return ResourceManager.GetString("HelpExportListLabelProjects", resourceCulture);
            }
        }
    }
}
