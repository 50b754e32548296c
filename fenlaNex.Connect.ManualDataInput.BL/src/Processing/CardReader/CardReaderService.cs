using System;
using System.Collections.Generic;
using System.IO;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.CtApi;
using Telvenor.SmartCardManager.PCSC;

namespace fenlaNex.Connect.ManualDataInput.BL.Processing.CardReader
{
    public enum CardReaderType
    {
        None,
        PCSC,
        CTAPI
    }

    /// <summary>
    /// A reader offered for configuration. Identifier is the PC/SC reader name or the CT-API library path.
    /// </summary>
    public class CardReader
    {
        public CardReader(CardReaderType type, string identifier, string name)
        {
            Type = type;
            Identifier = identifier;
            Name = name;
        }

        public CardReaderType Type { get; }

        public string Identifier { get; }

        public string Name { get; }
    }

    /// <summary>
    /// Finds the card readers (PC/SC readers, CT-API libraries) and opens the configured one.
    /// </summary>
    public static class CardReaderService
    {
        private const string UnixCtLibPath = "/Library/Frameworks/Ctorg32.framework/Ctorg32";

        private static SCManager pcscManager;
        private static readonly Dictionary<string, ISmartCardManagement> ctApiManagers = new Dictionary<string, ISmartCardManagement>();

        /// <summary>
        /// A CT-API reader is chosen by its port number; a PC/SC reader by its name (null when there is none).
        /// </summary>
        public static ISmartCardManager CreateReader(CardReaderType type, string identifier, ushort ctApiCardTerminalNumber, ushort ctApiPortNumber, byte ctApiIccPort)
        {
            if (type == CardReaderType.CTAPI)
            {
                if (!ctApiManagers.TryGetValue(identifier, out var management))
                {
                    management = new CtApiManager(identifier);
                    ctApiManagers.Add(identifier, management);
                }
                var reader = management.GetReader(ctApiPortNumber.ToString());
                if (reader is CtApiReader ctApiReader)
                {
                    ctApiReader.ICC = ctApiIccPort;
                }
                return reader;
            }
            if (type == CardReaderType.PCSC)
            {
                // A reader that the manager does not know yet is added by the first lookup and found by the second.
                pcscManager = pcscManager ?? new SCManager(SCScope.SCARD_SCOPE_USER);
                return pcscManager.GetReader(identifier) ?? pcscManager.GetReader(identifier);
            }
            throw new InvalidOperationException("Es ist kein Kartenleser konfiguriert.");
        }

        /// <summary>
        /// PC/SC readers first, then CT-API libraries; a driver that cannot be asked leaves its entries out.
        /// </summary>
        public static CardReader[] GetSupportedDrivers()
        {
            var result = new List<CardReader>();
            try
            {
                using (var context = new SCManager(SCScope.SCARD_SCOPE_USER))
                {
                    foreach (var readerName in context.ReaderNames)
                    {
                        result.Add(new CardReader(CardReaderType.PCSC, readerName, readerName));
                    }
                }
            }
            catch (Exception)
            {
                // no PC/SC service
            }

            try
            {
                var libraries = Environment.OSVersion.Platform == PlatformID.Unix
                    ? new[] { UnixCtLibPath }
                    : Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "ct*.dll");
                foreach (var library in libraries)
                {
                    if (File.Exists(library) && CtApiManager.IsValidCTAPILibrary(library))
                    {
                        result.Add(new CardReader(CardReaderType.CTAPI, library, "CTAPI"));
                    }
                }
            }
            catch (Exception)
            {
                // no CT-API library
            }

            return result.ToArray();
        }
    }
}
