// Stand-in for the namespace Games.Fly, which files import and never use.
namespace Games.Fly
{
	public static class FlyNamespace
	{
	}
}
