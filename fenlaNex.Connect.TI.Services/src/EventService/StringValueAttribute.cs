/*
 * Attribute carrying one string, set by the constructor or subclasses and read through
 * StringValue.
 */
using System;

namespace fenlaNex.Connect.TI.Services.EventService
{

    public class StringValueAttribute : Attribute
    {
        public string StringValue { get; protected set; }

        public StringValueAttribute(string value)
        {
            this.StringValue = value;
        }
    }

}
