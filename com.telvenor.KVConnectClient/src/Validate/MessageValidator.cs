/*
 * Composite validator that runs every registered validator against one message and merges their
 * results. The constructor registers a ToValidator, so each instance checks the recipients first.
 * RegisterValidator appends further checks, which run in the order they were added.
 */
using System;
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;

namespace com.telvenor.KVConnectClient.Validate
{
    public class MessageValidator : IValidator<IMessageValueAccess>
    {
        private List<IValidator<IMessageValueAccess>> Validators = new List<IValidator<IMessageValueAccess>>();
       
        public MessageValidator()
        {
            RegisterValidator(new ToValidator());
        }

        public void RegisterValidator(IValidator<IMessageValueAccess> validator)
        {
            // Duplicates are not filtered, so a validator registered twice runs twice.
            Validators.Add(validator);
        }

        public ValidateResult Validate(IMessageValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            List<string> messages = new List<string>();
            bool hasError = false;

            // All validators run even after an error, so the result lists every failing key.
            // Messages from results without HasError are dropped.
            foreach (IValidator<IMessageValueAccess> v in Validators)
            {
                ValidateResult result = v.Validate(toValidate);

                if (result.HasError)
                {
                    hasError = true;
                    messages.AddRange(result.Messages);
                }
            }

            return new ValidateResult(hasError, messages);
        }
    }
}
