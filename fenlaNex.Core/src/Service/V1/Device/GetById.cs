/*
 * Fetches one device by integer id and defines DeviceInfo with its nested operating system and
 * push setting records; the Device list responses reuse DeviceInfo for their entries.
 */
using System;
using System.ComponentModel.DataAnnotations;
using fenlaNex.Core.Service.V1.Common;


namespace fenlaNex.Core.Service.V1.Device
{
	public class GetByIdRequest : INeedTokenRequest
	{
		public string Token { get; set; }

		public int DeviceId { get; set; }
	}
	
	public class GetByIdResponse : IStatusCodeResponse<GetByIdResponse.StatusCode>
	{
		public StatusCode Status { get; set; }
		public string StatusDescription { get; set; }

		public DeviceInfo Device { get; set; }

		public class DeviceInfo
		{
			public int Id { get; set; }
			public int UserId { get; set; }
			public string DeviceKey { get; set; }
			public bool IsLocked { get; set; }
			public int LoginFailedCount { get; set; }
			/// <summary>
			/// Nullable, so a device can carry no lock end time; the type itself does not tie this
			/// value to IsLocked.
			/// </summary>
			public DateTime? LockedUntil { get; set; }
			/// <summary>
			/// Type and Version are free strings rather than an enum, so any value is accepted
			/// here.
			/// </summary>
			public OperatingSystemInfo OperatingSystem { get; set; }
			public string Model { get; set; }
			public string DeviceName { get; set; }
			public string AdditionalInformation { get; set; }
			public PushInfo PushSettings { get; set; }
			public bool IsEnabled { get; set; }

			/// <summary>
			/// Non-nullable timestamps; any of them left unset holds DateTime.MinValue.
			/// </summary>
			public DateTime Created { get; set; }
			public DateTime Modified { get; set; }
			public DateTime LastUsage { get; set; }
		}

		public class OperatingSystemInfo
		{
			public string Type { get; set; }
			public string Version { get; set; }
		}

		/// <summary>
		/// Six independent boolean flags with no logic tying them together.
		/// </summary>
		public class PushInfo
		{
			public bool Normal { get; set; }
			public bool Patho { get; set; }
			public bool HighPatho { get; set; }
			public bool Urgent { get; set; }
			public bool Confirmable { get; set; }
			public bool News { get; set; }
		}

		public enum StatusCode
		{
			Success = 0,

			DeviceNotFound = 1,
		}
	}
}
