/*
 * Import plugins hand over their order data by raising ImportDataReady.
 */
namespace fenlaNex.Connect.Core.Import
{
    public interface IImportPlugin : IPluginCommon
    {
        event ImportDataReadyEvent ImportDataReady;
    }

    public delegate void ImportDataReadyEvent(object sender, ImportDataReadyEventArgs e);
}
