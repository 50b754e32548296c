/*
 * Kinds of request, numbered 0 to 3; SingleOrder is the enum's default value.
 */
# region using
# endregion

namespace fenlaNex.Connect.Jalrefen.Transform
{
    public enum RequestMode
    {
        SingleOrder = 0,
        SeriesOrder = 1,
        PatientOverview = 2,
        UnknownAddressee = 3
    }
}
