using System;
using fenlaNex.Core.Api.V2.Common;

namespace fenlaNex.Core.Api.V2.Request.Authentication
{
    /// <summary>
    /// Unset formats default to XPS, LabelDpi to 0 and PushConnectionId to null. Every property
    /// name here is a JSON key.
    /// </summary>
    public class LoginRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string DeviceKey { get; set; }

        /// <summary>
        /// Client iOS | android | windows | linux | unknown
        /// </summary>
        public string OperatingSystem { get; set; }

        /// <summary>
        /// Client Android 8 oder Client iOS 14.4.2
        /// </summary>
        public string OperatingSystemVersion { get; set; }

        /// <summary>
        /// Client z.B. iPhone
        /// </summary>
        public string DeviceModel { get; set; }
        /// <summary>
        /// Client z.B. iPhone
        /// </summary>
        public string DeviceName { get; set; }

        public string AdditionalInformation { get; set; }

        /// <summary>
        /// z.B. Browser
        /// </summary>
        public LayoutEngine LayoutEngine { get; set; }

        public string UserAgent { get; set; }

        public int LabelDpi { get; set; }

        public DocumentFormat DocumentFormat { get; set; } = DocumentFormat.XPS;

        public DocumentFormat LabelFormat { get; set; } = DocumentFormat.XPS;

        public string PushIdentifier { get; set; }

        public string PushConnectionId { get; set; } = null;
    }
}
