// Stand-in for the namespace com.game.vo, which files import and never use.
namespace com.game.vo
{
	public static class voNamespace
	{
	}
}
