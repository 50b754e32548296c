using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Common.Laboratory;
using System;
using System.Collections.Generic;

namespace fenlaNex.Core.Api.V2.Response.Laboratory
{
    /// <summary>
    /// Response class for getting the laboratory message.
    /// </summary>
    public class GetLaboratoryMessageResponse
    {
        /// <summary>
        /// information about the message.
        /// </summary>
        public IList<MessageInfomation> MessageInformation { get; set; }

        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        public StatusCode Status { get; set; }

        /// <summary>
        /// Gets or sets the status description.
        /// </summary>
        /// <value>
        /// The status description.
        /// </value>
        public string StatusDescription { get; set; }
    }

    #region Support Classes:

    /// <summary>
    /// Class representing the message informations
    /// </summary>
    /// <returns>the message informations</returns>.
    public class MessageInfomation
    {
        /// <summary>
        /// The message
        /// </summary>
        public Message Message { get; set; }

        /// <summary>
        /// The user
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// The device
        /// </summary>
        public Device Device { get; set; }
    }

    /// <summary>
    /// The message class
    /// </summary>
    public class Message
    {
        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the created.
        /// </summary>
        /// <value>
        /// The created.
        /// </value>
        public DateTime Created { get; set; }
    }

    /// <summary>
    /// The user class
    /// </summary>
    public class User
    {
        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the fullname.
        /// </summary>
        /// <value>
        /// The fullname.
        /// </value>
        public string Fullname { get; set; }
    }

    /// <summary>
    /// The device class
    /// </summary>
    public class Device
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public string Model { get; set; }

        /// <summary>
        /// Gets or sets the operating system.
        /// </summary>
        /// <value>
        /// The operating system.
        /// </value>
        public string OperatingSystem { get; set; }

        /// <summary>
        /// Gets or sets the operating system version.
        /// </summary>
        /// <value>
        /// The operating system version.
        /// </value>
        public string OperatingSystemVersion { get; set; }
    }

    /// <summary>
    /// The address class
    /// </summary>
    public class GetRequestDirectoryRequestDetailsAddress
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the street.
        /// </summary>
        /// <value>
        /// The street.
        /// </value>
        public string Street { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public string Number { get; set; }

        /// <summary>
        /// Gets or sets the country code.
        /// </summary>
        /// <value>
        /// The country code.
        /// </value>
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the zip.
        /// </summary>
        /// <value>
        /// The zip.
        /// </value>
        public string Zip { get; set; }

        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        public string City { get; set; }
    }

    /// <summary>
    /// The Materials class 
    /// </summary>
    public class GetRequestDirectoryRequestDetailsMaterial
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the required quunatity.
        /// </summary>
        /// <value>
        /// The required quunatity.
        /// </value>
        public decimal? RequiredQunatity { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the transport.
        /// </summary>
        /// <value>
        /// The transport.
        /// </value>
        public string Transport { get; set; }

        /// <summary>
        /// Gets or sets the subject area.
        /// </summary>
        /// <value>
        /// The subject area.
        /// </value>
        public RequestSupport SubjectArea { get; set; }
    }

    /// <summary>
    /// The methods class
    /// </summary>
    public class GetRequestDirectoryRequestDetailsMethod
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }
    }

    /// <summary>
    /// The normal range class
    /// </summary>
    public class GetRequestDirectoryRequestDetailsNormalRange
    {
        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        /// <value>
        /// The gender.
        /// </value>
        public Gender Gender { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [gender independent].
        /// </summary>
        /// <value>
        /// <c>true</c> if [gender independent]; otherwise, <c>false</c>.
        /// </value>
        public bool GenderIndependent { get; set; }

        /// <summary>
        /// Gets or sets the age minimum value.
        /// </summary>
        /// <value>
        /// The age minimum value.
        /// </value>
        public int? AgeMinValue { get; set; }

        /// <summary>
        /// Gets or sets the type of the age minimum.
        /// </summary>
        /// <value>
        /// The type of the age minimum.
        /// </value>
        public AgeType AgeMinType { get; set; }

        /// <summary>
        /// Gets or sets the age maximum value.
        /// </summary>
        /// <value>
        /// The age maximum value.
        /// </value>
        public int? AgeMaxValue { get; set; }

        /// <summary>
        /// Gets or sets the type of the age maximum.
        /// </summary>
        /// <value>
        /// The type of the age maximum.
        /// </value>
        public AgeType AgeMaxType { get; set; }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        public decimal? MinValue { get; set; }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>
        /// The maximum value.
        /// </value>
        public decimal? MaxValue { get; set; }

        /// <summary>
        /// Gets or sets the normal text.
        /// </summary>
        /// <value>
        /// The normal text.
        /// </value>
        public string NormalText { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit { get; set; }
    }

    /// <summary>
    /// The GetRequestDirectoryRequestDetailsRequestInformationField class
    /// </summary>
    public class GetRequestDirectoryRequestDetailsRequestInformationField
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }

    /// <summary>
    /// The GetRequestDirectoryRequestDetailsResponse class
    /// </summary>
    public class GetRequestDirectoryRequestDetailsResponse
    {
        /// <summary>
        /// Gets or sets the ident.
        /// </summary>
        /// <value>
        /// The ident.
        /// </value>
        public string Ident { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [goa parameter].
        /// </summary>
        /// <value>
        /// <c>true</c> if [goa parameter]; otherwise, <c>false</c>.
        /// </value>
        public bool GoaParameter { get; set; }

        /// <summary>
        /// Gets or sets the tests.
        /// </summary>
        /// <value>
        /// The tests.
        /// </value>
        public IEnumerable<GetRequestDirectoryRequestDetialsTest> Tests { get; set; }

        /// <summary>
        /// Gets or sets the materials.
        /// </summary>
        /// <value>
        /// The materials.
        /// </value>
        public IEnumerable<GetRequestDirectoryRequestDetailsMaterial> Materials { get; set; }

        /// <summary>
        /// Gets or sets the methods.
        /// </summary>
        /// <value>
        /// The methods.
        /// </value>
        public IEnumerable<GetRequestDirectoryRequestDetailsMethod> Methods { get; set; }

        /// <summary>
        /// Gets or sets the taking hint.
        /// </summary>
        /// <value>
        /// The taking hint.
        /// </value>
        public string TakingHint { get; set; }


        /// <summary>
        /// Gets or sets the request information fields.
        /// </summary>
        /// <value>
        /// The request information fields.
        /// </value>
        public IEnumerable<GetRequestDirectoryRequestDetailsRequestInformationField>
            RequestInformationFields { get; set; }


        /// <summary>
        /// Gets or sets the service location.
        /// </summary>
        /// <value>
        /// The service location.
        /// </value>
        public GetRequestDirectoryRequestDetailsAddress ServiceLocation { get; set; }

        /// <summary>
        /// Gets or sets the preanalytics.
        /// </summary>
        /// <value>
        /// The preanalytics.
        /// </value>
        public string Preanalytics { get; set; }

        /// <summary>
        /// Gets or sets the additional information URL.
        /// </summary>
        /// <value>
        /// The additional information URL.
        /// </value>
        public string AdditionalInformationUrl { get; set; }

        /// <summary>
        /// Gets or sets the laboratory section.
        /// </summary>
        /// <value>
        /// The laboratory section.
        /// </value>
        public string LaboratorySection { get; set; }

        /// <summary>
        /// Gets or sets the clinical indication.
        /// </summary>
        /// <value>
        /// The clinical indication.
        /// </value>
        public string ClinicalIndication { get; set; }

        /// <summary>
        /// Gets or sets the initial days.
        /// </summary>
        /// <value>
        /// The initial days.
        /// </value>
        public int? InitialDays { get; set; }

        /// <summary>
        /// Gets or sets the assessment.
        /// </summary>
        /// <value>
        /// The assessment.
        /// </value>
        public string Assessment { get; set; }

        /// <summary>
        /// Gets or sets the normal ranges.
        /// </summary>
        /// <value>
        /// The normal ranges.
        /// </value>
        public IEnumerable<GetRequestDirectoryRequestDetailsNormalRange> NormalRanges { get; set; }

        /// <summary>
        /// Gets or sets the request directories.
        /// </summary>
        /// <value>
        /// The request directories.
        /// </value>
        public string[] RequestDirectories { get; set; }

        /// <summary>
        /// Gets or sets the aliases.
        /// </summary>
        /// <value>
        /// The aliases.
        /// </value>
        public IEnumerable<string> Aliases { get; set; }

        /// <summary>
        /// Gets list of <see cref="HzvContractsInfo"/>
        /// </summary>
        /// <value>
        /// The HZV contracts.
        /// </value>
        public IEnumerable<HzvContractsInfo> HzvContracts { get; set; }

        /// <summary>
        /// HzvContracts class
        /// </summary>
        public class HzvContractsInfo
        {
            /// <summary>
            /// Gets or sets the id.
            /// </summary>
            /// <value>
            /// The id.
            /// </value>
            public int Id { get; set; }

            /// <summary>
            /// Gets or sets the name of the contract.
            /// </summary>
            /// <value>
            /// The name of the contract.
            /// </value>
            public string ContractName { get; set; }
            /// <summary>
            /// Gets or sets the anchor link that should be appended to url for more informations about given HZV,
            /// </summary>
            public string AnchorLink { get; set; }
        }
    }

    /// <summary>
    /// The Request Detial Test class
    /// </summary>
    public class GetRequestDirectoryRequestDetialsTest
    {
        /// <summary>
        /// Gets or sets the laboratory section.
        /// </summary>
        /// <value>
        /// The laboratory section.
        /// </value>
        public string LaboratorySection { get; set; }

        /// <summary>
        /// Gets or sets the ident.
        /// </summary>
        /// <value>
        /// The ident.
        /// </value>
        public string Ident { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }
    }

    /// <summary>
    /// The get request directory response class
    /// </summary>
    public class GetRequestDirectoryResponse
    {
        /// <summary>
        /// Gets or sets the data count.
        /// </summary>
        /// <value>
        /// The data count.
        /// </value>
        public int DataCount { get; set; }

        /// <summary>
        /// The requests
        /// </summary>
        public IEnumerable<RequestDirectoryEntry> Requests { get; set; }
    }

    /// <summary>
    /// The ImportRequestsResponse class
    /// </summary>
    public class ImportRequestsResponse
    {
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public ImportStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the error messages.
        /// </summary>
        /// <value>
        /// The error messages.
        /// </value>
        public List<string> ErrorMessages { get; set; }
    }

    /// <summary>
    /// The request directory entry
    /// </summary>
    public class RequestDirectoryEntry
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the ident.
        /// </summary>
        /// <value>
        /// The ident.
        /// </value>
        public string Ident { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the laboratory section.
        /// </summary>
        /// <value>
        /// The laboratory section.
        /// </value>
        public string LaboratorySection { get; set; }

        /// <summary>
        /// Gets or sets the aliases.
        /// </summary>
        /// <value>
        /// The aliases.
        /// </value>
        public IEnumerable<string> Aliases { get; set; }
    }
    #endregion
}
