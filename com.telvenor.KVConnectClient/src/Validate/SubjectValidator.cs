/*
 * Compares a message's subject with a configured text, either for equality or as a required
 * prefix. The one-argument constructor selects Equals mode.
 */
using System;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;
using Telvenor.Core.Logging;

namespace com.telvenor.KVConnectClient.Validate
{
    public class SubjectValidator : IValidator<IMessageValueAccess>
    {
        public ValidateMode Mode { get; private set; }

        public string Subject { get; private set; }

        public enum ValidateMode
        {
            Equals,
            StartsWith
        }

        public SubjectValidator(string subject, ValidateMode mode)
        {
            Mode = mode;
            Subject = subject;
        }

        public SubjectValidator(string subject)
        {
            Mode = ValidateMode.Equals;
            Subject = subject;
        }

        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            string msgSubject = toValidate.Subject;

            // An empty subject is reported first, so a message without a subject gives
            // subject.empty in both modes. The configured Subject is not null-checked, so a null
            // configured text makes either comparison throw once a non-empty subject arrives.
            if (string.IsNullOrEmpty(msgSubject))
            {
                return new ValidateResult(true, "subject.empty");
            }
            else if (Mode == ValidateMode.Equals && !Subject.Equals(msgSubject))
            {
                return new ValidateResult(true, "subject.notequals");
            }
            else if (Mode == ValidateMode.StartsWith && !msgSubject.StartsWith(Subject))
            {
                // In StartsWith mode a configured "ABC" accepts "ABC 123" but not "abc 123",
                // because the comparison respects letter case.
                return new ValidateResult(true, "subject.notstartwith");
            }

            return new ValidateResult();
        }
    }
}
