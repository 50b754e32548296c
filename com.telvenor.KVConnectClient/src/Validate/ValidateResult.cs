/*
 * Outcome of a validation: an error flag plus message keys. The list constructor copies the given
 * keys into a new list and treats null as empty. A key is kept even when isError is false.
 */
using System.Collections.Generic;

namespace com.telvenor.KVConnectClient.Validate
{
    public class ValidateResult
    {
        public bool HasError { get; private set; }

        public List<string> Messages { get; private set; }
        
        public ValidateResult()
        {
            this.HasError = false;
            this.Messages = new List<string>();
        }

        public ValidateResult(bool isError, string msgKey)
        {
            this.HasError = isError;
            this.Messages = new List<string>();
            this.Messages.Add(msgKey);
        }
        
        public ValidateResult(bool isError, List<string> msgKeys)
        {
            this.HasError = isError;
            this.Messages = new List<string>();
            if (msgKeys != null)
            {
                this.Messages.AddRange(msgKeys);
            }
        }
    }
}
