using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace fenlaNex.Core.Components
{
    /// <summary>
    /// For Json stream, if it is an array, we want to convert to serialized list ojects 
    /// </summary>
    /// <typeparam name="T">The converter will try to convert to this object</typeparam>
    public class SingleOrArrayJsonConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsArray && (objectType.GetElementType() == typeof(T));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Load the current object
            var result = JToken.Load(reader);
            if (result.Type == JTokenType.Null)
            {
                return null;
            }
            if (result.Type == JTokenType.Array)
            {
                // It's an array
                return result.ToObject<List<T>>().ToArray();
            }
            else
            {
                // otherwise we have a single one, make it a single item in list
                return (new List<T> { result.ToObject<T>() }).ToArray();
            }
        }

        /// <summary>
        /// Used for reading only. Serializer output goes through the default array writing, and
        /// WriteJson is never called.
        /// </summary>
        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }
    }
}
