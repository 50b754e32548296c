/*
 * Transform plugins take order data and an optional command, default "", in HandleImportData and
 * publish their output through TransformDataReady; IdDocumentType starts at Unknown, 0.
 */
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Core.Transform
{
    public interface ITransformPlugin : IPluginCommon
    {
        event TransformDataReadyEvent TransformDataReady;

        void HandleImportData(OrderPrepare[] data, string transformerCommand = "");
    }

    public enum IdDocumentType
    {
        Unknown
        , IdCard
        , Passport
        , CompanyCard
    }

    public delegate void TransformDataReadyEvent(object sender, TransformDataReadyEventArgs e);
}
