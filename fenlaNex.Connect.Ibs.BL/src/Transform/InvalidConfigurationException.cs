/*
 * Signals an unusable plugin setting; its message is shown to the user as a warning.
 */
using System;

namespace fenlaNex.Connect.Ibs.BL.Transform
{
    public class InvalidConfigurationException : Exception
    {
        public InvalidConfigurationException(string message) : base(message)
        {
        }
    }
}
