// Stand-in for the namespace Games.NewSystem, which files import and never use.
namespace Games.NewSystem
{
	public static class NewSystemNamespace
	{
	}
}
