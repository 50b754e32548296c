/*
 * Checks the content descriptions of attachments that have one content type. Validate counts the
 * attachments whose type equals ContentType, ignoring case. Among those it counts description
 * matches against ContentDiscriptions, and Min and Max then decide which rule applies. The
 * counters are local to Validate, so one configured instance can be reused across messages.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class AttachmentContentDescriptionValidator : IValidator<IMessageValueAccess>
    {
        public string ContentType { get; private set; }

        public string[] ContentDiscriptions { get; private set; }

        public int Min { get; private set; }

        public int Max { get; private set; }

        public AttachmentContentDescriptionValidator(string[] contentDiscriptions, string contentType, int min, int max)
        {
            ContentDiscriptions = contentDiscriptions ?? throw new ArgumentNullException("contentDiscriptions");
            ContentType = contentType ?? throw new ArgumentNullException("contentType");

            Min = min;
            Max = max;
        }

        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            int descriptionCount = 0;

            int contentTypeCount = 0;

            if (toValidate.Attachments != null)
            {
                foreach (Messages.Attachments.IAttachmentValueAccess attach in toValidate.Attachments)
                {
                    string cType = attach.ContentType;
                    string cDescription = attach.ContentDescription;

                    if (!string.IsNullOrEmpty(cType) && cType.ToLower().Equals(ContentType.ToLower()))
                    {
                        contentTypeCount++;
                       
                        // Description matching is exact and case-sensitive, and a description
                        // listed twice in ContentDiscriptions counts twice for one attachment.
                        foreach (string desc in ContentDiscriptions)
                        {
                            if (!string.IsNullOrEmpty(cDescription) && cDescription.Equals(desc))
                            {
                                descriptionCount++;
                            }
                        }
                    }
                }
            }

            // With Min and Max both 0, every attachment of the type must carry a listed
            // description. For example, two matching attachments where only one description
            // matches give 1 != 2 and the error. With no matching attachments the check passes.
            if (Min == 0 && Max == 0)
            {
                if(contentTypeCount > 0 && descriptionCount != contentTypeCount)
                {
                    return new ValidateResult(true, "attachment.invalid.contentdescription");
                }
            }
            else
            {
                // Otherwise each bound applies only when it is positive, so a Min or Max of zero
                // or below switches that side off. A Min failure is reported before Max is
                // checked.
                if (Min > 0 && descriptionCount < Min)
                {
                    return new ValidateResult(true, "attachment.invalid.contentdescription.min");
                }

                if (Max > 0 && descriptionCount > Max)
                {
                    return new ValidateResult(true, "attachment.invalid.contentdescription.max");
                }
            }
            
            return new ValidateResult();
        }
    }
}
