/*
 * Maps one status-entry element through RestSharp: the date and the status code come from
 * attributes and the text from the element content. Date parses the raw date text on demand.
 */
using System;
using System.Globalization;
using RestSharp.Deserializers;

namespace com.telvenor.KVConnectClient.Csr
{
    /// <summary>
    /// DTO für eine Statuszeile
    /// </summary>
    [DeserializeAs(Name = "status-entry")]
    public class CsrStatusEntry
    {
        /// <summary>
        /// Datum als rohen String.
        /// </summary>
        [DeserializeAs(Name = "date", Attribute = true)]
        public string DateRaw { get; set; }

        /// <summary>
        /// Datum.
        /// </summary>
        public DateTime? Date {
            get {
                DateTime date;
                // Parsing uses German culture, so day.month.year order is expected. A time without
                // a zone is taken as local. Blank or unparseable text gives null rather than an
                // exception.
                if(!string.IsNullOrWhiteSpace(DateRaw) && DateTime.TryParse(DateRaw, CultureInfo.GetCultureInfo("de-DE"), DateTimeStyles.AssumeLocal, out date))
                {
                    return date;
                } else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Statuscode.
        /// </summary>
        [DeserializeAs(Name = "status", Attribute = true)]
        public int Status { get; set; }


        /// <summary>
        /// Statustext.
        /// </summary>
        [DeserializeAs(Content = true)]
        public string StatusText { get; set; }

    }
}
