using fenlaNex.Connect.Xdt.Infrastructure;
using fenlaNex.Core.Api.V2.Common;
using System.Collections.Generic;

namespace fenlaNex.Connect.LDT.BL.Common
{
    /// <summary>Stellt plugin-spezifische Extension-Methoden für <see cref="T:System.Collections.Generic.List`1" />  des Types <see cref="T:fenlaNex.Core.Api.V2.Common.OrderAttachment" /> zur Verfügung.
    /// </summary>
    public static class OrderAttachmentExtensions
    {
        /// <summary>
        /// The plugin name is passed with every attachment so attachments created by this plugin
        /// can be identified as LDT ones.
        /// </summary>
        private const string PluginName = "LDT";

        /// <summary>Fügt ein neues <c>Attachment</c> hinzu, das ein unbehandeltes Feld enthält.</summary>
        /// <param name="attachments">Die Liste, zu der das neue <c>Attachment</c> hinzugefügt werden soll.</param>
        /// <param name="field">Das unbehandelte Feld.</param>
        /// <param name="line">Der für das Feld verwendete Wert.</param>
        public static void AddUnhandledLdtField(this List<OrderAttachment> attachments, string field, string line)
        {
            OrderAttachmentHelper.AddUnhandledField(attachments, PluginName, field, line);
        }

        /// <summary>Fügt ein neues <c>Attachment</c> hinzu, das das rohe binäre Datum enthält.</summary>
        /// <param name="attachments">Die Liste, zu der das neue <c>Attachment</c> hinzugefügt werden soll.</param>
        /// <param name="rawBytes">Das rohe binäre Datum.</param>
        public static void AddRawData(this List<OrderAttachment> attachments, byte[] rawBytes)
        {
            OrderAttachmentHelper.AddRawData(attachments, PluginName, rawBytes);
        }
    }
}
