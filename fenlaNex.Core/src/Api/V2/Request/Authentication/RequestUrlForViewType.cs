/*
 * Names the view a requested URL should open, numbered from zero.
 */
namespace fenlaNex.Core.Api.V2.Request.Authentication
{
    public enum RequestUrlForViewType
    {
        Dashboard,
        ResultOverview,
        OpenOrder
    }
}
