// Stand-in for the namespace Games.Configs, which files import and never use.
namespace Games.Configs
{
	public static class ConfigsNamespace
	{
	}
}
