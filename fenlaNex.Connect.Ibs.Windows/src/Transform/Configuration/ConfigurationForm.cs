using System.Drawing;
using System.Windows.Forms;
using fenlaNex.Connect.Controls;

namespace fenlaNex.Connect.Ibs.Windows.Transform.Configuration
{
    /// <summary>
    /// IBS settings: the folder and file name (placeholders {vorname}, {nachname}, {geb}, {id},
    /// {nr}) of the order-entry XML and the sender's login name.
    /// </summary>
    public class ConfigurationForm : Form
    {
        private readonly TextBox destinationPath, destinationFileName, senderLoginname;

        public ConfigurationForm()
        {
            Text = "IBS - Einstellungen";
            ClientSize = new Size(520, 150);
            StartPosition = FormStartPosition.CenterParent;
            var table = DialogLayout.NewTable(150);
            destinationPath = table.AddText("Zielverzeichnis:");
            destinationFileName = table.AddText("Ziel-Dateiname:");
            senderLoginname = table.AddText("Anmeldekennung:");
            this.AddOkCancel(table);
        }

        public string DestinationPath { get => destinationPath.Text; set => destinationPath.Text = value; }
        public string DestinationFileName { get => destinationFileName.Text; set => destinationFileName.Text = value; }
        public string SenderLoginname { get => senderLoginname.Text; set => senderLoginname.Text = value; }
    }
}
