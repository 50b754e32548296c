/*
 * Pairs a display text with a file name and a sort key.
 */
namespace fenlaNex.Connect.KVConnect.BL.Models
{
    public class RunInfo
    {
        public string Display { get; set; }

        public string Filename { get; set; }

        public string SortInfo { get; set; }

        /// <summary>
        /// If Display is null, this falls back to the type name.
        /// </summary>
        public override string ToString() => Display ?? base.ToString();
    }
}
