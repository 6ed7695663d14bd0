/*
 * Protobuf contract holding only a repeated list of SMDAuctionDealRecord entries, created empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(375)]
	[ProtoContract]
	public class GC_AuctionDealRecord_Ret
	{
		[ProtoMember(1, TypeName = "Shark.SMDAuctionDealRecord")]
		public List<SMDAuctionDealRecord> DealRecord = new List<SMDAuctionDealRecord>();
		
	}
}
