// Stand-in for the namespace GameStruct, which files import and never use.
namespace GameStruct
{
	public static class GameStructNamespace
	{
	}
}
