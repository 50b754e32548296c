/*
 * One file attached to an order: a name of at most 255 characters and its raw bytes, stored in
 * MOrderAttachments.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
    public class MOrderAttachment
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        [MaxLength(255)]
        public string Name { get; set; }

        public byte[] Data { get; set; }
    }
}
