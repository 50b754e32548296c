using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    /// <summary>
    /// One entry of an order's history, e.g. its creation before it was sent to the CHANNEL.
    /// </summary>
    [Table("MOrderLogData")]
    public class MOrderLogData
    {
        public long Id { get; set; }
        public DateTime DateTime { get; set; }
        public string Text { get; set; }
    }
}
