/*
 * Describes one requested entry of an order. Price and CancelledAt are nullable. NativeMaterials
 * starts as an empty array, so it is not null unless a caller assigns null.
 */
using System;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    public class RequestEntryInformation
    {
        public int Id { get; set; }
        public string Ident { get; set; }
        public string Name { get; set; }
        public decimal? Price { get; set; }
        public string MarkerPosition { get; set; }
        public bool IsSubsequentRequest { get; set; }
        public string[] NativeMaterials { get; set; } = Array.Empty<string>();
        public bool IsPvsBilling { get; set; }
        public DateTime? CancelledAt { get; set; }
    }
}
