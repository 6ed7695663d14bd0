/*
 * Empty message 594 with no fields, so it serializes to zero bytes.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(594)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_StopProgressSkill
	{
	}
}
