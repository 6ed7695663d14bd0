// Stand-in for the namespace Shark.Config, which files import and never use.
namespace Shark.Config
{
	public static class ConfigNamespace
	{
	}
}
