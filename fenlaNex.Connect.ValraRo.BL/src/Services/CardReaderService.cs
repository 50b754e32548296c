/*
 * Finds the card readers that can be used and opens them. GetSupportedDrivers lists PC/SC readers
 * first and then CT-API libraries found on disk, and GetCardReader picks one entry from that list
 * by type and identifier. CreateReader opens a reader for chosen settings, keeping one shared
 * PC/SC manager and one CT-API manager per library identifier in static fields, so later calls
 * reuse them for the life of the process. GetSubjectValue reads one value out of a comma- and
 * plus-separated subject string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.CtApi;
using Telvenor.SmartCardManager.PCSC;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public static class CardReaderService
    {
        /// <summary>
        /// Fixed CT-API library location, probed only when the platform reports Unix; other
        /// platforms search the application folder instead.
        /// </summary>
        private static string UnixCtLibPath = "/Library/Frameworks/Ctorg32.framework/Ctorg32";

        private static global::Telvenor.SmartCardManager.PCSC.SCManager pcscManager = null;
        /// <summary>
        /// Keyed by CT-API library identifier, so each library gets one manager; entries are never
        /// removed.
        /// </summary>
        private static Dictionary<string, ISmartCardManagement> ctApiManagers = new Dictionary<string, ISmartCardManagement>();

        /// <summary>
        /// For CT-API the port number is passed to the manager as its decimal text, e.g. port 2
        /// becomes "2", and the ICC port is set when the result is a CtApiReader. Types other than
        /// CT-API and PC/SC throw InvalidOperationException.
        /// </summary>
        public static ISmartCardManager CreateReader(CardReaderType type, string identifier, ushort ctApiCardTerminalNumber, ushort ctApiPortNumber, byte ctApiIccPort)
        {
            ISmartCardManager result;

            if (type == CardReaderType.CTAPI)
            {
                ISmartCardManagement management;
                if (!ctApiManagers.TryGetValue(identifier, out management))
                {
                    management = new CtApiManager(identifier);
                    ctApiManagers.Add(identifier, management);
                }

                result = management.GetReader(ctApiPortNumber.ToString());
                var ctApiReader = result as CtApiReader;
                if (ctApiReader != null)
                {
                    ctApiReader.ICC = ctApiIccPort;
                }
            }
            else if (type == CardReaderType.PCSC)
            {
                // Created on the first PC/SC request with user scope and then shared by all later
                // ones.
                pcscManager = pcscManager ?? new SCManager(SCScope.SCARD_SCOPE_USER);
                result = pcscManager.GetReader(identifier);
                result = result ?? pcscManager.GetReader(identifier);
            }
            else
            { throw new InvalidOperationException(); }

            
            return result;
        }

        /// <summary>
        /// Re-enumerates all drivers on each call and matches the identifier case-sensitively;
        /// returns null when nothing matches, and SingleOrDefault throws if two entries share type
        /// and identifier.
        /// </summary>
        public static CardReader GetCardReader(CardReaderType type, string identifier)
        {
            var cardReader = GetSupportedDrivers().Where(x => x.Type == type && x.Identifier.Equals(identifier, StringComparison.Ordinal)).SingleOrDefault();
            return cardReader;
        }

        /// <summary>
        /// The two steps fail independently, so readers found by one survive an error in the other.
        /// PC/SC readers use their name as both identifier and display name.
        /// </summary>
        public static CardReader[] GetSupportedDrivers()
        {
            var result = new List<CardReader>();

            //  1. PC/SC
            try
            {
                // A separate short-lived manager is used for listing, leaving the shared
                // pcscManager untouched.
                using (SCManager context = new SCManager(SCScope.SCARD_SCOPE_USER))
                {
                    var readerNames = context.ReaderNames;
                    foreach (var readerName in readerNames)
                    {
                        result.Add(new CardReader(CardReaderType.PCSC, readerName, readerName));
                    }
                }
            }
            catch
            {
                //Hier kann man nichts machen. Vielleicht kann man die dll nicht laden.
            }

            //  2. CT-API
            try
            {
                // On Unix only the fixed library is checked and listed as "CTAPI"; elsewhere each
                // ct*.dll in the application base directory that passes the library check is
                // listed under its product name.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    var ctLibPath = Path.GetFullPath(UnixCtLibPath);
                    if (File.Exists(ctLibPath) && CtApiManager.IsValidCTAPILibrary(ctLibPath))
                    {
                        var fvi = FileVersionInfo.GetVersionInfo(ctLibPath);
                        result.Add(new CardReader(CardReaderType.CTAPI, ctLibPath, "CTAPI"));
                    }
                }
                else
                {
                    var workingDir = AppDomain.CurrentDomain.BaseDirectory;
                    // An exception while scanning skips the remaining files but keeps readers
                    // already added; it is only written to the console.
                    var possibleCtLibaries = Directory.GetFiles(workingDir, "ct*.dll");
                    foreach (var possibleCtLibarie in possibleCtLibaries)
                    {
                        if (CtApiManager.IsValidCTAPILibrary(possibleCtLibarie))
                        {
                            var fvi = FileVersionInfo.GetVersionInfo(possibleCtLibarie);
                            result.Add(new CardReader(CardReaderType.CTAPI, possibleCtLibarie, fvi.ProductName));

                        }
                    }
                }

                
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
            }


            return result.ToArray();
        }

        /// <summary>
        /// Splits on '+', then ',', then '=' and returns the trimmed value of the first part whose
        /// trimmed key equals valueKey case-sensitively. For "CN=Max, O=Lab+SN=1" and key "O", the
        /// part " O=Lab" yields "Lab". Parts without exactly one '=' are skipped; blank input or no
        /// match gives null.
        /// </summary>
        public static string GetSubjectValue(string subject, string valueKey)
        {
            if (string.IsNullOrWhiteSpace(valueKey) ||
                string.IsNullOrWhiteSpace(subject))
            {
                return null;
            }
            else
            {
                var subjectPlusItems = subject.Split('+');

                foreach (var subjectPlusItem in subjectPlusItems)
                {
                    if (!string.IsNullOrWhiteSpace(subjectPlusItem))
                    {
                        var commaItems = subjectPlusItem.Split(',');

                        foreach (var commaItem in commaItems)
                        {
                            if (!string.IsNullOrWhiteSpace(commaItem))
                            {
                                var subItems = commaItem.Split('=');
                                if (subItems.Count() == 2)
                                {
                                    var key = subItems[0] ?? "???---???";
                                    var value = subItems[1] ?? "";
                                    if (key.Trim().Equals(valueKey))
                                    {
                                        return value.Trim();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
    }
}
