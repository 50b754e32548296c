/*
 * Serializes DateZero through its string form under the invariant culture, with DateZeroConverter
 * doing the work in both directions. Writing emits the "s" text, or null for null. Reading takes
 * the token as a string, so "1980-00-00T00:00:00" misses the invariant "MM/dd/yyyy" pattern, falls
 * through to the ISO-style split and comes back with month and day unknown.
 */
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace fenlaNex.Core.Components
{
    public class DateZeroJsonConverter : JsonConverter
    {
        // we are going to do all the conversion work on our own
        DateZeroConverter converter = new DateZeroConverter();

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateZero);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var stringValue = existingValue as string ?? serializer.Deserialize(reader, typeof(string));
            return converter.ConvertFrom(null, CultureInfo.InvariantCulture, stringValue);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var stringValue = converter.ConvertTo(null, CultureInfo.InvariantCulture, value, typeof(string));
            serializer.Serialize(writer, stringValue);
        }
    }
}
