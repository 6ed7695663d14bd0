// Stand-in for the namespace GameLoader.PreLoad, which files import and never use.
namespace GameLoader.PreLoad
{
	public static class PreLoadNamespace
	{
	}
}
