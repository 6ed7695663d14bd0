/*
 * Protobuf contract without fields, so it serializes to an empty payload.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(359)]
	[ProtoContract]
	public class GC_OpenPetSystem
	{
	}
}
