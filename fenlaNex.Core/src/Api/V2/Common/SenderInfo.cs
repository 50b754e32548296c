/*
 * Sender summary: numeric id, customer number as text, and first and last name.
 */
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Common
{
    public class SenderInfo
    {
        public int Id { get; set; }
        public string CustomerNumber { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }

    }
}
