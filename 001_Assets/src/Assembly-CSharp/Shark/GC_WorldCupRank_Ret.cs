/*
 * Message returning a list of SMDWorldCupRankUnit entries, a list of GCWorldCupRankReward
 * messages, a required int WorldCupPoint and an optional int Rank. The scalars track assignment
 * through flags raised by their setters.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(955)]
	[ProtoContract]
	public class GC_WorldCupRank_Ret
	{
		private bool WorldCupPointHasVal = false;
		
		public int _WorldCupPoint;
		
		[ProtoMember(3, IsRequired = true)]
		public int WorldCupPoint
		{
			get { return this._WorldCupPoint; }
			set
			{
				this._WorldCupPoint = value;
				this.WorldCupPointHasVal = true;
			}
		}
		
		public bool WorldCupPointSpecified
		{
			get { int a = this.WorldCupPoint; return (this.WorldCupPointHasVal); }
		}
		
		private bool RankHasVal = false;
		
		public int _Rank;
		
		/// <summary>
		/// Optional, so RankSpecified stays false until the setter runs, letting readers tell no
		/// rank from rank 0.
		/// </summary>
		[ProtoMember(4, IsRequired = false)]
		public int Rank
		{
			get { return this._Rank; }
			set
			{
				this._Rank = value;
				this.RankHasVal = true;
			}
		}
		
		public bool RankSpecified
		{
			get { int a = this.Rank; return (this.RankHasVal); }
		}
		
		
		/// <summary>
		/// Field 1 though declared after fields 3 and 4; the numbers, not declaration order,
		/// identify members on the wire.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDWorldCupRankUnit")]
		public List<SMDWorldCupRankUnit> RankList = new List<SMDWorldCupRankUnit>();
		
		[ProtoMember(2, TypeName = "Shark.GCWorldCupRankReward")]
		public List<GCWorldCupRankReward> RankRewardList = new List<GCWorldCupRankReward>();
		
	}
	
}
