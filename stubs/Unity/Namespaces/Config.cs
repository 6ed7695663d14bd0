// Stand-in for the namespace Config, which files import and never use.
namespace Config
{
	public static class ConfigNamespace
	{
	}
}
