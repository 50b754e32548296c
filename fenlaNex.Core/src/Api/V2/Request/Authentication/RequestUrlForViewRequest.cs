/*
 * Body for requesting a view URL: login data, optional extra identification, a patient filter and
 * the requested view.
 */
namespace fenlaNex.Core.Api.V2.Request.Authentication
{
    public class RequestUrlForViewRequest
    {
        public RequestUrlForViewAuthentication Authentication { get; set; }
        public string AdditionalIdentification { get; set; }
        public RequestUrlForViewPatientInformation Patient { get; set; }
        public RequestUrlForViewType RequestedView { get; set; }
    }
}
