/*
 * Memberless protobuf contract under message id 861; an instance serializes to an empty payload.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)861)]
	[ProtoContract]
	public class CG_ResetTianFu_Ask
	{
	}
}
