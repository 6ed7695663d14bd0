// Stand-in for the namespace Common.ClientCore, which files import and never use.
namespace Common.ClientCore
{
	public static class ClientCoreNamespace
	{
	}
}
