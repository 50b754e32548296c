/*
 * Wraps a PC/SC reader handle so callers can connect to the card in a named reader, read its ATR
 * and exchange APDUs. Connect first tries a reconnect that resets the card when WasConnected is
 * set, and otherwise makes sure the context is valid and opens a fresh shared connection. GetATR
 * connects on its own, while the APDU and buffer methods pass the raw handle straight to
 * APDUCommandUtils without connecting, so callers connect first. Dispose disconnects only while a
 * connection is open.
 */
using System;
using System.Runtime.Remoting.Messaging;
using PCSC;
using PCSC.Utils;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Telvenor.SmartCardManager.Exceptions;
using Telvenor.SmartCardManager.Utils;

namespace Telvenor.SmartCardManager.PCSC
{
    public class SCReader : ISmartCardManager, IDisposable
    {
        protected ISCardReader PCSCReader { get; }

        public string ReaderName { get; private set; }

        public bool WasConnected { get; private set; }

        public SCReader(ISCardReader pcscReader, string readerName)
        {
            PCSCReader = pcscReader;
            ReaderName = readerName;
        }

        public void Dispose()
        {
            if (PCSCReader != null)
            {
                Debug.WriteLine("PCSCReader Connected: " + PCSCReader.IsConnected);
                // IsConnected reads PCSCReader directly, so the null check above is what keeps
                // this call from failing.
                if (IsConnected)
                {
                    Disconnect();
                }
            }

        }

        public bool IsConnected => PCSCReader.IsConnected;

        public void Connect()
        {
            if (IsConnected) return;

            if (WasConnected)
            {
                // A non-success code from Reconnect is thrown, but an InvalidOperationException is
                // swallowed, so control falls through to the full connect below.
                try
                {
                    var conErr = PCSCReader.Reconnect(SCardShareMode.Shared, SCardProtocol.Any,
                        SCardReaderDisposition.Reset);

                    if (conErr != SCardError.Success)
                        throw new SmartcardException(conErr);
                    return;
                }
                catch (InvalidOperationException)
                {
                    //card might be "gone"
                }
                
            }

            // Connect needs a valid context, so one is established with system scope when it is
            // not valid.
            if (!(PCSCReader.CurrentContext.IsValid()))
            {
                PCSCReader.CurrentContext.Establish(SCardScope.System);
            }


            var err = PCSCReader.Connect(ReaderName, SCardShareMode.Shared, SCardProtocol.Any);

            if (err != SCardError.Success)
                throw new SmartcardException(err);
                
                
            return;
        }

        public void Disconnect()
        {
            // Ends any open transaction and leaves the card as it is, then disconnects with the
            // Eject disposition.
            PCSCReader.EndTransaction(SCardReaderDisposition.Leave);
            PCSCReader.Disconnect(SCardReaderDisposition.Eject);
            
        }


        public ISCard GetCard()
        {
            // Card type detection is handed to CardTypes.Find with this reader.
            return eCard.CardTypes.Find(this);
        }

        public byte[] GetATR()
        {
            Connect();
            byte[] buffer;

            // Only the raw ATR bytes are returned; the hex form is built just for the debug line.
            var res = PCSCReader.GetAttrib(SCardAttribute.AtrString, out buffer);

            if (res == SCardError.Success)
            {
                var atr = SCUtils.ToHexString(buffer);
                Debug.WriteLine(" GetATR ATR:" + atr);
                return buffer;
            }
            else
            {
                throw new SmartcardException(res);
            }

        }

        public TransmitResult SendAPDU(byte[] cmd, [CallerMemberName] string caller = null)
        {
            return APDUCommandUtils.SendAPDU(PCSCReader, cmd);
        }

        public TransmitResult SendAPDU(string cmdHex, [CallerMemberName] string caller = null)
        {
            return APDUCommandUtils.SendAPDU(PCSCReader, cmdHex);
         
        }

        public TransmitResult GetBuffer(byte[] cmd, [CallerMemberName] string caller = null)
        {
            return APDUCommandUtils.GetBuffer(PCSCReader, cmd);
        }

        public TransmitResult GetBuffer(string cmdHex, [CallerMemberName] string caller = null)
        {
            return APDUCommandUtils.GetBuffer(PCSCReader, cmdHex);
         
        }

        /// <summary>
        /// Forwards the command header, the data bytes and the expected response length le.
        /// </summary>
        public TransmitResult SendAPDU(byte[] command, byte[] data, int le, [CallerMemberName] string caller = null)
        {
            return APDUCommandUtils.SendAPDU(PCSCReader, command, data, le);
        }
    }
}
