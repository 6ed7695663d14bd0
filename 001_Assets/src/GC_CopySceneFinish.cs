/*
 * Empty message 582 with no fields, so it serializes to zero bytes.
 */
using ProtoBuf;

namespace Shark
{
	[global::Message(582)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_CopySceneFinish
	{
	}
}
