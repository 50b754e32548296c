/*
 * Maps a PIN status value to a German display label through an extension method, with one switch
 * case for each of the six declared members.
 */
namespace fenlaNex.Connect.TI.Services.CardService
{
    public static class PinStatusEnumExtensions
    {
        public static string MapPinStatus(this PinStatusEnum status)
        {
            switch (status)
            {
                case PinStatusEnum.VERIFIED:
                    return "freigeschaltet";
                case PinStatusEnum.TRANSPORT_PIN:
                    return "Transport-PIN";
                case PinStatusEnum.EMPTY_PIN:
                    return "Leer-PIN";
                case PinStatusEnum.BLOCKED:
                    return "gesperrt";
                case PinStatusEnum.VERIFIABLE:
                    return "nicht freigeschaltet";
                case PinStatusEnum.DISABLED:
                    return "deaktiviert";
                // Any value outside the declared members, such as an integer cast to the enum,
                // falls through to the same label as DISABLED.
                default:
                    return "deaktiviert";
            }
        }
    }
}
