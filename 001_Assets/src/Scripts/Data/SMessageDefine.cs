/*
 * Declares 21 protobuf-net message contracts in the Shark namespace, each tagged with its own
 * Message number from 1962 to 1982. The types contain no logic beyond property accessors. Several
 * nest: SMDLadderData holds lists of SMDLadderMissionUnit and SMDMySeasonRankData, SMDWorldCupData
 * holds a current match, a last match and a rank list, and SMDWorldCupUserData holds a bet unit
 * and a shop list. Every scalar member has the same shape: a private HasVal flag, a property whose
 * setter stores the value and raises the flag, a public backing field, and a read-only Specified
 * property reporting the flag. Repeated members are plain lists that start empty and carry no
 * flag.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System;
using Lidgren.Network;
using MessageCenter;

namespace Shark
{
	/// <summary>
	/// Each class in this file carries a different Message number. A new contract added here needs
	/// a number that no other class uses.
	/// </summary>
	[Message ( 1962 )]
	[ProtoContract]
	public class SMDShenShouItem
	{
		/// <summary>
		/// Stays false until the Id setter runs, whether from user code or from deserialization
		/// assigning the property. This lets callers tell an Id explicitly set to 0 from one never
		/// set.
		/// </summary>
		private bool IdHasVal;
		/// <summary>
		/// Field number 1 is the wire identity of Id, so renumbering or reusing a number breaks
		/// decoding of data written with the old layout. IsRequired = true makes protobuf-net write
		/// the value even when it equals the default 0.
		/// </summary>
		[ProtoMember( 1, IsRequired = true )]
		public int Id
		{
			get { return _Id; }
			set
			{
				this._Id = value;
				this.IdHasVal = true;
			}
		}
		/// <summary>
		/// Public and directly writable. Assigning _Id bypasses the setter, so IdHasVal and
		/// IdSpecified stay false even though Id then returns the new value. Code that needs the
		/// flag must assign Id instead.
		/// </summary>
		public int _Id = default ( int );
		/// <summary>
		/// Reports only the flag, not the value. For a freshly constructed item IdSpecified is
		/// false and Id is 0; after Id = 0 it is true with the same value.
		/// </summary>
		public bool IdSpecified
		{
			get
			{
				var t = this.Id; return this.IdHasVal;
			}
		}
		/// <summary>
		/// Guid here is a 64-bit integer, not System.Guid, and follows the same flag pattern under
		/// field number 2.
		/// </summary>
		private bool GuidHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public long Guid
		{
			get { return _Guid; }
			set
			{
				this._Guid = value;
				this.GuidHasVal = true;
			}
		}
		public long _Guid = default ( long );
		public bool GuidSpecified
		{
			get
			{
				var t = this.Guid; return this.GuidHasVal;
			}
		}
		private bool StarCountHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int StarCount
		{
			get { return _StarCount; }
			set
			{
				this._StarCount = value;
				this.StarCountHasVal = true;
			}
		}
		public int _StarCount = default ( int );
		public bool StarCountSpecified
		{
			get
			{
				var t = this.StarCount; return this.StarCountHasVal;
			}
		}
		private bool LevelHasVal;
		[ProtoMember( 4, IsRequired = true )]
		public int Level
		{
			get { return _Level; }
			set
			{
				this._Level = value;
				this.LevelHasVal = true;
			}
		}
		public int _Level = default ( int );
		public bool LevelSpecified
		{
			get
			{
				var t = this.Level; return this.LevelHasVal;
			}
		}
		private bool ExpHasVal;
		[ProtoMember( 5, IsRequired = true )]
		public int Exp
		{
			get { return _Exp; }
			set
			{
				this._Exp = value;
				this.ExpHasVal = true;
			}
		}
		public int _Exp = default ( int );
		public bool ExpSpecified
		{
			get
			{
				var t = this.Exp; return this.ExpHasVal;
			}
		}
		/// <summary>
		/// Repeated field 6, with no HasVal flag or Specified property. It starts as an empty list,
		/// so readers can iterate it without a null check unless code assigns null. This class
		/// imposes no length or grouping on its ints.
		/// </summary>
		[ProtoMember( 6, TypeName = "Shark.int" )]
		public List<int> AttrAndValue = new List<int> ();
	}
	/// <summary>
	/// Pairs a long PlayerId with a string PlayerName, both under the flag pattern.
	/// </summary>
	[Message ( 1963 )]
	[ProtoContract]
	public class SMDTianXingBaoGeRecord
	{
		private bool PlayerIdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public long PlayerId
		{
			get { return _PlayerId; }
			set
			{
				this._PlayerId = value;
				this.PlayerIdHasVal = true;
			}
		}
		public long _PlayerId = default ( long );
		public bool PlayerIdSpecified
		{
			get
			{
				var t = this.PlayerId; return this.PlayerIdHasVal;
			}
		}
		private bool PlayerNameHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public string PlayerName
		{
			get { return _PlayerName; }
			set
			{
				this._PlayerName = value;
				this.PlayerNameHasVal = true;
			}
		}
		/// <summary>
		/// Defaults to null, unlike the numeric backing fields, which default to 0.
		/// </summary>
		public string _PlayerName = default ( string );
		/// <summary>
		/// For this string member the flag alone is not enough. PlayerName = null raises
		/// PlayerNameHasVal, yet PlayerNameSpecified returns false because the getter also requires
		/// a non-null value.
		/// </summary>
		public bool PlayerNameSpecified
		{
			get
			{
				var t = this.PlayerName; return this.PlayerName != null && this.PlayerNameHasVal;
			}
		}
	}
	/// <summary>
	/// Nine flagged ints at fields 1 to 5, 7, 8, 10 and 11, plus two nested lists at fields 6 and
	/// 9. Lists and scalars interleave in numbering; the highest number used is 11, so a new member
	/// must take a number above it.
	/// </summary>
	[Message ( 1964 )]
	[ProtoContract]
	public class SMDLadderData
	{
		private bool ScoreHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int Score
		{
			get { return _Score; }
			set
			{
				this._Score = value;
				this.ScoreHasVal = true;
			}
		}
		public int _Score = default ( int );
		public bool ScoreSpecified
		{
			get
			{
				var t = this.Score; return this.ScoreHasVal;
			}
		}
		private bool HonorHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int Honor
		{
			get { return _Honor; }
			set
			{
				this._Honor = value;
				this.HonorHasVal = true;
			}
		}
		public int _Honor = default ( int );
		public bool HonorSpecified
		{
			get
			{
				var t = this.Honor; return this.HonorHasVal;
			}
		}
		/// <summary>
		/// Stored as an int, not a bool; this class gives its values no meaning.
		/// </summary>
		private bool HonorBonusFlagHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int HonorBonusFlag
		{
			get { return _HonorBonusFlag; }
			set
			{
				this._HonorBonusFlag = value;
				this.HonorBonusFlagHasVal = true;
			}
		}
		public int _HonorBonusFlag = default ( int );
		public bool HonorBonusFlagSpecified
		{
			get
			{
				var t = this.HonorBonusFlag; return this.HonorBonusFlagHasVal;
			}
		}
		private bool DateInfoHasVal;
		[ProtoMember( 4, IsRequired = true )]
		public int DateInfo
		{
			get { return _DateInfo; }
			set
			{
				this._DateInfo = value;
				this.DateInfoHasVal = true;
			}
		}
		public int _DateInfo = default ( int );
		public bool DateInfoSpecified
		{
			get
			{
				var t = this.DateInfo; return this.DateInfoHasVal;
			}
		}
		private bool WinCountHasVal;
		[ProtoMember( 5, IsRequired = true )]
		public int WinCount
		{
			get { return _WinCount; }
			set
			{
				this._WinCount = value;
				this.WinCountHasVal = true;
			}
		}
		public int _WinCount = default ( int );
		public bool WinCountSpecified
		{
			get
			{
				var t = this.WinCount; return this.WinCountHasVal;
			}
		}
		/// <summary>
		/// Each element is an SMDLadderMissionUnit with its own flags. The list keeps elements in
		/// the order added and does not keep MissionType values unique.
		/// </summary>
		[ProtoMember( 6, TypeName = "Shark.SMDLadderMissionUnit" )]
		public List<SMDLadderMissionUnit> LadderMission = new List<SMDLadderMissionUnit> ();
		private bool CombatCountHasVal;
		[ProtoMember( 7, IsRequired = true )]
		public int CombatCount
		{
			get { return _CombatCount; }
			set
			{
				this._CombatCount = value;
				this.CombatCountHasVal = true;
			}
		}
		public int _CombatCount = default ( int );
		public bool CombatCountSpecified
		{
			get
			{
				var t = this.CombatCount; return this.CombatCountHasVal;
			}
		}
		private bool CombatWinCountHasVal;
		[ProtoMember( 8, IsRequired = true )]
		public int CombatWinCount
		{
			get { return _CombatWinCount; }
			set
			{
				this._CombatWinCount = value;
				this.CombatWinCountHasVal = true;
			}
		}
		public int _CombatWinCount = default ( int );
		public bool CombatWinCountSpecified
		{
			get
			{
				var t = this.CombatWinCount; return this.CombatWinCountHasVal;
			}
		}
		/// <summary>
		/// Holds SMDMySeasonRankData entries. Nothing here keeps SeasonId values unique or sorted,
		/// so a lookup by season must scan the list.
		/// </summary>
		[ProtoMember( 9, TypeName = "Shark.SMDMySeasonRankData" )]
		public List<SMDMySeasonRankData> MySeasonRankData = new List<SMDMySeasonRankData> ();
		private bool WinningStreakHasVal;
		[ProtoMember( 10, IsRequired = true )]
		public int WinningStreak
		{
			get { return _WinningStreak; }
			set
			{
				this._WinningStreak = value;
				this.WinningStreakHasVal = true;
			}
		}
		public int _WinningStreak = default ( int );
		public bool WinningStreakSpecified
		{
			get
			{
				var t = this.WinningStreak; return this.WinningStreakHasVal;
			}
		}
		private bool SeasonMatchHasVal;
		[ProtoMember( 11, IsRequired = true )]
		public int SeasonMatch
		{
			get { return _SeasonMatch; }
			set
			{
				this._SeasonMatch = value;
				this.SeasonMatchHasVal = true;
			}
		}
		public int _SeasonMatch = default ( int );
		public bool SeasonMatchSpecified
		{
			get
			{
				var t = this.SeasonMatch; return this.SeasonMatchHasVal;
			}
		}
	}
	/// <summary>
	/// A season id and score pair that serves as the element type of SMDLadderData.MySeasonRankData
	/// while also carrying its own Message number.
	/// </summary>
	[Message ( 1965 )]
	[ProtoContract]
	public class SMDMySeasonRankData
	{
		private bool SeasonIdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int SeasonId
		{
			get { return _SeasonId; }
			set
			{
				this._SeasonId = value;
				this.SeasonIdHasVal = true;
			}
		}
		public int _SeasonId = default ( int );
		public bool SeasonIdSpecified
		{
			get
			{
				var t = this.SeasonId; return this.SeasonIdHasVal;
			}
		}
		private bool ScoreHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int Score
		{
			get { return _Score; }
			set
			{
				this._Score = value;
				this.ScoreHasVal = true;
			}
		}
		public int _Score = default ( int );
		public bool ScoreSpecified
		{
			get
			{
				var t = this.Score; return this.ScoreHasVal;
			}
		}
	}
	/// <summary>
	/// Element type of SMDLadderData.LadderMission: a mission type, current progress, target and a
	/// bool, each under the flag pattern.
	/// </summary>
	[Message ( 1966 )]
	[ProtoContract]
	public class SMDLadderMissionUnit
	{
		private bool MissionTypeHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int MissionType
		{
			get { return _MissionType; }
			set
			{
				this._MissionType = value;
				this.MissionTypeHasVal = true;
			}
		}
		public int _MissionType = default ( int );
		public bool MissionTypeSpecified
		{
			get
			{
				var t = this.MissionType; return this.MissionTypeHasVal;
			}
		}
		private bool CurProgressHasVal;
		/// <summary>
		/// This class does not relate CurProgress to MissionTarget. Progress above the target, or a
		/// negative value, is stored as given.
		/// </summary>
		[ProtoMember( 2, IsRequired = true )]
		public int CurProgress
		{
			get { return _CurProgress; }
			set
			{
				this._CurProgress = value;
				this.CurProgressHasVal = true;
			}
		}
		public int _CurProgress = default ( int );
		public bool CurProgressSpecified
		{
			get
			{
				var t = this.CurProgress; return this.CurProgressHasVal;
			}
		}
		private bool MissionTargetHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int MissionTarget
		{
			get { return _MissionTarget; }
			set
			{
				this._MissionTarget = value;
				this.MissionTargetHasVal = true;
			}
		}
		public int _MissionTarget = default ( int );
		public bool MissionTargetSpecified
		{
			get
			{
				var t = this.MissionTarget; return this.MissionTargetHasVal;
			}
		}
		/// <summary>
		/// For a bool, the value false cannot by itself say whether the member was set.
		/// IsAwardSpecified is what tells an explicit false from never set.
		/// </summary>
		private bool IsAwardHasVal;
		[ProtoMember( 4, IsRequired = true )]
		public bool IsAward
		{
			get { return _IsAward; }
			set
			{
				this._IsAward = value;
				this.IsAwardHasVal = true;
			}
		}
		public bool _IsAward = default ( bool );
		public bool IsAwardSpecified
		{
			get
			{
				var t = this.IsAward; return this.IsAwardHasVal;
			}
		}
	}
	/// <summary>
	/// A long PlayerGuid with two ints, AwardTableId and Score, under field numbers 1 to 3.
	/// </summary>
	[Message ( 1967 )]
	[ProtoContract]
	public class SMDUserLadderRecord
	{
		private bool PlayerGuidHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public long PlayerGuid
		{
			get { return _PlayerGuid; }
			set
			{
				this._PlayerGuid = value;
				this.PlayerGuidHasVal = true;
			}
		}
		public long _PlayerGuid = default ( long );
		public bool PlayerGuidSpecified
		{
			get
			{
				var t = this.PlayerGuid; return this.PlayerGuidHasVal;
			}
		}
		private bool AwardTableIdHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int AwardTableId
		{
			get { return _AwardTableId; }
			set
			{
				this._AwardTableId = value;
				this.AwardTableIdHasVal = true;
			}
		}
		public int _AwardTableId = default ( int );
		public bool AwardTableIdSpecified
		{
			get
			{
				var t = this.AwardTableId; return this.AwardTableIdHasVal;
			}
		}
		private bool ScoreHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int Score
		{
			get { return _Score; }
			set
			{
				this._Score = value;
				this.ScoreHasVal = true;
			}
		}
		public int _Score = default ( int );
		public bool ScoreSpecified
		{
			get
			{
				var t = this.Score; return this.ScoreHasVal;
			}
		}
	}
	/// <summary>
	/// A repeated SMDMonitorUnit at field 1, followed by flagged Time and Level ints.
	/// </summary>
	[Message ( 1968 )]
	[ProtoContract]
	public class SMDMonitorData
	{
		[ProtoMember( 1, TypeName = "Shark.SMDMonitorUnit" )]
		public List<SMDMonitorUnit> MonitorList = new List<SMDMonitorUnit> ();
		private bool TimeHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int Time
		{
			get { return _Time; }
			set
			{
				this._Time = value;
				this.TimeHasVal = true;
			}
		}
		public int _Time = default ( int );
		public bool TimeSpecified
		{
			get
			{
				var t = this.Time; return this.TimeHasVal;
			}
		}
		private bool LevelHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int Level
		{
			get { return _Level; }
			set
			{
				this._Level = value;
				this.LevelHasVal = true;
			}
		}
		public int _Level = default ( int );
		public bool LevelSpecified
		{
			get
			{
				var t = this.Level; return this.LevelHasVal;
			}
		}
	}
	[Message ( 1969 )]
	[ProtoContract]
	public class SMDMonitorUnit
	{
		private bool IdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int Id
		{
			get { return _Id; }
			set
			{
				this._Id = value;
				this.IdHasVal = true;
			}
		}
		public int _Id = default ( int );
		public bool IdSpecified
		{
			get
			{
				var t = this.Id; return this.IdHasVal;
			}
		}
		/// <summary>
		/// Value and DelValue are 64-bit, unlike Id, so they can hold amounts beyond the int range.
		/// </summary>
		private bool ValueHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public long Value
		{
			get { return _Value; }
			set
			{
				this._Value = value;
				this.ValueHasVal = true;
			}
		}
		public long _Value = default ( long );
		public bool ValueSpecified
		{
			get
			{
				var t = this.Value; return this.ValueHasVal;
			}
		}
		private bool DelValueHasVal;
		/// <summary>
		/// Field 3 is IsRequired = false. protobuf-net may leave it out of the output when it holds
		/// its default 0, while DelValueHasVal still records whether the setter ran.
		/// </summary>
		[ProtoMember( 3, IsRequired = false )]
		public long DelValue
		{
			get { return _DelValue; }
			set
			{
				this._DelValue = value;
				this.DelValueHasVal = true;
			}
		}
		public long _DelValue = default ( long );
		public bool DelValueSpecified
		{
			get
			{
				var t = this.DelValue; return this.DelValueHasVal;
			}
		}
	}
	/// <summary>
	/// An int Id, a long DelTime and an optional int Type, numbered 1 to 3.
	/// </summary>
	[Message ( 1970 )]
	[ProtoContract]
	public class SMDJingXiXianGouUnit
	{
		private bool IdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int Id
		{
			get { return _Id; }
			set
			{
				this._Id = value;
				this.IdHasVal = true;
			}
		}
		public int _Id = default ( int );
		public bool IdSpecified
		{
			get
			{
				var t = this.Id; return this.IdHasVal;
			}
		}
		private bool DelTimeHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public long DelTime
		{
			get { return _DelTime; }
			set
			{
				this._DelTime = value;
				this.DelTimeHasVal = true;
			}
		}
		public long _DelTime = default ( long );
		public bool DelTimeSpecified
		{
			get
			{
				var t = this.DelTime; return this.DelTimeHasVal;
			}
		}
		private bool TypeHasVal;
		/// <summary>
		/// Optional like DelValue above. If Type is absent from the received data, the setter never
		/// runs, so Type reads 0 and TypeSpecified stays false.
		/// </summary>
		[ProtoMember( 3, IsRequired = false )]
		public int Type
		{
			get { return _Type; }
			set
			{
				this._Type = value;
				this.TypeHasVal = true;
			}
		}
		public int _Type = default ( int );
		public bool TypeSpecified
		{
			get
			{
				var t = this.Type; return this.TypeHasVal;
			}
		}
	}
	/// <summary>
	/// Top of the World Cup nesting. CurMatchData and LastMatchData are single nested messages, and
	/// RankList is a repeated one.
	/// </summary>
	[Message ( 1971 )]
	[ProtoContract]
	public class SMDWorldCupData
	{
		private bool CurMatchDataHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public SMDWorldCupMatchData CurMatchData
		{
			get { return _CurMatchData; }
			set
			{
				this._CurMatchData = value;
				this.CurMatchDataHasVal = true;
			}
		}
		/// <summary>
		/// Starts null and stays null until a value is assigned or decoded. Callers reaching into
		/// its lists must check for null first.
		/// </summary>
		public SMDWorldCupMatchData _CurMatchData = default ( SMDWorldCupMatchData );
		/// <summary>
		/// Needs both a raised flag and a non-null value. Assigning a match makes it true;
		/// assigning null leaves CurMatchDataHasVal true but makes this false.
		/// </summary>
		public bool CurMatchDataSpecified
		{
			get
			{
				var t = this.CurMatchData; return this.CurMatchData != null && this.CurMatchDataHasVal;
			}
		}
		private bool LastMatchDataHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public SMDWorldCupLastMatchData LastMatchData
		{
			get { return _LastMatchData; }
			set
			{
				this._LastMatchData = value;
				this.LastMatchDataHasVal = true;
			}
		}
		public SMDWorldCupLastMatchData _LastMatchData = default ( SMDWorldCupLastMatchData );
		/// <summary>
		/// Same null rule as CurMatchDataSpecified: a null LastMatchData is reported as not
		/// specified even after it has been assigned.
		/// </summary>
		public bool LastMatchDataSpecified
		{
			get
			{
				var t = this.LastMatchData; return this.LastMatchData != null && this.LastMatchDataHasVal;
			}
		}
		[ProtoMember( 3, TypeName = "Shark.SMDWorldCupRankUnit" )]
		public List<SMDWorldCupRankUnit> RankList = new List<SMDWorldCupRankUnit> ();
	}
	/// <summary>
	/// Two independent repeated fields. Nothing in this class ties PlayerGuid to PlayerName or
	/// keeps their lengths equal, so any pairing by index depends on the code that fills them.
	/// </summary>
	[Message ( 1972 )]
	[ProtoContract]
	public class SMDTianDaoShengYuanRank
	{
		[ProtoMember( 1, TypeName = "Shark.long" )]
		public List<long> PlayerGuid = new List<long> ();
		[ProtoMember( 2, TypeName = "Shark.string" )]
		public List<string> PlayerName = new List<string> ();
	}
	/// <summary>
	/// Three lists of the same element type SMDWorldCupBetUnit at fields 2 to 4. The unit has no
	/// member of its own saying which group it belongs to, so which list holds an entry is the only
	/// thing that sets the three groups apart.
	/// </summary>
	[Message ( 1973 )]
	[ProtoContract]
	public class SMDWorldCupMatchData
	{
		private bool MatchIdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int MatchId
		{
			get { return _MatchId; }
			set
			{
				this._MatchId = value;
				this.MatchIdHasVal = true;
			}
		}
		public int _MatchId = default ( int );
		public bool MatchIdSpecified
		{
			get
			{
				var t = this.MatchId; return this.MatchIdHasVal;
			}
		}
		[ProtoMember( 2, TypeName = "Shark.SMDWorldCupBetUnit" )]
		public List<SMDWorldCupBetUnit> Team1WinList = new List<SMDWorldCupBetUnit> ();
		[ProtoMember( 3, TypeName = "Shark.SMDWorldCupBetUnit" )]
		public List<SMDWorldCupBetUnit> Team2WinList = new List<SMDWorldCupBetUnit> ();
		[ProtoMember( 4, TypeName = "Shark.SMDWorldCupBetUnit" )]
		public List<SMDWorldCupBetUnit> DrawList = new List<SMDWorldCupBetUnit> ();
	}
	/// <summary>
	/// A MatchId plus ResultData, whose elements are SMDWorldCupBetLastUnit rather than
	/// SMDWorldCupBetUnit.
	/// </summary>
	[Message ( 1974 )]
	[ProtoContract]
	public class SMDWorldCupLastMatchData
	{
		private bool MatchIdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int MatchId
		{
			get { return _MatchId; }
			set
			{
				this._MatchId = value;
				this.MatchIdHasVal = true;
			}
		}
		public int _MatchId = default ( int );
		public bool MatchIdSpecified
		{
			get
			{
				var t = this.MatchId; return this.MatchIdHasVal;
			}
		}
		[ProtoMember( 2, TypeName = "Shark.SMDWorldCupBetLastUnit" )]
		public List<SMDWorldCupBetLastUnit> ResultData = new List<SMDWorldCupBetLastUnit> ();
	}
	/// <summary>
	/// Has the same members and field numbers as SMDWorldCupBetLastUnit but is a separate type with
	/// a different Message number. Moving data between the two means copying member by member.
	/// </summary>
	[Message ( 1975 )]
	[ProtoContract]
	public class SMDWorldCupBetUnit
	{
		private bool CharGuidHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public long CharGuid
		{
			get { return _CharGuid; }
			set
			{
				this._CharGuid = value;
				this.CharGuidHasVal = true;
			}
		}
		public long _CharGuid = default ( long );
		public bool CharGuidSpecified
		{
			get
			{
				var t = this.CharGuid; return this.CharGuidHasVal;
			}
		}
		private bool WorldCupPointHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int WorldCupPoint
		{
			get { return _WorldCupPoint; }
			set
			{
				this._WorldCupPoint = value;
				this.WorldCupPointHasVal = true;
			}
		}
		public int _WorldCupPoint = default ( int );
		public bool WorldCupPointSpecified
		{
			get
			{
				var t = this.WorldCupPoint; return this.WorldCupPointHasVal;
			}
		}
	}
	/// <summary>
	/// Shape-identical to SMDWorldCupBetUnit, and used only as the element type of
	/// SMDWorldCupLastMatchData.ResultData in this file.
	/// </summary>
	[Message ( 1976 )]
	[ProtoContract]
	public class SMDWorldCupBetLastUnit
	{
		private bool CharGuidHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public long CharGuid
		{
			get { return _CharGuid; }
			set
			{
				this._CharGuid = value;
				this.CharGuidHasVal = true;
			}
		}
		public long _CharGuid = default ( long );
		public bool CharGuidSpecified
		{
			get
			{
				var t = this.CharGuid; return this.CharGuidHasVal;
			}
		}
		private bool WorldCupPointHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int WorldCupPoint
		{
			get { return _WorldCupPoint; }
			set
			{
				this._WorldCupPoint = value;
				this.WorldCupPointHasVal = true;
			}
		}
		public int _WorldCupPoint = default ( int );
		public bool WorldCupPointSpecified
		{
			get
			{
				var t = this.WorldCupPoint; return this.WorldCupPointHasVal;
			}
		}
	}
	/// <summary>
	/// Adds a CharName string to the CharGuid and point pair; CharName follows the same null rule
	/// as PlayerName.
	/// </summary>
	[Message ( 1977 )]
	[ProtoContract]
	public class SMDWorldCupRankUnit
	{
		private bool CharGuidHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public long CharGuid
		{
			get { return _CharGuid; }
			set
			{
				this._CharGuid = value;
				this.CharGuidHasVal = true;
			}
		}
		public long _CharGuid = default ( long );
		public bool CharGuidSpecified
		{
			get
			{
				var t = this.CharGuid; return this.CharGuidHasVal;
			}
		}
		private bool CharNameHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public string CharName
		{
			get { return _CharName; }
			set
			{
				this._CharName = value;
				this.CharNameHasVal = true;
			}
		}
		public string _CharName = default ( string );
		/// <summary>
		/// False when CharName is null, even if it was assigned, because of the added null check.
		/// </summary>
		public bool CharNameSpecified
		{
			get
			{
				var t = this.CharName; return this.CharName != null && this.CharNameHasVal;
			}
		}
		private bool WorldCupPointHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int WorldCupPoint
		{
			get { return _WorldCupPoint; }
			set
			{
				this._WorldCupPoint = value;
				this.WorldCupPointHasVal = true;
			}
		}
		public int _WorldCupPoint = default ( int );
		public bool WorldCupPointSpecified
		{
			get
			{
				var t = this.WorldCupPoint; return this.WorldCupPointHasVal;
			}
		}
	}
	/// <summary>
	/// CurMatch at field 2 is a nested SMDWorldCupBetUserUnit, and ShopList at field 4 is a
	/// repeated SMDWorldCupShopUnit. The other three members are flagged ints.
	/// </summary>
	[Message ( 1978 )]
	[ProtoContract]
	public class SMDWorldCupUserData
	{
		private bool WorldCupPointHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int WorldCupPoint
		{
			get { return _WorldCupPoint; }
			set
			{
				this._WorldCupPoint = value;
				this.WorldCupPointHasVal = true;
			}
		}
		public int _WorldCupPoint = default ( int );
		public bool WorldCupPointSpecified
		{
			get
			{
				var t = this.WorldCupPoint; return this.WorldCupPointHasVal;
			}
		}
		private bool CurMatchHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public SMDWorldCupBetUserUnit CurMatch
		{
			get { return _CurMatch; }
			set
			{
				this._CurMatch = value;
				this.CurMatchHasVal = true;
			}
		}
		/// <summary>
		/// Null until assigned or decoded. CurMatchSpecified then stays false even though the
		/// member is marked required.
		/// </summary>
		public SMDWorldCupBetUserUnit _CurMatch = default ( SMDWorldCupBetUserUnit );
		public bool CurMatchSpecified
		{
			get
			{
				var t = this.CurMatch; return this.CurMatch != null && this.CurMatchHasVal;
			}
		}
		private bool CheckTimeHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int CheckTime
		{
			get { return _CheckTime; }
			set
			{
				this._CheckTime = value;
				this.CheckTimeHasVal = true;
			}
		}
		public int _CheckTime = default ( int );
		public bool CheckTimeSpecified
		{
			get
			{
				var t = this.CheckTime; return this.CheckTimeHasVal;
			}
		}
		/// <summary>
		/// Starts empty. Nothing here keeps ShopId values unique across entries, so two entries can
		/// share a ShopId with different BuyCount values.
		/// </summary>
		[ProtoMember( 4, TypeName = "Shark.SMDWorldCupShopUnit" )]
		public List<SMDWorldCupShopUnit> ShopList = new List<SMDWorldCupShopUnit> ();
		private bool GetWorldCupPointHasVal;
		/// <summary>
		/// GetWorldCupPoint is a property, not a method; its getter only returns the stored int.
		/// </summary>
		[ProtoMember( 5, IsRequired = true )]
		public int GetWorldCupPoint
		{
			get { return _GetWorldCupPoint; }
			set
			{
				this._GetWorldCupPoint = value;
				this.GetWorldCupPointHasVal = true;
			}
		}
		public int _GetWorldCupPoint = default ( int );
		public bool GetWorldCupPointSpecified
		{
			get
			{
				var t = this.GetWorldCupPoint; return this.GetWorldCupPointHasVal;
			}
		}
	}
	/// <summary>
	/// A MatchId and three int amounts, named after the same three outcomes as the Team1WinList,
	/// Team2WinList and DrawList of SMDWorldCupMatchData. This class does not link them to those
	/// lists.
	/// </summary>
	[Message ( 1979 )]
	[ProtoContract]
	public class SMDWorldCupBetUserUnit
	{
		private bool MatchIdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int MatchId
		{
			get { return _MatchId; }
			set
			{
				this._MatchId = value;
				this.MatchIdHasVal = true;
			}
		}
		public int _MatchId = default ( int );
		public bool MatchIdSpecified
		{
			get
			{
				var t = this.MatchId; return this.MatchIdHasVal;
			}
		}
		private bool Team1WinWorldCupPointHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int Team1WinWorldCupPoint
		{
			get { return _Team1WinWorldCupPoint; }
			set
			{
				this._Team1WinWorldCupPoint = value;
				this.Team1WinWorldCupPointHasVal = true;
			}
		}
		public int _Team1WinWorldCupPoint = default ( int );
		public bool Team1WinWorldCupPointSpecified
		{
			get
			{
				var t = this.Team1WinWorldCupPoint; return this.Team1WinWorldCupPointHasVal;
			}
		}
		private bool Team2WinWorldCupPointHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int Team2WinWorldCupPoint
		{
			get { return _Team2WinWorldCupPoint; }
			set
			{
				this._Team2WinWorldCupPoint = value;
				this.Team2WinWorldCupPointHasVal = true;
			}
		}
		public int _Team2WinWorldCupPoint = default ( int );
		public bool Team2WinWorldCupPointSpecified
		{
			get
			{
				var t = this.Team2WinWorldCupPoint; return this.Team2WinWorldCupPointHasVal;
			}
		}
		private bool DrawWinWorldCupPointHasVal;
		[ProtoMember( 4, IsRequired = true )]
		public int DrawWinWorldCupPoint
		{
			get { return _DrawWinWorldCupPoint; }
			set
			{
				this._DrawWinWorldCupPoint = value;
				this.DrawWinWorldCupPointHasVal = true;
			}
		}
		public int _DrawWinWorldCupPoint = default ( int );
		public bool DrawWinWorldCupPointSpecified
		{
			get
			{
				var t = this.DrawWinWorldCupPoint; return this.DrawWinWorldCupPointHasVal;
			}
		}
	}
	/// <summary>
	/// A ShopId and BuyCount pair under fields 1 and 2, used as the element type of
	/// SMDWorldCupUserData.ShopList.
	/// </summary>
	[Message ( 1980 )]
	[ProtoContract]
	public class SMDWorldCupShopUnit
	{
		private bool ShopIdHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int ShopId
		{
			get { return _ShopId; }
			set
			{
				this._ShopId = value;
				this.ShopIdHasVal = true;
			}
		}
		public int _ShopId = default ( int );
		public bool ShopIdSpecified
		{
			get
			{
				var t = this.ShopId; return this.ShopIdHasVal;
			}
		}
		private bool BuyCountHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int BuyCount
		{
			get { return _BuyCount; }
			set
			{
				this._BuyCount = value;
				this.BuyCountHasVal = true;
			}
		}
		public int _BuyCount = default ( int );
		public bool BuyCountSpecified
		{
			get
			{
				var t = this.BuyCount; return this.BuyCountHasVal;
			}
		}
	}
	/// <summary>
	/// A repeated SMDEquipFuLingUnit at field 1, then two int levels and two long point totals. The
	/// point members are long and so can hold values beyond the int range used by the levels.
	/// </summary>
	[Message ( 1981 )]
	[ProtoContract]
	public class SMDEquipFuLingData
	{
		[ProtoMember( 1, TypeName = "Shark.SMDEquipFuLingUnit" )]
		public List<SMDEquipFuLingUnit> UnitList = new List<SMDEquipFuLingUnit> ();
		private bool HuLingGongLevelHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int HuLingGongLevel
		{
			get { return _HuLingGongLevel; }
			set
			{
				this._HuLingGongLevel = value;
				this.HuLingGongLevelHasVal = true;
			}
		}
		public int _HuLingGongLevel = default ( int );
		public bool HuLingGongLevelSpecified
		{
			get
			{
				var t = this.HuLingGongLevel; return this.HuLingGongLevelHasVal;
			}
		}
		private bool HuLingYuLevelHasVal;
		[ProtoMember( 3, IsRequired = true )]
		public int HuLingYuLevel
		{
			get { return _HuLingYuLevel; }
			set
			{
				this._HuLingYuLevel = value;
				this.HuLingYuLevelHasVal = true;
			}
		}
		public int _HuLingYuLevel = default ( int );
		public bool HuLingYuLevelSpecified
		{
			get
			{
				var t = this.HuLingYuLevel; return this.HuLingYuLevelHasVal;
			}
		}
		/// <summary>
		/// Reads 0 when never set, the same value as a total explicitly set to 0;
		/// LingGongPointSpecified separates the two cases.
		/// </summary>
		private bool LingGongPointHasVal;
		[ProtoMember( 4, IsRequired = true )]
		public long LingGongPoint
		{
			get { return _LingGongPoint; }
			set
			{
				this._LingGongPoint = value;
				this.LingGongPointHasVal = true;
			}
		}
		public long _LingGongPoint = default ( long );
		public bool LingGongPointSpecified
		{
			get
			{
				var t = this.LingGongPoint; return this.LingGongPointHasVal;
			}
		}
		private bool LingYuPointHasVal;
		[ProtoMember( 5, IsRequired = true )]
		public long LingYuPoint
		{
			get { return _LingYuPoint; }
			set
			{
				this._LingYuPoint = value;
				this.LingYuPointHasVal = true;
			}
		}
		public long _LingYuPoint = default ( long );
		public bool LingYuPointSpecified
		{
			get
			{
				var t = this.LingYuPoint; return this.LingYuPointHasVal;
			}
		}
	}
	/// <summary>
	/// Element type of SMDEquipFuLingData.UnitList. Nothing here prevents two units in that list
	/// from sharing the same Component value.
	/// </summary>
	[Message ( 1982 )]
	[ProtoContract]
	public class SMDEquipFuLingUnit
	{
		private bool ComponentHasVal;
		[ProtoMember( 1, IsRequired = true )]
		public int Component
		{
			get { return _Component; }
			set
			{
				this._Component = value;
				this.ComponentHasVal = true;
			}
		}
		public int _Component = default ( int );
		public bool ComponentSpecified
		{
			get
			{
				var t = this.Component; return this.ComponentHasVal;
			}
		}
		private bool LevelHasVal;
		[ProtoMember( 2, IsRequired = true )]
		public int Level
		{
			get { return _Level; }
			set
			{
				this._Level = value;
				this.LevelHasVal = true;
			}
		}
		public int _Level = default ( int );
		public bool LevelSpecified
		{
			get
			{
				var t = this.Level; return this.LevelHasVal;
			}
		}
	}
}
