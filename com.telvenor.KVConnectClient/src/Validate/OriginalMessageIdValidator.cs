/*
 * Requires a non-empty OriginalMessageId on the message. It returns originalmessageid.empty when
 * the value is null or empty and a result without error otherwise.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class OriginalMessageIdValidator : IValidator<IMessageValueAccess>
    {
        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            string omi = toValidate.OriginalMessageId;

            if (string.IsNullOrEmpty(omi))
            {
                return new ValidateResult(true, "originalmessageid.empty");
            }

            return new ValidateResult();
        }
    }
}
