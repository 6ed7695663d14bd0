// Stand-in for the namespace Common.ServerConfig, which files import and never use.
namespace Common.ServerConfig
{
	public static class ServerConfigNamespace
	{
	}
}
