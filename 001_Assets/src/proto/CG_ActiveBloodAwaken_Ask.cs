/*
 * Empty protobuf-net contract: its type and attribute number are the whole message.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(520)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ActiveBloodAwaken_Ask
	{
	}
}
