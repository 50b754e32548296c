/*
 * Update behaviours, ordered from no action up to downloading with a window; Description
 * attributes hold the German display labels.
 */
using System.ComponentModel;

namespace fenlaNex.Connect.App.Update
{
    public enum UpdateMode
    {
        [Description("Nie")]
        Never,

        [Description("Nur Hinweis anzeigen")]
        Information,

        [Description("Nur Herunterladen")]
        Download,

        [Description("Herunterladen + Fenster")]
        DownloadAndInformationWindow
    }
}
