// Stand-in for the namespace Games.Config, which files import and never use.
namespace Games.Config
{
	public static class ConfigNamespace
	{
	}
}
