/*
 * Event data for ImportDataReady: the imported OrderPrepare records and a transformer command,
 * both fixed at construction by private setters.
 */
using System;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;

namespace fenlaNex.Connect.Core.Import
{
    public class ImportDataReadyEventArgs : EventArgs
    {
        /// <summary>
        /// No checks are made: null data is kept, and Data refers to the caller's array itself, so
        /// later changes to it show through.
        /// </summary>
        public ImportDataReadyEventArgs(OrderPrepare[] data, string transformerCommand = "")
        {
            Data = data;
            TransformerCommand = transformerCommand;
        }

        /// <summary>
        /// Das importierte Transformationsbefehl: ".SetPrototype A3"
        /// </summary>
        public string TransformerCommand { get; private set; }

        /// <summary>
        /// Die importierten Auftragsdaten
        /// </summary>
        public OrderPrepare[] Data { get; private set; }
    }
}
