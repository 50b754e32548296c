using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.WebAuftrag.Windows.Transform.Configuration;

namespace fenlaNex.Connect.WebAuftrag.Windows.Transform
{
    /// <summary>
    /// Windows WebAuftrag plugin: the configure dialog and the system's browser.
    /// </summary>
    [Export(typeof(ITransformPlugin))]
    public class TransformPlugin : BL.Transform.TransformPlugin
    {
        public override bool ShowConfigureDialog()
        {
            using (var form = new ConfigurationForm { DestinationFilePath = DestinationFilePath, SourceFilePath = SourceFilePath, Url = Url })
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                DestinationFilePath = form.DestinationFilePath;
                SourceFilePath = form.SourceFilePath;
                Url = form.Url;
                return true;
            }
        }

        /// <summary>
        /// Shell execute opens the default browser. Mono on Linux cannot shell-execute a URL, so
        /// there xdg-open opens it.
        /// </summary>
        protected override void OpenUrlInBrowser(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + url + "\"");
            }
        }
    }
}
