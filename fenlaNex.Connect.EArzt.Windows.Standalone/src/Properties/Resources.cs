namespace fenlaNex.Connect.EArzt.Windows.Properties
{
    using System.Drawing;

    /// <summary>
    /// The sign window's button images. The bitmaps of the original resources were not shipped;
    /// each one is a blank (transparent) 16 x 16 placeholder, made once.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap reloadIcon, searchIcon, mailIcon, closeIcon, signatureIcon;

        internal static Bitmap reload_icon => reloadIcon ?? (reloadIcon = Blank());

        internal static Bitmap search_icon => searchIcon ?? (searchIcon = Blank());

        internal static Bitmap Places_mail_message_icon => mailIcon ?? (mailIcon = Blank());

        internal static Bitmap Actions_window_close_icon => closeIcon ?? (closeIcon = Blank());

        internal static Bitmap document_signature_icon => signatureIcon ?? (signatureIcon = Blank());

        private static Bitmap Blank() => new Bitmap(16, 16);
    }
}
