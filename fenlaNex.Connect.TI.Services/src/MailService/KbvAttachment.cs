/*
 * One file to attach: read from FilePath, sent under FileName with the given content type and
 * description.
 */
namespace fenlaNex.Connect.TI.Services.MailService
{
    public class KbvAttachment
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string ContentType { get; set; }
        public string ContentDescription { get; set; }
    }
}
