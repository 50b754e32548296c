/*
 * Signals invalid plugin settings; callers catch it and display its message.
 */
namespace fenlaNex.Connect.WebAuftrag.BL.Transform
{
	public class InvalidConfigurationException : System.Exception
	{
		public InvalidConfigurationException(string message) : base(message) { }
	}
}
