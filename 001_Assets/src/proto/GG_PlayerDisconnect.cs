/*
 * Empty protobuf-net contract: its type and attribute number are the whole message.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(526)]
	[global::ProtoBuf.ProtoContract()]
	public class GG_PlayerDisconnect
	{
	}
}
