// Stand-in for the namespace Games.ActivityModule, which files import and never use.
namespace Games.ActivityModule
{
	public static class ActivityModuleNamespace
	{
	}
}
