/*
 * Fetches all messages exported for one databox through the REST call framework and turns each
 * usable entry into an LDT source backed by a temporary file. FetchMessagesAsync makes the single
 * server call, times it and debug-logs the received file names. RequestMessagesAsync converts the
 * entries and warns when the server reports messages still left. If anything fails part way, every
 * source created so far is disposed before the exception is rethrown.
 */
using fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge;
using fenlaNex.Connect.fenlaNex.Databox.BL.Standalone.Rest;
using fenlaNex.Core.Api.V2.Response.DataBox;
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Standalone
{
    public class DataBoxMessageRequester
    {
        private readonly IFenlaNexRestCallFramework restCallFramework;
        private static readonly ILog Log = LogManager.GetLogger(typeof(DataBoxMessageRequester));

        public DataBoxMessageRequester(IFenlaNexRestCallFramework restCallFramework)
        {
            this.restCallFramework = restCallFramework;
        }


        /// <summary>
        /// The returned sources belong to the caller; the list may be empty when the response has
        /// no entries or none of them are usable.
        /// </summary>
        public async Task<List<ILdtSource>> RequestMessagesAsync(int databoxId)
        {
            var messages = new List<ILdtSource>();
            try
            {
                var response = await this.FetchMessagesAsync(databoxId);
                if (response.Entries?.Length > 0)
                {
                    foreach (var messageResponse in response.Entries)
                    {
                        // Extended entries use their existing temporary file path, and other
                        // entries use their non-empty Content. Entries with neither are skipped.
                        var ldtSource = messageResponse is GetMessagesForExportResponseEntryExtended extended
                                            ? !string.IsNullOrEmpty(extended.TemporaryFilePath)
                                                  ? TemporaryFileLdtSource.Create(messageResponse.Filename, extended.TemporaryFilePath)
                                                  : null
                                            : messageResponse.Content?.Length > 0
                                                ? await TemporaryFileLdtSource.CreateAsync(messageResponse.Filename, messageResponse.Content)
                                                : null;
                        if (ldtSource != null)
                        {
                            messages.Add(ldtSource);
                        }
                    }
                }

                // Only the first DataBoxEntries element is read, since just one databox id was
                // requested. The count is 0 when that array is null or empty.
                var remaining = response.DataBoxEntries?.Length > 0 ? response.DataBoxEntries[0].NumberOfRemainingDataboxMessages : 0;

                if (remaining > 0)
                {
                    Log.WarnFormat("Nach dem Abruf von {0} Nachrichten aus Datenbox {1} sind noch {2} Nachrichten auf dem Server verbleibend.", messages.Count, databoxId, remaining);
                }

                return messages;
            }
            catch
            {
                // Only TemporaryFileLdtSource instances are disposed here.
                foreach (var message in messages)
                {
                    (message as TemporaryFileLdtSource)?.Dispose();
                }

                throw;
            }
        }

        private async Task<GetMessagesForExportResponse> FetchMessagesAsync(int databoxId)
        {
            Log.DebugFormat("Starte Abruf der Datenbox {0}", databoxId);
            var sw = Stopwatch.StartNew();
            // The id is wrapped in a one-element array, so the response concerns this databox
            // alone.
            var result = await this.restCallFramework.DataBox.GetMessagesForExportAsync(new[] { databoxId }, 0, null);
            Trace.WriteLine($"GetMessagesForExportAsync done in {sw.Elapsed}");
            // The per-file and remaining-count logging runs only with debug enabled and at least
            // one entry.
            if (Log.IsDebugEnabled && result.Entries?.Length > 0)
            {
                foreach (var databoxEntry in result.Entries)
                {
                    Log.DebugFormat("Nachricht {0} empfangen.", databoxEntry.Filename);
                }
                Log.DebugFormat("Es sind noch {0} Nachrichten in der Datenbox {1} verfügbar.", result.DataBoxEntries?.Length > 0 ? result.DataBoxEntries[0].NumberOfRemainingDataboxMessages : 0, databoxId);
            }

            return result;
        }
    }
}
