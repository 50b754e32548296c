/*
 * Requires a non-empty InReplyTo value on the message and reports inreplyto.empty when it is null
 * or empty. The content of the value itself is not checked.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class InReplyToValidator : IValidator<IMessageValueAccess>
    {
        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            string irt = toValidate.InReplyTo;

            if (string.IsNullOrEmpty(irt))
            {
                return new ValidateResult(true, "inreplyto.empty");
            }

            return new ValidateResult();
        }
    }
}
