/*
 * Declares protobuf-net data contracts, each class tagged with a MessageAttribute number running
 * from 1242 to 1279, one per class with no gaps. The classes hold no logic. Each scalar member
 * pairs a public backing field with a private flag that its property setter raises, and a matching
 * Specified property reports that flag so protobuf-net can tell a value that was assigned from one
 * left at its default. Repeated members are List fields created empty at construction. Members
 * must be written through their properties for the flags to track them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark{
/// <summary>
/// The number is cast to ushort, so it has to stay within 0 to 65535. The numbers in this file go
/// up by one from class to class.
/// </summary>
[global::MessageAttribute((ushort)1242)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangEquip_Ret
{
	/// <summary>
	/// Only the Index setter raises this flag. It is false on a fresh instance, so IndexSpecified
	/// stays false until Index is assigned, either by code or by protobuf-net when it reads field 1
	/// during deserialization.
	/// </summary>
	private bool IndexHasVal;
		/// <summary>
		/// Public, so code can write it directly, but that leaves IndexHasVal untouched. After
		/// _Index = 5, Index reads back 5 while IndexSpecified still reports false.
		/// </summary>
		public int _Index = default(int);
	private bool GuidHasVal;
		public long _Guid = default(long);

	/// <summary>
	/// The field number 1, not the member name or its place in the class, identifies this value in
	/// the encoded bytes.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Index
	{
		get { return _Index; }
		// The flag is raised whatever the value is, so after Index = 0 the value equals the
		// default but IndexSpecified is true.
		set { _Index = value; IndexHasVal = true; }
	}
	/// <summary>
	/// protobuf-net looks for a public bool named after the member plus Specified and consults it
	/// when deciding whether to write the member. The read into tmp goes through the getter, but
	/// for an int its value is ignored and only the flag decides the result.
	/// </summary>
	public bool IndexSpecified { get { var tmp = Index; return IndexHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long Guid
	{
		get { return _Guid; }
		// Same pattern as Index: any assignment, including 0, makes GuidSpecified true.
		set { _Guid = value; GuidHasVal = true; }
	}
	public bool GuidSpecified { get { var tmp = Guid; return GuidHasVal; } }
}

/// <summary>
/// Same two members, field numbers and types as the classes numbered 1242 and 1244; only the
/// attribute number and the class name set the three apart.
/// </summary>
[global::MessageAttribute((ushort)1243)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangUnEquip_Ask
{
	private bool IndexHasVal;
		public int _Index = default(int);
	private bool GuidHasVal;
		public long _Guid = default(long);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Index
	{
		get { return _Index; }
		set { _Index = value; IndexHasVal = true; }
	}
	public bool IndexSpecified { get { var tmp = Index; return IndexHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long Guid
	{
		get { return _Guid; }
		set { _Guid = value; GuidHasVal = true; }
	}
	public bool GuidSpecified { get { var tmp = Guid; return GuidHasVal; } }
}

[global::MessageAttribute((ushort)1244)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangUnEquip_Ret
{
	private bool IndexHasVal;
		public int _Index = default(int);
	private bool GuidHasVal;
		public long _Guid = default(long);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Index
	{
		get { return _Index; }
		set { _Index = value; IndexHasVal = true; }
	}
	public bool IndexSpecified { get { var tmp = Index; return IndexHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long Guid
	{
		get { return _Guid; }
		set { _Guid = value; GuidHasVal = true; }
	}
	public bool GuidSpecified { get { var tmp = Guid; return GuidHasVal; } }
}

/// <summary>
/// Holds only a repeated field, so an instance with an empty list encodes to no fields at all.
/// </summary>
[global::MessageAttribute((ushort)1245)]
[global::ProtoBuf.ProtoContract()]
public class GC_AddHunJiangItem_Ret
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.SMDHunJiangItemUnit")]
	public List<SMDHunJiangItemUnit> ItemList = new List<SMDHunJiangItemUnit>();
}

[global::MessageAttribute((ushort)1246)]
[global::ProtoBuf.ProtoContract()]
public class GC_DeleteHunJiangItem_Ret
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.long")]
	public List<long> ItemGuid = new List<long>();
}

/// <summary>
/// Messages 1247, 1248 and 1250 share this exact layout: one required int named Id at field 1.
/// </summary>
[global::MessageAttribute((ushort)1247)]
[global::ProtoBuf.ProtoContract()]
public class CG_ShowHunJiangModel_Ask
{
	private bool IdHasVal;
		public int _Id = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Id
	{
		get { return _Id; }
		set { _Id = value; IdHasVal = true; }
	}
	public bool IdSpecified { get { var tmp = Id; return IdHasVal; } }
}

[global::MessageAttribute((ushort)1248)]
[global::ProtoBuf.ProtoContract()]
public class CG_UnLockHunJiangJiBan_Ask
{
	private bool IdHasVal;
		public int _Id = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Id
	{
		get { return _Id; }
		set { _Id = value; IdHasVal = true; }
	}
	public bool IdSpecified { get { var tmp = Id; return IdHasVal; } }
}

[global::MessageAttribute((ushort)1249)]
[global::ProtoBuf.ProtoContract()]
public class GC_AddHunJiangJiBan_Ret
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.SMDHunJiangJiBanUnit")]
	public List<SMDHunJiangJiBanUnit> JiBanList = new List<SMDHunJiangJiBanUnit>();
}

[global::MessageAttribute((ushort)1250)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangJiBanLevelUp_Ask
{
	private bool IdHasVal;
		public int _Id = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Id
	{
		get { return _Id; }
		set { _Id = value; IdHasVal = true; }
	}
	public bool IdSpecified { get { var tmp = Id; return IdHasVal; } }
}

[global::MessageAttribute((ushort)1251)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangJiBanLevelUp_Ret
{
	/// <summary>
	/// Id has the same field number and type as the single member of message 1250; Level is carried
	/// alongside it at field 2.
	/// </summary>
	private bool IdHasVal;
		public int _Id = default(int);
	private bool LevelHasVal;
		public int _Level = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Id
	{
		get { return _Id; }
		set { _Id = value; IdHasVal = true; }
	}
	public bool IdSpecified { get { var tmp = Id; return IdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int Level
	{
		get { return _Level; }
		set { _Level = value; LevelHasVal = true; }
	}
	public bool LevelSpecified { get { var tmp = Level; return LevelHasVal; } }
}

[global::MessageAttribute((ushort)1252)]
[global::ProtoBuf.ProtoContract()]
public class GC_RefreshHunJiangJiBanAllInState
{
	private bool IdHasVal;
		public int _Id = default(int);
	/// <summary>
	/// The flag for a bool works like the int flags: assigning false still raises StateHasVal, so
	/// StateSpecified tells an explicit false apart from an unset one.
	/// </summary>
	private bool StateHasVal;
		public bool _State = default(bool);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Id
	{
		get { return _Id; }
		set { _Id = value; IdHasVal = true; }
	}
	public bool IdSpecified { get { var tmp = Id; return IdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public bool State
	{
		get { return _State; }
		set { _State = value; StateHasVal = true; }
	}
	public bool StateSpecified { get { var tmp = State; return StateHasVal; } }
}

[global::MessageAttribute((ushort)1253)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangJuHun_Ask
{
	/// <summary>
	/// All four members are required, at fields 1 to 4. Each one has its own flag, so a sender that
	/// sets only some of them leaves the others reporting not specified.
	/// </summary>
	private bool HaveHasVal;
		public bool _Have = default(bool);
	private bool FreeHasVal;
		public bool _Free = default(bool);
	private bool IdHasVal;
		public int _Id = default(int);
	private bool CountHasVal;
		public int _Count = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public bool Have
	{
		get { return _Have; }
		set { _Have = value; HaveHasVal = true; }
	}
	public bool HaveSpecified { get { var tmp = Have; return HaveHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public bool Free
	{
		get { return _Free; }
		set { _Free = value; FreeHasVal = true; }
	}
	public bool FreeSpecified { get { var tmp = Free; return FreeHasVal; } }
	[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
	public int Id
	{
		get { return _Id; }
		set { _Id = value; IdHasVal = true; }
	}
	public bool IdSpecified { get { var tmp = Id; return IdHasVal; } }
	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int Count
	{
		get { return _Count; }
		set { _Count = value; CountHasVal = true; }
	}
	public bool CountSpecified { get { var tmp = Count; return CountHasVal; } }
}

[global::MessageAttribute((ushort)1254)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangJuHun_Ret
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.int")]
	public List<int> ItemId = new List<int>();

	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
	public List<int> ItemCount = new List<int>();

	[global::ProtoBuf.ProtoMember(3, TypeName="Shark.SMDEquipItem")]
	public List<SMDEquipItem> EquipItem = new List<SMDEquipItem>();
}

[global::MessageAttribute((ushort)1255)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangXunBao_Ask
{
	private bool PageIdHasVal;
		public int _PageId = default(int);
	private bool TypeHasVal;
		public int _Type = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int PageId
	{
		get { return _PageId; }
		set { _PageId = value; PageIdHasVal = true; }
	}
	public bool PageIdSpecified { get { var tmp = PageId; return PageIdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int Type
	{
		get { return _Type; }
		set { _Type = value; TypeHasVal = true; }
	}
	public bool TypeSpecified { get { var tmp = Type; return TypeHasVal; } }
}

[global::MessageAttribute((ushort)1256)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangXunBao_Ret
{
	/// <summary>
	/// The field numbers alternate between scalars and lists: 1 is a scalar, 2 and 3 are lists, 4 a
	/// scalar, 5 a list and 6 a scalar. The numbers, not how the members are grouped in the class,
	/// decide the encoding.
	/// </summary>
	private bool XunBaoTypeHasVal;
		public int _XunBaoType = default(int);
	private bool AddTreasureMoneyHasVal;
		public int _AddTreasureMoney = default(int);
	private bool TreasureValueHasVal;
		public int _TreasureValue = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int XunBaoType
	{
		get { return _XunBaoType; }
		set { _XunBaoType = value; XunBaoTypeHasVal = true; }
	}
	public bool XunBaoTypeSpecified { get { var tmp = XunBaoType; return XunBaoTypeHasVal; } }
	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
	public List<int> ItemId = new List<int>();

	[global::ProtoBuf.ProtoMember(3, TypeName="Shark.int")]
	public List<int> ItemCount = new List<int>();

	[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
	public int AddTreasureMoney
	{
		get { return _AddTreasureMoney; }
		set { _AddTreasureMoney = value; AddTreasureMoneyHasVal = true; }
	}
	public bool AddTreasureMoneySpecified { get { var tmp = AddTreasureMoney; return AddTreasureMoneyHasVal; } }
	[global::ProtoBuf.ProtoMember(5, TypeName="Shark.SMDEquipItem")]
	public List<SMDEquipItem> EquipItem = new List<SMDEquipItem>();

	[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
	public int TreasureValue
	{
		get { return _TreasureValue; }
		set { _TreasureValue = value; TreasureValueHasVal = true; }
	}
	public bool TreasureValueSpecified { get { var tmp = TreasureValue; return TreasureValueHasVal; } }
}

[global::MessageAttribute((ushort)1257)]
[global::ProtoBuf.ProtoContract()]
public class CG_OpenHunJiangXunBao_Ask
{
	private bool PageIdHasVal;
		public int _PageId = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int PageId
	{
		get { return _PageId; }
		set { _PageId = value; PageIdHasVal = true; }
	}
	public bool PageIdSpecified { get { var tmp = PageId; return PageIdHasVal; } }
}

[global::MessageAttribute((ushort)1258)]
[global::ProtoBuf.ProtoContract()]
public class GC_OpenHunJiangXunBao_Ret
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.int")]
	public List<int> ItemIdList = new List<int>();

	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
	public List<int> ItemNumList = new List<int>();
}

[global::MessageAttribute((ushort)1259)]
[global::ProtoBuf.ProtoContract()]
public class GC_SendHunJiangXunBaoValue
{
	private bool HunJiangXunBaoValueHasVal;
		public int _HunJiangXunBaoValue = default(int);
	private bool HunJiangXunBaoAdvanceValueHasVal;
		public int _HunJiangXunBaoAdvanceValue = default(int);

	/// <summary>
	/// Marked optional. If a message arrives without field 1, the setter is never called, so
	/// HunJiangXunBaoValue reads 0 and HunJiangXunBaoValueSpecified is false. An explicit 0 would
	/// read 0 with the flag true.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int HunJiangXunBaoValue
	{
		get { return _HunJiangXunBaoValue; }
		set { _HunJiangXunBaoValue = value; HunJiangXunBaoValueHasVal = true; }
	}
	public bool HunJiangXunBaoValueSpecified { get { var tmp = HunJiangXunBaoValue; return HunJiangXunBaoValueHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
	public int HunJiangXunBaoAdvanceValue
	{
		get { return _HunJiangXunBaoAdvanceValue; }
		set { _HunJiangXunBaoAdvanceValue = value; HunJiangXunBaoAdvanceValueHasVal = true; }
	}
	public bool HunJiangXunBaoAdvanceValueSpecified { get { var tmp = HunJiangXunBaoAdvanceValue; return HunJiangXunBaoAdvanceValueHasVal; } }
}

[global::MessageAttribute((ushort)1260)]
[global::ProtoBuf.ProtoContract()]
public class GC_SendHunJiangXunBaoFreeCount
{
	private bool FreeCountHasVal;
		public int _FreeCount = default(int);
	private bool LastFreeTimeHasVal;
		public long _LastFreeTime = default(long);

	/// <summary>
	/// FreeCount and LastFreeTime are both required. LastFreeTime is a long and is stored exactly
	/// as given, with no conversion in this class.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int FreeCount
	{
		get { return _FreeCount; }
		set { _FreeCount = value; FreeCountHasVal = true; }
	}
	public bool FreeCountSpecified { get { var tmp = FreeCount; return FreeCountHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long LastFreeTime
	{
		get { return _LastFreeTime; }
		set { _LastFreeTime = value; LastFreeTimeHasVal = true; }
	}
	public bool LastFreeTimeSpecified { get { var tmp = LastFreeTime; return LastFreeTimeHasVal; } }
}

[global::MessageAttribute((ushort)1261)]
[global::ProtoBuf.ProtoContract()]
public class GC_SendHunJiangJuHunInfo
{
	private bool FreeCountHasVal;
		public int _FreeCount = default(int);
	private bool LeftCountHasVal;
		public int _LeftCount = default(int);
	private bool DaliyRefreshHasVal;
		public bool _DaliyRefresh = default(bool);

	/// <summary>
	/// All three members of this message are optional, so a receiver has to check each Specified
	/// property to tell a value that was sent from a default.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int FreeCount
	{
		get { return _FreeCount; }
		set { _FreeCount = value; FreeCountHasVal = true; }
	}
	public bool FreeCountSpecified { get { var tmp = FreeCount; return FreeCountHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
	public int LeftCount
	{
		get { return _LeftCount; }
		set { _LeftCount = value; LeftCountHasVal = true; }
	}
	public bool LeftCountSpecified { get { var tmp = LeftCount; return LeftCountHasVal; } }
	[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
	public bool DaliyRefresh
	{
		get { return _DaliyRefresh; }
		set { _DaliyRefresh = value; DaliyRefreshHasVal = true; }
	}
	public bool DaliyRefreshSpecified { get { var tmp = DaliyRefresh; return DaliyRefreshHasVal; } }
}

[global::MessageAttribute((ushort)1262)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangItemLevelUp_Ask
{
	private bool SZIdxHasVal;
		public int _SZIdx = default(int);
	private bool GuidHasVal;
		public long _Guid = default(long);

	/// <summary>
	/// SZIdx and Guid are required scalars. The repeated longs at field 3 come after them.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int SZIdx
	{
		get { return _SZIdx; }
		set { _SZIdx = value; SZIdxHasVal = true; }
	}
	public bool SZIdxSpecified { get { var tmp = SZIdx; return SZIdxHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public long Guid
	{
		get { return _Guid; }
		set { _Guid = value; GuidHasVal = true; }
	}
	public bool GuidSpecified { get { var tmp = Guid; return GuidHasVal; } }

	[global::ProtoBuf.ProtoMember(3, TypeName="Shark.long")]
	public List<long> List = new List<long>();
}

[global::MessageAttribute((ushort)1263)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangItemLevelUp_Ret
{
	private bool ItemHasVal;
		public SMDHunJiangItemUnit _Item = default(SMDHunJiangItemUnit);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public SMDHunJiangItemUnit Item
	{
		get { return _Item; }
		set { _Item = value; ItemHasVal = true; }
	}
	/// <summary>
	/// Unlike the scalar checks, this one also needs a non-null value. After Item = null the flag
	/// is raised but ItemSpecified still returns false, so protobuf-net does not write field 1.
	/// </summary>
	public bool ItemSpecified { get { var tmp = Item; return tmp != null && ItemHasVal; } }

	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.long")]
	public List<long> DeleteList = new List<long>();
}

[global::MessageAttribute((ushort)1264)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangRongLian_Ask
{
	private bool TypeHasVal;
		public int _Type = default(int);
	private bool IsPatchHasVal;
		public bool _IsPatch = default(bool);

	/// <summary>
	/// Type is required, while IsPatch at field 4 is optional. A sender that leaves IsPatch unset
	/// sends no field 4, and the receiver reads false with IsPatchSpecified false.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int Type
	{
		get { return _Type; }
		set { _Type = value; TypeHasVal = true; }
	}
	public bool TypeSpecified { get { var tmp = Type; return TypeHasVal; } }
	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
	public List<int> ItemIdList = new List<int>();

	[global::ProtoBuf.ProtoMember(3, TypeName="Shark.int")]
	public List<int> ItemCountList = new List<int>();

	[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
	public bool IsPatch
	{
		get { return _IsPatch; }
		set { _IsPatch = value; IsPatchHasVal = true; }
	}
	public bool IsPatchSpecified { get { var tmp = IsPatch; return IsPatchHasVal; } }
}

[global::MessageAttribute((ushort)1265)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangRongLian_Ret
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.int")]
	public List<int> ItemIdList = new List<int>();
}

[global::MessageAttribute((ushort)1266)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangSell_Ask
{

	[global::ProtoBuf.ProtoMember(1, TypeName="Shark.long")]
	public List<long> SellList = new List<long>();
}

[global::MessageAttribute((ushort)1267)]
[global::ProtoBuf.ProtoContract()]
public class CG_HunJiangLearnSkill_Ask
{
	private bool HunJiangIdHasVal;
		public int _HunJiangId = default(int);
	private bool ItemIdHasVal;
		public int _ItemId = default(int);

	/// <summary>
	/// Both members are required ints, each with its own flag.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int HunJiangId
	{
		get { return _HunJiangId; }
		set { _HunJiangId = value; HunJiangIdHasVal = true; }
	}
	public bool HunJiangIdSpecified { get { var tmp = HunJiangId; return HunJiangIdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public int ItemId
	{
		get { return _ItemId; }
		set { _ItemId = value; ItemIdHasVal = true; }
	}
	public bool ItemIdSpecified { get { var tmp = ItemId; return ItemIdHasVal; } }
}

[global::MessageAttribute((ushort)1268)]
[global::ProtoBuf.ProtoContract()]
public class GC_HunJiangLearnSkill_Ret
{
	private bool HunJiangIdHasVal;
		public int _HunJiangId = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int HunJiangId
	{
		get { return _HunJiangId; }
		set { _HunJiangId = value; HunJiangIdHasVal = true; }
	}
	public bool HunJiangIdSpecified { get { var tmp = HunJiangId; return HunJiangIdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
	public List<int> SkillList = new List<int>();
}

/// <summary>
/// Has no members, so an instance encodes to an empty body and only its attribute number sets it
/// apart from other messages.
/// </summary>
[global::MessageAttribute((ushort)1269)]
[global::ProtoBuf.ProtoContract()]
public class CG_UpdatePartnerHairInfo_Ask
{
}

[global::MessageAttribute((ushort)1270)]
[global::ProtoBuf.ProtoContract()]
public class GC_UpdatePartnerHairInfo_Ret
{
	private bool HairIdHasVal;
		public int _HairId = default(int);
	private bool HairColorInfoHasVal;
		public AvatarColorInfo _HairColorInfo = default(AvatarColorInfo);

	/// <summary>
	/// HairId is a required int. HairColorInfo below it is a required reference member at field 2.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
	public int HairId
	{
		get { return _HairId; }
		set { _HairId = value; HairIdHasVal = true; }
	}
	public bool HairIdSpecified { get { var tmp = HairId; return HairIdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
	public AvatarColorInfo HairColorInfo
	{
		get { return _HairColorInfo; }
		set { _HairColorInfo = value; HairColorInfoHasVal = true; }
	}
	/// <summary>
	/// Like ItemSpecified in message 1263, this needs both the flag and a non-null value, so
	/// assigning null leaves HairColorInfoSpecified false.
	/// </summary>
	public bool HairColorInfoSpecified { get { var tmp = HairColorInfo; return tmp != null && HairColorInfoHasVal; } }
}

[global::MessageAttribute((ushort)1271)]
[global::ProtoBuf.ProtoContract()]
public class GC_UnlockDestinyPatch
{
	private bool DestinyLevelUpDataHasVal;
		public SMDDestinyLevelUpData _DestinyLevelUpData = default(SMDDestinyLevelUpData);

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public SMDDestinyLevelUpData DestinyLevelUpData
	{
		get { return _DestinyLevelUpData; }
		set { _DestinyLevelUpData = value; DestinyLevelUpDataHasVal = true; }
	}
	/// <summary>
	/// Optional reference member: it is written only when it was assigned a non-null value through
	/// the property.
	/// </summary>
	public bool DestinyLevelUpDataSpecified { get { var tmp = DestinyLevelUpData; return tmp != null && DestinyLevelUpDataHasVal; } }
}

/// <summary>
/// Messages 1272, 1274 and 1276 share this exact layout: one optional int named tabId at field 1.
/// </summary>
[global::MessageAttribute((ushort)1272)]
[global::ProtoBuf.ProtoContract()]
public class CG_LevelUpDestiny
{
	private bool tabIdHasVal;
		public int _tabId = default(int);

	/// <summary>
	/// Optional, so an unset tabId is not written, and the receiver reads 0 with tabIdSpecified
	/// false.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int tabId
	{
		get { return _tabId; }
		set { _tabId = value; tabIdHasVal = true; }
	}
	public bool tabIdSpecified { get { var tmp = tabId; return tabIdHasVal; } }
}

[global::MessageAttribute((ushort)1273)]
[global::ProtoBuf.ProtoContract()]
public class GC_LevelUpDestiny
{
	private bool LevelUpDataHasVal;
		public SMDDestinyLevelUpData _LevelUpData = default(SMDDestinyLevelUpData);

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public SMDDestinyLevelUpData LevelUpData
	{
		get { return _LevelUpData; }
		set { _LevelUpData = value; LevelUpDataHasVal = true; }
	}
	/// <summary>
	/// Same type and field number as DestinyLevelUpData in message 1271, with the same
	/// null-and-flag check.
	/// </summary>
	public bool LevelUpDataSpecified { get { var tmp = LevelUpData; return tmp != null && LevelUpDataHasVal; } }
}

[global::MessageAttribute((ushort)1274)]
[global::ProtoBuf.ProtoContract()]
public class CG_UnlockNewBlood
{
	private bool tabIdHasVal;
		public int _tabId = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int tabId
	{
		get { return _tabId; }
		set { _tabId = value; tabIdHasVal = true; }
	}
	public bool tabIdSpecified { get { var tmp = tabId; return tabIdHasVal; } }
}

[global::MessageAttribute((ushort)1275)]
[global::ProtoBuf.ProtoContract()]
public class GC_UnlockNewBlood
{
	private bool NewBloodDataHasVal;
		public SMDNewBloodData _NewBloodData = default(SMDNewBloodData);

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public SMDNewBloodData NewBloodData
	{
		get { return _NewBloodData; }
		set { _NewBloodData = value; NewBloodDataHasVal = true; }
	}
	/// <summary>
	/// Needs a non-null value and a raised flag before field 1 is written.
	/// </summary>
	public bool NewBloodDataSpecified { get { var tmp = NewBloodData; return tmp != null && NewBloodDataHasVal; } }
}

[global::MessageAttribute((ushort)1276)]
[global::ProtoBuf.ProtoContract()]
public class CG_LevelUpBlood
{
	private bool tabIdHasVal;
		public int _tabId = default(int);

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int tabId
	{
		get { return _tabId; }
		set { _tabId = value; tabIdHasVal = true; }
	}
	public bool tabIdSpecified { get { var tmp = tabId; return tabIdHasVal; } }
}

[global::MessageAttribute((ushort)1277)]
[global::ProtoBuf.ProtoContract()]
public class GC_LevelUpBlood
{
	private bool LevelUpDataHasVal;
		/// <summary>
		/// Same type and field number as NewBloodData in message 1275. The member name is not
		/// encoded, so the two classes produce identical bytes for the same value.
		/// </summary>
		public SMDNewBloodData _LevelUpData = default(SMDNewBloodData);

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public SMDNewBloodData LevelUpData
	{
		get { return _LevelUpData; }
		set { _LevelUpData = value; LevelUpDataHasVal = true; }
	}
	public bool LevelUpDataSpecified { get { var tmp = LevelUpData; return tmp != null && LevelUpDataHasVal; } }
}

[global::MessageAttribute((ushort)1278)]
[global::ProtoBuf.ProtoContract()]
public class CG_DestinyTemper
{
	private bool TemperIdHasVal;
		public int _TemperId = default(int);
	private bool AutoHasVal;
		public int _Auto = default(int);

	/// <summary>
	/// Both members are optional ints. Auto is an int, not a bool, and is stored as given.
	/// </summary>
	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int TemperId
	{
		get { return _TemperId; }
		set { _TemperId = value; TemperIdHasVal = true; }
	}
	public bool TemperIdSpecified { get { var tmp = TemperId; return TemperIdHasVal; } }
	[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
	public int Auto
	{
		get { return _Auto; }
		set { _Auto = value; AutoHasVal = true; }
	}
	public bool AutoSpecified { get { var tmp = Auto; return AutoHasVal; } }
}

[global::MessageAttribute((ushort)1279)]
[global::ProtoBuf.ProtoContract()]
public class GC_DestinyTemper
{
	private bool StatusHasVal;
		public int _Status = default(int);
	private bool TemperIdHasVal;
		public int _TemperId = default(int);

	/// <summary>
	/// Declared before the Status property even though its field number is 2. The field numbers,
	/// not the order of declaration, decide where each value sits in the contract.
	/// </summary>
	[global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")]
	public List<int> DestinyTemperList = new List<int>();

	[global::ProtoBuf.ProtoMember(1, IsRequired = false)]
	public int Status
	{
		get { return _Status; }
		set { _Status = value; StatusHasVal = true; }
	}
	public bool StatusSpecified { get { var tmp = Status; return StatusHasVal; } }
	/// <summary>
	/// Optional int at field 3, with the same flag rule as Status.
	/// </summary>
	[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
	public int TemperId
	{
		get { return _TemperId; }
		set { _TemperId = value; TemperIdHasVal = true; }
	}
	public bool TemperIdSpecified { get { var tmp = TemperId; return TemperIdHasVal; } }

	[global::ProtoBuf.ProtoMember(4, TypeName="Shark.int")]
	public List<int> RandomResultList = new List<int>();
}

}
