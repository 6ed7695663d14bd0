/*
 * Message body with no members, so its encoded form is empty.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1480)]
	[ProtoContract]
	public class CG_LookZhanJiaRankAsk
	{
	}
}
