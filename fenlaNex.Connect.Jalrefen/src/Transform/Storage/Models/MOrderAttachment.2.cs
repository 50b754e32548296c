/*
 * Entity holding one named binary attachment, with a database-generated identity key and a name of
 * up to 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace fenlaNex.Connect.Jalrefen.Transform.Storage.Models
{
	public class MOrderAttachment
	{
		[Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public long Id { get; set; }
		
		[MaxLength(255)]
		public string Name { get; set; }

		public byte[] Data { get; set; }
	}
}
