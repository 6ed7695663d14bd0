// Stand-in for the namespace Games.Configure, which files import and never use.
namespace Games.Configure
{
	public static class ConfigureNamespace
	{
	}
}
