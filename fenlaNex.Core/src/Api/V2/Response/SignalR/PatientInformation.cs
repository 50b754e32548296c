using fenlaNex.Core.Api.V2.Common;
using fenlaNex.Core.Components;

namespace fenlaNex.Core.Api.V2.Response.SignalR
{
    /// <summary>
    /// Patient data sent with a SignalR order notification (older receivers).
    /// </summary>
    public class PatientInformation
    {
        public DateZero DateOfBirth { get; set; }
        public string ExternalId { get; set; }
        public string Firstname { get; set; }
        public Gender Gender { get; set; }
        public string Lastname { get; set; }
    }
}
