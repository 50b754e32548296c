/*
 * Validator for raw messages that registers no checks of its own.
 */
using com.telvenor.KVConnectClient.Validate;
using com.telvenor.KVConnectClient.Messages.LDT3;

namespace com.telvenor.KVConnectClient.Messages.RAW
{
    public class RAWMessageValidator : MessageValidator
    {
        public RAWMessageValidator() : base()
        {
        }
    }
}
