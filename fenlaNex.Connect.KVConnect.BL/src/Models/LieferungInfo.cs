/*
 * Carries a delivery's message text, Mdn and state as freely settable strings.
 */
namespace fenlaNex.Connect.KVConnect.BL.Models
{
    public class LieferungInfo
    {
        public string Message { get; set; }
        public string Mdn { get; set; }
        public string State { get; set; }
    }
}
