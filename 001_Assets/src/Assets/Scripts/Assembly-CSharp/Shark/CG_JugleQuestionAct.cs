/*
 * Memberless protobuf contract under message id 859; an instance serializes to an empty payload.
 */
namespace Shark
{
	using ProtoBuf;

	[global::MessageAttribute((ushort)859)]
	[ProtoContract]
	public class CG_JugleQuestionAct
	{
	}
}
