/*
 * Signals unusable plugin settings, carrying a message shown to the user.
 */
using System;

namespace fenlaNex.Connect.WebAuftrag.BL.Transform
{
    public class InvalidConfigurationException : Exception
    {
        public InvalidConfigurationException(string message)
            : base(message)
        {
        }
    }
}
