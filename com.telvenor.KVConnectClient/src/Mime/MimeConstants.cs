/*
 * Holds string constants for MIME header names, media types, parameter names and fixed texts that
 * the MIME code uses.
 */
namespace com.telvenor.KVConnectClient.Mime
{
    /// <summary>
    /// The class is abstract and holds only const fields, so it is not instantiated and its members
    /// are read as MimeConstants.NAME.
    /// </summary>
    public abstract class MimeConstants
    {

        public const string CONTENT_TYPE = "Content-Type";


        /// <summary>
        /// One-word entries hold a single half of a media type, and entries with a slash hold the
        /// full type/subtype. MimeKitHelper.GetFileAttatchmentFromPart compares these against
        /// MediaType and MimeType respectively.
        /// </summary>
        public const string CT_SIGNED = "signed";
        public const string CT_ENCRYPTED = "encrypted";
        public const string CT_MULTIPART = "multipart";
        public const string CT_MULTIPART_SIGNED = "multipart/signed";
        public const string CT_MULTIPART_ENCRYPTED = "multipart/encrypted";
        public const string CTST_MIXED = "mixed";
        public const string CTST_REPORT = "report";

        public const string CT_MULTIPART_MIXED = "multipart/mixed";
        public const string CT_MULTIPART_REPORT = "multipart/report";
        public const string CT_MSG_DISP_NOTIFICATION = "message/disposition-notification";
        public const string CT_APPLICATION = "application";
        public const string CT_PDF = "application/pdf";
        public const string CT_PPT = "application/ppt";
        public const string CT_TEXT = "text";
        public const string CT_TEXT_PLAIN = "text/plain";
        /// <summary>
        /// Already carries the charset parameter, so it is a complete header value rather than a
        /// bare media type.
        /// </summary>
        public const string CT_TEXT_PLAIN_UTF8 = "text/plain; charset=utf-8";
        public const string CT_VIDEO = "video";
        public const string CT_IMAGE = "image";
        public const string CT_MESSAGE = "message";
        public const string CT_OCTET_STREAM = "application/octet-stream";
        public const string CTST_PKCS7_SIGNATURE = "pkcs7-signature";
        public const string CT_PKCS7_SIGNATURE = "application/pkcs7-signature";
        public const string CT_PKCS7_MIME = "application/pkcs7-mime";
        /// <summary>
        /// Content-Type parameter names, plus one parameter value for report-type.
        /// </summary>
        public const string CTP_PROTOCOLL = "protocol";
        public const string CTP_MICALG = "micalg";
        public const string CTP_REPORT_TYPE = "report-type";
        public const string CTPV_DISP_NOTIFICATION = "disposition-notification";
        public const string CHARSET = "charset";
        public const string CONTENT_DISPOSITION = "Content-Disposition";

        /// <summary>
        /// Content-Disposition values and its file name parameter. CD_ATTACHMENT_FILENAME ends in
        /// "=", so a file name is appended to it directly.
        /// </summary>
        public const string CD_ATTACHMENT = "attachment";
        public const string CD_INLINE = "inline";
        public const string CD_FILENAME = "filename";

        public const string CONTENT_DISCRIPTION = "Content-Description";
        public const string CD_ATTACHMENT_FILENAME = "attachment; filename=";

        /// <summary>
        /// Fixed human-readable texts.
        /// </summary>
        public const string MIME_MULTIPART_MESSAGE = "This is a message with multiple parts in MIME format.";
        public const string SMIME_SIGNATURE = "S/MIME Cryptographic Signature";
        public const string SMIME_ENCRYPTED = "S/MIME Encrypted Message";



        /// <summary>
        /// Header field names. Lookups such as MimeKitHelper.GetHeaderValue compare field names
        /// without regard to case.
        /// </summary>
        public const string HKEY_ORIGINAL_MSG_ID = "Original-Message-ID";
        public const string HKEY_MSG_ID = "Message-ID";
        public const string HKEY_DISPOSITION = "Disposition";
        public const string HKEY_DISPOSITION_NOTIFICATION_TO = "Disposition-Notification-To";
        public const string HKEY_RETURN_PATH = "Return-Path";


        /// <summary>
        /// A complete Disposition header value, holding action, sending mode and type in one
        /// string.
        /// </summary>
        public const string DV_AUTOACTION_MDN_SEND_DISPLAYED = "automatic-action/MDN-sent-automatically;displayed";

        public const string HKEY_IN_REPLY_TO = "In-Reply-To";
    }
}
