/*
 * Empty protobuf contract with no fields, so its serialized body has no bytes.
 */
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(373)]
	[ProtoContract]
	public class CG_AuctionDealRecord_Ask
	{
	}
}
