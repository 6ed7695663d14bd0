// Stand-in for the namespace Games.LevelList.Objects, which files import and never use.
namespace Games.LevelList.Objects
{
	public static class ObjectsNamespace
	{
	}
}
