using System.Drawing;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;

namespace fenlaNex.Connect.WebAuftrag.Windows.Transform.Configuration
{
    /// <summary>
    /// WebAuftrag settings: the LDT file written for the web order, the result files read back
    /// (wildcards allowed) and the address opened in the browser.
    /// </summary>
    public class ConfigurationForm : Form
    {
        private readonly TextBox destinationFilePath, sourceFilePath, url;

        public ConfigurationForm()
        {
            Text = "WebAuftrag - Einstellungen";
            ClientSize = new Size(520, 150);
            StartPosition = FormStartPosition.CenterParent;
            var table = DialogLayout.NewTable(150);
            destinationFilePath = table.AddText("Zieldatei (LDT 8218):");
            sourceFilePath = table.AddText("Quelldatei(en) (LDT):");
            url = table.AddText("WebAuftrag-Adresse:");
            this.AddOkCancel(table);
        }

        public string DestinationFilePath { get => destinationFilePath.Text; set => destinationFilePath.Text = value; }
        public string SourceFilePath { get => sourceFilePath.Text; set => sourceFilePath.Text = value; }
        public string Url { get => url.Text; set => url.Text = value; }
    }
}
