// Stand-in for the namespace NG2.Item, which files import and never use.
namespace NG2.Item
{
	public static class ItemNamespace
	{
	}
}
