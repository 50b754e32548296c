/*
 * Counts a message's attachments whose content type equals ContentType, ignoring case, and checks
 * that count against the Min and Max set in the constructor. It reports at most one error key.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class AttachmentCountValidator : IValidator<IMessageValueAccess>
    {
        public string ContentType { get; private set; }

        public int Min { get; private set; }

        public int Max { get; private set; }

        public AttachmentCountValidator(int min, int max, string contentType)
        {
            Min = min;
            Max = max;

            ContentType = contentType ?? throw new ArgumentNullException("contentType");
        }

        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            int cCount = 0;

            // A null attachment list counts as zero attachments, so any Min above 0 fails.
            if (toValidate.Attachments != null)
            {
                foreach (Messages.Attachments.IAttachmentValueAccess attach in toValidate.Attachments)
                {
                    string cType = attach.ContentType;

                    if (!string.IsNullOrEmpty(cType) && cType.ToLower().Equals(ContentType.ToLower()))
                    {
                        cCount++;
                    }
                }
            }

            // A bound of -1 or below disables it, while a Min of 0 is active but can never fail.
            // With Min 1 and Max 1, two matching attachments pass the Min test and fail with
            // attachment.invalid.max.
            if (Min > -1 && cCount < Min)
            {
                return new ValidateResult(true, "attachment.invalid.min");
            }
            else if (Max > -1 && cCount > Max)
            {
                return new ValidateResult(true, "attachment.invalid.max");
            }
            
            return new ValidateResult();
        }
    }
}
