// Stand-in for the namespace CSProtocol, which files import and never use.
namespace CSProtocol
{
	public static class CSProtocolNamespace
	{
	}
}
