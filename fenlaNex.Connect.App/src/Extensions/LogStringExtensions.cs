using System;
using fenlaNex.Connect.Core.Transform;
using fenlaNex.Core.Api.V2.Request.Order.Prepare;
using Newtonsoft.Json;

namespace fenlaNex.Core.Utils
{
    public static class OrderPrepareLogExtensions
    {
        /// <summary>
        /// The orders as indented JSON for the debug log; binary data shows only its length.
        /// </summary>
        public static string ToLogString(this OrderPrepare[] data)
        {
            return JsonConvert.SerializeObject(data, Formatting.Indented, new ByteArrayLengthConverter());
        }
    }

    internal class ByteArrayLengthConverter : JsonConverter<byte[]>
    {
        public override void WriteJson(JsonWriter writer, byte[] value, JsonSerializer serializer)
        {
            writer.WriteValue($"({value.Length} bytes)");
        }

        public override byte[] ReadJson(JsonReader reader, Type objectType, byte[] existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}

namespace fenlaNex.Connect.App.Extensions
{
    public static class TransformDataLogExtensions
    {
        /// <summary>
        /// The transformed data as indented JSON for the debug log; binary data shows only its length.
        /// </summary>
        public static string ToLogString(this TransformData[] data)
        {
            return JsonConvert.SerializeObject(data, Formatting.Indented, new global::fenlaNex.Core.Utils.ByteArrayLengthConverter());
        }
    }
}
