// HoleItem, LittileStone, StoneEffectItem and TipStoneEffect alias this type and name none of its members.
namespace Games.Global
{
	public enum GroupType
	{
	}
}
