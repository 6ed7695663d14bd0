// Stand-in for the namespace Games.EquipModle, which files import and never use.
namespace Games.EquipModle
{
	public static class EquipModleNamespace
	{
	}
}
