using System.Reflection;

namespace fenlaNex.Connect.fenlaNex.Databox.BL
{
	/// <summary>
	/// Reads the product attributes of the running program (the host's exe).
	/// </summary>
	internal static class AssemblyAttributeProvider
	{
		/// <summary>
		/// AssemblyTitle of the entry assembly. Throws when there is none; callers fall back to a fixed title.
		/// </summary>
		public static string Title => Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyTitleAttribute>().Title;
	}
}
