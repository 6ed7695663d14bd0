// Stand-in for the namespace Games.StarSoul, which files import and never use.
namespace Games.StarSoul
{
	public static class StarSoulNamespace
	{
	}
}
