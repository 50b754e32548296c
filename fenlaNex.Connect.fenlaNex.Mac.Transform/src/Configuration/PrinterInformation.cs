/*
 * Describes a printer by id, display name and a configurable flag. It can also build the list of
 * installed printers from AppKit's printer names.
 */
using System.Linq;

using AppKit;

using System.Collections.Generic;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
    public class PrinterInformation
    {
        #region Properties
        public string Id { get; set; }

        public string Name { get; set; }

        public bool Configurable { get; set; }
        #endregion

        #region Constructors
        public PrinterInformation(string id, string name = "", bool configurable = false)
        {
            Id = id;
            Name = name;
            Configurable = configurable;
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Die Liste aller zur Verfügung stehenden Drucker ermitteln.
        /// </summary>
        /// <returns>Enthält die Listen mit möglichen Druckern mit der Id und dem Anzeigenamen.</returns>
        public static PrinterInformation[] GetAvailablePrinters()
        {
            string[] printerNames = NSPrinter.PrinterNames;

            // With no printers a warning dialog is shown, but the method still returns an empty
            // array instead of failing.
            if (printerNames.Length == 0)
            {
                Core.Mac.Forms.MessageDialogHandler.ShowWarnDialog("Es wurden keine verfügbaren Drucker ermittelt.");
            }

            var printers = new List<string>();

            foreach (var printerName in printerNames)
            {
                printers.Add(printerName);
            }

            // Sorting uses the default string comparer, so the result is in name order, not the
            // system's order. Each name becomes both Id and Name and is marked configurable.
            printers.Sort();
            return printers.Select(x => new PrinterInformation(x, x, true)).ToArray();
        }
        #endregion
    }
}
