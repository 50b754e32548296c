/*
 * Named order attachment; Newtonsoft.Json carries Data as a base64 string.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public class OrderAttachment
    {
        public string Name { get; set; }

        public byte[] Data { get; set; }
    }
}
