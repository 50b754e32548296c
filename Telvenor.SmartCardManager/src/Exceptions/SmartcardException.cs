using System;
using PCSC;

namespace Telvenor.SmartCardManager.Exceptions
{
    /// <summary>
    /// A reader or card error. For a PC/SC error the message is the error's name ("RemovedCard",
    /// "UnknownReader", ...), which CardReaderUserMessages turns into a hint.
    /// </summary>
    public class SmartcardException : Exception
    {
        public SmartcardException(SCardError error) : base(error.ToString())
        {
            SCardError = error;
        }

        public SmartcardException(string message) : base(message)
        {
        }

        public SCardError SCardError { get; }
    }
}
