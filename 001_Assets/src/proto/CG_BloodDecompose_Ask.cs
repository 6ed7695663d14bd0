/*
 * Empty protobuf-net contract: its type and attribute number are the whole message.
 */
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(516)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_BloodDecompose_Ask
	{
	}
}
