/*
 * Lists the five file-writing modes a data-box configuration can choose.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Configuration;
public enum DataBoxFileMode
{
    Overwrite,

    Append,

    TryLater,

    AddCounter,

    OverwriteAndAppend
}
