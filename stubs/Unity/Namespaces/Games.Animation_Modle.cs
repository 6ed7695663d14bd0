// Stand-in for the namespace Games.Animation_Modle, which files import and never use.
namespace Games.Animation_Modle
{
	public static class Animation_ModleNamespace
	{
	}
}
