/*
 * Adds a configure dialog to the IBS transform plugin and exports the result to MEF as an
 * ITransformPlugin. The dialog edits the destination folder, the file name pattern and the sender
 * login name, and it rejects a pattern with an unknown placeholder before closing.
 */
using System.ComponentModel.Composition;
using System.Windows.Forms;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Connect.Ibs.BL.Transform;
using fenlaNex.Connect.Ibs.Windows.Transform.Configuration;

namespace fenlaNex.Connect.Ibs.Windows.Transform
{
    /// <summary>
    /// Windows IBS plugin: adds the configure dialog.
    /// </summary>
    [Export(typeof(ITransformPlugin))]
    public class TransformPlugin : BL.Transform.TransformPlugin
    {
        /// <summary>
        /// Returns true only after OK with a valid pattern, having copied the three values; false
        /// leaves the plugin's settings untouched.
        /// </summary>
        public override bool ShowConfigureDialog()
        {
            using (var form = new ConfigurationForm { DestinationPath = DestinationPath, DestinationFileName = DestinationFileName, SenderLoginname = SenderLoginname })
            {
                // An unknown placeholder in the file name keeps the dialog open.
                form.FormClosing += (sender, e) =>
                {
                    if (form.DialogResult != DialogResult.OK)
                    {
                        return;
                    }

                    try
                    {
                        // Checked while closing, so a bad pattern keeps the dialog open and the
                        // user can correct it without retyping the other fields.
                        FileNamePatternProcessor.AssertValidExportFileNamePattern(form.DestinationFileName);
                    }
                    catch (InvalidPatternException ex)
                    {
                        MessageBox.Show(form, "Unbekannter Platzhalter im Dateinamen: " + ex.ErrorPart, Name);
                        e.Cancel = true;
                    }
                };

                if (form.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // Copied only after OK, so a cancelled dialog changes nothing.
                DestinationPath = form.DestinationPath;
                DestinationFileName = form.DestinationFileName;
                SenderLoginname = form.SenderLoginname;
                return true;
            }
        }
    }
}
