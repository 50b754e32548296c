using System;

namespace fenlaNex.Connect.GDT.BL.Processing
{
    /// <summary>
    /// The exception that is thrown when the input file has an unvalid gdt-file.
    /// </summary>
    /// <remarks>
    /// Also Implements the ISerializable iterface.
    /// </remarks>
    public class InvalidLineFormatException : Exception
    {
        /// <summary>
        /// The line that has an unvalid format
        /// </summary>
        public string Content { get; private set; }

        /// <summary>
        /// Initializes a new instance of the InvalidLineFormatException class.
        /// </summary>
        /// <param name="content">The line that has an unvalid format</param>
        public InvalidLineFormatException(string content)
            : base($"Ungültiges Zeilenformat: '{content}'")
        {
            // Keeps the raw offending line so callers can log or show it without parsing it back
            // out of the German message text.
            Content = content;
        }
    }
}
