using fenlaNex.Core.Api.V2.Common;
using System;

namespace fenlaNex.Core.Api.V2.Response.InsuranceCoreData
{
    /// <summary>
    /// Response class for importing Insurance Core Data.
    /// </summary>
    public class ImportInsuranceCoreDataResponse
    {
        /// <summary>
        /// Gets or sets the status code.
        /// </summary>
        /// <value>
        /// The status code.
        /// </value>
        public ImportStatus Status { get; set; }
    }

    /// <summary>
    /// The insurance core data response.
    /// </summary>
    public class InsuranceCoreDataResponse
    {
        /// <summary>
        /// The VKNR of the insurance provider.
        /// </summary>
        public string Vknr { get; set; }

        /// <summary>
        /// The name of the insurance.
        /// </summary>
        public string InsuranceName { get; set; }

        /// <summary>
        /// The shortname of the insurance.
        /// </summary>
        public string Shortname { get; set; }

        /// <summary>
        /// The date the insurance is valid until.
        /// </summary>
        public DateTime? ValidUntil { get; set; }
        
        /// <summary>
        /// The fee regulation the insurance follows.
        /// </summary>
        public int? FeeRegulations { get; set; }

        /// <summary>
        /// The ident of the insurance.
        /// </summary>
        public string Ident { get; set; }

        /// <summary>
        /// The identname of the insurance.
        /// </summary>
        public string IdentName { get; set; }

        /// <summary>
        /// The printname of the insurance.
        /// </summary>
        public string PrintName { get; set; }

        /// <summary>
        /// The billing area of the insurance.
        /// </summary>
        public string BillingArea { get; set; }
    }
}
