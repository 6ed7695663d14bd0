// Stand-in for the namespace Common.ExternalInterface, which files import and never use.
namespace Common.ExternalInterface
{
	public static class ExternalInterfaceNamespace
	{
	}
}
