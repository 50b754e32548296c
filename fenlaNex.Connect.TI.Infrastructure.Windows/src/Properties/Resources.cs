namespace fenlaNex.Connect.TI.Infrastructure.Windows.Properties
{
    using System.Drawing;

    /// <summary>
    /// The forms' icons. The bitmaps of the original resources were not shipped; each one is a
    /// blank (transparent) 32 x 32 placeholder, made once.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap okIcon, okIconGray, paperclipIcon, deleteIcon, searchIcon, signatureIcon;

        internal static Bitmap Ok_icon => okIcon ?? (okIcon = Blank());

        internal static Bitmap Ok_icon_gray => okIconGray ?? (okIconGray = Blank());

        internal static Bitmap paperclip_icon => paperclipIcon ?? (paperclipIcon = Blank());

        internal static Bitmap Actions_edit_delete_icon => deleteIcon ?? (deleteIcon = Blank());

        internal static Bitmap search_icon => searchIcon ?? (searchIcon = Blank());

        internal static Bitmap document_signature_icon => signatureIcon ?? (signatureIcon = Blank());

        private static Bitmap Blank() => new Bitmap(32, 32);
    }
}
