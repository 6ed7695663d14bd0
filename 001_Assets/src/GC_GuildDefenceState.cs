/*
 * Message 583 describing a state snapshot in which every scalar is optional. It carries a bool, a
 * state int, two long times, point and kill counts, exp values and a check flag, plus three
 * repeated lists. Each scalar setter records presence in a HasVal flag and the Specified property
 * returns it, so a receiver can tell which fields arrived and which were left out. The first six
 * flags are internal and the last three are private.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	[global::Message(583)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_GuildDefenceState
	{
		public GC_GuildDefenceState()
		{
		}

		/// <summary>
		/// Each backing field is public, and writing it directly skips the flag.
		/// </summary>
		public bool _NeedOpenUI;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"NeedOpenUI", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool NeedOpenUI
		{
			get { return _NeedOpenUI; }
			set 
			{
				_NeedOpenUI = value;
				NeedOpenUIHasVal = true;
			}
		}
		public bool NeedOpenUISpecified
		{
			get { var value = NeedOpenUI; return NeedOpenUIHasVal; }
		}
		internal bool NeedOpenUIHasVal;
		/// <summary>
		/// This class applies no range check to State, so any value, including a negative one,
		/// decodes as sent.
		/// </summary>
		public int _State;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int State
		{
			get { return _State; }
			set 
			{
				_State = value;
				StateHasVal = true;
			}
		}
		public bool StateSpecified
		{
			get { var value = State; return StateHasVal; }
		}
		internal bool StateHasVal;
		/// <summary>
		/// NextTime and SpecialNextTime are 64-bit values kept as raw numbers; the class applies no
		/// unit or conversion.
		/// </summary>
		public long _NextTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"NextTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long NextTime
		{
			get { return _NextTime; }
			set 
			{
				_NextTime = value;
				NextTimeHasVal = true;
			}
		}
		public bool NextTimeSpecified
		{
			get { var value = NextTime; return NextTimeHasVal; }
		}
		internal bool NextTimeHasVal;
		public long _SpecialNextTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"SpecialNextTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long SpecialNextTime
		{
			get { return _SpecialNextTime; }
			set 
			{
				_SpecialNextTime = value;
				SpecialNextTimeHasVal = true;
			}
		}
		public bool SpecialNextTimeSpecified
		{
			get { var value = SpecialNextTime; return SpecialNextTimeHasVal; }
		}
		internal bool SpecialNextTimeHasVal;
		public int _Point;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Point
		{
			get { return _Point; }
			set 
			{
				_Point = value;
				PointHasVal = true;
			}
		}
		public bool PointSpecified
		{
			get { var value = Point; return PointHasVal; }
		}
		internal bool PointHasVal;
		public int _KillCount;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"KillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int KillCount
		{
			get { return _KillCount; }
			set 
			{
				_KillCount = value;
				KillCountHasVal = true;
			}
		}
		public bool KillCountSpecified
		{
			get { var value = KillCount; return KillCountHasVal; }
		}
		internal bool KillCountHasVal;
		/// <summary>
		/// FlagHp, FlagPosX and FlagPosZ are independent repeated fields whose lengths are not tied
		/// together. A reader that walks them together must bound the loop by the shortest: with 3
		/// hp values and 2 X positions, only indexes 0 and 1 exist in both.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"FlagHp", TypeName = @"Shark.int")]
		public List<int> FlagHp = new List<int>();

		/// <summary>
		/// No DataFormat is set for the float lists, so each entry uses protobuf's four-byte float
		/// encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"FlagPosX", TypeName = @"Shark.float")]
		public List<float> FlagPosX = new List<float>();

		[global::ProtoBuf.ProtoMember(9, Name=@"FlagPosZ", TypeName = @"Shark.float")]
		public List<float> FlagPosZ = new List<float>();

		public long _AddExp;
		/// <summary>
		/// From field 10 onward the HasVal flags are private, so only the setters can change them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"AddExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long AddExp
		{
			get { return _AddExp; }
			set 
			{
				_AddExp = value;
				AddExpHasVal = true;
			}
		}
		public bool AddExpSpecified
		{
			get { var value = AddExp; return AddExpHasVal; }
		}

		bool AddExpHasVal;

		/// <summary>
		/// IsCheckBeginSpecified distinguishes a sent false from an absent value, since both leave
		/// IsCheckBegin false.
		/// </summary>
		public bool _IsCheckBegin;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"IsCheckBegin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsCheckBegin
		{
			get { return _IsCheckBegin; }
			set 
			{
				_IsCheckBegin = value;
				IsCheckBeginHasVal = true;
			}
		}
		public bool IsCheckBeginSpecified
		{
			get { var value = IsCheckBegin; return IsCheckBeginHasVal; }
		}

		bool IsCheckBeginHasVal;

		public long _YuanShenExp;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"YuanShenExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long YuanShenExp
		{
			get { return _YuanShenExp; }
			set 
			{
				_YuanShenExp = value;
				YuanShenExpHasVal = true;
			}
		}
		public bool YuanShenExpSpecified
		{
			get { var value = YuanShenExp; return YuanShenExpHasVal; }
		}

		bool YuanShenExpHasVal;

	}
}
