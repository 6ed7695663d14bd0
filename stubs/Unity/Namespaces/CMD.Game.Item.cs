// Stand-in for the namespace CMD.Game.Item, which files import and never use.
namespace CMD.Game.Item
{
	public static class ItemNamespace
	{
	}
}
