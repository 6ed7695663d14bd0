/*
 * Memberless protobuf contract under message id 868; an instance serializes to an empty payload.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)868)]
	[ProtoContract]
	public class CG_ApplySoloMatch
	{
	}
}
