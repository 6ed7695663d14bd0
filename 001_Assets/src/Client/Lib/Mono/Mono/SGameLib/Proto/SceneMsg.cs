/*
 * Declares protobuf-net message contracts, each tagged with a MessageAttribute number, for message
 * numbers 909 through 937 in order. Every scalar, string or nested-message member follows one
 * pattern: a private HasVal flag, a public backing field, a property carrying the ProtoMember tag,
 * and a read-only Specified property. The setter stores the value and raises the flag, and
 * protobuf-net reads the Specified property to decide whether to write that member. Because
 * deserialization assigns through the tagged property, a received value also raises the flag on
 * the receiving side. Repeated members are plain list fields with no flag.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// The ushort passed to MessageAttribute is the number this type is known by outside the class.
	/// Each class here gets its own value, so reusing a number, or changing one, would make two
	/// types share a number or break the pairing with whatever reads it.
	/// </summary>
	[MessageAttribute((ushort)909)]
	[ProtoContract]
	public class CG_LadderMatch_Ask
	{
		/// <summary>
		/// Records whether OptType was ever assigned through its property. It is private and
		/// nothing resets it, so once set it stays true for the life of the instance.
		/// </summary>
		bool OptTypeHasVal;
		/// <summary>
		/// Public, but writing _OptType directly skips the setter, leaves OptTypeHasVal false, and
		/// so leaves OptTypeSpecified false; assign through OptType when the value must be sent.
		/// </summary>
		public int _OptType;
		/// <summary>
		/// The number 1 is the field's identity on the wire, not its name or declaration order.
		/// Renaming the property is harmless, but changing the number breaks agreement with the
		/// other side.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get { return _OptType; }
			// Any assignment counts, including the default: OptType = 0 still sets the flag, so an
			// explicit zero differs from never assigning.
			set { _OptType = value; OptTypeHasVal = true; }
		}
		/// <summary>
		/// protobuf-net treats a bool property named after a member plus Specified as the switch
		/// for writing that member. Here it returns only the flag.
		/// </summary>
		public bool OptTypeSpecified
		{
			get { var @value = OptType; return OptTypeHasVal; }
		}

		bool GuestSessionHasVal;
		public string _GuestSession;
		/// <summary>
		/// Optional string member with tag 2. A fresh instance has _GuestSession null and the flag
		/// false, so nothing is written for it until a value is assigned.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public string GuestSession
		{
			get { return _GuestSession; }
			set { _GuestSession = value; GuestSessionHasVal = true; }
		}
		public bool GuestSessionSpecified
		{
			// Reference-typed members also need a non-null value. Setting GuestSession = "x" then
			// GuestSession = null leaves the flag true, but this returns false, so the member is
			// dropped. Assigning null is the only way to unset a member once it has been assigned.
			get { return GuestSession != null && GuestSessionHasVal; }
		}
	}
	
	/// <summary>
	/// Reuses tags 1 and 2 with the same types and meanings as the 909 message, then adds optional
	/// members from tag 3 onward.
	/// </summary>
	[MessageAttribute((ushort)910)]
	[ProtoContract]
	public class GC_LadderMatch_Ret
	{
		bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get { return _OptType; }
			set { _OptType = value; OptTypeHasVal = true; }
		}
		public bool OptTypeSpecified
		{
			get { var @value = OptType; return OptTypeHasVal; }
		}

		bool GuestSessionHasVal;
		public string _GuestSession;
		[ProtoMember(2, IsRequired = false)]
		public string GuestSession
		{
			get { return _GuestSession; }
			set { _GuestSession = value; GuestSessionHasVal = true; }
		}
		public bool GuestSessionSpecified
		{
			get { return GuestSession != null && GuestSessionHasVal; }
		}

		/// <summary>
		/// If the incoming data has no tag 3, the setter is never called, so Round stays 0 and
		/// RoundSpecified stays false. The receiver can tell "absent" from "zero" only through
		/// RoundSpecified.
		/// </summary>
		bool RoundHasVal;
		public int _Round;
		[ProtoMember(3, IsRequired = false)]
		public int Round
		{
			get { return _Round; }
			set { _Round = value; RoundHasVal = true; }
		}
		public bool RoundSpecified
		{
			get { var @value = Round; return RoundHasVal; }
		}

		bool RoundEndTimeHasVal;
		/// <summary>
		/// A 64-bit field, unlike the int Round above. The type must match on both sides of the
		/// contract for the value to be read back unchanged.
		/// </summary>
		public long _RoundEndTime;
		[ProtoMember(4, IsRequired = false)]
		public long RoundEndTime
		{
			get { return _RoundEndTime; }
			set { _RoundEndTime = value; RoundEndTimeHasVal = true; }
		}
		public bool RoundEndTimeSpecified
		{
			get { var @value = RoundEndTime; return RoundEndTimeHasVal; }
		}

		bool CurHpHasVal;
		public long _CurHp;
		[ProtoMember(5, IsRequired = false)]
		public long CurHp
		{
			get { return _CurHp; }
			set { _CurHp = value; CurHpHasVal = true; }
		}
		public bool CurHpSpecified
		{
			get { var @value = CurHp; return CurHpHasVal; }
		}

		bool HpMaxHasVal;
		public long _HpMax;
		[ProtoMember(6, IsRequired = false)]
		public long HpMax
		{
			get { return _HpMax; }
			set { _HpMax = value; HpMaxHasVal = true; }
		}
		public bool HpMaxSpecified
		{
			get { var @value = HpMax; return HpMaxHasVal; }
		}

		bool StartTimeHasVal;
		public long _StartTime;
		[ProtoMember(7, IsRequired = false)]
		public long StartTime
		{
			get { return _StartTime; }
			set { _StartTime = value; StartTimeHasVal = true; }
		}
		public bool StartTimeSpecified
		{
			get { var @value = StartTime; return StartTimeHasVal; }
		}

		bool CurLingGangHasVal;
		public long _CurLingGang;
		[ProtoMember(8, IsRequired = false)]
		public long CurLingGang
		{
			get { return _CurLingGang; }
			set { _CurLingGang = value; CurLingGangHasVal = true; }
		}
		public bool CurLingGangSpecified
		{
			get { var @value = CurLingGang; return CurLingGangHasVal; }
		}

		bool MaxLingGangHasVal;
		public long _MaxLingGang;
		[ProtoMember(9, IsRequired = false)]
		public long MaxLingGang
		{
			get { return _MaxLingGang; }
			set { _MaxLingGang = value; MaxLingGangHasVal = true; }
		}
		public bool MaxLingGangSpecified
		{
			get { var @value = MaxLingGang; return MaxLingGangHasVal; }
		}

		/// <summary>
		/// Same flag rule for bool: IsLingGangCD = false marks the member as specified, so false is
		/// sent, not omitted.
		/// </summary>
		bool IsLingGangCDHasVal;
		public bool _IsLingGangCD;
		[ProtoMember(10, IsRequired = false)]
		public bool IsLingGangCD
		{
			get { return _IsLingGangCD; }
			set { _IsLingGangCD = value; IsLingGangCDHasVal = true; }
		}
		public bool IsLingGangCDSpecified
		{
			get { var @value = IsLingGangCD; return IsLingGangCDHasVal; }
		}
	}
	
	/// <summary>
	/// Has no members, so it carries only its message number and serializes to an empty body.
	/// </summary>
	[MessageAttribute((ushort)911)]
	[ProtoContract]
	public class CG_OpenTianXingBaoGe_Ask
	{
	}
	
	[MessageAttribute((ushort)912)]
	[ProtoContract]
	public class GC_OpenTianXingBaoGe_Ret
	{
		/// <summary>
		/// A repeated member. It starts as an empty list, so it is never null on a new instance,
		/// and protobuf-net appends incoming elements to it. An empty list writes nothing, and
		/// there is no flag to tell "absent" from "empty".
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDTianXingBaoGeRecord")]
		public List<SMDTianXingBaoGeRecord> Record = new List<SMDTianXingBaoGeRecord>();
	}
	
	[MessageAttribute((ushort)913)]
	[ProtoContract]
	public class CG_JianBao_Ask
	{
		/// <summary>
		/// Same tracking pattern as above. RequestType is required by its ProtoMember attribute,
		/// yet an unassigned instance still reports RequestTypeSpecified as false.
		/// </summary>
		bool RequestTypeHasVal;
		public int _RequestType;
		[ProtoMember(1, IsRequired = true)]
		public int RequestType
		{
			get { return _RequestType; }
			set { _RequestType = value; RequestTypeHasVal = true; }
		}
		public bool RequestTypeSpecified
		{
			get { var @value = RequestType; return RequestTypeHasVal; }
		}
	}
	
	[MessageAttribute((ushort)914)]
	[ProtoContract]
	public class GC_JianBao_Ret
	{
		bool TypeHasVal;
		public int _Type;
		/// <summary>
		/// Each of the three members carries IsRequired = true. The flags still start false, so
		/// every property must be assigned before the instance counts as filled.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true; }
		}
		public bool TypeSpecified
		{
			get { var @value = Type; return TypeHasVal; }
		}

		bool ItemIdHasVal;
		public int _ItemId;
		[ProtoMember(2, IsRequired = true)]
		public int ItemId
		{
			get { return _ItemId; }
			set { _ItemId = value; ItemIdHasVal = true; }
		}
		public bool ItemIdSpecified
		{
			get { var @value = ItemId; return ItemIdHasVal; }
		}

		bool ItemCountHasVal;
		public int _ItemCount;
		[ProtoMember(3, IsRequired = true)]
		public int ItemCount
		{
			get { return _ItemCount; }
			set { _ItemCount = value; ItemCountHasVal = true; }
		}
		public bool ItemCountSpecified
		{
			get { var @value = ItemCount; return ItemCountHasVal; }
		}
	}
	
	/// <summary>
	/// Another member-less message; only its number distinguishes it from the 911 message.
	/// </summary>
	[MessageAttribute((ushort)915)]
	[ProtoContract]
	public class CG_OpenQiYuanBaoGe_Ask
	{
	}
	
	[MessageAttribute((ushort)916)]
	[ProtoContract]
	public class GC_OpenQiYuanBaoGe_Ret
	{
		/// <summary>
		/// Elements are nested SMDRewardDrop messages under tag 2's neighbour tag 1. The list is
		/// created at construction and appended to on read.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDRewardDrop")]
		public List<SMDRewardDrop> QiYuanBaoGeBigRecord = new List<SMDRewardDrop>();
	}
	
	[MessageAttribute((ushort)917)]
	[ProtoContract]
	public class CG_QiYuanBaoGe_Ask
	{
		bool RequestTypeHasVal;
		public int _RequestType;
		[ProtoMember(1, IsRequired = true)]
		public int RequestType
		{
			get { return _RequestType; }
			set { _RequestType = value; RequestTypeHasVal = true; }
		}
		public bool RequestTypeSpecified
		{
			get { var @value = RequestType; return RequestTypeHasVal; }
		}
	}
	
	[MessageAttribute((ushort)918)]
	[ProtoContract]
	public class GC_QiYuanBaoGe_Ret
	{
		bool ResultHasVal;
		public int _Result;
		[ProtoMember(1, IsRequired = true)]
		public int Result
		{
			get { return _Result; }
			set { _Result = value; ResultHasVal = true; }
		}
		public bool ResultSpecified
		{
			// The `this.` qualifier changes nothing here; the property returns ResultHasVal
			// exactly as the other Specified properties return their flags.
			get { var @value = this.Result; return ResultHasVal; }
		}

		/// <summary>
		/// ItemId and ItemCount are independent repeated members under tags 2 and 3. Nothing in
		/// this class keeps their lengths equal, so code that reads them by shared index must check
		/// both counts itself.
		/// </summary>
		[ProtoMember(2, TypeName = "Shark.int")]
		public List<int> ItemId = new List<int>();
		[ProtoMember(3, TypeName = "Shark.int")]
		public List<int> ItemCount = new List<int>();

		/// <summary>
		/// An optional long under tag 4 that follows the two lists. Its flag works the same way
		/// whether or not the lists have elements.
		/// </summary>
		bool QiYuanBaoGeFreeEndTimeHasVal;
		public long _QiYuanBaoGeFreeEndTime;
		[ProtoMember(4, IsRequired = false)]
		public long QiYuanBaoGeFreeEndTime
		{
			get { return _QiYuanBaoGeFreeEndTime; }
			set { _QiYuanBaoGeFreeEndTime = value; QiYuanBaoGeFreeEndTimeHasVal = true; }
		}
		public bool QiYuanBaoGeFreeEndTimeSpecified
		{
			get { var @value = QiYuanBaoGeFreeEndTime; return QiYuanBaoGeFreeEndTimeHasVal; }
		}
	}
	
	/// <summary>
	/// Empty message: sending it conveys nothing but its number, 919.
	/// </summary>
	[MessageAttribute((ushort)919)]
	[ProtoContract]
	public class CG_RechargeOrderId_Ask
	{
	}

	[MessageAttribute((ushort)920)]
	[ProtoContract]
	public class GC_RechargeOrderId_Ret
	{
		bool OrderIdHasVal;
		public string _OrderId;
		/// <summary>
		/// Marked required, but as a string it also needs a non-null value: OrderId = null makes
		/// OrderIdSpecified false even though the flag is set.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public string OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; OrderIdHasVal = true; }
		}
		public bool OrderIdSpecified
		{
			get { return OrderId != null && OrderIdHasVal; }
		}
	}

	[MessageAttribute((ushort)921)]
	[ProtoContract]
	public class GC_SyncFestivalBossData
	{
		/// <summary>
		/// A repeated nested-message member. Reading two messages into one instance would append,
		/// not replace, because the list is reused.
		/// </summary>
		[ProtoMember(1, TypeName = "Shark.SMDSceneBossInfo")]
		public List<SMDSceneBossInfo> BossData = new List<SMDSceneBossInfo>();
	}

	[MessageAttribute((ushort)922)]
	[ProtoContract]
	public class CG_ChangeMenPai_Ask
	{
		bool MenPaiHasVal;
		public int _MenPai;
		[ProtoMember(1, IsRequired = true)]
		public int MenPai
		{
			get { return _MenPai; }
			set { _MenPai = value; MenPaiHasVal = true; }
		}
		public bool MenPaiSpecified
		{
			get { var @value = MenPai; return MenPaiHasVal; }
		}

		bool ItemGuidHasVal;
		public long _ItemGuid;
		[ProtoMember(2, IsRequired = true)]
		public long ItemGuid
		{
			get { return _ItemGuid; }
			set { _ItemGuid = value; ItemGuidHasVal = true; }
		}
		public bool ItemGuidSpecified
		{
			get { var @value = ItemGuid; return ItemGuidHasVal; }
		}

		bool KneadFaceFinalDataHasVal;
		/// <summary>
		/// A nested message held by reference. KneadFaceFinalDataSpecified needs both the flag and
		/// a non-null object, so assigning null later removes it from output.
		/// </summary>
		public SMDKneadFaceFinalData _KneadFaceFinalData;
		[ProtoMember(3, IsRequired = false)]
		public SMDKneadFaceFinalData KneadFaceFinalData
		{
			get { return _KneadFaceFinalData; }
			set { _KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
		}
		public bool KneadFaceFinalDataSpecified
		{
			get { return KneadFaceFinalData != null && KneadFaceFinalDataHasVal; }
		}

		bool SexHasVal;
		public int _Sex;
		/// <summary>
		/// Tag 4 is declared after optional tag 3. Tag numbers, not source order, decide where each
		/// value goes, so moving declarations around is harmless.
		/// </summary>
		[ProtoMember(4, IsRequired = true)]
		public int Sex
		{
			get { return _Sex; }
			set { _Sex = value; SexHasVal = true; }
		}
		public bool SexSpecified
		{
			get { var @value = Sex; return SexHasVal; }
		}
	}

	[MessageAttribute((ushort)923)]
	[ProtoContract]
	public class GC_ChangeMenPai_Ret
	{
		/// <summary>
		/// The reply repeats MenPai and Sex, but Sex is tag 2 here and tag 4 in the 922 message.
		/// Tags are per-class and need not line up between request and reply.
		/// </summary>
		bool MenPaiHasVal;
		public int _MenPai;
		[ProtoMember(1, IsRequired = true)]
		public int MenPai
		{
			get { return _MenPai; }
			set { _MenPai = value; MenPaiHasVal = true; }
		}
		public bool MenPaiSpecified
		{
			get { var @value = MenPai; return MenPaiHasVal; }
		}

		bool SexHasVal;
		public int _Sex;
		[ProtoMember(2, IsRequired = true)]
		public int Sex
		{
			get { return _Sex; }
			set { _Sex = value; SexHasVal = true; }
		}
		public bool SexSpecified
		{
			get { var @value = Sex; return SexHasVal; }
		}
	}

	[MessageAttribute((ushort)924)]
	[ProtoContract]
	public class CG_ChangeName_Ask
	{
		bool NameHasVal;
		public string _Name;
		[ProtoMember(1, IsRequired = true)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; NameHasVal = true; }
		}
		public bool NameSpecified
		{
			get { return Name != null && NameHasVal; }
		}
	}

	[MessageAttribute((ushort)925)]
	[ProtoContract]
	public class GC_ChangeName_Ret
	{
		bool NameHasVal;
		public string _Name;
		[ProtoMember(1, IsRequired = true)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; NameHasVal = true; }
		}
		public bool NameSpecified
		{
			get { return Name != null && NameHasVal; }
		}
	}
	
	[MessageAttribute((ushort)926)]
	[ProtoContract]
	public class GC_SLBossBoxTime
	{
		/// <summary>
		/// Both members are required ints with tags 1 and 2. The class sets no relation between
		/// RemainTime and AllTime.
		/// </summary>
		bool RemainTimeHasVal;
		public int _RemainTime;
		[ProtoMember(1, IsRequired = true)]
		public int RemainTime
		{
			get { return _RemainTime; }
			set { _RemainTime = value; RemainTimeHasVal = true; }
		}
		public bool RemainTimeSpecified
		{
			get { var @value = RemainTime; return RemainTimeHasVal; }
		}

		bool AllTimeHasVal;
		public int _AllTime;
		[ProtoMember(2, IsRequired = true)]
		public int AllTime
		{
			get { return _AllTime; }
			set { _AllTime = value; AllTimeHasVal = true; }
		}
		public bool AllTimeSpecified
		{
			get { var @value = AllTime; return AllTimeHasVal; }
		}
	}
	
	[MessageAttribute((ushort)927)]
	[ProtoContract]
	public class CG_TreasurePlace_Ask
	{
		bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get { return _OptType; }
			set { _OptType = value; OptTypeHasVal = true; }
		}
		public bool OptTypeSpecified
		{
			get { var @value = OptType; return OptTypeHasVal; }
		}

		/// <summary>
		/// BoxId and Index are optional. A sender that sets only OptType leaves both flags false,
		/// so only tag 1 is written.
		/// </summary>
		bool BoxIdHasVal;
		public int _BoxId;
		[ProtoMember(2, IsRequired = false)]
		public int BoxId
		{
			get { return _BoxId; }
			set { _BoxId = value; BoxIdHasVal = true; }
		}
		public bool BoxIdSpecified
		{
			get { var @value = BoxId; return BoxIdHasVal; }
		}

		bool IndexHasVal;
		public int _Index;
		[ProtoMember(3, IsRequired = false)]
		public int Index
		{
			get { return _Index; }
			set { _Index = value; IndexHasVal = true; }
		}
		public bool IndexSpecified
		{
			get { var @value = this.Index; return IndexHasVal; }
		}

	}
	
	[MessageAttribute((ushort)928)]
	[ProtoContract]
	public class GC_TreasurePlace_Ret
	{
		bool OptTypeHasVal;
		public int _OptType;
		[ProtoMember(1, IsRequired = true)]
		public int OptType
		{
			get { return _OptType; }
			set { _OptType = value; OptTypeHasVal = true; }
		}
		public bool OptTypeSpecified
		{
			get { var @value = OptType; return OptTypeHasVal; }
		}
	}

	[MessageAttribute((ushort)929)]
	[ProtoContract]
	public class GC_AddNewArtifact
	{
		bool UnitHasVal;
		/// <summary>
		/// Required nested message. UnitSpecified is false until a non-null SMDArtifactUnit is
		/// assigned through Unit, and writing _Unit directly skips the flag.
		/// </summary>
		public SMDArtifactUnit _Unit;
		[ProtoMember(1, IsRequired = true)]
		public SMDArtifactUnit Unit
		{
			get { return _Unit; }
			set { _Unit = value; UnitHasVal = true; }
		}
		public bool UnitSpecified
		{
			get { return Unit != null && UnitHasVal; }
		}
	}

	[MessageAttribute((ushort)930)]
	[ProtoContract]
	public class CG_ArtifactLevelUp_Ask
	{
		bool IdHasVal;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true; }
		}
		public bool IdSpecified
		{
			get { var @value = Id; return IdHasVal; }
		}
	}

	[MessageAttribute((ushort)931)]
	[ProtoContract]
	public class GC_ArtifactLevelUp_Ret
	{
		/// <summary>
		/// Named vUnit, but it follows the same pattern as Unit in the 929 message, under tag 1.
		/// </summary>
		bool vUnitHasVal;
		public SMDArtifactUnit _vUnit;
		[ProtoMember(1, IsRequired = true)]
		public SMDArtifactUnit vUnit
		{
			get { return _vUnit; }
			set { _vUnit = value; vUnitHasVal = true; }
		}
		public bool vUnitSpecified
		{
			get { return vUnit != null && vUnitHasVal; }
		}
	}

	[MessageAttribute((ushort)932)]
	[ProtoContract]
	public class CG_SelectArtifact_Ask
	{
		bool IdHasVal;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true; }
		}
		public bool IdSpecified
		{
			get { var @value = Id; return IdHasVal; }
		}

		bool IsSelectHasVal;
		public bool _IsSelect;
		/// <summary>
		/// Optional bool: leaving IsSelect unassigned omits tag 2, while assigning false sends it.
		/// A receiver tells the two cases apart through IsSelectSpecified.
		/// </summary>
		[ProtoMember(2, IsRequired = false)]
		public bool IsSelect
		{
			get { return _IsSelect; }
			set { _IsSelect = value; IsSelectHasVal = true; }
		}
		public bool IsSelectSpecified
		{
			get { var @value = IsSelect; return IsSelectHasVal; }
		}
	}

	[MessageAttribute((ushort)933)]
	[ProtoContract]
	public class GC_SelectArtifact_Ret
	{
		bool IdHasVal;
		public int _Id;
		[ProtoMember(1, IsRequired = true)]
		public int Id
		{
			get { return _Id; }
			set { _Id = value; IdHasVal = true; }
		}
		public bool IdSpecified
		{
			get { var @value = Id; return IdHasVal; }
		}

		bool IsSelectHasVal;
		public bool _IsSelect;
		[ProtoMember(2, IsRequired = false)]
		public bool IsSelect
		{
			get { return _IsSelect; }
			set { _IsSelect = value; IsSelectHasVal = true; }
		}
		public bool IsSelectSpecified
		{
			get { var @value = IsSelect; return IsSelectHasVal; }
		}
	}

	/// <summary>
	/// Mixes required tags 1 and 6 with optional tags 2 to 5. Any subset of the optional members
	/// can be sent by assigning only those properties.
	/// </summary>
	[MessageAttribute((ushort)934)]
	[ProtoContract]
	public class CG_LadderData
	{
		bool LadderTypeHasVal;
		public int _LadderType;
		[ProtoMember(1, IsRequired = true)]
		public int LadderType
		{
			get { return _LadderType; }
			set { _LadderType = value; LadderTypeHasVal = true; }
		}
		public bool LadderTypeSpecified
		{
			get { var @value = LadderType; return LadderTypeHasVal; }
		}

		bool HonirIndexHasVal;
		public int _HonirIndex;
		[ProtoMember(2, IsRequired = false)]
		public int HonirIndex
		{
			get { return _HonirIndex; }
			set { _HonirIndex = value; HonirIndexHasVal = true; }
		}
		public bool HonirIndexSpecified
		{
			get { var @value = HonirIndex; return HonirIndexHasVal; }
		}

		bool MissionIdHasVal;
		public int _MissionId;
		[ProtoMember(3, IsRequired = false)]
		public int MissionId
		{
			get { return _MissionId; }
			set { _MissionId = value; MissionIdHasVal = true; }
		}
		public bool MissionIdSpecified
		{
			get { var @value = MissionId; return MissionIdHasVal; }
		}

		bool TargetGuidHasVal;
		public long _TargetGuid;
		[ProtoMember(4, IsRequired = false)]
		public long TargetGuid
		{
			get { return _TargetGuid; }
			set { _TargetGuid = value; TargetGuidHasVal = true; }
		}
		public bool TargetGuidSpecified
		{
			get { var @value = TargetGuid; return TargetGuidHasVal; }
		}

		bool SeasonIdHasVal;
		public int _SeasonId;
		[ProtoMember(5, IsRequired = false)]
		public int SeasonId
		{
			get { return _SeasonId; }
			set { _SeasonId = value; SeasonIdHasVal = true; }
		}
		public bool SeasonIdSpecified
		{
			get { var @value = SeasonId; return SeasonIdHasVal; }
		}

		bool TypeHasVal;
		public int _Type;
		[ProtoMember(6, IsRequired = true)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; TypeHasVal = true; }
		}
		public bool TypeSpecified
		{
			get { var @value = Type; return TypeHasVal; }
		}
	}

	[MessageAttribute((ushort)935)]
	[ProtoContract]
	public class GC_LadderData
	{
		bool LadderTypeHasVal;
		public int _LadderType;
		[ProtoMember(1, IsRequired = true)]
		public int LadderType
		{
			get { return _LadderType; }
			set { _LadderType = value; LadderTypeHasVal = true; }
		}
		public bool LadderTypeSpecified
		{
			get { var @value = LadderType; return LadderTypeHasVal; }
		}

		bool DataHasVal;
		/// <summary>
		/// Required nested SMDLadderData. DataSpecified returns false if Data was never assigned or
		/// was set to null.
		/// </summary>
		public SMDLadderData _Data;
		[ProtoMember(2, IsRequired = true)]
		public SMDLadderData Data
		{
			get { return _Data; }
			set { _Data = value; DataHasVal = true; }
		}
		public bool DataSpecified
		{
			get { return Data != null && DataHasVal; }
		}
	}

	/// <summary>
	/// The 936 and 937 messages have the same shape, an int LadderType under tag 1 plus a required
	/// int under tag 2. Only their message numbers tell them apart.
	/// </summary>
	[MessageAttribute((ushort)936)]
	[ProtoContract]
	public class CG_RequestLadderMissionAward
	{
		bool LadderTypeHasVal;
		public int _LadderType;
		[ProtoMember(1, IsRequired = true)]
		public int LadderType
		{
			get { return _LadderType; }
			set { _LadderType = value; LadderTypeHasVal = true; }
		}
		public bool LadderTypeSpecified
		{
			get { var @value = LadderType; return LadderTypeHasVal; }
		}

		bool MissionIdxHasVal;
		public int _MissionIdx;
		[ProtoMember(2, IsRequired = true)]
		public int MissionIdx
		{
			get { return _MissionIdx; }
			set { _MissionIdx = value; MissionIdxHasVal = true; }
		}
		public bool MissionIdxSpecified
		{
			get { var @value = MissionIdx; return MissionIdxHasVal; }
		}
	}

	[MessageAttribute((ushort)937)]
	[ProtoContract]
	public class CG_RequestLadderHonorAward
	{
		bool LadderTypeHasVal;
		public int _LadderType;
		[ProtoMember(1, IsRequired = true)]
		public int LadderType
		{
			get { return _LadderType; }
			set { _LadderType = value; LadderTypeHasVal = true; }
		}
		public bool LadderTypeSpecified
		{
			get { var @value = LadderType; return LadderTypeHasVal; }
		}

		bool AwardIdxHasVal;
		/// <summary>
		/// AwardIdx sits at tag 2 just as MissionIdx does in the 936 message, so the two indexes
		/// share a tag and are told apart only by which message carries them.
		/// </summary>
		public int _AwardIdx;
		[ProtoMember(2, IsRequired = true)]
		public int AwardIdx
		{
			get { return _AwardIdx; }
			set { _AwardIdx = value; AwardIdxHasVal = true; }
		}
		public bool AwardIdxSpecified
		{
			get { var @value = AwardIdx; return AwardIdxHasVal; }
		}
	}
}
