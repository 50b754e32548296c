/*
 * Collects an order's validation output. IsValid needs all three collections empty, so even one
 * warning message makes the state invalid, and HasFatalErrors is not consulted.
 */
using System.Collections.Generic;
using System.Linq;

namespace fenlaNex.Core.Common.Order
{
	public class OrderValidationState
	{
		public List<string> CorrectionMessages { get; set; } = new List<string>();

		public List<CommonMessageInfo> CommonMessages { get; set; } = new List<CommonMessageInfo>();

		public bool HasFatalErrors { get; set; }

		public Dictionary<string, List<string>> Errors { get; set; } = new Dictionary<string, List<string>>();

		public bool IsValid =>
			!Errors.Any() && !CommonMessages.Any() && !CorrectionMessages.Any();
	}
}
