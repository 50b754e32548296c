/*
 * Calling Ensure only forces this class's empty static constructor to run.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.BL.Processing.Merge
{
	internal static class EncodingBootstrap
	{
		static EncodingBootstrap()
		{
		}

		public static void Ensure() { }
	}
}
