/*
 * Protobuf-net message that bundles one equipment item with many optional extras, using field
 * numbers 1 to 25. It holds a required Equip object, optional ints and longs, optional nested
 * Shark objects, and three repeated lists. Each scalar and object field pairs a public backing
 * field, a private flag raised by the property setter, and a Specified property that reports the
 * flag; object fields also need a non-null value to count. Lists have no flag and start empty, so
 * an omitted list and an empty one look the same. Protobuf identifies fields by their numbers, so
 * renumbering breaks decoding by any peer that still uses the old numbers.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
	[global::MessageAttribute(524)]
	[global::ProtoBuf.ProtoContract()]
	public class ChatShowEquip
	{
		/// <summary>
		/// Field 1 is the only member marked required; every other flagged member here uses
		/// IsRequired = false.
		/// </summary>
		public Shark.SMDEquipItem _Equip;
		private bool EquipHasVal = false;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public Shark.SMDEquipItem Equip
		{
			get { return _Equip; } 
			set { _Equip = value; EquipHasVal = true; } 
		}
		/// <summary>
		/// This needs both the setter flag and a non-null Equip, so assigning null leaves it false.
		/// </summary>
		public bool EquipSpecified { get { var value = Equip; return Equip != null && EquipHasVal; } }
		public int _GodEquipLevel;
		private bool GodEquipLevelHasVal = false;
		/// <summary>
		/// Optional int: when unset it reads as 0 and GodEquipLevelSpecified is false, so check the
		/// flag to tell an unset value from a real 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false)]
		public int GodEquipLevel
		{
			get { return _GodEquipLevel; } 
			set { _GodEquipLevel = value; GodEquipLevelHasVal = true; } 
		}
		public bool GodEquipLevelSpecified { get { var value = GodEquipLevel; return GodEquipLevelHasVal; } }
		/// <summary>
		/// Nested message; like the other object fields, it stays null until it is assigned or
		/// decoded.
		/// </summary>
		public Shark.SMDEquipInlayUnit _EquipInlayUnit;
		private bool EquipInlayUnitHasVal = false;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false)]
		public Shark.SMDEquipInlayUnit EquipInlayUnit
		{
			get { return _EquipInlayUnit; } 
			set { _EquipInlayUnit = value; EquipInlayUnitHasVal = true; } 
		}
		public bool EquipInlayUnitSpecified { get { var value = EquipInlayUnit; return EquipInlayUnit != null && EquipInlayUnitHasVal; } }
		public int _TattooLevel;
		private bool TattooLevelHasVal = false;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false)]
		public int TattooLevel
		{
			get { return _TattooLevel; } 
			set { _TattooLevel = value; TattooLevelHasVal = true; } 
		}
		public bool TattooLevelSpecified { get { var value = TattooLevel; return TattooLevelHasVal; } }
		public int _EquipQHLevel;
		private bool EquipQHLevelHasVal = false;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false)]
		public int EquipQHLevel
		{
			get { return _EquipQHLevel; } 
			set { _EquipQHLevel = value; EquipQHLevelHasVal = true; } 
		}
		public bool EquipQHLevelSpecified { get { var value = EquipQHLevel; return EquipQHLevelHasVal; } }
		public int _VipLvl;
		private bool VipLvlHasVal = false;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false)]
		public int VipLvl
		{
			get { return _VipLvl; } 
			set { _VipLvl = value; VipLvlHasVal = true; } 
		}
		public bool VipLvlSpecified { get { var value = VipLvl; return VipLvlHasVal; } }
		/// <summary>
		/// Repeated longs. The list is created at construction, so readers can iterate without a
		/// null check; replacing it with null would remove that guarantee.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, TypeName = "Shark.long")]
		public List<long> XiLianAttrList = new List<long>();
		/// <summary>
		/// Repeated SMDSuitData entries are written in list order, and an empty list writes no
		/// entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, TypeName = "Shark.SMDSuitData")]
		public List<SMDSuitData> EquipSuitDataList = new List<SMDSuitData>();
		public int _Component;
		private bool ComponentHasVal = false;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false)]
		public int Component
		{
			get { return _Component; } 
			set { _Component = value; ComponentHasVal = true; } 
		}
		public bool ComponentSpecified { get { var value = Component; return ComponentHasVal; } }
		/// <summary>
		/// ShouHuLimit is a long, as is FindID, while most scalars here are int; setting either one
		/// to 0 still marks it specified.
		/// </summary>
		public long _ShouHuLimit;
		private bool ShouHuLimitHasVal = false;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false)]
		public long ShouHuLimit
		{
			get { return _ShouHuLimit; } 
			set { _ShouHuLimit = value; ShouHuLimitHasVal = true; } 
		}
		public bool ShouHuLimitSpecified { get { var value = ShouHuLimit; return ShouHuLimitHasVal; } }
		public int _OwnerLevel;
		private bool OwnerLevelHasVal = false;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false)]
		public int OwnerLevel
		{
			get { return _OwnerLevel; } 
			set { _OwnerLevel = value; OwnerLevelHasVal = true; } 
		}
		public bool OwnerLevelSpecified { get { var value = OwnerLevel; return OwnerLevelHasVal; } }
		/// <summary>
		/// The property name differs from its type name (SMDEquipFuLingUnit), as it also does for
		/// ZhanJiaItem and WarPetItem, so search by either name.
		/// </summary>
		public Shark.SMDEquipFuLingUnit _GhostUnit;
		private bool GhostUnitHasVal = false;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false)]
		public Shark.SMDEquipFuLingUnit GhostUnit
		{
			get { return _GhostUnit; } 
			set { _GhostUnit = value; GhostUnitHasVal = true; } 
		}
		public bool GhostUnitSpecified { get { var value = GhostUnit; return GhostUnit != null && GhostUnitHasVal; } }
		public int _LingGongCSId;
		private bool LingGongCSIdHasVal = false;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false)]
		public int LingGongCSId
		{
			get { return _LingGongCSId; } 
			set { _LingGongCSId = value; LingGongCSIdHasVal = true; } 
		}
		public bool LingGongCSIdSpecified { get { var value = LingGongCSId; return LingGongCSIdHasVal; } }
		public int _LingYuCSId;
		private bool LingYuCSIdHasVal = false;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false)]
		public int LingYuCSId
		{
			get { return _LingYuCSId; } 
			set { _LingYuCSId = value; LingYuCSIdHasVal = true; } 
		}
		public bool LingYuCSIdSpecified { get { var value = LingYuCSId; return LingYuCSIdHasVal; } }
		public Shark.SMDShenShouItem _ShenShouItem;
		private bool ShenShouItemHasVal = false;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false)]
		public Shark.SMDShenShouItem ShenShouItem
		{
			get { return _ShenShouItem; } 
			set { _ShenShouItem = value; ShenShouItemHasVal = true; } 
		}
		public bool ShenShouItemSpecified { get { var value = ShenShouItem; return ShenShouItem != null && ShenShouItemHasVal; } }
		/// <summary>
		/// FindID (a long, field 16) and Id (an int, field 17) are separate members, and each keeps
		/// its own flag.
		/// </summary>
		public long _FindID;
		private bool FindIDHasVal = false;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false)]
		public long FindID
		{
			get { return _FindID; } 
			set { _FindID = value; FindIDHasVal = true; } 
		}
		public bool FindIDSpecified { get { var value = FindID; return FindIDHasVal; } }
		public int _Id;
		private bool IdHasVal = false;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false)]
		public int Id
		{
			get { return _Id; } 
			set { _Id = value; IdHasVal = true; } 
		}
		public bool IdSpecified { get { var value = Id; return IdHasVal; } }
		public int _XingHunLevel;
		private bool XingHunLevelHasVal = false;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false)]
		public int XingHunLevel
		{
			get { return _XingHunLevel; } 
			set { _XingHunLevel = value; XingHunLevelHasVal = true; } 
		}
		public bool XingHunLevelSpecified { get { var value = XingHunLevel; return XingHunLevelHasVal; } }
		/// <summary>
		/// Like every optional object field here, BenYuanItemSpecified needs both the setter flag
		/// and a non-null value.
		/// </summary>
		public Shark.SMDBenYuanItemUnit _BenYuanItem;
		private bool BenYuanItemHasVal = false;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false)]
		public Shark.SMDBenYuanItemUnit BenYuanItem
		{
			get { return _BenYuanItem; } 
			set { _BenYuanItem = value; BenYuanItemHasVal = true; } 
		}
		public bool BenYuanItemSpecified { get { var value = BenYuanItem; return BenYuanItem != null && BenYuanItemHasVal; } }
		/// <summary>
		/// Third repeated field, number 20. Its ProtoMember number, not its position in the class,
		/// identifies it on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20, TypeName = "Shark.SMDEquipFusionData")]
		public List<SMDEquipFusionData> EquipFusionData = new List<SMDEquipFusionData>();
		public Shark.SMDShenWangEquip _ZhanJiaItem;
		private bool ZhanJiaItemHasVal = false;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false)]
		public Shark.SMDShenWangEquip ZhanJiaItem
		{
			get { return _ZhanJiaItem; } 
			set { _ZhanJiaItem = value; ZhanJiaItemHasVal = true; } 
		}
		public bool ZhanJiaItemSpecified { get { var value = ZhanJiaItem; return ZhanJiaItem != null && ZhanJiaItemHasVal; } }
		public Shark.SMDWarPetEquipData _WarPetItem;
		private bool WarPetItemHasVal = false;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false)]
		public Shark.SMDWarPetEquipData WarPetItem
		{
			get { return _WarPetItem; } 
			set { _WarPetItem = value; WarPetItemHasVal = true; } 
		}
		public bool WarPetItemSpecified { get { var value = WarPetItem; return WarPetItem != null && WarPetItemHasVal; } }
		public int _ZhuHunShenBingLevel;
		private bool ZhuHunShenBingLevelHasVal = false;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false)]
		public int ZhuHunShenBingLevel
		{
			get { return _ZhuHunShenBingLevel; } 
			set { _ZhuHunShenBingLevel = value; ZhuHunShenBingLevelHasVal = true; } 
		}
		public bool ZhuHunShenBingLevelSpecified { get { var value = ZhuHunShenBingLevel; return ZhuHunShenBingLevelHasVal; } }
		public int _ZhuHunBaoshiLevel;
		private bool ZhuHunBaoshiLevelHasVal = false;
		[global::ProtoBuf.ProtoMember(24, IsRequired = false)]
		public int ZhuHunBaoshiLevel
		{
			get { return _ZhuHunBaoshiLevel; } 
			set { _ZhuHunBaoshiLevel = value; ZhuHunBaoshiLevelHasVal = true; } 
		}
		public bool ZhuHunBaoshiLevelSpecified { get { var value = ZhuHunBaoshiLevel; return ZhuHunBaoshiLevelHasVal; } }
		/// <summary>
		/// This is the highest field number, 25; any new member needs a number that is not yet used
		/// in this class.
		/// </summary>
		public Shark.SMDOldGodItemUnit _OldGodItem;
		private bool OldGodItemHasVal = false;
		[global::ProtoBuf.ProtoMember(25, IsRequired = false)]
		public Shark.SMDOldGodItemUnit OldGodItem
		{
			get { return _OldGodItem; } 
			set { _OldGodItem = value; OldGodItemHasVal = true; } 
		}
		/// <summary>
		/// Same rule as the other object fields: the flag must be raised and the value must be
		/// non-null.
		/// </summary>
		public bool OldGodItemSpecified { get { var value = OldGodItem; return OldGodItem != null && OldGodItemHasVal; } }
	}
}
