// Stand-in for the namespace Common.Config, which files import and never use.
namespace Common.Config
{
	public static class ConfigNamespace
	{
	}
}
