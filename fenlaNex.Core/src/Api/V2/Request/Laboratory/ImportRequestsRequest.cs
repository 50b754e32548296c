/*
 * Describes a bulk import of requests for one laboratory, authenticated with a full LoginRequest
 * rather than a token. Each RequestInfo carries the request's own settings plus nested lists of
 * materials, normal ranges, tests, methods, directory links and additional fields, and an optional
 * service location, all defined as nested classes here. Every flag and number in RequestInfo
 * except ParameterType is nullable, so an import can leave a setting unset instead of sending
 * false or zero.
 */
using System.Collections.Generic;

using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Api.V2.Request.Authentication;


namespace fenlaNex.Core.Api.V2.Request.Laboratory
{
    public class ImportRequestsRequest
    {
        public LoginRequest Authentication { get; set; }

        public IList<RequestInfo> Requests { get; set; }

        /// <summary>
        /// The laboratory is named by an ident string, not a numeric id.
        /// </summary>
        public string LaboratoryIdent { get; set; }

        /// <summary>
        /// A plain bool, so it is sent as false unless set.
        /// </summary>
        public bool FullImport { get; set; }

        /// <summary>
        /// One importable request. The lists are IEnumerable or arrays, so any sequence can be
        /// assigned; Newtonsoft writes each as a JSON array and an unset one as null.
        /// </summary>
        public class RequestInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Assessment { get; set; }
            public string ClinicalIndication { get; set; }
            public bool? IsRequestable { get; set; }
            public int? InitialDays { get; set; }
            public bool? ShowInElv { get; set; }
            public bool? IsWeightAndHeightRequired { get; set; }
            public int? Order { get; set; }
            public string Preanalytics { get; set; }
            /// <summary>
            /// decimal keeps amounts exact, so a price such as 0.10 is not rounded the way a binary
            /// float would be.
            /// </summary>
            public decimal? Price { get; set; }
            public string Unit { get; set; }
            public string TakingHint { get; set; }
            public IEnumerable<MaterialInfo> Materials { get; set; }
            public IEnumerable<NormalRangeInfo> NormalRanges { get; set; }
            public string[] Aliases { get; set; }
            public IEnumerable<TestInfo> Tests { get; set; }
            public IEnumerable<MethodInfo> Methods { get; set; }
            public IEnumerable<RequestDirectoryInfo> RequestDirectories { get; set; }
            public string[] EbmNumbers { get; set; }
            public string ExternalIdent { get; set; }
            public bool? HasNativeMaterials { get; set; }
            public string UniversalIdent { get; set; }
            public bool? IsEbmParameter { get; set; }
            public bool? IsGoaParameter { get; set; }
            /// <summary>
            /// The explicit null initializers equal the default of a nullable bool or int.
            /// </summary>
            public bool? IsPregnancyInformationRequired { get; set; } = null;
            public bool? IsDisplayOfAdditionalInformationMandatory { get; set; } = null;
            public bool? ShouldCreateSeparateLaboratoryOrder { get; set; } = null;
            public string PrintName { get; set; }
            public IEnumerable<AdditionalFieldInfo> AdditionalFields { get; set; }
            public ServiceLocationInfo ServiceLocation { get; set; }
            public bool? IsPvsBilling { get; set; } = null;
            public bool? TriggersPatientInformation { get; set; } = null;
            public int? TimeSpanForAdditionalRequests { get; set; } = null;
            /// <summary>
            /// The only setting here that is not nullable, so an unset value is sent as the type's
            /// default value.
            /// </summary>
            public fenlaNex.Core.Common.Request.ParameterTypeMask ParameterType { get; set; }
            public bool? OnlyPreventive { get; set; }
        }

        /// <summary>
        /// Address and contact data for the request's service location, all as strings.
        /// </summary>
        public class ServiceLocationInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Street { get; set; }
            public string Zip { get; set; }
            public string City { get; set; }
            public string HouseNumber { get; set; }
            public string AddressSupplement { get; set; }
            public string CountryCode { get; set; }
            public string Phone { get; set; }
            public string Fax { get; set; }
            public string Website { get; set; }
            public string Email { get; set; }
        }

        /// <summary>
        /// Material needed for a request; TimeForAdditionalRequests and RequiredQuantity are
        /// nullable ints, with the quantity's unit as separate text, while IsSplittable and
        /// PreanalyticalTreatmentPossible are plain bools that default to false.
        /// </summary>
        public class MaterialInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Specification { get; set; }
            public string Label { get; set; }
            public int? TimeForAdditionalRequests { get; set; }
            public int? RequiredQuantity { get; set; }
            public string RequiredQuantityUnit { get; set; }
            public string MedicalInformations { get; set; }
            public string Transport { get; set; }
            public bool IsSplittable { get; set; }
            public bool PreanalyticalTreatmentPossible { get; set; }
        }

        /// <summary>
        /// One normal range row: optional age bounds, each with its own AgeType, optional numeric
        /// bounds and a ValueText.
        /// </summary>
        public class NormalRangeInfo
        {
            public string Unit { get; set; }

            public int? MaximumAge { get; set; }

            public int? MinimumAge { get; set; }

            public AgeType MinimumAgeType { get; set; }

            public AgeType MaximumAgeType { get; set; }

            public bool GenderIndependent { get; set; }

            /// <summary>
            /// Not nullable, so it carries the type's default value even when GenderIndependent is
            /// true.
            /// </summary>
            public Gender Gender { get; set; }

            public decimal? MaximumValue { get; set; }

            public decimal? MinimumValue { get; set; }

            public string ValueText { get; set; }
        }

        public class MethodInfo
        {
            public string Name { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// Test belonging to the request, with its laboratory section as a string and an optional
        /// sort order.
        /// </summary>
        public class TestInfo
        {
            public string Ident { get; set; }
            public string LaboratorySection { get; set; }
            public string Name { get; set; }
            public int? Order { get; set; }
        }

        /// <summary>
        /// Named link; Url is a plain string and is not checked here.
        /// </summary>
        public class RequestDirectoryInfo
        {
            public string Name { get; set; }
            public string Url { get; set; }
        }

        /// <summary>
        /// Description and value pair added to the request.
        /// </summary>
        public class AdditionalFieldInfo
        {
            public string Description { get; set; }
            public string Value { get; set; }
        }
    }
}
