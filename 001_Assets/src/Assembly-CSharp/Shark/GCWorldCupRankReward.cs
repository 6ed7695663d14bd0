/*
 * Message holding two int lists, item ids and item counts, both starting empty; nothing here keeps
 * their lengths equal.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	[Message(956)]
	[ProtoContract]
	public class GCWorldCupRankReward
	{
		
		[ProtoMember(1, TypeName = "Shark.int")]
		public List<int> RewardItemList = new List<int>();
		
		[ProtoMember(2, TypeName = "Shark.int")]
		public List<int> RewardItemCount = new List<int>();
		
	}
	
}
