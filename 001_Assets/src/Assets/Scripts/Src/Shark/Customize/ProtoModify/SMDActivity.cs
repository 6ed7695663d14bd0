/*
 * Defines ActivityData, a protobuf-net contract carrying AnswerOne and AnswerTwo, GainExp as a
 * long, GainMoney, CorrectAnswerNum, ActivityScore and Rank as ints, an int list under tag 8 and
 * Level under tag 9. Each scalar property pairs a public backing field with a private flag that
 * only its setter raises, and its Specified property returns that flag. Presence is therefore
 * tracked per field, independently of the value, and writing an underscore field directly bypasses
 * it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [Message(1916)]
    [global::ProtoBuf.ProtoContract()]
    public class ActivityData
    {
        public ActivityData()
        {
        }
		
		private bool AnswerOneHasVal;
		public int _AnswerOne;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int AnswerOne
		{
			get { return _AnswerOne; }
			set 
			{
				_AnswerOne = value;
				AnswerOneHasVal = true;
			}
		}
		public bool AnswerOneSpecified { get { var val = AnswerOne;
return AnswerOneHasVal; } }
		
		private bool AnswerTwoHasVal;
		public int _AnswerTwo;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int AnswerTwo
		{
			get { return _AnswerTwo; }
			set 
			{
				_AnswerTwo = value;
				AnswerTwoHasVal = true;
			}
		}
		public bool AnswerTwoSpecified { get { var val = AnswerTwo;
return AnswerTwoHasVal; } }
		
		private bool GainExpHasVal;
		public long _GainExp;
		/// <summary>
		/// GainExp is the only long among the scalar fields here, and every other scalar is an int,
		/// so it is the only field that can hold a value beyond the int range.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public long GainExp
		{
			get { return _GainExp; }
			set 
			{
				_GainExp = value;
				GainExpHasVal = true;
			}
		}
		public bool GainExpSpecified { get { var val = GainExp;
return GainExpHasVal; } }
		
		private bool GainMoneyHasVal;
		public int _GainMoney;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int GainMoney
		{
			get { return _GainMoney; }
			set 
			{
				_GainMoney = value;
				GainMoneyHasVal = true;
			}
		}
		public bool GainMoneySpecified { get { var val = GainMoney;
return GainMoneyHasVal; } }
		
		private bool CorrectAnswerNumHasVal;
		public int _CorrectAnswerNum;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int CorrectAnswerNum
		{
			get { return _CorrectAnswerNum; }
			set 
			{
				_CorrectAnswerNum = value;
				CorrectAnswerNumHasVal = true;
			}
		}
		public bool CorrectAnswerNumSpecified { get { var val = CorrectAnswerNum;
return CorrectAnswerNumHasVal; } }
		
		private bool ActivityScoreHasVal;
		public int _ActivityScore;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int ActivityScore
		{
			get { return _ActivityScore; }
			set 
			{
				_ActivityScore = value;
				ActivityScoreHasVal = true;
			}
		}
		public bool ActivityScoreSpecified { get { var val = ActivityScore;
return ActivityScoreHasVal; } }
		
		private bool RankHasVal;
		public int _Rank;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int Rank
		{
			get { return _Rank; }
			set 
			{
				_Rank = value;
				RankHasVal = true;
			}
		}
		public bool RankSpecified { get { var val = Rank;
return RankHasVal; } }
		
		/// <summary>
		/// AnswerNum has no Specified flag, so an empty list is the only sign that no items were
		/// set; it is created here and so is not null on a new instance.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, TypeName = "Shark.int")]
		public List<int> AnswerNum = new List<int>();
		
		private bool LevelHasVal;
		public int _Level;
		/// <summary>
		/// Level sits at tag 9, after the list at tag 8, and unlike Level in SMDGuildBattleRound it
		/// is marked required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int Level
		{
			get { return _Level; }
			set 
			{
				_Level = value;
				LevelHasVal = true;
			}
		}
		public bool LevelSpecified { get { var val = Level;
return LevelHasVal; } }
    }
}
