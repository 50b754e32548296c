/*
 * Import body pairing full login data with a list of insurance core data entries; the billing area
 * class holds a print name and billing area, listed per entry in BillingAreas.
 */
using System.Collections.Generic;
using fenlaNex.Core.Api.V2.Request.Authentication;

namespace fenlaNex.Core.Api.V2.Request.InsuranceCoreData
{
    public class ImportInsuranceCoreDataRequest
    {
        public LoginRequest Authentication { get; set; }

        public IList<ImportInsuranceCoreDataRequestCoreData> InsuranceCoreData { get; set; }
    }

    public class ImportInsuranceCoreDataRequestBillingArea
    {
        public string PrintName { get; set; }

        public string BillingArea { get; set; }
    }
}
