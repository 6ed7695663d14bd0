/*
 * Message number 811 with no fields, so its protobuf payload is empty.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute((ushort)811)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_VipProbation
	{
	}

}
