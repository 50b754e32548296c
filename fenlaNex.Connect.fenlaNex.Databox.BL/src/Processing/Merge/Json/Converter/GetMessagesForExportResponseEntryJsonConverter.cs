/*
 * Reads data-box export entries from JSON into the extended entry type. The base64 Content field
 * is decoded and written to a temporary file, and the entry carries that file's path instead of
 * the bytes. Only reading is supported.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using static fenlaNex.Core.Api.V2.Response.DataBox.GetMessagesForExportResponse;

namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge.Json.Converter;
public sealed class GetMessagesForExportResponseEntryJsonConverter : JsonConverter<GetMessagesForExportResponseEntry>
{
    /// <summary>
    /// False makes Json.NET skip this converter when writing, so WriteJson is reached only by a
    /// direct call.
    /// </summary>
    public override bool CanWrite => false;

    public override void WriteJson(
        JsonWriter writer,
        GetMessagesForExportResponseEntry value,
        JsonSerializer serializer)
    {
        throw new NotSupportedException("Serializing is not supported by this converter.");
    }

    public override GetMessagesForExportResponseEntry? ReadJson(
        JsonReader reader,
        Type objectType,
        GetMessagesForExportResponseEntry? existingValue,
        bool hasExistingValue,
        JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
        {
            return null;
        }

        // ReadFrom consumes the whole token, so an array or scalar fails the cast and throws here.
        JObject item = JToken.ReadFrom(reader) as JObject
            ?? throw new InvalidOperationException("JSON kann nicht gelesen werden. Der erwartete Typ stimmt nicht überein.");

        // A missing DataBoxId becomes 0, and missing names stay null.
        var result = new GetMessagesForExportResponseEntryExtended()
        {
            DataBoxId = item["DataBoxId"]?.Value<int>() ?? default,
            Filename = item["Filename"]?.Value<string>(),
            FilenamePattern = item["FilenamePattern"]?.Value<string>(),
        };

        string? contentBase64 = item["Content"]?.Value<string>();
                // Absent or empty Content creates no file and leaves TemporaryFilePath unset.
                if (!string.IsNullOrEmpty(contentBase64))
        {
            // GetTempFileName already creates an empty file on disk, which is why the failure path
            // below checks for it and deletes it.
            string tempFilePath = Path.GetTempFileName();
            try
            {
                byte[] contentBytes = Convert.FromBase64String(contentBase64);
                File.WriteAllBytes(tempFilePath, contentBytes);
                // On success the file outlives this call, and nothing here deletes it.
                result.TemporaryFilePath = tempFilePath;
            }
            catch (Exception ex)
            {
                if (File.Exists(tempFilePath))
                {
                    try { File.Delete(tempFilePath); } catch { /* Ignore errors */ }
                }
                // Invalid base64 and write failures both surface as JsonSerializationException,
                // with the original exception kept as the inner one.
                throw new JsonSerializationException($"Failed to process Content data: {ex.Message}", ex);
            }
        }
        return result;
    }
}
