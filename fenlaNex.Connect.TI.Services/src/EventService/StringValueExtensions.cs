using System;
using System.Linq;
using System.Reflection;

namespace fenlaNex.Connect.TI.Services.EventService
{
    public static class StringValueExtensions
    {
        /// <summary>
        /// The enum member whose [StringValue] equals the text; the member with value 0 when none
        /// does (for EventTopic: Unknown).
        /// </summary>
        public static T GetValueFromStringValue<T>(this string value) where T : struct
        {
            foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attribute = field.GetCustomAttributes(typeof(StringValueAttribute), false).Cast<StringValueAttribute>().FirstOrDefault();
                if (attribute != null && attribute.StringValue == value)
                {
                    return (T)field.GetValue(null);
                }
            }

            return default(T);
        }
    }
}
