// Stand-in for the namespace SuperPlayer, which files import and never use.
namespace SuperPlayer
{
	public static class SuperPlayerNamespace
	{
	}
}
