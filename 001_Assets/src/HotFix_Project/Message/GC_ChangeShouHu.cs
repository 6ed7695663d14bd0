/*
 * Message number 814 that declares no fields and serializes to an empty payload.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)814)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ChangeShouHu
	{
	}

}
