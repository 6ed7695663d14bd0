// Stand-in for the namespace NextGenWar.Module.Configs, which files import and never use.
namespace NextGenWar.Module.Configs
{
	public static class ConfigsNamespace
	{
	}
}
