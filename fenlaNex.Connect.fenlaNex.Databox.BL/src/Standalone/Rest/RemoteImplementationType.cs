/*
 * Selects between two remote implementation kinds, Api or Service.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest;
public enum RemoteImplementationType
{
    Api,
    Service
}
