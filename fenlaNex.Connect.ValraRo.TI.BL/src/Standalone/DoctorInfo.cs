/*
 * Carries a doctor's numeric id and name parts and renders them as one indented display line.
 */
using fenlaNex.Connect.ValraRo.BL.Services;
using Newtonsoft.Json;
using System.Net.Http;

namespace fenlaNex.Connect.ValraRo.TI.BL.Standalone
{
    public class DoctorInfo
    {
        public int Id { get; set; } = 0;

        public string Title { get; set; } = null;

        public string Firstname { get; set; } = null;

        public string Lastname { get; set; } = null;

        public override string ToString()
        {
            string t = string.IsNullOrEmpty(Title) ? string.Empty : Title;
            // No space follows the title, so Title "Dr.", names A and B, Id 5 give "    Dr.A B
            // (5)".
            return $"    {t}{Firstname} {Lastname} ({Id})";
        }
    }
}
