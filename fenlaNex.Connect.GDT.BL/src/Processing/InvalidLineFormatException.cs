/*
 * Exception carrying the raw text of a line that could not be parsed, quoted in its German
 * message.
 */
using System;

namespace fenlaNex.Connect.GDT.BL.Processing
{
    public class InvalidLineFormatException : Exception
    {
        public string Content { get; private set; }

        public InvalidLineFormatException(string content) : base($"Ungültiges Zeilenformat: '{content}'")
        {
            Content = content;
        }
    }
}
