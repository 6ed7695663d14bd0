// Stand-in for the namespace CProtocol, which files import and never use.
namespace CProtocol
{
	public static class CProtocolNamespace
	{
	}
}
