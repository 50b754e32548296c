/*
 * Checks that a message's Dienstkennung equals the value fixed in the constructor, which must not
 * be null.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;
using Telvenor.Core.Logging;

namespace com.telvenor.KVConnectClient.Validate
{
    public class DienstkennungValidator : IValidator<IMessageValueAccess>
    {
        public string Dienstkennung { get; private set; }

        public DienstkennungValidator(string dienstkennung)
        {
            Dienstkennung = dienstkennung ?? throw new ArgumentNullException("dienstkennung");
        }

        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            string dk = toValidate.Dienstkennung;

            // A null or empty value reports dienstkennung.empty before any comparison is made.
            // Otherwise the match is exact and case-sensitive, so values that differ only in
            // letter case give dienstkennung.notequals.
            if (string.IsNullOrEmpty(dk))
            {
                return new ValidateResult(true, "dienstkennung.empty");
            }
            else if (!Dienstkennung.Equals(dk))
            {
                return new ValidateResult(true, "dienstkennung.notequals");
            }

            return new ValidateResult();
        }
    }
}
