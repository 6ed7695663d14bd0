// Stand-in for the namespace Objects, which files import and never use.
namespace Objects
{
	public static class ObjectsNamespace
	{
	}
}
