/*
 * Holds the parts of one diagnosis as gathered by ChangeDiagnosisFilter, with one property per
 * field from 6000 to 6005. Each property is null until set, and only SetDiagnosenTyp writes them.
 */
namespace fenlaNex.Connect.Xdt.Infrastructure.Filters
{
	public class DiagnosenSet // Hier sollen die zusammenhörenden Einträge zusammen gelegt werden
	{
		public string FK6000 { get; private set; } = null;
		public string FK6001 { get; private set; } = null;
		public string FK6002 { get; private set; } = null;
		public string FK6003 { get; private set; } = null;
		public string FK6004 { get; private set; } = null;
		public string FK6005 { get; private set; } = null;

		public void SetDiagnosenTyp(string name, string value)
		{
			// Null or empty values are ignored, so an earlier value survives. Both "6001" and
			// "FK6001" name the same property, and unknown names, including "6006", are ignored.
			if (!string.IsNullOrEmpty(value))
			{
				switch (name)
				{
					case "6000":
					case "FK6000":
						this.FK6000 = value;
						break;
					case "6001":
					case "FK6001":
						this.FK6001 = value;
						break;
					case "6002":
					case "FK6002":
						this.FK6002 = value;
						break;
					case "6003":
					case "FK6003":
						this.FK6003 = value;
						break;
					case "6004":
					case "FK6004":
						this.FK6004 = value;
						break;
					case "6005":
					case "FK6005":
						this.FK6005 = value;
						break;
					default:
						break;
				}
			}
		}
	}
}
