/*
 * Requires at least one recipient and no null or empty entry in the message's To list. Both
 * failures report the same key, to.empty.
 */
using System;
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class ToValidator : IValidator<IMessageValueAccess>
    {
        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            // The list is used without a null check, so a null To list throws
            // NullReferenceException at Count.
            List<string> toAdressen = toValidate.To;

            if (toAdressen.Count == 0)
            {
                return new ValidateResult(true, "to.empty");
            }
            else
            {
                // Stops at the first empty entry; for example, ["a", ""] fails on the second
                // element.
                foreach (string toAdress in toAdressen)
                {
                    if (string.IsNullOrEmpty(toAdress))
                    {
                        return new ValidateResult(true, "to.empty");
                    }
                }
            }

            return new ValidateResult();
        }
    }
}
