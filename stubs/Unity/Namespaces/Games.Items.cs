// Stand-in for the namespace Games.Items, which files import and never use.
namespace Games.Items
{
	public static class ItemsNamespace
	{
	}
}
