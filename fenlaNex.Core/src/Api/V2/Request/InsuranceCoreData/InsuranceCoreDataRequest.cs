/*
 * Insurance core data lookup carrying a token, insurance ident, Vknr, billing area and an optional
 * reference date.
 */
using System;

namespace fenlaNex.Core.Api.V2.Request.InsuranceCoreData
{
    public class InsuranceCoreDataRequest
    {
        public string Token { get; set; }

        public string InsuranceIdent { get; set; }

        public string Vknr { get; set; }

        public string BillingArea { get; set; }

        public DateTime? ReferenceDate { get; set; }
    }
}
