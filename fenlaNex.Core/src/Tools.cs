using System;
using System.Text.RegularExpressions;
using fenlaNex.Core.Api.V2.Common;
using Newtonsoft.Json;

namespace fenlaNex.Core
{
	/// <summary>
	/// Sammlung von nicht zuordenbaren Methoden.
	/// </summary>
	public static class Tools
	{
		/// <summary>
		/// Erzeugt einen gültigen Telefonlink anhand der angegebenen Telefonnummer.
		/// </summary>
		/// <param name="phoneNumber">Telefonnummer</param>
		/// <returns>Telefonlink</returns>
		public static string CreatePhoneLink(string phoneNumber)
		{
			// Null and empty input give an empty string rather than a link.
			if (string.IsNullOrEmpty(phoneNumber))
				return "";
			else
			{
				// This must run before the digit filter, because the filter would remove the '+'.
				// For example, "+49 (30) 123" becomes "0049 (30) 123", then "tel:004930123".
				if (phoneNumber[0] == '+')
					phoneNumber = "00" + phoneNumber.Substring(1);
				// Removes every non-digit, including spaces, brackets, dashes and letters.
				phoneNumber = Regex.Replace(phoneNumber, @"\D", "");
				// Input without any digits, such as "abc", also yields an empty string and no
				// "tel:" link.
				if (string.IsNullOrEmpty(phoneNumber))
					return "";
				else
					return string.Format("tel:{0}", phoneNumber);
			}
		}

		/// <summary>
		/// Konvertiert ein Objekt in einen String
		/// </summary>
		/// <param name="obj">das Objekt</param>
		/// <returns>das resultierende JSON-Objekt als String</returns>
		public static string ConvertObjectToJson(object obj)
		{
			// Uses Newtonsoft's default settings, so null properties are written as JSON null.
			return JsonConvert.SerializeObject(obj);
		}

		/// <summary>
		/// Konvertiert ein JSON-Objekt(String) in ein Objekt.
		/// </summary>
		/// <typeparam name="T">Objekttyp</typeparam>
		/// <param name="json">zu konvertierendes JSON-Objekt</param>
		/// <returns>das resultierende Objekt</returns>
		public static object ConvertJsonToObject<T>(string json) where T : class
		{
			// The return type is object, so callers must cast to T themselves.
			return JsonConvert.DeserializeObject<T>(json);
		}

		/// <summary>
		/// Konvertiert ein <see cref="InsuranceProviderSettlementSection"/> in den Billing Area String.
		/// </summary>
		/// <param name="section">der Abrechnungsbereich</param>
		/// <returns>der konvertierte String</returns>
		public static string ConvertBillingAreaToString(InsuranceProviderSettlementSection section)
		{
			// Maps each area to a fixed two-digit, zero-padded code. Reordering the cases does not
			// change the result, but changing a string changes the code that is produced.
			switch (section)
			{
				case InsuranceProviderSettlementSection.Primary:
					return "00";
				case InsuranceProviderSettlementSection.SVA:
					return "01";
				case InsuranceProviderSettlementSection.BVG:
					return "02";
				case InsuranceProviderSettlementSection.BEG:
					return "03";
				case InsuranceProviderSettlementSection.GG:
					return "04";
				case InsuranceProviderSettlementSection.RHS:
					return "05";
				case InsuranceProviderSettlementSection.SHT:
					return "06";
				case InsuranceProviderSettlementSection.BVFG:
					return "07";
				case InsuranceProviderSettlementSection.AS:
					return "08";
				case InsuranceProviderSettlementSection.Abortions:
					return "09";
				default:
					// Enum values without a case here give null, and callers must handle that.
					return null;
			}
		}
    }
}
