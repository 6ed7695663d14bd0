/*
 * One reward entry of four required ints, TextId, GoldNum, ItemId and ItemCount, as proto fields 1
 * to 4. SMDPetTreasureData holds these in RewardList. No relation between the gold and item fields
 * is enforced.
 */
using ProtoBuf;
using Shark;


namespace Shark
{
	[Message(1893)]
	[ProtoContract]
		public class PetTreasureRewardData 
	{
			
		
		/// <summary>
		/// Each HasVal flag starts false and turns true on the first setter call, so every
		/// Specified property of a new instance reports false.
		/// </summary>
		private bool TextIdHasVal = false;
		public int _TextId = default(int);
		[ProtoMember(1, IsRequired = true)]
		public int TextId
		{
			get {  return _TextId; }
			set { _TextId = value; TextIdHasVal=true;}
		}
							
		public bool TextIdSpecified
		{
			get { var __val = TextId; return TextIdHasVal; }
		}
		
		
		private bool GoldNumHasVal = false;
		public int _GoldNum = default(int);
		[ProtoMember(2, IsRequired = true)]
		public int GoldNum
		{
			get {  return _GoldNum; }
			set { _GoldNum = value; GoldNumHasVal=true;}
		}
							
		public bool GoldNumSpecified
		{
			get { var __val = GoldNum; return GoldNumHasVal; }
		}
		
		
		private bool ItemIdHasVal = false;
		public int _ItemId = default(int);
		[ProtoMember(3, IsRequired = true)]
		public int ItemId
		{
			get {  return _ItemId; }
			set { _ItemId = value; ItemIdHasVal=true;}
		}
							
		public bool ItemIdSpecified
		{
			get { var __val = ItemId; return ItemIdHasVal; }
		}
		
		
		private bool ItemCountHasVal = false;
		public int _ItemCount = default(int);
		[ProtoMember(4, IsRequired = true)]
		public int ItemCount
		{
			get {  return _ItemCount; }
			set { _ItemCount = value; ItemCountHasVal=true;}
		}
							
		public bool ItemCountSpecified
		{
			// After ItemCount = 0 this returns true, since only the assignment is tracked.
			get { var __val = ItemCount; return ItemCountHasVal; }
		}
		
	}

}
