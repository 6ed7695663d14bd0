// Stand-in for the namespace Games.SubSystem_Item, which files import and never use.
namespace Games.SubSystem_Item
{
	public static class SubSystem_ItemNamespace
	{
	}
}
