/*
 * Contact person of a laboratory, with the picture carried in JSON as a base64 string. PictureRaw
 * is the serialized form under the name "Picture". The byte array view decodes on every get and
 * encodes on every set, and null maps to null both ways.
 */
using fenlaNex.Core.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core.Api.V2.Response
{
	public class GetLaboratoryContactResponse
	{
		public string Title { get; set; }

		public string Firstname { get; set; }

		public string Name { get; set; }

		public string Position { get; set; }

		[JsonProperty("Picture")]
		public string PictureRaw { get; set; }

		[JsonIgnore]
		public byte[] Picture
		{
			get
			{
				return PictureRaw != null ? System.Convert.FromBase64String(PictureRaw) : null;
			}
			set
			{
				PictureRaw = value != null ? System.Convert.ToBase64String(value) : null;
			}
		}

		public string Phone { get; set; }

		public string Fax { get; set; }

		public string Email { get; set; }

		public bool ShouldBeExported { get; set; }

		public PersonStatus Status { get; set; }
	}
}
