using fenlaNex.Connect.App.InsuranceData;
using fenlaNex.Connect.Core;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using System.Drawing;
using System.Windows.Forms;

namespace fenlaNex.Connect.App.Forms
{
    /// <summary>
    /// Shows the insurance data of an order for the user to complete; OK sends the order, Cancel stops
    /// the whole import batch.
    /// </summary>
    public class ExtendInsuranceDataForm : DialogForm
    {
        public ExtendInsuranceDataForm(OrderPrepare order)
            : base("Versicherungsdaten ergänzen", $"Bitte prüfen und ergänzen Sie die Versicherungsdaten von {order.Patient?.Lastname}, {order.Patient?.Firstname}:", "Übernehmen")
        {
            Size = new Size(520, 480);
            AddContent(new PropertyGrid { SelectedObject = order.Order.Insurance, ToolbarVisible = false });
        }
    }

    /// <summary>
    /// The requester that OrderDataPreProcessor calls: the dialog above, on the main thread.
    /// </summary>
    public class ExtendInsuranceDataRequester : IExtendInsuranceDataRequester
    {
        private readonly IPluginInvoker pluginInvoker;

        public ExtendInsuranceDataRequester(IPluginInvoker pluginInvoker)
        {
            this.pluginInvoker = pluginInvoker;
        }

        public bool ShouldUseExtendedInsuranceData(OrderPrepare order)
        {
            bool result = false;
            pluginInvoker.InvokeOnMainThread(() =>
            {
                using (ExtendInsuranceDataForm form = new ExtendInsuranceDataForm(order))
                {
                    result = form.ShowDialog() == DialogResult.OK;
                }
            });
            return result;
        }
    }
}
