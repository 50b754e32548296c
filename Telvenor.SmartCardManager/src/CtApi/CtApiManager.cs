using System;
using System.Collections.Generic;

namespace Telvenor.SmartCardManager.CtApi
{
    /// <summary>
    /// Card terminals behind one CT-API library. A reader is named by its port number ("1" for COM1 / USB 1);
    /// each gets its own card-terminal number.
    /// </summary>
    public class CtApiManager : ISmartCardManagement
    {
        private static ushort nextCardTerminalNumber = 1;
        private readonly CtApiLibrary library;

        /// <exception cref="DllNotFoundException">The library cannot be loaded or is no CT-API library.</exception>
        public CtApiManager(string libraryPath)
        {
            library = CtApiLibrary.Load(libraryPath) ?? throw new DllNotFoundException("Keine CT-API-Bibliothek: " + libraryPath);
        }

        public static bool IsValidCTAPILibrary(string libraryPath) => CtApiLibrary.Load(libraryPath) != null;

        public List<string> ReaderNames { get; } = new List<string>();

        public List<ISmartCardManager> Readers { get; } = new List<ISmartCardManager>();

        public ISmartCardManager GetReader(string name)
        {
            var reader = Readers.Find(x => x.ReaderName.Equals(name));
            if (reader == null && ushort.TryParse(name, out var portNumber))
            {
                reader = new CtApiReader(library, nextCardTerminalNumber++, portNumber, name);
                Readers.Add(reader);
                ReaderNames.Add(name);
            }
            return reader;
        }
    }
}
