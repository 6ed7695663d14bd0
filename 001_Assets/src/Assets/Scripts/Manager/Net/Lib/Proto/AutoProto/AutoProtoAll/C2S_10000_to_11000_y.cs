/*
 * Declares a run of protobuf-net message classes, each tagged with a ushort message id from 1673
 * to 1701 so that an id and a class can be matched when a packet is encoded or decoded. Every
 * scalar or single-object member has the same shape: a public backing field, a private HasVal
 * flag, a property carrying the ProtoMember tag whose setter raises the flag, and a read-only
 * Specified property that reports it. Repeated members are List fields that start empty and have
 * no flag. The classes only carry data and hold no state shared between instances.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Shark
{
	/// <summary>
	/// Message id 1673 binds this class to its packet type, so it must not change or be reused by
	/// another class.
	/// </summary>
	[global::MessageAttribute((ushort)1673)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYuData_Ret
	{
		/// <summary>
		/// Starts false and only the GroupID setter turns it on. Nothing here resets it, so once
		/// set the member stays marked as present for the life of the object.
		/// </summary>
		private bool  GroupIDHasVal ;
		/// <summary>
		/// Public backing field. Assigning it directly stores the value but skips the flag, so
		/// GroupIDSpecified stays false. Use the property when a member must count as set.
		/// </summary>
		public int  _GroupID = default(int);
		/// <summary>
		/// Tag 1 is the key this value is written under on the wire. Renumbering a tag breaks
		/// decoding against a peer built with the old number. With IsRequired true, protobuf-net
		/// writes the value even when it equals the default 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int GroupID
		{
			get { return _GroupID; }
			set { _GroupID = value; GroupIDHasVal = true;}
		}
		/// <summary>
		/// An int is never null, so the null test is always true and the result is just the flag.
		/// For example, a new object reports false, and after GroupID = 0 it reports true, even
		/// though the stored value is still 0.
		/// </summary>
		public bool GroupIDSpecified { get { return GroupID != null && GroupIDHasVal; } }
		
		private bool  MenPiaoHasVal ;
		public int  _MenPiao = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MenPiao
		{
			get { return _MenPiao; }
			set { _MenPiao = value; MenPiaoHasVal = true;}
		}
		public bool MenPiaoSpecified { get { return MenPiao != null && MenPiaoHasVal; } }
		
		private bool  MenPiaoRateHasVal ;
		public int  _MenPiaoRate = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int MenPiaoRate
		{
			get { return _MenPiaoRate; }
			set { _MenPiaoRate = value; MenPiaoRateHasVal = true;}
		}
		public bool MenPiaoRateSpecified { get { return MenPiaoRate != null && MenPiaoRateHasVal; } }
		
		private bool  UserScoreHasVal ;
		public int  _UserScore = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int UserScore
		{
			get { return _UserScore; }
			set { _UserScore = value; UserScoreHasVal = true;}
		}
		public bool UserScoreSpecified { get { return UserScore != null && UserScoreHasVal; } }
		
		private bool  JingSuProgressHasVal ;
		/// <summary>
		/// Reference-typed member, so unlike the int members the null test in
		/// JingSuProgressSpecified matters.
		/// </summary>
		public string  _JingSuProgress = default(string);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string JingSuProgress
		{
			get { return _JingSuProgress; }
			set { _JingSuProgress = value;JingSuProgressHasVal = true; }
		}
		/// <summary>
		/// Assigning null raises the flag but still yields false here, because the null test fails.
		/// Only a non-null string that went through the setter counts as specified.
		/// </summary>
		public bool JingSuProgressSpecified { get { return JingSuProgress != null && JingSuProgressHasVal; } }
		
		private bool  JingSuRankHasVal ;
		public int  _JingSuRank = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int JingSuRank
		{
			get { return _JingSuRank; }
			set { _JingSuRank = value; JingSuRankHasVal = true;}
		}
		public bool JingSuRankSpecified { get { return JingSuRank != null && JingSuRankHasVal; } }
		
		private bool  AllMapProgressHasVal ;
		public int  _AllMapProgress = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public int AllMapProgress
		{
			get { return _AllMapProgress; }
			set { _AllMapProgress = value; AllMapProgressHasVal = true;}
		}
		public bool AllMapProgressSpecified { get { return AllMapProgress != null && AllMapProgressHasVal; } }
		
		private bool  AllMapRankHasVal ;
		public int  _AllMapRank = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int AllMapRank
		{
			get { return _AllMapRank; }
			set { _AllMapRank = value; AllMapRankHasVal = true;}
		}
		public bool AllMapRankSpecified { get { return AllMapRank != null && AllMapRankHasVal; } }
		
		/// <summary>
		/// This flag belongs to the JiJieInfo property at tag 10 below, not to the StarData list
		/// that follows it.
		/// </summary>
		private bool  JiJieInfoHasVal ;
		/// <summary>
		/// Repeated member at tag 9, created empty so readers can iterate it without a null check.
		/// Lists have no flag or Specified property, so an empty list and a list that was never
		/// sent look the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, TypeName = "Shark.SMDStarCraftStarUnit")]
		public List<SMDStarCraftStarUnit> StarData = new List<SMDStarCraftStarUnit>();
		
		public SMDStarCraftJiJieInfo  _JiJieInfo = default(SMDStarCraftJiJieInfo);
		/// <summary>
		/// IsRequired false, unlike most members here, so this object may be left out of the
		/// message. Readers should test JiJieInfoSpecified before using it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public SMDStarCraftJiJieInfo  JiJieInfo
		{
			get { return _JiJieInfo; }
			set { _JiJieInfo = value; JiJieInfoHasVal = true;}
		}
		public bool JiJieInfoSpecified { get { return JiJieInfo != null && JiJieInfoHasVal; } }
		
		/// <summary>
		/// Mission entries at tag 11, with the same empty-by-default behaviour as StarData.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, TypeName = "Shark.SMDStarCraftMissionData")]
		public List<SMDStarCraftMissionData> MissionList = new List<SMDStarCraftMissionData>();
		
		private bool  RewardInfoHasVal ;
		public SMDStarCraftUserReward  _RewardInfo = default(SMDStarCraftUserReward);
		/// <summary>
		/// A required reference member. RewardInfoSpecified still reports false while it holds
		/// null, so a reader cannot rely on it being filled.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public SMDStarCraftUserReward  RewardInfo
		{
			get { return _RewardInfo; }
			set { _RewardInfo = value; RewardInfoHasVal = true;}
		}
		public bool RewardInfoSpecified { get { return RewardInfo != null && RewardInfoHasVal; } }
		
	}
	/// <summary>
	/// Single-member request, id 1674, carrying only the StarID it asks about.
	/// </summary>
	[global::MessageAttribute((ushort)1674)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYuStarInfo_Ask
	{
		private bool  StarIDHasVal ;
		public int  _StarID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int StarID
		{
			get { return _StarID; }
			set { _StarID = value; StarIDHasVal = true;}
		}
		/// <summary>
		/// For example, after new CG_XingYuStarInfo_Ask() this reports false. After StarID = 5 it
		/// reports true, and it stays true whatever value is assigned later.
		/// </summary>
		public bool StarIDSpecified { get { return StarID != null && StarIDHasVal; } }
		
	}
	/// <summary>
	/// Reply at id 1675, holding one star unit object under tag 1.
	/// </summary>
	[global::MessageAttribute((ushort)1675)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYuStarInfo_Ret
	{
		private bool  StarUnitHasVal ;
		public SMDStarCraftStarUnit  _StarUnit = default(SMDStarCraftStarUnit);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDStarCraftStarUnit StarUnit
		{
			get { return _StarUnit; }
			set { _StarUnit = value; StarUnitHasVal = true;}
		}
		public bool StarUnitSpecified { get { return StarUnit != null && StarUnitHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1676 that selects a rank list by an int type value.
	/// </summary>
	[global::MessageAttribute((ushort)1676)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYuRank_Ask
	{
		private bool  XingYuRankTypeHasVal ;
		public int  _XingYuRankType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int XingYuRankType
		{
			get { return _XingYuRankType; }
			set { _XingYuRankType = value; XingYuRankTypeHasVal = true;}
		}
		public bool XingYuRankTypeSpecified { get { return XingYuRankType != null && XingYuRankTypeHasVal; } }
		
	}
	/// <summary>
	/// Reply at id 1677. It repeats the requested rank type at tag 1, so a handler can tell which
	/// list the entries belong to.
	/// </summary>
	[global::MessageAttribute((ushort)1677)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYuRank_Ret
	{
		private bool  XingYuRankTypeHasVal ;
		public int  _XingYuRankType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int XingYuRankType
		{
			get { return _XingYuRankType; }
			set { _XingYuRankType = value; XingYuRankTypeHasVal = true;}
		}
		public bool XingYuRankTypeSpecified { get { return XingYuRankType != null && XingYuRankTypeHasVal; } }
		
		/// <summary>
		/// Server-level entries at tag 2 and user-level entries at tag 3 are separate lists.
		/// Nothing in this class links their lengths or orders.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDStarCraftServerRankUnit")]
		public List<SMDStarCraftServerRankUnit> ServerRankData = new List<SMDStarCraftServerRankUnit>();
		
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDStarCraftUserRankUnit")]
		public List<SMDStarCraftUserRankUnit> UserRankData = new List<SMDStarCraftUserRankUnit>();
		
		private bool  MyServerRankDataHasVal ;
		public SMDStarCraftServerRankUnit  _MyServerRankData = default(SMDStarCraftServerRankUnit);
		/// <summary>
		/// Optional entry for the receiver's own server. It may stay null, so check
		/// MyServerRankDataSpecified or test for null before reading.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public SMDStarCraftServerRankUnit  MyServerRankData
		{
			get { return _MyServerRankData; }
			set { _MyServerRankData = value; MyServerRankDataHasVal = true;}
		}
		public bool MyServerRankDataSpecified { get { return MyServerRankData != null && MyServerRankDataHasVal; } }
		
		private bool  MyUserRankDataHasVal ;
		public SMDStarCraftUserRankUnit  _MyUserRankData = default(SMDStarCraftUserRankUnit);
		/// <summary>
		/// Optional entry for the receiver's own user, handled the same way as MyServerRankData.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public SMDStarCraftUserRankUnit  MyUserRankData
		{
			get { return _MyUserRankData; }
			set { _MyUserRankData = value; MyUserRankDataHasVal = true;}
		}
		public bool MyUserRankDataSpecified { get { return MyUserRankData != null && MyUserRankDataHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1678 naming a star by StarID, the same shape as the request at id 1674 but
	/// under its own message id.
	/// </summary>
	[global::MessageAttribute((ushort)1678)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYuJiJie_Ask
	{
		private bool  StarIDHasVal ;
		public int  _StarID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int StarID
		{
			get { return _StarID; }
			set { _StarID = value; StarIDHasVal = true;}
		}
		public bool StarIDSpecified { get { return StarID != null && StarIDHasVal; } }
		
	}
	/// <summary>
	/// Reply at id 1679. Its only member is optional, so the message can arrive with no JiJieInfo
	/// at all.
	/// </summary>
	[global::MessageAttribute((ushort)1679)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYuJiJie_Ret
	{
		private bool  JiJieInfoHasVal ;
		public SMDStarCraftJiJieInfo  _JiJieInfo = default(SMDStarCraftJiJieInfo);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
		public SMDStarCraftJiJieInfo  JiJieInfo
		{
			get { return _JiJieInfo; }
			set { _JiJieInfo = value; JiJieInfoHasVal = true;}
		}
		public bool JiJieInfoSpecified { get { return JiJieInfo != null && JiJieInfoHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1680 that carries a reward type and an Id, both required.
	/// </summary>
	[global::MessageAttribute((ushort)1680)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYuReward_Ask
	{
		private bool  RewardTypeHasVal ;
		public int  _RewardType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RewardType
		{
			get { return _RewardType; }
			set { _RewardType = value; RewardTypeHasVal = true;}
		}
		public bool RewardTypeSpecified { get { return RewardType != null && RewardTypeHasVal; } }
		
		private bool  IdHasVal ;
		public int  _Id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true;}
		}
		public bool IdSpecified { get { return Id != null && IdHasVal; } }
		
	}
	/// <summary>
	/// Reply at id 1681. It echoes RewardType, but here Id is optional, so IdSpecified can be false
	/// on a reply to a request that had one.
	/// </summary>
	[global::MessageAttribute((ushort)1681)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_XingYuReward_Ret
	{
		private bool  RewardTypeHasVal ;
		public int  _RewardType = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int RewardType
		{
			get { return _RewardType; }
			set { _RewardType = value; RewardTypeHasVal = true;}
		}
		public bool RewardTypeSpecified { get { return RewardType != null && RewardTypeHasVal; } }
		
		private bool  IdHasVal ;
		public int  _Id = default(int);
		/// <summary>
		/// IsRequired false lets protobuf-net omit Id when it holds the default 0, so a reader sees
		/// 0 both for a sent zero and for a missing value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true;}
		}
		public bool IdSpecified { get { return Id != null && IdHasVal; } }
		
		/// <summary>
		/// Items at tag 3 and ItemNums at tag 4 are independent lists. No code here keeps their
		/// counts equal, so a reader pairing them by index must check both lengths.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
		public List<int> Items = new List<int>();
		
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
		public List<int> ItemNums = new List<int>();
		
		/// <summary>
		/// CopyItems and CopyItemNums at tags 5 and 6 follow the same rule as Items and ItemNums.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
		public List<int> CopyItems = new List<int>();
		
		[global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
		public List<int> CopyItemNums = new List<int>();
		
	}
	/// <summary>
	/// Update message at id 1682. It shares member names with GC_XingYuData_Ret, but some tags
	/// differ (RewardInfo is tag 6 here and tag 12 there), so one class cannot decode the other's
	/// bytes.
	/// </summary>
	[global::MessageAttribute((ushort)1682)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_UpdateXingYuData_Ret
	{
		private bool  SeasonStartDateHasVal ;
		/// <summary>
		/// The only long member in this group. Its default is 0, and SeasonStartDateSpecified
		/// reports the flag alone.
		/// </summary>
		public long  _SeasonStartDate = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public long SeasonStartDate
		{
			get { return _SeasonStartDate; }
			set { _SeasonStartDate = value; SeasonStartDateHasVal = true;}
		}
		public bool SeasonStartDateSpecified { get { return SeasonStartDate != null && SeasonStartDateHasVal; } }
		
		private bool  MenPiaoHasVal ;
		public int  _MenPiao = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int MenPiao
		{
			get { return _MenPiao; }
			set { _MenPiao = value; MenPiaoHasVal = true;}
		}
		public bool MenPiaoSpecified { get { return MenPiao != null && MenPiaoHasVal; } }
		
		private bool  MenPiaoRateHasVal ;
		public int  _MenPiaoRate = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int MenPiaoRate
		{
			get { return _MenPiaoRate; }
			set { _MenPiaoRate = value; MenPiaoRateHasVal = true;}
		}
		public bool MenPiaoRateSpecified { get { return MenPiaoRate != null && MenPiaoRateHasVal; } }
		
		private bool  UserScoreHasVal ;
		public int  _UserScore = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public int UserScore
		{
			get { return _UserScore; }
			set { _UserScore = value; UserScoreHasVal = true;}
		}
		public bool UserScoreSpecified { get { return UserScore != null && UserScoreHasVal; } }
		
		/// <summary>
		/// LeftScore at tag 5 has no counterpart in GC_XingYuData_Ret.
		/// </summary>
		private bool  LeftScoreHasVal ;
		public int  _LeftScore = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public int LeftScore
		{
			get { return _LeftScore; }
			set { _LeftScore = value; LeftScoreHasVal = true;}
		}
		public bool LeftScoreSpecified { get { return LeftScore != null && LeftScoreHasVal; } }
		
		private bool  RewardInfoHasVal ;
		public SMDStarCraftUserReward  _RewardInfo = default(SMDStarCraftUserReward);
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public SMDStarCraftUserReward  RewardInfo
		{
			get { return _RewardInfo; }
			set { _RewardInfo = value; RewardInfoHasVal = true;}
		}
		public bool RewardInfoSpecified { get { return RewardInfo != null && RewardInfoHasVal; } }
		
		/// <summary>
		/// Mission entries at tag 7, not tag 11 as in GC_XingYuData_Ret.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, TypeName = "Shark.SMDStarCraftMissionData")]
		public List<SMDStarCraftMissionData> MissionList = new List<SMDStarCraftMissionData>();
		
	}
	/// <summary>
	/// Request at id 1683 with a required StarID and an optional SceneId.
	/// </summary>
	[global::MessageAttribute((ushort)1683)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_XingYuEnterCopy_Ask
	{
		private bool  StarIDHasVal ;
		public int  _StarID = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int StarID
		{
			get { return _StarID; }
			set { _StarID = value; StarIDHasVal = true;}
		}
		public bool StarIDSpecified { get { return StarID != null && StarIDHasVal; } }
		
		private bool  SceneIdHasVal ;
		public int  _SceneId = default(int);
		/// <summary>
		/// Optional member. When it is not set, SceneId reads 0 and SceneIdSpecified is false,
		/// which is how a handler tells the two cases apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int SceneId
		{
			get { return _SceneId; }
			set { _SceneId = value; SceneIdHasVal = true;}
		}
		public bool SceneIdSpecified { get { return SceneId != null && SceneIdHasVal; } }
		
	}
	/// <summary>
	/// Message at id 1684 carrying a required server rank unit and an optional user rank unit. It
	/// reuses the rank unit types from GC_XingYuRank_Ret.
	/// </summary>
	[global::MessageAttribute((ushort)1684)]
	[global::ProtoBuf.ProtoContract()]
	public class SS_RefreshXingYuData
	{
		private bool  ServerDataHasVal ;
		public SMDStarCraftServerRankUnit  _ServerData = default(SMDStarCraftServerRankUnit);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDStarCraftServerRankUnit ServerData
		{
			get { return _ServerData; }
			set { _ServerData = value; ServerDataHasVal = true;}
		}
		public bool ServerDataSpecified { get { return ServerData != null && ServerDataHasVal; } }
		
		private bool  UserDataHasVal ;
		public SMDStarCraftUserRankUnit  _UserData = default(SMDStarCraftUserRankUnit);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public SMDStarCraftUserRankUnit UserData
		{
			get { return _UserData; }
			set { _UserData = value; UserDataHasVal = true;}
		}
		public bool UserDataSpecified { get { return UserData != null && UserDataHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1685 with one required int.
	/// </summary>
	[global::MessageAttribute((ushort)1685)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ZhanLingLibaoBuyTest_Ask
	{
		private bool  IdDataHasVal ;
		public int  _IdData = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int IdData
		{
			get { return _IdData; }
			set { _IdData = value; IdDataHasVal = true;}
		}
		public bool IdDataSpecified { get { return IdData != null && IdDataHasVal; } }
		
	}
	/// <summary>
	/// Same shape as the class at id 1685. Only the message id, 1686, tells the two requests apart.
	/// </summary>
	[global::MessageAttribute((ushort)1686)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChengZhangLibaoBuyTest_Ask
	{
		private bool  IdDataHasVal ;
		public int  _IdData = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int IdData
		{
			get { return _IdData; }
			set { _IdData = value; IdDataHasVal = true;}
		}
		public bool IdDataSpecified { get { return IdData != null && IdDataHasVal; } }
		
	}
	
	/// <summary>
	/// Sync message at id 1687 for one GroupPointId. It carries a separate Count and three lists.
	/// </summary>
	[global::MessageAttribute((ushort)1687)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncAllGroupPointObjPos
	{
		private bool  GroupPointIdHasVal ;
		public int  _GroupPointId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int GroupPointId
		{
			get { return _GroupPointId; }
			set { _GroupPointId = value; GroupPointIdHasVal = true;}
		}
		public bool GroupPointIdSpecified { get { return GroupPointId != null && GroupPointIdHasVal; } }
		
		private bool  CountHasVal ;
		public int  _Count = default(int);
		/// <summary>
		/// Count is an independent required int. Nothing here ties it to the lengths of ObjIdList,
		/// ObjXPosList or ObjZPosList, so a reader should bound loops by the actual list sizes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Count
		{
			get { return _Count; }
			set { _Count = value; CountHasVal = true;}
		}
		public bool CountSpecified { get { return Count != null && CountHasVal; } }
		
		[global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
		public List<int> ObjIdList = new List<int>();
		
		/// <summary>
		/// Only X and Z coordinates are sent, as float lists at tags 4 and 5, and they are meant to
		/// be read alongside ObjIdList at tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, TypeName = "Shark.float")]
		public List<float> ObjXPosList = new List<float>();
		
		[global::ProtoBuf.ProtoMember(5, TypeName = "Shark.float")]
		public List<float> ObjZPosList = new List<float>();
		
	}
	/// <summary>
	/// Request at id 1688 naming a group point by id, with no other data.
	/// </summary>
	[global::MessageAttribute((ushort)1688)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetAllGroupPointObjPos
	{
		private bool  GroupPointIdHasVal ;
		public int  _GroupPointId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int GroupPointId
		{
			get { return _GroupPointId; }
			set { _GroupPointId = value; GroupPointIdHasVal = true;}
		}
		public bool GroupPointIdSpecified { get { return GroupPointId != null && GroupPointIdHasVal; } }
		
	}
	/// <summary>
	/// Message at id 1689 with two required ints: an object id and a group point id.
	/// </summary>
	[global::MessageAttribute((ushort)1689)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SkillOnGroupPointFinish
	{
		private bool  ObjIdHasVal ;
		public int  _ObjId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get { return _ObjId; }
			set { _ObjId = value; ObjIdHasVal = true;}
		}
		public bool ObjIdSpecified { get { return ObjId != null && ObjIdHasVal; } }
		
		private bool  GroupPointIdHasVal ;
		public int  _GroupPointId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int GroupPointId
		{
			get { return _GroupPointId; }
			set { _GroupPointId = value; GroupPointIdHasVal = true;}
		}
		public bool GroupPointIdSpecified { get { return GroupPointId != null && GroupPointIdHasVal; } }
		
	}
	/// <summary>
	/// A message with no members, at id 1690. protobuf-net writes an empty body for it, so the
	/// message id alone carries the request.
	/// </summary>
	[global::MessageAttribute((ushort)1690)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ShenMoJiangYuBuyKillBossTire_Ask
	{
	}
	/// <summary>
	/// Reply at id 1691 with one required bool.
	/// </summary>
	[global::MessageAttribute((ushort)1691)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ShenMoJiangYuBuyKillBossTire_Ret
	{
		/// <summary>
		/// IsSuccess defaults to false. IsSuccessSpecified separates an explicit false from a value
		/// that was never set.
		/// </summary>
		private bool  IsSuccessHasVal ;
		public bool  _IsSuccess = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public bool IsSuccess
		{
			get { return _IsSuccess; }
			set { _IsSuccess = value; IsSuccessHasVal = true;}
		}
		public bool IsSuccessSpecified { get { return IsSuccess != null && IsSuccessHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1692 carrying a Type and a Param, both required.
	/// </summary>
	[global::MessageAttribute((ushort)1692)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_TianJiBaoGe_Ask
	{
		private bool  TypeHasVal ;
		public int  _Type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true;}
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		
		private bool  ParamHasVal ;
		public int  _Param = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Param
		{
			get { return _Param; }
			set { _Param = value; ParamHasVal = true;}
		}
		public bool ParamSpecified { get { return Param != null && ParamHasVal; } }
		
	}
	/// <summary>
	/// Reply at id 1693. It echoes Type and Param, and adds a Result int and a data object, all
	/// required, plus an optional WinPrize flag.
	/// </summary>
	[global::MessageAttribute((ushort)1693)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_TianJiBaoGe_Ret
	{
		private bool  TypeHasVal ;
		public int  _Type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true;}
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		
		private bool  ParamHasVal ;
		public int  _Param = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int Param
		{
			get { return _Param; }
			set { _Param = value; ParamHasVal = true;}
		}
		public bool ParamSpecified { get { return Param != null && ParamHasVal; } }
		
		private bool  ResultHasVal ;
		public int  _Result = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public int Result
		{
			get { return _Result; }
			set { _Result = value; ResultHasVal = true;}
		}
		public bool ResultSpecified { get { return Result != null && ResultHasVal; } }
		
		private bool  TianJiBaoGeDataHasVal ;
		/// <summary>
		/// A required object. As with the other reference members, TianJiBaoGeDataSpecified is
		/// false while it is null, even after a null was assigned.
		/// </summary>
		public SMDTianJiBaoGeData  _TianJiBaoGeData = default(SMDTianJiBaoGeData);
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public SMDTianJiBaoGeData TianJiBaoGeData
		{
			get { return _TianJiBaoGeData; }
			set { _TianJiBaoGeData = value; TianJiBaoGeDataHasVal = true;}
		}
		public bool TianJiBaoGeDataSpecified { get { return TianJiBaoGeData != null && TianJiBaoGeDataHasVal; } }
		
		/// <summary>
		/// Optional bool. Its value reads false both when it was sent as false and when it was
		/// never set, so only WinPrizeSpecified tells the two apart.
		/// </summary>
		private bool  WinPrizeHasVal ;
		public bool  _WinPrize = default(bool);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public bool WinPrize
		{
			get { return _WinPrize; }
			set { _WinPrize = value; WinPrizeHasVal = true;}
		}
		public bool WinPrizeSpecified { get { return WinPrize != null && WinPrizeHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1694 with a required Type and an optional Id.
	/// </summary>
	[global::MessageAttribute((ushort)1694)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_ChangeJob8ComprehendUp_Ask
	{
		private bool  TypeHasVal ;
		public int  _Type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true;}
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		
		private bool  IdHasVal ;
		public int  _Id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true;}
		}
		public bool IdSpecified { get { return Id != null && IdHasVal; } }
		
	}
	/// <summary>
	/// Reply at id 1695. It echoes Type and returns a list of ints at tag 2.
	/// </summary>
	[global::MessageAttribute((ushort)1695)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ChangeJob8ComprehendUp_Ret
	{
		private bool  TypeHasVal ;
		public int  _Type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true;}
		}
		public bool TypeSpecified { get { return Type != null && TypeHasVal; } }
		
		/// <summary>
		/// Starts empty, so a reply that carries no entries leaves an empty list rather than null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
		public List<int> ComprehendList = new List<int>();
		
	}
	/// <summary>
	/// Request at id 1696 carrying a single MissionId.
	/// </summary>
	[global::MessageAttribute((ushort)1696)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_GetChangeJob8MissionRewared_Ask
	{
		private bool  MissionIdHasVal ;
		public int  _MissionId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int MissionId
		{
			get { return _MissionId; }
			set { _MissionId = value; MissionIdHasVal = true;}
		}
		public bool MissionIdSpecified { get { return MissionId != null && MissionIdHasVal; } }
		
	}
	/// <summary>
	/// Message at id 1697 whose only content is a list of mission data objects. There is no flag,
	/// so an empty list is the only sign that no entries were sent.
	/// </summary>
	[global::MessageAttribute((ushort)1697)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_ChangeJob8MissionList_Ret
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDChangeJobEightMissionData")]
		public List<SMDChangeJobEightMissionData> ChangeJobMissionList = new List<SMDChangeJobEightMissionData>();
		
	}
	/// <summary>
	/// Message at id 1698 with two int lists at tags 1 and 2.
	/// </summary>
	[global::MessageAttribute((ushort)1698)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncChangeJob8Data_Ret
	{
		[global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
		public List<int> BossIdList = new List<int>();
		
		/// <summary>
		/// BossStateList is separate from BossIdList. No code here keeps them the same length, so
		/// index pairing needs a bounds check on both lists.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
		public List<int> BossStateList = new List<int>();
		
	}
	/// <summary>
	/// Message at id 1699 carrying one required boss id.
	/// </summary>
	[global::MessageAttribute((ushort)1699)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_BossAutoPatrol_Ret
	{
		private bool  BossIdHasVal ;
		public int  _BossId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int BossId
		{
			get { return _BossId; }
			set { _BossId = value; BossIdHasVal = true;}
		}
		public bool BossIdSpecified { get { return BossId != null && BossIdHasVal; } }
		
	}
	/// <summary>
	/// Message at id 1700 wrapping one required data object, whose Specified property needs both a
	/// non-null value and a prior set.
	/// </summary>
	[global::MessageAttribute((ushort)1700)]
	[global::ProtoBuf.ProtoContract()]
	public class GC_SyncOldGodData
	{
		private bool  OldGodDataHasVal ;
		public SMDOldGodData  _OldGodData = default(SMDOldGodData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public SMDOldGodData OldGodData
		{
			get { return _OldGodData; }
			set { _OldGodData = value; OldGodDataHasVal = true;}
		}
		public bool OldGodDataSpecified { get { return OldGodData != null && OldGodDataHasVal; } }
		
	}
	/// <summary>
	/// Request at id 1701 carrying one required GodId, the last id in this range.
	/// </summary>
	[global::MessageAttribute((ushort)1701)]
	[global::ProtoBuf.ProtoContract()]
	public class CG_UnlockOldGod_Ask
	{
		private bool  GodIdHasVal ;
		public int  _GodId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int GodId
		{
			get { return _GodId; }
			set { _GodId = value; GodIdHasVal = true;}
		}
		public bool GodIdSpecified { get { return GodId != null && GodIdHasVal; } }
		
	}
}
