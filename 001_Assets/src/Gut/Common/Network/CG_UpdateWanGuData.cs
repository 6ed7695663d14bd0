/*
 * Message body without fields, which encodes as an empty payload.
 */
using ProtoBuf;


namespace Shark
{
	[Message(1475)]
	[ProtoContract]
	public class CG_UpdateWanGuData
	{
	}
}
