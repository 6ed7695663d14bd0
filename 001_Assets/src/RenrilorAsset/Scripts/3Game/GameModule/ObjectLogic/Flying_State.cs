// Flying_State: static class naming fly states, written from its use in 1 file of the tree, where Flying_State.Land is compared
// with the player's GameDefine_Globe.FLY_STATE; so its member is that state (Land = STATE_LAND), not a number of its own.
using Games.GlobeDefine;

namespace Shark
{
	public static class Flying_State
	{
		public const GameDefine_Globe.FLY_STATE Land = GameDefine_Globe.FLY_STATE.STATE_LAND;
	}
}
