// Stand-in for the namespace Games.Item.Equip, which files import and never use.
namespace Games.Item.Equip
{
	public static class EquipNamespace
	{
	}
}
