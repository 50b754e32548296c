/*
 * Export plugins receive transformed data as a params array, so a call may pass zero, one or many
 * items.
 */
namespace fenlaNex.Connect.Core.Export
{
    public interface IExportPlugin : IPluginCommon
    {
        void HandleTransformData(params Transform.TransformData[] data);
    }
}
