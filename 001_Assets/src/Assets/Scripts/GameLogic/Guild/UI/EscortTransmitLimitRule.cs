// EscortTransmitLimitRule: enum, written from its uses in 1 file of the tree.
// No value is fixed by the code: Guild is the scene the guild's transmit goes to (IsCanTransmit takes a target scene id),
// the guild's scene 700 (EntityScene.GuildScene).

namespace Shark
{
	public enum EscortTransmitLimitRule
	{
		Guild = 700,
	}
}
