/*
 * Groups the authentication and data-box remote interfaces behind one entry point.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest;
public interface IFenlaNexRestCallFramework
{
    IAuthentication Authentication { get; }

    IDataBox DataBox { get; }
}
