using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request.Laboratory
{
    /// <summary>
    /// Catalogue import of a laboratory's requests with their materials, methods and directory
    /// links.
    /// </summary>
    public class ImportRequestsMibiRequest
    {
        /// <summary>
        /// Authorization for accessing LIS. May be (or may not be) empty, if export as "*.MIBI.gz" is used. Credentials are then take from gzip-stream.
        /// This is a required parameter if request is a http[s] request.
        /// </summary>
        public LoginRequest Authentication { get; set; }
        /// <summary>
        /// Requests to import. Together with FullImport this decides which existing requests may be
        /// treated as gone.
        /// </summary>
        public IList<RequestInfo> Requests { get; set; }

        /// <summary>
        /// Identification of the laboratory the requests are imported for.
        /// </summary>
        public string LaboratoryIdent { get; set; }

        /// <summary>
        /// Is this a complete/full import of all requests available?
        /// </summary>
        /// <remarks>
        /// Older client importer versions sending incomplete request
        /// listings (just ident) did not set this property,
        /// which results in deletion of requests which
        /// actually exist, but are simply not send anymore,
        /// because they are incomplete.
        /// </remarks>
        public bool FullImport { get; set; }

        /// <summary>
        /// One request of the catalogue. Nullable members are optional, so null marks a value that
        /// was not sent.
        /// </summary>
        public class RequestInfo
        {
            /// <summary>
            /// Requestidentifikation
            /// </summary>
            public string Ident { get; set; }
            /// <summary>
            /// Ident used by another system for this request.
            /// </summary>
            public string ExternalIdent { get; set; }
            /// <summary>
            /// Universal test ident of the request.
            /// </summary>
            public string UniversalIdent { get; set; }
            public string Name { get; set; }
            public string Assessment { get; set; }
            public string ClinicalIndication { get; set; }
            /// <summary>
            /// Null means no value was sent, which is different from false.
            /// </summary>
            public bool? IsRequestable { get; set; }
            /// <summary>
            /// Days value; null when not sent.
            /// </summary>
            public int? InitialDays { get; set; }
            public bool? ShowInElv { get; set; }
            public bool? HasNativeMaterials { get; set; }
            public bool? IsEbmParameter { get; set; }
            public bool? IsGoaParameter { get; set; }
            public bool? IsWeightAndHeightRequired { get; set; }
            /// <summary>
            /// Sort position; null when not sent.
            /// </summary>
            public int? Order { get; set; }
            public string Preanalytics { get; set; }
            /// <summary>
            /// Price in the unit given by Unit; null when not sent.
            /// </summary>
            public decimal? Price { get; set; }
            public string Unit { get; set; }
            public string TakingHint { get; set; }
            /// <summary>
            /// Other idents under which the request is known.
            /// </summary>
            public string[] Aliases { get; set; }
            /// <summary>
            /// Read-only lists: the receiver reads them and does not add to them.
            /// </summary>
            public IReadOnlyList<MethodInfo> Methods { get; set; }
            public IReadOnlyList<RequestDirectoryInfo> RequestDirectories { get; set; }
            public IReadOnlyList<MaterialInfo> Materials { get; set; }
            /// <summary>
            /// EBM fee numbers of the request.
            /// </summary>
            public string[] EbmNumbers { get; set; }

        }

        /// <summary>
        /// Material needed for a request.
        /// </summary>
        public class MaterialInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            public string Specification { get; set; }
            public string Label { get; set; }
            /// <summary>
            /// Time limit for later additional requests on this material; null when not sent.
            /// </summary>
            public int? TimeForAdditionalRequests { get; set; }
            /// <summary>
            /// Localizations of this material, each with its own positions.
            /// </summary>
            public IReadOnlyList<LocalizationInfo> Localizations { get; set; }
            /// <summary>
            /// Unlike the request flags, these are plain bools, so a value that is not sent reads
            /// as false.
            /// </summary>
            public bool IsSplittable { get; set; }
            public bool PreanalyticalTreatmentPossible { get; set; }
        }

        /// <summary>
        /// Localization of a material.
        /// </summary>
        public class LocalizationInfo
        {
            public string Ident { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Null when not sent.
            /// </summary>
            public bool? IsCommentMandatory { get; set; }
            public IReadOnlyList<PositionInfo> Positions { get; set; }
            /// <summary>
            /// Links this localization to a material localization ident.
            /// </summary>
            public string MaterialLocalizationIdent { get; set; }
        }

        /// <summary>
        /// Method used for the request.
        /// </summary>
        public class MethodInfo
        {
            public string Name { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// Position within a localization.
        /// </summary>
        public class PositionInfo
        {
            public string Name {get; set; }
            /// <summary>
            /// Null when not sent.
            /// </summary>
            public bool? IsCommentMandatory { get; set; }

        }

        /// <summary>
        /// Named link to a request directory entry.
        /// </summary>
        public class RequestDirectoryInfo
        {
            public string Name {get; set; }
            /// <summary>
            /// Address of the directory entry.
            /// </summary>
            public string Url { get; set; }
        }
    }
}
