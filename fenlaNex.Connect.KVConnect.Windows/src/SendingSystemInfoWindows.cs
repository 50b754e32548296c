/*
 * Supplies the Windows product name through one shared instance, since the private constructor
 * blocks construction from outside.
 */
namespace fenlaNex.Connect.KVConnect.Windows
{
    public class SendingSystemInfoWindows : BL.SendingSystemInfo
    {
        public override string ProductName => "fenlaNex #connect";

        public static BL.SendingSystemInfo Current = new SendingSystemInfoWindows();

        private SendingSystemInfoWindows()
        {
        }
    }
}
