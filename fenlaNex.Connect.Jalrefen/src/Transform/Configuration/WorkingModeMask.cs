/*
 * Chooses whether data is sent, received or both; Display attributes give each choice its German
 * label.
 */
namespace fenlaNex.Connect.Jalrefen.Transform.Configuration
{
    using System.ComponentModel.DataAnnotations;

    public enum WorkingModeMask
    {
        [Display(Name = "Nur Senden von Patientendaten")]
        Send = 1,
        [Display(Name = "Nur Empfangen von Auftragsdaten")]
        Receive = 2,
        /// <summary>
        /// Equals Send | Receive (1 | 2 = 3), so a bit test for either direction succeeds.
        /// </summary>
        [Display(Name = "Senden und Empfangen von Daten")]
        SendAndReceive = 3
    }
}
