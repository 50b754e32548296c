/*
 * Appends named attachments to an order's attachment list. One attachment per unhandled field is
 * named prefix + ".UnhandledField." + field, and one for the raw input bytes is named prefix +
 * ".RawData". A null list, prefix, field or byte array throws ArgumentNullException. Each call
 * appends, so repeated names are possible.
 */
using System;
using System.Collections.Generic;
using System.Text;

using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Connect.Xdt.Infrastructure
{
	public static class OrderAttachmentHelper
	{
		private const string UnhandledFieldAttachmentPrefix = ".UnhandledField.";
		private const string RawDataAttachmentName = ".RawData";

		public static void AddUnhandledField(List<OrderAttachment> attachments, string pluginPrefix, string field,
			string? line)
		{
			if (attachments == null)
			{
				throw new ArgumentNullException(nameof(attachments));
			}

			if (pluginPrefix == null)
			{
				throw new ArgumentNullException(nameof(pluginPrefix));
			}

			if (field == null)
			{
				throw new ArgumentNullException(nameof(field));
			}

			// Example: prefix "Gdt" and field "8000" give "Gdt.UnhandledField.8000". The line is
			// turned into UTF-16 bytes and converted, which yields its UTF-8 bytes; a null line
			// stores null data.
			attachments.Add(new OrderAttachment
			{
				Name = pluginPrefix + UnhandledFieldAttachmentPrefix + field,
				Data = line != null ? Encoding.Convert(
					Encoding.Unicode,
					Encoding.UTF8,
					Encoding.Unicode.GetBytes(line)
				) : null
			});
		}

		public static void AddRawData(List<OrderAttachment> attachments, string pluginPrefix, byte[] rawBytes)
		{
			if (attachments == null)
			{
				throw new ArgumentNullException(nameof(attachments));
			}

			if (pluginPrefix == null)
			{
				throw new ArgumentNullException(nameof(pluginPrefix));
			}
			
			if (rawBytes == null)
			{
				throw new ArgumentNullException(nameof(rawBytes));
			}

			attachments.Add(new OrderAttachment
			{
				Name = pluginPrefix + RawDataAttachmentName,
				Data = rawBytes
			});
		}
	}
}
