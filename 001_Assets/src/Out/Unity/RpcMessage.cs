/*
 * Declares protobuf-net message contracts, one class per payload. The classes with non-list
 * members all follow the same pattern: a public backing field, a private HasVal flag, and a
 * property tagged with ProtoMember whose setter stores the value and sets the flag. A matching
 * read-only Specified property reports whether the member was assigned. Reference-typed members
 * also require a non-null value to count as specified. List members are simply initialised to an
 * empty list, and four classes declare no members at all. Nothing is computed here: the serializer
 * reads and writes the properties.
 */
using System;
using Shark;
using ProtoBuf;
using System.Collections.Generic;

namespace Shark
{
	/// <summary>
	/// The numbers passed to Message run from 823 to 851 in this file, one per class with no gaps
	/// or repeats, so a new contract must not reuse one of them. The ProtoMember tag numbers, not
	/// the declaration order, define the wire layout. Renumbering a tag breaks compatibility with
	/// any peer built against the old numbers.
	/// </summary>
	[Message(823)]
	[ProtoContract]
	public class CG_KingMessage_Ask 
	{
		/// <summary>
		/// Only the Type setter writes this flag, and nothing resets it. Once Type is assigned,
		/// even to 0, it stays true for the life of the instance. A new instance leaves it false,
		/// and so does a deserialized one whose payload omitted tag 1.
		/// </summary>
		private bool TypeHasVal;
		/// <summary>
		/// This backing field is public, but assigning it directly skips the flag. For example,
		/// setting _Type = 5 leaves TypeSpecified false, so the member still reads as unassigned.
		/// </summary>
		public int _Type;
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get{ return this._Type;}
			set { this._Type = value; this.TypeHasVal = true;}
		}
		/// <summary>
		/// The name follows protobuf-net's Specified convention for deciding whether to write a
		/// member. The result is the flag alone, so an explicitly assigned 0 is reported as present
		/// while a never-assigned 0 is not.
		/// </summary>
		public bool TypeSpecified
		{
			get { var tmp = this.Type; return this.TypeHasVal; }
		}
		/// <summary>
		/// Tags 2 to 5 are optional, so each depends entirely on its own HasVal flag to be
		/// distinguished from an unassigned default. The same flag-plus-Specified arrangement as
		/// Type repeats for each of them.
		/// </summary>
		private bool KingGuidHasVal;
		public long _KingGuid;
		[ProtoMember(2, IsRequired = false)]
		public long KingGuid
		{
			get{ return this._KingGuid;}
			set { this._KingGuid = value; this.KingGuidHasVal = true;}
		}
		public bool KingGuidSpecified
		{
			get { var tmp = this.KingGuid; return this.KingGuidHasVal; }
		}
		private bool MessageHasVal;
		public string _Message;
		[ProtoMember(3, IsRequired = false)]
		public string Message
		{
			get{ return this._Message;}
			set { this._Message = value; this.MessageHasVal = true;}
		}
		/// <summary>
		/// For the string member the flag is not enough. Setting Message = null sets MessageHasVal
		/// to true, yet MessageSpecified still returns false because of the null check.
		/// </summary>
		public bool MessageSpecified
		{
			get { return this.Message != null && this.MessageHasVal; }
		}
		private bool KingIndexHasVal;
		public int _KingIndex;
		[ProtoMember(4, IsRequired = false)]
		public int KingIndex
		{
			get{ return this._KingIndex;}
			set { this._KingIndex = value; this.KingIndexHasVal = true;}
		}
		public bool KingIndexSpecified
		{
			get { var tmp = this.KingIndex; return this.KingIndexHasVal; }
		}
		private bool ObjIdHasVal;
		public int _ObjId;
		[ProtoMember(5, IsRequired = false)]
		public int ObjId
		{
			get{ return this._ObjId;}
			set { this._ObjId = value; this.ObjIdHasVal = true;}
		}
		public bool ObjIdSpecified
		{
			get { var tmp = this.ObjId; return this.ObjIdHasVal; }
		}
	}
	/// <summary>
	/// The list has no flag or Specified property. Because it is created together with the
	/// instance, it is empty rather than null and callers can add to it immediately. An empty list
	/// has no repeated entries to write.
	/// </summary>
	[Message(824)]
	[ProtoContract]
	public class GC_KingMessage_Ret 
	{
		/// <summary>
		/// The TypeName string names the same type as the list's element type, so renaming
		/// SMDKingMsgData means changing both.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDKingMsgData")]
		public List<SMDKingMsgData> KingMsgList = new List<SMDKingMsgData>();
	}
	[Message(825)]
	[ProtoContract]
	public class GC_BroadCastKingMsg_Ret 
	{
		/// <summary>
		/// Both members of this class are marked required, and the second member is
		/// reference-typed.
		/// </summary>
		private bool TargetKingGuidHasVal;
		public long _TargetKingGuid;
		[ProtoMember(1, IsRequired = true)]
		public long TargetKingGuid
		{
			get{ return this._TargetKingGuid;}
			set { this._TargetKingGuid = value; this.TargetKingGuidHasVal = true;}
		}
		public bool TargetKingGuidSpecified
		{
			get { var tmp = this.TargetKingGuid; return this.TargetKingGuidHasVal; }
		}
		private bool MessageHasVal;
		public SMDKingMsgUnit _Message;
		[ProtoMember(2, IsRequired = true)]
		public SMDKingMsgUnit Message
		{
			get{ return this._Message;}
			set { this._Message = value; this.MessageHasVal = true;}
		}
		/// <summary>
		/// Message holds an SMDKingMsgData unit object here, unlike the string in the request class
		/// above. Its Specified result still needs both the flag and a non-null reference.
		/// </summary>
		public bool MessageSpecified
		{
			get { return this.Message != null && this.MessageHasVal; }
		}
	}
	[Message(826)]
	[ProtoContract]
	public class GC_MoBaiSkillCD_Ret 
	{
		private bool TypeHasVal;
		public int _Type;
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get{ return this._Type;}
			set { this._Type = value; this.TypeHasVal = true;}
		}
		public bool TypeSpecified
		{
			get { var tmp = this.Type; return this.TypeHasVal; }
		}
		/// <summary>
		/// FlowerCount and BombCount are optional. An explicitly assigned count of 0 reports as
		/// specified, while a never-assigned one does not, even though both read back as 0.
		/// </summary>
		private bool FlowerCountHasVal;
		public int _FlowerCount;
		[ProtoMember(2, IsRequired = false)]
		public int FlowerCount
		{
			get{ return this._FlowerCount;}
			set { this._FlowerCount = value; this.FlowerCountHasVal = true;}
		}
		public bool FlowerCountSpecified
		{
			get { var tmp = this.FlowerCount; return this.FlowerCountHasVal; }
		}
		private bool BombCountHasVal;
		public int _BombCount;
		[ProtoMember(3, IsRequired = false)]
		public int BombCount
		{
			get{ return this._BombCount;}
			set { this._BombCount = value; this.BombCountHasVal = true;}
		}
		public bool BombCountSpecified
		{
			get { var tmp = this.BombCount; return this.BombCountHasVal; }
		}
	}
	[Message(827)]
	[ProtoContract]
	public class GC_UpdateKingNpc 
	{
		/// <summary>
		/// ObjId is required here but optional as tag 5 of the request class above. The same
		/// property name can therefore carry different tag numbers and requirement settings in
		/// different contracts.
		/// </summary>
		private bool ObjIdHasVal;
		public int _ObjId;
		[ProtoMember(1, IsRequired = true)]
		public int ObjId
		{
			get{ return this._ObjId;}
			set { this._ObjId = value; this.ObjIdHasVal = true;}
		}
		public bool ObjIdSpecified
		{
			get { var tmp = this.ObjId; return this.ObjIdHasVal; }
		}
		/// <summary>
		/// KingData is reference-typed, so KingDataSpecified is false whenever the object is null,
		/// whatever the flag says.
		/// </summary>
		private bool KingDataHasVal;
		public SMDKingAvatarData _KingData;
		[ProtoMember(2, IsRequired = true)]
		public SMDKingAvatarData KingData
		{
			get{ return this._KingData;}
			set { this._KingData = value; this.KingDataHasVal = true;}
		}
		public bool KingDataSpecified
		{
			get { return this.KingData != null && this.KingDataHasVal; }
		}
	}
	[Message(828)]
	[ProtoContract]
	public class CG_ChangeShenTong_Ask 
	{
		/// <summary>
		/// Both ids of this request are marked required and both are plain ints, so their Specified
		/// results rely only on the flags.
		/// </summary>
		private bool SkillIdHasVal;
		public int _SkillId;
		[ProtoMember(1, IsRequired = true)]
		public int SkillId
		{
			get{ return this._SkillId;}
			set { this._SkillId = value; this.SkillIdHasVal = true;}
		}
		public bool SkillIdSpecified
		{
			get { var tmp = this.SkillId; return this.SkillIdHasVal; }
		}
		private bool ShenTongIdHasVal;
		public int _ShenTongId;
		[ProtoMember(2, IsRequired = true)]
		public int ShenTongId
		{
			get{ return this._ShenTongId;}
			set { this._ShenTongId = value; this.ShenTongIdHasVal = true;}
		}
		public bool ShenTongIdSpecified
		{
			get { var tmp = this.ShenTongId; return this.ShenTongIdHasVal; }
		}
	}
	[Message(829)]
	[ProtoContract]
	public class CG_DuiHuanCode_Ask 
	{
		/// <summary>
		/// The single string member counts as specified only when it is non-null and its setter has
		/// run. An empty string passes both checks.
		/// </summary>
		private bool InputValueHasVal;
		public string _InputValue;
		[ProtoMember(1, IsRequired = true)]
		public string InputValue
		{
			get{ return this._InputValue;}
			set { this._InputValue = value; this.InputValueHasVal = true;}
		}
		public bool InputValueSpecified
		{
			get { return this.InputValue != null && this.InputValueHasVal; }
		}
	}
	/// <summary>
	/// This contract declares no members, so an instance carries no data of its own.
	/// </summary>
	[Message(830)]
	[ProtoContract]
	public class CG_RequestGuildBlessInfo 
	{
	}
	[Message(831)]
	[ProtoContract]
	public class GC_RequestGuildBlessInfo 
	{
		/// <summary>
		/// The optional object sits at tag 1 while the required int and required object sit at tags
		/// 2 and 3. Being marked required does not change the null check on
		/// ChampionGuildInfoSpecified.
		/// </summary>
		private bool ChampionInfoHasVal;
		public SMDGuildBattleChampion _ChampionInfo;
		[ProtoMember(1, IsRequired = false)]
		public SMDGuildBattleChampion ChampionInfo
		{
			get{ return this._ChampionInfo;}
			set { this._ChampionInfo = value; this.ChampionInfoHasVal = true;}
		}
		public bool ChampionInfoSpecified
		{
			get { return this.ChampionInfo != null && this.ChampionInfoHasVal; }
		}
		private bool RettypeHasVal;
		public int _Rettype;
		[ProtoMember(2, IsRequired = true)]
		public int Rettype
		{
			get{ return this._Rettype;}
			set { this._Rettype = value; this.RettypeHasVal = true;}
		}
		public bool RettypeSpecified
		{
			get { var tmp = this.Rettype; return this.RettypeHasVal; }
		}
		private bool ChampionGuildInfoHasVal;
		/// <summary>
		/// A null ChampionGuildInfo makes its Specified result false even after assignment, exactly
		/// as for the optional ChampionInfo.
		/// </summary>
		public SMDGuildData _ChampionGuildInfo;
		[ProtoMember(3, IsRequired = true)]
		public SMDGuildData ChampionGuildInfo
		{
			get{ return this._ChampionGuildInfo;}
			set { this._ChampionGuildInfo = value; this.ChampionGuildInfoHasVal = true;}
		}
		public bool ChampionGuildInfoSpecified
		{
			get { return this.ChampionGuildInfo != null && this.ChampionGuildInfoHasVal; }
		}
	}
	[Message(832)]
	[ProtoContract]
	public class CG_VIPInvest_Ask 
	{
		/// <summary>
		/// Only OptType is required. VIPInvestType and Index are optional and rely on their own
		/// flags.
		/// </summary>
		private bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get{ return this._OptType;}
			set { this._OptType = value; this.OptTypeHasVal = true;}
		}
		public bool OptTypeSpecified
		{
			get { var tmp = this.OptType; return this.OptTypeHasVal; }
		}
		private bool VIPInvestTypeHasVal;
		public int _VIPInvestType;
		[ProtoMember(2, IsRequired = false)]
		public int VIPInvestType
		{
			get{ return this._VIPInvestType;}
			set { this._VIPInvestType = value; this.VIPInvestTypeHasVal = true;}
		}
		public bool VIPInvestTypeSpecified
		{
			get { var tmp = this.VIPInvestType; return this.VIPInvestTypeHasVal; }
		}
		private bool IndexHasVal;
		public int _Index;
		[ProtoMember(3, IsRequired = false)]
		public int Index
		{
			get{ return this._Index;}
			set { this._Index = value; this.IndexHasVal = true;}
		}
		public bool IndexSpecified
		{
			get { var tmp = this.Index; return this.IndexHasVal; }
		}
	}
	[Message(833)]
	[ProtoContract]
	public class GC_VIPInvest_Ret 
	{
		/// <summary>
		/// Every member after OptType is an optional int. A reply can therefore carry any subset of
		/// them, and readers should check each Specified property before trusting a 0.
		/// </summary>
		private bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get{ return this._OptType;}
			set { this._OptType = value; this.OptTypeHasVal = true;}
		}
		public bool OptTypeSpecified
		{
			get { var tmp = this.OptType; return this.OptTypeHasVal; }
		}
		/// <summary>
		/// This time value is an int, whereas other time members in this file, such as
		/// CollectActivityEndTime and Time, are longs.
		/// </summary>
		private bool VIPInvestStartTimeHasVal;
		public int _VIPInvestStartTime;
		[ProtoMember(2, IsRequired = false)]
		public int VIPInvestStartTime
		{
			get{ return this._VIPInvestStartTime;}
			set { this._VIPInvestStartTime = value; this.VIPInvestStartTimeHasVal = true;}
		}
		public bool VIPInvestStartTimeSpecified
		{
			get { var tmp = this.VIPInvestStartTime; return this.VIPInvestStartTimeHasVal; }
		}
		private bool VIPInvestTypeHasVal;
		public int _VIPInvestType;
		[ProtoMember(3, IsRequired = false)]
		public int VIPInvestType
		{
			get{ return this._VIPInvestType;}
			set { this._VIPInvestType = value; this.VIPInvestTypeHasVal = true;}
		}
		public bool VIPInvestTypeSpecified
		{
			get { var tmp = this.VIPInvestType; return this.VIPInvestTypeHasVal; }
		}
		private bool InvestTagsHasVal;
		public int _InvestTags;
		[ProtoMember(4, IsRequired = false)]
		public int InvestTags
		{
			get{ return this._InvestTags;}
			set { this._InvestTags = value; this.InvestTagsHasVal = true;}
		}
		public bool InvestTagsSpecified
		{
			get { var tmp = this.InvestTags; return this.InvestTagsHasVal; }
		}
		private bool RefreshTypeHasVal;
		public int _RefreshType;
		[ProtoMember(5, IsRequired = false)]
		public int RefreshType
		{
			get{ return this._RefreshType;}
			set { this._RefreshType = value; this.RefreshTypeHasVal = true;}
		}
		public bool RefreshTypeSpecified
		{
			get { var tmp = this.RefreshType; return this.RefreshTypeHasVal; }
		}
		private bool ResidueInvestDaysHasVal;
		public int _ResidueInvestDays;
		[ProtoMember(6, IsRequired = false)]
		public int ResidueInvestDays
		{
			get{ return this._ResidueInvestDays;}
			set { this._ResidueInvestDays = value; this.ResidueInvestDaysHasVal = true;}
		}
		public bool ResidueInvestDaysSpecified
		{
			get { var tmp = this.ResidueInvestDays; return this.ResidueInvestDaysHasVal; }
		}
	}
	[Message(834)]
	[ProtoContract]
	public class CG_YuanBaoInvest_Ask 
	{
		/// <summary>
		/// Unlike the VIP request above, this request marks its type member (tag 2) as required as
		/// well as OptType. Only Index is optional.
		/// </summary>
		private bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get{ return this._OptType;}
			set { this._OptType = value; this.OptTypeHasVal = true;}
		}
		public bool OptTypeSpecified
		{
			get { var tmp = this.OptType; return this.OptTypeHasVal; }
		}
		private bool YuanBaoInvestTypeHasVal;
		public int _YuanBaoInvestType;
		[ProtoMember(2, IsRequired = true)]
		public int YuanBaoInvestType
		{
			get{ return this._YuanBaoInvestType;}
			set { this._YuanBaoInvestType = value; this.YuanBaoInvestTypeHasVal = true;}
		}
		public bool YuanBaoInvestTypeSpecified
		{
			get { var tmp = this.YuanBaoInvestType; return this.YuanBaoInvestTypeHasVal; }
		}
		private bool IndexHasVal;
		public int _Index;
		[ProtoMember(3, IsRequired = false)]
		public int Index
		{
			get{ return this._Index;}
			set { this._Index = value; this.IndexHasVal = true;}
		}
		public bool IndexSpecified
		{
			get { var tmp = this.Index; return this.IndexHasVal; }
		}
	}
	[Message(835)]
	[ProtoContract]
	public class GC_YuanBaoInvest_Ret 
	{
		/// <summary>
		/// The only member is a required int.
		/// </summary>
		private bool RetTypeHasVal;
		public int _RetType;
		[ProtoMember(1, IsRequired = true)]
		public int RetType
		{
			get{ return this._RetType;}
			set { this._RetType = value; this.RetTypeHasVal = true;}
		}
		public bool RetTypeSpecified
		{
			get { var tmp = this.RetType; return this.RetTypeHasVal; }
		}
	}
	[Message(836)]
	[ProtoContract]
	public partial class CG_YueKa_Ask 
	{
		/// <summary>
		/// The class is declared partial, so other declarations of CG_YueKa_Ask may add members.
		/// Those members share this class's tag-number space.
		/// </summary>
		private bool AskTypeHasVal;
		public int _AskType;
		[ProtoMember(1, IsRequired = true)]
		public int AskType
		{
			get{ return this._AskType;}
			set { this._AskType = value; this.AskTypeHasVal = true;}
		}
		public bool AskTypeSpecified
		{
			get { var tmp = this.AskType; return this.AskTypeHasVal; }
		}
		/// <summary>
		/// Lower-case nTimes keeps the same pattern as the other members: _nTimes, nTimesHasVal and
		/// nTimesSpecified.
		/// </summary>
		private bool nTimesHasVal;
		public int _nTimes;
		[ProtoMember(2, IsRequired = false)]
		public int nTimes
		{
			get{ return this._nTimes;}
			set { this._nTimes = value; this.nTimesHasVal = true;}
		}
		public bool nTimesSpecified
		{
			get { var tmp = this.nTimes; return this.nTimesHasVal; }
		}
		private bool TouZiTypeHasVal;
		public int _TouZiType;
		[ProtoMember(3, IsRequired = false)]
		public int TouZiType
		{
			get{ return this._TouZiType;}
			set { this._TouZiType = value; this.TouZiTypeHasVal = true;}
		}
		public bool TouZiTypeSpecified
		{
			get { var tmp = this.TouZiType; return this.TouZiTypeHasVal; }
		}
	}
	[Message(837)]
	[ProtoContract]
	public class GC_YueKa_Ret 
	{
		private bool RetTypeHasVal;
		public int _RetType;
		[ProtoMember(1, IsRequired = true)]
		public int RetType
		{
			get{ return this._RetType;}
			set { this._RetType = value; this.RetTypeHasVal = true;}
		}
		public bool RetTypeSpecified
		{
			get { var tmp = this.RetType; return this.RetTypeHasVal; }
		}
		private bool YueKaStageHasVal;
		/// <summary>
		/// This member is a long while RetType is an int. Changing either width changes the
		/// declared type of the contract member.
		/// </summary>
		public long _YueKaStage;
		[ProtoMember(2, IsRequired = false)]
		public long YueKaStage
		{
			get{ return this._YueKaStage;}
			set { this._YueKaStage = value; this.YueKaStageHasVal = true;}
		}
		public bool YueKaStageSpecified
		{
			get { var tmp = this.YueKaStage; return this.YueKaStageHasVal; }
		}
		private bool IsMergeTouZiHasVal;
		/// <summary>
		/// For a bool member, an explicit assignment of false still sets the flag.
		/// IsMergeTouZiSpecified then reports true, which separates an explicit false from an
		/// absent value.
		/// </summary>
		public bool _IsMergeTouZi;
		[ProtoMember(3, IsRequired = false)]
		public bool IsMergeTouZi
		{
			get{ return this._IsMergeTouZi;}
			set { this._IsMergeTouZi = value; this.IsMergeTouZiHasVal = true;}
		}
		public bool IsMergeTouZiSpecified
		{
			get { var tmp = this.IsMergeTouZi; return this.IsMergeTouZiHasVal; }
		}
	}
	/// <summary>
	/// This request contract has no members.
	/// </summary>
	[Message(838)]
	[ProtoContract]
	public class CG_RequestChampionReward 
	{
	}
	[Message(839)]
	[ProtoContract]
	public class GC_RequestChampionReward 
	{
		/// <summary>
		/// The only member is a required int carried at tag 1.
		/// </summary>
		private bool ReqTypeHasVal;
		public int _ReqType;
		[ProtoMember(1, IsRequired = true)]
		public int ReqType
		{
			get{ return this._ReqType;}
			set { this._ReqType = value; this.ReqTypeHasVal = true;}
		}
		public bool ReqTypeSpecified
		{
			get { var tmp = this.ReqType; return this.ReqTypeHasVal; }
		}
	}
	[Message(840)]
	[ProtoContract]
	public class GC_SyncChampionAvatar 
	{
		/// <summary>
		/// LeaderInfo is optional and reference-typed. It reads as unspecified when never set or
		/// when set to null.
		/// </summary>
		private bool LeaderInfoHasVal;
		public SMDKingAvatarData _LeaderInfo;
		[ProtoMember(1, IsRequired = false)]
		public SMDKingAvatarData LeaderInfo
		{
			get{ return this._LeaderInfo;}
			set { this._LeaderInfo = value; this.LeaderInfoHasVal = true;}
		}
		public bool LeaderInfoSpecified
		{
			get { return this.LeaderInfo != null && this.LeaderInfoHasVal; }
		}
	}
	[Message(841)]
	[ProtoContract]
	public class GC_SyncCollectActivityInfo 
	{
		/// <summary>
		/// This end time is a required long at tag 1.
		/// </summary>
		private bool CollectActivityEndTimeHasVal;
		public long _CollectActivityEndTime;
		[ProtoMember(1, IsRequired = true)]
		public long CollectActivityEndTime
		{
			get{ return this._CollectActivityEndTime;}
			set { this._CollectActivityEndTime = value; this.CollectActivityEndTimeHasVal = true;}
		}
		public bool CollectActivityEndTimeSpecified
		{
			get { var tmp = this.CollectActivityEndTime; return this.CollectActivityEndTimeHasVal; }
		}
	}
	[Message(842)]
	[ProtoContract]
	public class CG_ExchangeGift_Req 
	{
		/// <summary>
		/// The request carries one required int index.
		/// </summary>
		private bool ExchangeIndexHasVal;
		public int _ExchangeIndex;
		[ProtoMember(1, IsRequired = true)]
		public int ExchangeIndex
		{
			get{ return this._ExchangeIndex;}
			set { this._ExchangeIndex = value; this.ExchangeIndexHasVal = true;}
		}
		public bool ExchangeIndexSpecified
		{
			get { var tmp = this.ExchangeIndex; return this.ExchangeIndexHasVal; }
		}
	}
	/// <summary>
	/// No members are declared, so the contract holds no data.
	/// </summary>
	[Message(843)]
	[ProtoContract]
	public class GC_ExchangeGift_Ask 
	{
	}
	[Message(844)]
	[ProtoContract]
	public class CG_GetKaiFuPaiHang_Ask 
	{
		/// <summary>
		/// This RankId at tag 1 mirrors the member of the same name in GC_UpdateKaiFuPaiHangRank.
		/// </summary>
		private bool RankIdHasVal;
		public int _RankId;
		[ProtoMember(1, IsRequired = true)]
		public int RankId
		{
			get{ return this._RankId;}
			set { this._RankId = value; this.RankIdHasVal = true;}
		}
		public bool RankIdSpecified
		{
			get { var tmp = this.RankId; return this.RankIdHasVal; }
		}
	}
	[Message(845)]
	[ProtoContract]
	public class CG_GetKaiFuPaiHangReward_Ask 
	{
		/// <summary>
		/// This contract carries one required int index at tag 1.
		/// </summary>
		private bool IndexHasVal;
		public int _Index;
		[ProtoMember(1, IsRequired = true)]
		public int Index
		{
			get{ return this._Index;}
			set { this._Index = value; this.IndexHasVal = true;}
		}
		public bool IndexSpecified
		{
			get { var tmp = this.Index; return this.IndexHasVal; }
		}
	}
	[Message(846)]
	[ProtoContract]
	public class GC_UpdateKaiFuPaiHangRank 
	{
		/// <summary>
		/// The update carries a required new rank object and an optional previous one, both of the
		/// same type.
		/// </summary>
		private bool RankIdHasVal;
		public int _RankId;
		[ProtoMember(1, IsRequired = true)]
		public int RankId
		{
			get{ return this._RankId;}
			set { this._RankId = value; this.RankIdHasVal = true;}
		}
		public bool RankIdSpecified
		{
			get { var tmp = this.RankId; return this.RankIdHasVal; }
		}
		private bool RankHasVal;
		public SMDKaiFuPaiHangRankData _Rank;
		[ProtoMember(2, IsRequired = true)]
		public SMDKaiFuPaiHangRankData Rank
		{
			get{ return this._Rank;}
			set { this._Rank = value; this.RankHasVal = true;}
		}
		public bool RankSpecified
		{
			get { return this.Rank != null && this.RankHasVal; }
		}
		/// <summary>
		/// OldRank may be absent. OldRankSpecified is false for both a never-set and a null
		/// OldRank, so callers should test it before reading the object.
		/// </summary>
		private bool OldRankHasVal;
		public SMDKaiFuPaiHangRankData _OldRank;
		[ProtoMember(3, IsRequired = false)]
		public SMDKaiFuPaiHangRankData OldRank
		{
			get{ return this._OldRank;}
			set { this._OldRank = value; this.OldRankHasVal = true;}
		}
		public bool OldRankSpecified
		{
			get { return this.OldRank != null && this.OldRankHasVal; }
		}
	}
	[Message(847)]
	[ProtoContract]
	public class GC_InitKaiFuPaiHangRankInfo 
	{
		/// <summary>
		/// The list starts empty and has no Specified property. MyRank is the separate required int
		/// at tag 2.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDKaiFuPaiHangRankData")]
		public List<SMDKaiFuPaiHangRankData> RankList = new List<SMDKaiFuPaiHangRankData>();
		private bool MyRankHasVal;
		public int _MyRank;
		[ProtoMember(2, IsRequired = true)]
		public int MyRank
		{
			get{ return this._MyRank;}
			set { this._MyRank = value; this.MyRankHasVal = true;}
		}
		public bool MyRankSpecified
		{
			get { var tmp = this.MyRank; return this.MyRankHasVal; }
		}
	}
	/// <summary>
	/// This contract has no members.
	/// </summary>
	[Message(848)]
	[ProtoContract]
	public class GC_RechargeGift_Ret 
	{
	}
	[Message(849)]
	[ProtoContract]
	public class CG_RechargeGift_Ask 
	{
		/// <summary>
		/// This is a single required int id.
		/// </summary>
		private bool RechargeGiftIdHasVal;
		public int _RechargeGiftId;
		[ProtoMember(1, IsRequired = true)]
		public int RechargeGiftId
		{
			get{ return this._RechargeGiftId;}
			set { this._RechargeGiftId = value; this.RechargeGiftIdHasVal = true;}
		}
		public bool RechargeGiftIdSpecified
		{
			get { var tmp = this.RechargeGiftId; return this.RechargeGiftIdHasVal; }
		}
	}
	[Message(850)]
	[ProtoContract]
	public class GC_UpdateRechargeGiftTime 
	{
		/// <summary>
		/// The required time here is a long, matching CollectActivityEndTime rather than the int
		/// VIPInvestStartTime.
		/// </summary>
		private bool TimeHasVal;
		public long _Time;
		[ProtoMember(1, IsRequired = true)]
		public long Time
		{
			get{ return this._Time;}
			set { this._Time = value; this.TimeHasVal = true;}
		}
		public bool TimeSpecified
		{
			get { var tmp = this.Time; return this.TimeHasVal; }
		}
	}
	[Message(851)]
	[ProtoContract]
	public class CG_YunGou_Ask 
	{
		/// <summary>
		/// The request's only member is a required OptType. As everywhere in this file,
		/// OptTypeSpecified becomes true only through the setter, not through a direct write to
		/// _OptType.
		/// </summary>
		private bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get{ return this._OptType;}
			set { this._OptType = value; this.OptTypeHasVal = true;}
		}
		public bool OptTypeSpecified
		{
			get { var tmp = this.OptType; return this.OptTypeHasVal; }
		}
	}
}
