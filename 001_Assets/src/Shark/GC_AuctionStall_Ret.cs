/*
 * Protobuf contract pairing a repeated SMDAuctionItem list at tag 1 with a required int,
 * ReviewCount, at tag 2.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::MessageAttribute(374)]
	[ProtoContract]
	public class GC_AuctionStall_Ret
	{
		public int _ReviewCount;

		private bool ReviewCountHasVal;
		
		[ProtoMember(2, IsRequired = true)]
		public int ReviewCount
		{
			get
			{
				return this._ReviewCount;
			}
			set
			{
				this._ReviewCount = value;
				this.ReviewCountHasVal = true;
			}
		}

		public bool ReviewCountSpecified
		{
			get
			{
				int reviewCount = this.ReviewCount;
				return this.ReviewCountHasVal;
			}
		}

		/// <summary>
		/// Declared last but uses tag 1; it starts as an empty list rather than null.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDAuctionItem")]
		public List<SMDAuctionItem> AuctionList = new List<SMDAuctionItem>();
		
	}
}
