/*
 * Requires a non-empty SenderSystem on the message. It returns sendersystem.empty when the value
 * is null or empty and a result without error otherwise.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class SenderSystemValidator : IValidator<IMessageValueAccess>
    {

        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            string ss = toValidate.SenderSystem;

            if (string.IsNullOrEmpty(ss))
            {
                return new ValidateResult(true, "sendersystem.empty");
            }

            return new ValidateResult();
        }
    }
}
