/*
 * Fieldless protobuf contract, so its instances serialize to an empty payload.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(372)]
	[ProtoContract]
	public class CG_AuctionStall_Ask
	{
	}
}
