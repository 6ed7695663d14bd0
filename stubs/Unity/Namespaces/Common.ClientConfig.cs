// Stand-in for the namespace Common.ClientConfig, which files import and never use.
namespace Common.ClientConfig
{
	public static class ClientConfigNamespace
	{
	}
}
