/*
 * Its answer becomes the preprocessor's result when extended insurance data is requested.
 */
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.App.InsuranceData
{
    public interface IExtendInsuranceDataRequester
    {
        bool ShouldUseExtendedInsuranceData(OrderPrepare order);
    }
}
