/*
 * Empty protobuf-net contract: its type and attribute number are the whole message.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(521)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_EndBloodAwaken_Ask
	{
	}
}
