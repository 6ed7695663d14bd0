/*
 * Declares a protobuf-net message contract holding many values under ProtoMember tags running from
 * 1 up to 159: numbers, timestamps, a few strings and bools, nested sub-records and repeated
 * lists. Every single-valued member uses the same four parts: a public backing field, a private
 * presence flag, a tagged property whose setter stores the value and raises the flag, and a
 * Specified property that reports the flag. For reference-typed members, the Specified property
 * also requires the value to be non-null. Repeated members are plain lists that are created empty
 * with the instance and have no flag. There are no methods and no required call order; the
 * presence flags are the only state besides the values, and no member here ever lowers them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
	/// <summary>
	/// Message(118) is a class-level attribute separate from the ProtoMember numbers. On the wire,
	/// only the ProtoMember numbers identify members. The class declares no constructor. A new
	/// instance therefore starts with every list empty, every number and bool at its type default,
	/// every sub-record and string null, and every presence flag false.
	/// </summary>
	[Message(118)]
	[ProtoContract]
	public class GC_UserBaseData
	{
		/// <summary>
		/// The field is public, so callers can write it directly, but a direct write skips
		/// ExpHasVal. For example, after msg._Exp = 5 on a new instance, Exp reads 5 while
		/// ExpSpecified stays false. Assign through Exp whenever the value must count as present.
		/// The same holds for every underscore-prefixed backing field in this class.
		/// </summary>
		public long _Exp;
		/// <summary>
		/// The flag starts false and only the Exp setter sets it. Nothing resets it, so once Exp
		/// has been assigned, the flag stays true even if the value is later set back to 0.
		/// </summary>
		private bool ExpHasVal;
		/// <summary>
		/// The attribute sits on the property, not the field, so protobuf-net reads and writes the
		/// value through this getter and setter. A value decoded from the wire therefore raises
		/// ExpHasVal like any other assignment. Tag 1 is this member's identity in encoded data;
		/// giving it another number breaks agreement with data encoded under the old one.
		/// </summary>
		[ProtoMember(1, IsRequired = true)]
		public long Exp
		{
			get { return _Exp; }
			set { this._Exp = value; this.ExpHasVal = true; }
		}
		/// <summary>
		/// protobuf-net treats a property named after a member with Specified appended as the
		/// switch for whether that member is written. For value types the answer is the flag alone.
		/// Assigning 0 through Exp makes ExpSpecified true, while an Exp that was never assigned
		/// also reads 0 but reports false.
		/// </summary>
		public bool ExpSpecified
		{
			get { var a = this.Exp; return this.ExpHasVal; }
		}

		/// <summary>
		/// Repeated members like this one have no presence flag and no Specified property.
		/// protobuf-net writes one entry per element under the member's tag, so an empty list adds
		/// nothing to the encoded data. Decoding appends to the existing list instead of replacing
		/// it, so merging into an instance that already holds elements adds the new ones after
		/// them.
		/// </summary>
		[ProtoMember(5, TypeName = "Shark.SMDStarSoulDataUnit")]
		public System.Collections.Generic.List<SMDStarSoulDataUnit> StarSoulData = new System.Collections.Generic.List<SMDStarSoulDataUnit>();

		/// <summary>
		/// Source order does not follow tag order: tags 5, 11 and 12 appear before tags 2 to 4.
		/// Only the number ties a member to its encoded data. Members can be moved within the class
		/// without effect, but a number already used here must not be given to a different member.
		/// </summary>
		[ProtoMember(11, TypeName = "Shark.SMDSmeltBody")]
		public System.Collections.Generic.List<SMDSmeltBody> SmeltBody = new System.Collections.Generic.List<SMDSmeltBody>();

		[ProtoMember(12, TypeName = "Shark.SMDSmeltBodyElement")]
		public System.Collections.Generic.List<SMDSmeltBodyElement> SmeltBodyElement = new System.Collections.Generic.List<SMDSmeltBodyElement>();

		/// <summary>
		/// Tag 2 follows the same four-part pattern as Exp. The int type limits the value to the
		/// int range, up to 2,147,483,647. Setting the value through BagSizeYBUnlocked marks it
		/// present; writing _BagSizeYBUnlocked does not.
		/// </summary>
		public int _BagSizeYBUnlocked;
		private bool BagSizeYBUnlockedHasVal;
		[ProtoMember(2, IsRequired = true)]
		public int BagSizeYBUnlocked
		{
			get { return _BagSizeYBUnlocked; }
			set { this._BagSizeYBUnlocked = value; this.BagSizeYBUnlockedHasVal = true; }
		}
		public bool BagSizeYBUnlockedSpecified
		{
			get { var a = this.BagSizeYBUnlocked; return this.BagSizeYBUnlockedHasVal; }
		}

		public int _WarehouseSizeUnlocked;
		private bool WarehouseSizeUnlockedHasVal;
		[ProtoMember(3, IsRequired = true)]
		public int WarehouseSizeUnlocked
		{
			get { return _WarehouseSizeUnlocked; }
			set { this._WarehouseSizeUnlocked = value; this.WarehouseSizeUnlockedHasVal = true; }
		}
		public bool WarehouseSizeUnlockedSpecified
		{
			get { var a = this.WarehouseSizeUnlocked; return this.WarehouseSizeUnlockedHasVal; }
		}

		/// <summary>
		/// OffLineExp is an int while Exp is a long, so the two differ in range. A value above
		/// 2,147,483,647 fits in Exp but cannot be stored here, and changing either type changes
		/// the property type every caller sees.
		/// </summary>
		public int _OffLineExp;
		private bool OffLineExpHasVal;
		[ProtoMember(4, IsRequired = true)]
		public int OffLineExp
		{
			get { return _OffLineExp; }
			set { this._OffLineExp = value; this.OffLineExpHasVal = true; }
		}
		public bool OffLineExpSpecified
		{
			get { var a = this.OffLineExp; return this.OffLineExpHasVal; }
		}

		/// <summary>
		/// The property keeps its m_ prefix, and the backing field puts an underscore in front of
		/// that, so the public surface exposes both m_RealmBigLevel and _m_RealmBigLevel. Only
		/// assignment through m_RealmBigLevel updates m_RealmBigLevelHasVal.
		/// </summary>
		public int _m_RealmBigLevel;
		private bool m_RealmBigLevelHasVal;
		[ProtoMember(6, IsRequired = true)]
		public int m_RealmBigLevel
		{
			get { return _m_RealmBigLevel; }
			set { this._m_RealmBigLevel = value; this.m_RealmBigLevelHasVal = true; }
		}
		public bool m_RealmBigLevelSpecified
		{
			get { var a = this.m_RealmBigLevel; return this.m_RealmBigLevelHasVal; }
		}

		public int _m_RealmSmallLevel;
		private bool m_RealmSmallLevelHasVal;
		/// <summary>
		/// Tags 6, 7 and 8 are independent members. This class never relates m_RealmSmallLevel to
		/// m_RealmBigLevel or m_RealmExp, and it accepts any int for each, including negative
		/// values.
		/// </summary>
		[ProtoMember(7, IsRequired = true)]
		public int m_RealmSmallLevel
		{
			get { return _m_RealmSmallLevel; }
			set { this._m_RealmSmallLevel = value; this.m_RealmSmallLevelHasVal = true; }
		}
		public bool m_RealmSmallLevelSpecified
		{
			get { var a = this.m_RealmSmallLevel; return this.m_RealmSmallLevelHasVal; }
		}

		public int _m_RealmExp;
		private bool m_RealmExpHasVal;
		[ProtoMember(8, IsRequired = true)]
		public int m_RealmExp
		{
			get { return _m_RealmExp; }
			set { this._m_RealmExp = value; this.m_RealmExpHasVal = true; }
		}
		public bool m_RealmExpSpecified
		{
			get { var a = this.m_RealmExp; return this.m_RealmExpHasVal; }
		}

		public int _CuiTiLvl;
		private bool CuiTiLvlHasVal;
		[ProtoMember(9, IsRequired = true)]
		public int CuiTiLvl
		{
			get { return _CuiTiLvl; }
			set { this._CuiTiLvl = value; this.CuiTiLvlHasVal = true; }
		}
		public bool CuiTiLvlSpecified
		{
			get { var a = this.CuiTiLvl; return this.CuiTiLvlHasVal; }
		}

		public int _CuiTiExp;
		private bool CuiTiExpHasVal;
		[ProtoMember(10, IsRequired = true)]
		public int CuiTiExp
		{
			get { return _CuiTiExp; }
			set { this._CuiTiExp = value; this.CuiTiExpHasVal = true; }
		}
		public bool CuiTiExpSpecified
		{
			get { var a = this.CuiTiExp; return this.CuiTiExpHasVal; }
		}

		public int _WingBigLvl;
		private bool WingBigLvlHasVal;
		[ProtoMember(13, IsRequired = true)]
		public int WingBigLvl
		{
			get { return _WingBigLvl; }
			set { this._WingBigLvl = value; this.WingBigLvlHasVal = true; }
		}
		public bool WingBigLvlSpecified
		{
			get { var a = this.WingBigLvl; return this.WingBigLvlHasVal; }
		}

		public int _WingSmallLvl;
		private bool WingSmallLvlHasVal;
		[ProtoMember(14, IsRequired = true)]
		public int WingSmallLvl
		{
			get { return _WingSmallLvl; }
			set { this._WingSmallLvl = value; this.WingSmallLvlHasVal = true; }
		}
		public bool WingSmallLvlSpecified
		{
			get { var a = this.WingSmallLvl; return this.WingSmallLvlHasVal; }
		}

		public int _WingExp;
		private bool WingExpHasVal;
		[ProtoMember(15, IsRequired = true)]
		public int WingExp
		{
			get { return _WingExp; }
			set { this._WingExp = value; this.WingExpHasVal = true; }
		}
		public bool WingExpSpecified
		{
			get { var a = this.WingExp; return this.WingExpHasVal; }
		}

		public int _WingId;
		private bool WingIdHasVal;
		[ProtoMember(16, IsRequired = true)]
		public int WingId
		{
			get { return _WingId; }
			set { this._WingId = value; this.WingIdHasVal = true; }
		}
		public bool WingIdSpecified
		{
			get { var a = this.WingId; return this.WingIdHasVal; }
		}

		/// <summary>
		/// DefaultTargetDiamondLevel and MinTargetDiamondLevel, the member at tag 18, are stored
		/// independently. Nothing in this class checks that one is at least the other; any ordering
		/// between them has to be kept by whatever code fills the message.
		/// </summary>
		public int _DefaultTargetDiamondLevel;
		private bool DefaultTargetDiamondLevelHasVal;
		[ProtoMember(17, IsRequired = true)]
		public int DefaultTargetDiamondLevel
		{
			get { return _DefaultTargetDiamondLevel; }
			set { this._DefaultTargetDiamondLevel = value; this.DefaultTargetDiamondLevelHasVal = true; }
		}
		public bool DefaultTargetDiamondLevelSpecified
		{
			get { var a = this.DefaultTargetDiamondLevel; return this.DefaultTargetDiamondLevelHasVal; }
		}

		public int _MinTargetDiamondLevel;
		private bool MinTargetDiamondLevelHasVal;
		[ProtoMember(18, IsRequired = true)]
		public int MinTargetDiamondLevel
		{
			get { return _MinTargetDiamondLevel; }
			set { this._MinTargetDiamondLevel = value; this.MinTargetDiamondLevelHasVal = true; }
		}
		public bool MinTargetDiamondLevelSpecified
		{
			get { var a = this.MinTargetDiamondLevel; return this.MinTargetDiamondLevelHasVal; }
		}

		/// <summary>
		/// Lists of sub-records hold element references exactly as added. The class does not check
		/// elements for duplicates or nulls, and it puts no limit on the number of entries.
		/// </summary>
		[ProtoMember(19, TypeName = "Shark.SMDGodEquipStr")]
		public System.Collections.Generic.List<SMDGodEquipStr> GodEquipStrengthen = new System.Collections.Generic.List<SMDGodEquipStr>();

		[ProtoMember(20, TypeName = "Shark.SMDEquipInlayUnit")]
		public System.Collections.Generic.List<SMDEquipInlayUnit> EquipInlayData = new System.Collections.Generic.List<SMDEquipInlayUnit>();

		public int _TattoolLvl;
		private bool TattoolLvlHasVal;
		[ProtoMember(21, IsRequired = true)]
		public int TattoolLvl
		{
			get { return _TattoolLvl; }
			set { this._TattoolLvl = value; this.TattoolLvlHasVal = true; }
		}
		public bool TattoolLvlSpecified
		{
			get { var a = this.TattoolLvl; return this.TattoolLvlHasVal; }
		}

		/// <summary>
		/// For this string, the Specified check also requires a non-null value. After msg.PetName =
		/// null, PetNameHasVal is true but PetNameSpecified is false, so the member counts as
		/// absent even though the setter ran.
		/// </summary>
		public string _PetName;
		private bool PetNameHasVal;
		[ProtoMember(22, IsRequired = true)]
		public string PetName
		{
			get { return _PetName; }
			set { this._PetName = value; this.PetNameHasVal = true; }
		}
		public bool PetNameSpecified
		{
			get { var a = this.PetName; return a != null && this.PetNameHasVal; }
		}

		public int _PetBigLevel;
		private bool PetBigLevelHasVal;
		[ProtoMember(23, IsRequired = true)]
		public int PetBigLevel
		{
			get { return _PetBigLevel; }
			set { this._PetBigLevel = value; this.PetBigLevelHasVal = true; }
		}
		public bool PetBigLevelSpecified
		{
			get { var a = this.PetBigLevel; return this.PetBigLevelHasVal; }
		}

		public int _PetSmallLevel;
		private bool PetSmallLevelHasVal;
		[ProtoMember(24, IsRequired = true)]
		public int PetSmallLevel
		{
			get { return _PetSmallLevel; }
			set { this._PetSmallLevel = value; this.PetSmallLevelHasVal = true; }
		}
		public bool PetSmallLevelSpecified
		{
			get { var a = this.PetSmallLevel; return this.PetSmallLevelHasVal; }
		}

		public int _PetCurExp;
		private bool PetCurExpHasVal;
		[ProtoMember(25, IsRequired = true)]
		public int PetCurExp
		{
			get { return _PetCurExp; }
			set { this._PetCurExp = value; this.PetCurExpHasVal = true; }
		}
		public bool PetCurExpSpecified
		{
			get { var a = this.PetCurExp; return this.PetCurExpHasVal; }
		}

		public int _PetSelSkillIndex;
		private bool PetSelSkillIndexHasVal;
		[ProtoMember(26, IsRequired = true)]
		public int PetSelSkillIndex
		{
			get { return _PetSelSkillIndex; }
			set { this._PetSelSkillIndex = value; this.PetSelSkillIndexHasVal = true; }
		}
		public bool PetSelSkillIndexSpecified
		{
			get { var a = this.PetSelSkillIndex; return this.PetSelSkillIndexHasVal; }
		}

		public int _PetSelMountIndex;
		private bool PetSelMountIndexHasVal;
		[ProtoMember(27, IsRequired = true)]
		public int PetSelMountIndex
		{
			get { return _PetSelMountIndex; }
			set { this._PetSelMountIndex = value; this.PetSelMountIndexHasVal = true; }
		}
		public bool PetSelMountIndexSpecified
		{
			get { var a = this.PetSelMountIndex; return this.PetSelMountIndexHasVal; }
		}

		/// <summary>
		/// Sub-record members follow the string rule. PetDataSpecified is true only when the
		/// property has been assigned and currently holds a non-null reference. Reading PetData on
		/// a new instance returns null, so callers must check for null before using its contents.
		/// </summary>
		public SMDPetData _PetData;
		private bool PetDataHasVal;
		[ProtoMember(28, IsRequired = true)]
		public SMDPetData PetData
		{
			get { return _PetData; }
			set { this._PetData = value; this.PetDataHasVal = true; }
		}
		public bool PetDataSpecified
		{
			get { var a = this.PetData; return a != null && this.PetDataHasVal; }
		}

		[ProtoMember(29, TypeName = "Shark.SMDPetSoulStoneUnit")]
		public System.Collections.Generic.List<SMDPetSoulStoneUnit> PetSoulStone = new System.Collections.Generic.List<SMDPetSoulStoneUnit>();

		/// <summary>
		/// Integer lists hold plain values, written in list order under tag 30. This list uses the
		/// same repeated-member rules as StarSoulData: no presence flag, nothing written when
		/// empty, and decoding appends to whatever the list already contains.
		/// </summary>
		[ProtoMember(30, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> LifeSkillIds = new System.Collections.Generic.List<int>();

		public int _Vitality;
		private bool VitalityHasVal;
		[ProtoMember(31, IsRequired = true)]
		public int Vitality
		{
			get { return _Vitality; }
			set { this._Vitality = value; this.VitalityHasVal = true; }
		}
		public bool VitalitySpecified
		{
			get { var a = this.Vitality; return this.VitalityHasVal; }
		}

		/// <summary>
		/// GuildId is a long. A GuildId explicitly set to 0 and one never set both read as 0; only
		/// GuildIdSpecified tells them apart.
		/// </summary>
		public long _GuildId;
		private bool GuildIdHasVal;
		[ProtoMember(32, IsRequired = true)]
		public long GuildId
		{
			get { return _GuildId; }
			set { this._GuildId = value; this.GuildIdHasVal = true; }
		}
		public bool GuildIdSpecified
		{
			get { var a = this.GuildId; return this.GuildIdHasVal; }
		}

		public int _GuildSceneInstId;
		private bool GuildSceneInstIdHasVal;
		[ProtoMember(33, IsRequired = true)]
		public int GuildSceneInstId
		{
			get { return _GuildSceneInstId; }
			set { this._GuildSceneInstId = value; this.GuildSceneInstIdHasVal = true; }
		}
		public bool GuildSceneInstIdSpecified
		{
			get { var a = this.GuildSceneInstId; return this.GuildSceneInstIdHasVal; }
		}

		/// <summary>
		/// GuildAlert uses the reference-member rule. GuildAlertSpecified needs both an assignment
		/// through the property and a non-null value at the time it is read.
		/// </summary>
		public SMDGuildAlert _GuildAlert;
		private bool GuildAlertHasVal;
		[ProtoMember(34, IsRequired = true)]
		public SMDGuildAlert GuildAlert
		{
			get { return _GuildAlert; }
			set { this._GuildAlert = value; this.GuildAlertHasVal = true; }
		}
		public bool GuildAlertSpecified
		{
			get { var a = this.GuildAlert; return a != null && this.GuildAlertHasVal; }
		}

		/// <summary>
		/// CurContribute and FrozenContribute, at tag 36, are separate ints. The class never sums,
		/// compares or bounds them against each other.
		/// </summary>
		public int _CurContribute;
		private bool CurContributeHasVal;
		[ProtoMember(35, IsRequired = true)]
		public int CurContribute
		{
			get { return _CurContribute; }
			set { this._CurContribute = value; this.CurContributeHasVal = true; }
		}
		public bool CurContributeSpecified
		{
			get { var a = this.CurContribute; return this.CurContributeHasVal; }
		}

		public int _FrozenContribute;
		private bool FrozenContributeHasVal;
		[ProtoMember(36, IsRequired = true)]
		public int FrozenContribute
		{
			get { return _FrozenContribute; }
			set { this._FrozenContribute = value; this.FrozenContributeHasVal = true; }
		}
		public bool FrozenContributeSpecified
		{
			get { var a = this.FrozenContribute; return this.FrozenContributeHasVal; }
		}

		/// <summary>
		/// ApplyGuildId and InviteGuildId, at tag 38, share the element type long. In encoded data
		/// only their tags tell them apart, so exchanging the two numbers would exchange the lists'
		/// contents when decoding data written with the old numbers.
		/// </summary>
		[ProtoMember(37, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> ApplyGuildId = new System.Collections.Generic.List<long>();

		[ProtoMember(38, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> InviteGuildId = new System.Collections.Generic.List<long>();

		/// <summary>
		/// CurHp is a long, unlike most counters here, which are int. The class puts no range on
		/// it, so zero and negative values are stored as given.
		/// </summary>
		public long _CurHp;
		private bool CurHpHasVal;
		[ProtoMember(39, IsRequired = true)]
		public long CurHp
		{
			get { return _CurHp; }
			set { this._CurHp = value; this.CurHpHasVal = true; }
		}
		public bool CurHpSpecified
		{
			get { var a = this.CurHp; return this.CurHpHasVal; }
		}

		/// <summary>
		/// NineStarData follows the repeated-member rules. The class never checks element order or
		/// count.
		/// </summary>
		[ProtoMember(40, TypeName = "Shark.NineStarUnit")]
		public System.Collections.Generic.List<NineStarUnit> NineStarData = new System.Collections.Generic.List<NineStarUnit>();

		[ProtoMember(41, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> WuMingSkillLevel = new System.Collections.Generic.List<int>();

		public int _FuTiLevel;
		private bool FuTiLevelHasVal;
		[ProtoMember(42, IsRequired = true)]
		public int FuTiLevel
		{
			get { return _FuTiLevel; }
			set { this._FuTiLevel = value; this.FuTiLevelHasVal = true; }
		}
		public bool FuTiLevelSpecified
		{
			get { var a = this.FuTiLevel; return this.FuTiLevelHasVal; }
		}

		public int _FuTiExp;
		private bool FuTiExpHasVal;
		[ProtoMember(43, IsRequired = true)]
		public int FuTiExp
		{
			get { return _FuTiExp; }
			set { this._FuTiExp = value; this.FuTiExpHasVal = true; }
		}
		public bool FuTiExpSpecified
		{
			get { var a = this.FuTiExp; return this.FuTiExpHasVal; }
		}

		/// <summary>
		/// Mails is also a repeated member. Decoding into an instance that already holds mails
		/// appends the decoded entries after the existing ones instead of replacing them.
		/// </summary>
		[ProtoMember(44, TypeName = "Shark.SMDMailData")]
		public System.Collections.Generic.List<SMDMailData> Mails = new System.Collections.Generic.List<SMDMailData>();

		[ProtoMember(45, TypeName = "Shark.StarSoulIllusionUnit")]
		public System.Collections.Generic.List<StarSoulIllusionUnit> StarSoulIllusionData = new System.Collections.Generic.List<StarSoulIllusionUnit>();

		/// <summary>
		/// The class does not link ZhenFaData to SelfZhenFaId below; an id with no matching entry
		/// in the list is stored unchanged.
		/// </summary>
		[ProtoMember(46, TypeName = "Shark.SMDZhenFa")]
		public System.Collections.Generic.List<SMDZhenFa> ZhenFaData = new System.Collections.Generic.List<SMDZhenFa>();

		public int _SelfZhenFaId;
		private bool SelfZhenFaIdHasVal;
		[ProtoMember(47, IsRequired = true)]
		public int SelfZhenFaId
		{
			get { return _SelfZhenFaId; }
			set { this._SelfZhenFaId = value; this.SelfZhenFaIdHasVal = true; }
		}
		public bool SelfZhenFaIdSpecified
		{
			get { var a = this.SelfZhenFaId; return this.SelfZhenFaIdHasVal; }
		}

		public long _Poses;
		private bool PosesHasVal;
		[ProtoMember(48, IsRequired = true)]
		public long Poses
		{
			get { return _Poses; }
			set { this._Poses = value; this.PosesHasVal = true; }
		}
		public bool PosesSpecified
		{
			get { var a = this.Poses; return this.PosesHasVal; }
		}

		[ProtoMember(49, TypeName = "Shark.SMDTeamShipUnit")]
		public System.Collections.Generic.List<SMDTeamShipUnit> TeamShipData = new System.Collections.Generic.List<SMDTeamShipUnit>();

		/// <summary>
		/// SelectTeamShipId is a plain int. Nothing in the class checks it against the entries of
		/// TeamShipData.
		/// </summary>
		public int _SelectTeamShipId;
		private bool SelectTeamShipIdHasVal;
		[ProtoMember(50, IsRequired = true)]
		public int SelectTeamShipId
		{
			get { return _SelectTeamShipId; }
			set { this._SelectTeamShipId = value; this.SelectTeamShipIdHasVal = true; }
		}
		public bool SelectTeamShipIdSpecified
		{
			get { var a = this.SelectTeamShipId; return this.SelectTeamShipIdHasVal; }
		}

		public int _CurStorySceneId;
		private bool CurStorySceneIdHasVal;
		[ProtoMember(51, IsRequired = true)]
		public int CurStorySceneId
		{
			get { return _CurStorySceneId; }
			set { this._CurStorySceneId = value; this.CurStorySceneIdHasVal = true; }
		}
		public bool CurStorySceneIdSpecified
		{
			get { var a = this.CurStorySceneId; return this.CurStorySceneIdHasVal; }
		}

		/// <summary>
		/// For this bool, false is both the default and a legal value. Setting PvpButton = false
		/// still raises PvpButtonHasVal, so PvpButtonSpecified separates an explicit false from a
		/// value never set.
		/// </summary>
		public bool _PvpButton;
		private bool PvpButtonHasVal;
		[ProtoMember(52, IsRequired = true)]
		public bool PvpButton
		{
			get { return _PvpButton; }
			set { this._PvpButton = value; this.PvpButtonHasVal = true; }
		}
		public bool PvpButtonSpecified
		{
			get { var a = this.PvpButton; return this.PvpButtonHasVal; }
		}

		public SMDBloodData _BloodData;
		private bool BloodDataHasVal;
		[ProtoMember(53, IsRequired = true)]
		public SMDBloodData BloodData
		{
			get { return _BloodData; }
			set { this._BloodData = value; this.BloodDataHasVal = true; }
		}
		public bool BloodDataSpecified
		{
			get { var a = this.BloodData; return a != null && this.BloodDataHasVal; }
		}

		public int _SelStarSkyIndex;
		private bool SelStarSkyIndexHasVal;
		[ProtoMember(54, IsRequired = true)]
		public int SelStarSkyIndex
		{
			get { return _SelStarSkyIndex; }
			set { this._SelStarSkyIndex = value; this.SelStarSkyIndexHasVal = true; }
		}
		public bool SelStarSkyIndexSpecified
		{
			get { var a = this.SelStarSkyIndex; return this.SelStarSkyIndexHasVal; }
		}

		public SMDAvatarData _AvatarData;
		private bool AvatarDataHasVal;
		[ProtoMember(55, IsRequired = true)]
		public SMDAvatarData AvatarData
		{
			get { return _AvatarData; }
			set { this._AvatarData = value; this.AvatarDataHasVal = true; }
		}
		public bool AvatarDataSpecified
		{
			get { var a = this.AvatarData; return a != null && this.AvatarDataHasVal; }
		}

		/// <summary>
		/// Formation is an int list with the same rules as the other repeated members: element
		/// order is kept, empty writes nothing, and decoding appends.
		/// </summary>
		[ProtoMember(56, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> Formation = new System.Collections.Generic.List<int>();

		[ProtoMember(57, TypeName = "Shark.SMDWingUnit")]
		public System.Collections.Generic.List<SMDWingUnit> WingUnits = new System.Collections.Generic.List<SMDWingUnit>();

		/// <summary>
		/// Time-like members such as LastDeathTime are plain longs. The class applies no unit,
		/// epoch or range to them. A stored 0 can only be told apart from an unset value through
		/// LastDeathTimeSpecified.
		/// </summary>
		public long _LastDeathTime;
		private bool LastDeathTimeHasVal;
		[ProtoMember(58, IsRequired = true)]
		public long LastDeathTime
		{
			get { return _LastDeathTime; }
			set { this._LastDeathTime = value; this.LastDeathTimeHasVal = true; }
		}
		public bool LastDeathTimeSpecified
		{
			get { var a = this.LastDeathTime; return this.LastDeathTimeHasVal; }
		}

		[ProtoMember(59, TypeName = "Shark.SMDImpactData")]
		public System.Collections.Generic.List<SMDImpactData> ImpactData = new System.Collections.Generic.List<SMDImpactData>();

		public SMDWarehouseData _WarehouseData;
		private bool WarehouseDataHasVal;
		[ProtoMember(60, IsRequired = true)]
		public SMDWarehouseData WarehouseData
		{
			get { return _WarehouseData; }
			set { this._WarehouseData = value; this.WarehouseDataHasVal = true; }
		}
		public bool WarehouseDataSpecified
		{
			get { var a = this.WarehouseData; return a != null && this.WarehouseDataHasVal; }
		}

		public long _SilenceTime;
		private bool SilenceTimeHasVal;
		[ProtoMember(61, IsRequired = true)]
		public long SilenceTime
		{
			get { return _SilenceTime; }
			set { this._SilenceTime = value; this.SilenceTimeHasVal = true; }
		}
		public bool SilenceTimeSpecified
		{
			get { var a = this.SilenceTime; return this.SilenceTimeHasVal; }
		}

		/// <summary>
		/// EquipStrengthenLvl and EquipStrengthenExp, at tag 64, are separate lists. Nothing here
		/// keeps their counts equal or their indexes aligned.
		/// </summary>
		[ProtoMember(62, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> EquipStrengthenLvl = new System.Collections.Generic.List<int>();

		/// <summary>
		/// Inside this class, the simple name Guid binds to this long property before the
		/// System.Guid type that "using System" brings in. Code added to the class must therefore
		/// write System.Guid in full to reach the type.
		/// </summary>
		public long _Guid;
		private bool GuidHasVal;
		[ProtoMember(63, IsRequired = true)]
		public long Guid
		{
			get { return _Guid; }
			set { this._Guid = value; this.GuidHasVal = true; }
		}
		public bool GuidSpecified
		{
			get { var a = this.Guid; return this.GuidHasVal; }
		}

		[ProtoMember(64, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> EquipStrengthenExp = new System.Collections.Generic.List<int>();

		[ProtoMember(65, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> PassiveSkillList = new System.Collections.Generic.List<int>();

		/// <summary>
		/// NextFreeWishTick follows the long timestamp rule: the class stores the raw value and
		/// never compares it with any clock.
		/// </summary>
		public long _NextFreeWishTick;
		private bool NextFreeWishTickHasVal;
		[ProtoMember(66, IsRequired = true)]
		public long NextFreeWishTick
		{
			get { return _NextFreeWishTick; }
			set { this._NextFreeWishTick = value; this.NextFreeWishTickHasVal = true; }
		}
		public bool NextFreeWishTickSpecified
		{
			get { var a = this.NextFreeWishTick; return this.NextFreeWishTickHasVal; }
		}

		/// <summary>
		/// EquipXiLianAttrAndValue is a list of longs. The class puts no structure on the elements
		/// beyond their order, which is kept on encode and decode.
		/// </summary>
		[ProtoMember(67, TypeName = "Shark.long")]
		public System.Collections.Generic.List<long> EquipXiLianAttrAndValue = new System.Collections.Generic.List<long>();

		public int _StarSoulLevel;
		private bool StarSoulLevelHasVal;
		[ProtoMember(68, IsRequired = true)]
		public int StarSoulLevel
		{
			get { return _StarSoulLevel; }
			set { this._StarSoulLevel = value; this.StarSoulLevelHasVal = true; }
		}
		public bool StarSoulLevelSpecified
		{
			get { var a = this.StarSoulLevel; return this.StarSoulLevelHasVal; }
		}

		public long _StarSoulCurExp;
		private bool StarSoulCurExpHasVal;
		[ProtoMember(69, IsRequired = true)]
		public long StarSoulCurExp
		{
			get { return _StarSoulCurExp; }
			set { this._StarSoulCurExp = value; this.StarSoulCurExpHasVal = true; }
		}
		public bool StarSoulCurExpSpecified
		{
			get { var a = this.StarSoulCurExp; return this.StarSoulCurExpHasVal; }
		}

		/// <summary>
		/// GodEngineryLvl and GodEngineryExp, at tag 71, are independent lists. The class never
		/// ties their lengths or indexes together.
		/// </summary>
		[ProtoMember(70, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> GodEngineryLvl = new System.Collections.Generic.List<int>();

		[ProtoMember(71, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> GodEngineryExp = new System.Collections.Generic.List<int>();

		/// <summary>
		/// ProcessingChangeJobLevel and ProcessingChangeJobStage, at tag 73, are separate ints.
		/// Each has its own presence flag, so one can be present while the other is absent.
		/// </summary>
		public int _ProcessingChangeJobLevel;
		private bool ProcessingChangeJobLevelHasVal;
		[ProtoMember(72, IsRequired = true)]
		public int ProcessingChangeJobLevel
		{
			get { return _ProcessingChangeJobLevel; }
			set { this._ProcessingChangeJobLevel = value; this.ProcessingChangeJobLevelHasVal = true; }
		}
		public bool ProcessingChangeJobLevelSpecified
		{
			get { var a = this.ProcessingChangeJobLevel; return this.ProcessingChangeJobLevelHasVal; }
		}

		public int _ProcessingChangeJobStage;
		private bool ProcessingChangeJobStageHasVal;
		[ProtoMember(73, IsRequired = true)]
		public int ProcessingChangeJobStage
		{
			get { return _ProcessingChangeJobStage; }
			set { this._ProcessingChangeJobStage = value; this.ProcessingChangeJobStageHasVal = true; }
		}
		public bool ProcessingChangeJobStageSpecified
		{
			get { var a = this.ProcessingChangeJobStage; return this.ProcessingChangeJobStageHasVal; }
		}

		[ProtoMember(74, TypeName = "Shark.SMDSuitData")]
		public System.Collections.Generic.List<SMDSuitData> EquipSuitStoneDat = new System.Collections.Generic.List<SMDSuitData>();

		/// <summary>
		/// RuneData uses the reference-member rule. RuneDataSpecified is false while RuneData is
		/// null, even after an explicit assignment.
		/// </summary>
		public SMDRuneData _RuneData;
		private bool RuneDataHasVal;
		[ProtoMember(75, IsRequired = true)]
		public SMDRuneData RuneData
		{
			get { return _RuneData; }
			set { this._RuneData = value; this.RuneDataHasVal = true; }
		}
		public bool RuneDataSpecified
		{
			get { var a = this.RuneData; return a != null && this.RuneDataHasVal; }
		}

		[ProtoMember(76, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> LvlGiftLimit = new System.Collections.Generic.List<int>();

		public long _FreeRunesTreasureTime;
		private bool FreeRunesTreasureTimeHasVal;
		[ProtoMember(77, IsRequired = true)]
		public long FreeRunesTreasureTime
		{
			get { return _FreeRunesTreasureTime; }
			set { this._FreeRunesTreasureTime = value; this.FreeRunesTreasureTimeHasVal = true; }
		}
		public bool FreeRunesTreasureTimeSpecified
		{
			get { var a = this.FreeRunesTreasureTime; return this.FreeRunesTreasureTimeHasVal; }
		}

		/// <summary>
		/// VipInfo is stored independently of OldVipLvl at tag 94. Nothing in the class relates the
		/// two.
		/// </summary>
		public SMDVIPInfo _VipInfo;
		private bool VipInfoHasVal;
		[ProtoMember(78, IsRequired = true)]
		public SMDVIPInfo VipInfo
		{
			get { return _VipInfo; }
			set { this._VipInfo = value; this.VipInfoHasVal = true; }
		}
		public bool VipInfoSpecified
		{
			get { var a = this.VipInfo; return a != null && this.VipInfoHasVal; }
		}

		public int _ScenePoint;
		private bool ScenePointHasVal;
		[ProtoMember(79, IsRequired = true)]
		public int ScenePoint
		{
			get { return _ScenePoint; }
			set { this._ScenePoint = value; this.ScenePointHasVal = true; }
		}
		public bool ScenePointSpecified
		{
			get { var a = this.ScenePoint; return this.ScenePointHasVal; }
		}

		[ProtoMember(80, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> ActiveShenTongId = new System.Collections.Generic.List<int>();

		public long _YueKaStage;
		private bool YueKaStageHasVal;
		[ProtoMember(81, IsRequired = true)]
		public long YueKaStage
		{
			get { return _YueKaStage; }
			set { this._YueKaStage = value; this.YueKaStageHasVal = true; }
		}
		public bool YueKaStageSpecified
		{
			get { var a = this.YueKaStage; return this.YueKaStageHasVal; }
		}

		public long _CollectActivityEnd;
		private bool CollectActivityEndHasVal;
		[ProtoMember(82, IsRequired = true)]
		public long CollectActivityEnd
		{
			get { return _CollectActivityEnd; }
			set { this._CollectActivityEnd = value; this.CollectActivityEndHasVal = true; }
		}
		public bool CollectActivityEndSpecified
		{
			get { var a = this.CollectActivityEnd; return this.CollectActivityEndHasVal; }
		}

		/// <summary>
		/// JuHunData and every other sub-record member start null on a new instance. Callers must
		/// assign an object before reading its contents.
		/// </summary>
		public SMDJuHunData _JuHunData;
		private bool JuHunDataHasVal;
		[ProtoMember(83, IsRequired = true)]
		public SMDJuHunData JuHunData
		{
			get { return _JuHunData; }
			set { this._JuHunData = value; this.JuHunDataHasVal = true; }
		}
		public bool JuHunDataSpecified
		{
			get { var a = this.JuHunData; return a != null && this.JuHunDataHasVal; }
		}

		public long _CreatePlayerTime;
		private bool CreatePlayerTimeHasVal;
		[ProtoMember(84, IsRequired = true)]
		public long CreatePlayerTime
		{
			get { return _CreatePlayerTime; }
			set { this._CreatePlayerTime = value; this.CreatePlayerTimeHasVal = true; }
		}
		public bool CreatePlayerTimeSpecified
		{
			get { var a = this.CreatePlayerTime; return this.CreatePlayerTimeHasVal; }
		}

		public long _RechargeGiftTime;
		private bool RechargeGiftTimeHasVal;
		[ProtoMember(85, IsRequired = true)]
		public long RechargeGiftTime
		{
			get { return _RechargeGiftTime; }
			set { this._RechargeGiftTime = value; this.RechargeGiftTimeHasVal = true; }
		}
		public bool RechargeGiftTimeSpecified
		{
			get { var a = this.RechargeGiftTime; return this.RechargeGiftTimeHasVal; }
		}

		public long _ClearPkValueTime;
		private bool ClearPkValueTimeHasVal;
		[ProtoMember(86, IsRequired = true)]
		public long ClearPkValueTime
		{
			get { return _ClearPkValueTime; }
			set { this._ClearPkValueTime = value; this.ClearPkValueTimeHasVal = true; }
		}
		public bool ClearPkValueTimeSpecified
		{
			get { var a = this.ClearPkValueTime; return this.ClearPkValueTimeHasVal; }
		}

		/// <summary>
		/// ChangeShenTongInfo is a repeated member of sub-records. ActiveChangeShenTongId below is
		/// a plain int that the class does not check against it or against ActiveShenTongId.
		/// </summary>
		[ProtoMember(87, TypeName = "Shark.SMDChangeShenTongInfo")]
		public System.Collections.Generic.List<SMDChangeShenTongInfo> ChangeShenTongInfo = new System.Collections.Generic.List<SMDChangeShenTongInfo>();

		public int _ActiveChangeShenTongId;
		private bool ActiveChangeShenTongIdHasVal;
		[ProtoMember(88, IsRequired = true)]
		public int ActiveChangeShenTongId
		{
			get { return _ActiveChangeShenTongId; }
			set { this._ActiveChangeShenTongId = value; this.ActiveChangeShenTongIdHasVal = true; }
		}
		public bool ActiveChangeShenTongIdSpecified
		{
			get { var a = this.ActiveChangeShenTongId; return this.ActiveChangeShenTongIdHasVal; }
		}

		public SMDTianFuData _TianFuData;
		private bool TianFuDataHasVal;
		[ProtoMember(89, IsRequired = true)]
		public SMDTianFuData TianFuData
		{
			get { return _TianFuData; }
			set { this._TianFuData = value; this.TianFuDataHasVal = true; }
		}
		public bool TianFuDataSpecified
		{
			get { var a = this.TianFuData; return a != null && this.TianFuDataHasVal; }
		}

		public SMDOfflineReward _OffLineData;
		private bool OffLineDataHasVal;
		[ProtoMember(90, IsRequired = true)]
		public SMDOfflineReward OffLineData
		{
			get { return _OffLineData; }
			set { this._OffLineData = value; this.OffLineDataHasVal = true; }
		}
		public bool OffLineDataSpecified
		{
			get { var a = this.OffLineData; return a != null && this.OffLineDataHasVal; }
		}

		public SMDShenShouData _ShenShouData;
		private bool ShenShouDataHasVal;
		[ProtoMember(91, IsRequired = true)]
		public SMDShenShouData ShenShouData
		{
			get { return _ShenShouData; }
			set { this._ShenShouData = value; this.ShenShouDataHasVal = true; }
		}
		public bool ShenShouDataSpecified
		{
			get { var a = this.ShenShouData; return a != null && this.ShenShouDataHasVal; }
		}

		/// <summary>
		/// ActRankData follows the repeated-member rules. Decoding appends to an existing list
		/// instead of replacing it.
		/// </summary>
		[ProtoMember(92, TypeName = "Shark.SMDRankActPlayerData")]
		public System.Collections.Generic.List<SMDRankActPlayerData> ActRankData = new System.Collections.Generic.List<SMDRankActPlayerData>();

		public SMDArtifactData _ArtifactData;
		private bool ArtifactDataHasVal;
		[ProtoMember(93, IsRequired = true)]
		public SMDArtifactData ArtifactData
		{
			get { return _ArtifactData; }
			set { this._ArtifactData = value; this.ArtifactDataHasVal = true; }
		}
		public bool ArtifactDataSpecified
		{
			get { var a = this.ArtifactData; return a != null && this.ArtifactDataHasVal; }
		}

		public int _OldVipLvl;
		private bool OldVipLvlHasVal;
		[ProtoMember(94, IsRequired = true)]
		public int OldVipLvl
		{
			get { return _OldVipLvl; }
			set { this._OldVipLvl = value; this.OldVipLvlHasVal = true; }
		}
		public bool OldVipLvlSpecified
		{
			get { var a = this.OldVipLvl; return this.OldVipLvlHasVal; }
		}

		[ProtoMember(95, TypeName = "Shark.SMDJingXiXianGouUnit")]
		public System.Collections.Generic.List<SMDJingXiXianGouUnit> JingXiXianGouData = new System.Collections.Generic.List<SMDJingXiXianGouUnit>();

		/// <summary>
		/// ExpCSBestRecord is the last member declared with IsRequired = true. From tag 97 onward,
		/// every single-valued member is declared with IsRequired = false.
		/// </summary>
		public long _ExpCSBestRecord;
		private bool ExpCSBestRecordHasVal;
		[ProtoMember(96, IsRequired = true)]
		public long ExpCSBestRecord
		{
			get { return _ExpCSBestRecord; }
			set { this._ExpCSBestRecord = value; this.ExpCSBestRecordHasVal = true; }
		}
		public bool ExpCSBestRecordSpecified
		{
			get { var a = this.ExpCSBestRecord; return this.ExpCSBestRecordHasVal; }
		}

		public SMDBenYuanData _BenYuanData;
		private bool BenYuanDataHasVal;
		/// <summary>
		/// This property is the first with IsRequired = false. Its getter, setter and Specified
		/// code are the same as those of the earlier members, so the only difference is the setting
		/// protobuf-net is given through the attribute.
		/// </summary>
		[ProtoMember(97, IsRequired = false)]
		public SMDBenYuanData BenYuanData
		{
			get { return _BenYuanData; }
			set { this._BenYuanData = value; this.BenYuanDataHasVal = true; }
		}
		public bool BenYuanDataSpecified
		{
			get { var a = this.BenYuanData; return a != null && this.BenYuanDataHasVal; }
		}

		public SMDLingBaoData _LingBaoData;
		private bool LingBaoDataHasVal;
		[ProtoMember(98, IsRequired = false)]
		public SMDLingBaoData LingBaoData
		{
			get { return _LingBaoData; }
			set { this._LingBaoData = value; this.LingBaoDataHasVal = true; }
		}
		public bool LingBaoDataSpecified
		{
			get { var a = this.LingBaoData; return a != null && this.LingBaoDataHasVal; }
		}

		/// <summary>
		/// RemoteVersion is the second string member and follows the PetName rule. It counts as
		/// specified only when it has been assigned through the property and is not null.
		/// </summary>
		public string _RemoteVersion;
		private bool RemoteVersionHasVal;
		[ProtoMember(99, IsRequired = false)]
		public string RemoteVersion
		{
			get { return _RemoteVersion; }
			set { this._RemoteVersion = value; this.RemoteVersionHasVal = true; }
		}
		public bool RemoteVersionSpecified
		{
			get { var a = this.RemoteVersion; return a != null && this.RemoteVersionHasVal; }
		}

		/// <summary>
		/// JieYuanData shows that members after tag 96 keep the same four-part layout: a backing
		/// field, a flag, a tagged property with IsRequired = false, and a null-aware Specified
		/// property.
		/// </summary>
		public SMDJieYuanData _JieYuanData;
		private bool JieYuanDataHasVal;
		[ProtoMember(100, IsRequired = false)]
		public SMDJieYuanData JieYuanData
		{
			get { return _JieYuanData; }
			set { this._JieYuanData = value; this.JieYuanDataHasVal = true; }
		}
		public bool JieYuanDataSpecified
		{
			get { var a = this.JieYuanData; return a != null && this.JieYuanDataHasVal; }
		}

		[ProtoMember(101, TypeName = "Shark.SMDJieSoulStoneUnit")]
		public System.Collections.Generic.List<SMDJieSoulStoneUnit> JieSoulStone = new System.Collections.Generic.List<SMDJieSoulStoneUnit>();

		[ProtoMember(102, TypeName = "Shark.SMDShengLingUnit")]
		public System.Collections.Generic.List<SMDShengLingUnit> ShengLingDataList = new System.Collections.Generic.List<SMDShengLingUnit>();

		/// <summary>
		/// RandomShopInfo, PurchaseInfo and LimitItemInfo, at tags 103 to 105, share the element
		/// type SMDRandomShopData. Their elements have the same shape, so code must choose the list
		/// by member; the tag is the only thing separating them in encoded data.
		/// </summary>
		[ProtoMember(103, TypeName = "Shark.SMDRandomShopData")]
		public System.Collections.Generic.List<SMDRandomShopData> RandomShopInfo = new System.Collections.Generic.List<SMDRandomShopData>();

		[ProtoMember(104, TypeName = "Shark.SMDRandomShopData")]
		public System.Collections.Generic.List<SMDRandomShopData> PurchaseInfo = new System.Collections.Generic.List<SMDRandomShopData>();

		[ProtoMember(105, TypeName = "Shark.SMDRandomShopData")]
		public System.Collections.Generic.List<SMDRandomShopData> LimitItemInfo = new System.Collections.Generic.List<SMDRandomShopData>();

		/// <summary>
		/// CurRandomPurchaseInfo is an int list. The class never checks it against the three shop
		/// lists above.
		/// </summary>
		[ProtoMember(106, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> CurRandomPurchaseInfo = new System.Collections.Generic.List<int>();

		/// <summary>
		/// The property, field and flag all use the spelling LevelSealdata, with a lowercase d.
		/// Code referring to them must match that spelling exactly.
		/// </summary>
		public SMDLevelSealData _LevelSealdata;
		private bool LevelSealdataHasVal;
		[ProtoMember(107, IsRequired = false)]
		public SMDLevelSealData LevelSealdata
		{
			get { return _LevelSealdata; }
			set { this._LevelSealdata = value; this.LevelSealdataHasVal = true; }
		}
		public bool LevelSealdataSpecified
		{
			get { var a = this.LevelSealdata; return a != null && this.LevelSealdataHasVal; }
		}

		public SMDXingHunData _XingHunData;
		private bool XingHunDataHasVal;
		[ProtoMember(108, IsRequired = false)]
		public SMDXingHunData XingHunData
		{
			get { return _XingHunData; }
			set { this._XingHunData = value; this.XingHunDataHasVal = true; }
		}
		public bool XingHunDataSpecified
		{
			get { var a = this.XingHunData; return a != null && this.XingHunDataHasVal; }
		}

		public SMDZhuanJingData _ZhuanJingData;
		private bool ZhuanJingDataHasVal;
		[ProtoMember(109, IsRequired = false)]
		public SMDZhuanJingData ZhuanJingData
		{
			get { return _ZhuanJingData; }
			set { this._ZhuanJingData = value; this.ZhuanJingDataHasVal = true; }
		}
		public bool ZhuanJingDataSpecified
		{
			get { var a = this.ZhuanJingData; return a != null && this.ZhuanJingDataHasVal; }
		}

		public SMDTeZhiData _TeZhiData;
		private bool TeZhiDataHasVal;
		[ProtoMember(110, IsRequired = false)]
		public SMDTeZhiData TeZhiData
		{
			get { return _TeZhiData; }
			set { this._TeZhiData = value; this.TeZhiDataHasVal = true; }
		}
		public bool TeZhiDataSpecified
		{
			get { var a = this.TeZhiData; return a != null && this.TeZhiDataHasVal; }
		}

		/// <summary>
		/// NextFreeXHWishTick is a long with IsRequired = false. It is stored separately from
		/// NextFreeWishTick at tag 66, and the class never compares the two.
		/// </summary>
		public long _NextFreeXHWishTick;
		private bool NextFreeXHWishTickHasVal;
		[ProtoMember(111, IsRequired = false)]
		public long NextFreeXHWishTick
		{
			get { return _NextFreeXHWishTick; }
			set { this._NextFreeXHWishTick = value; this.NextFreeXHWishTickHasVal = true; }
		}
		public bool NextFreeXHWishTickSpecified
		{
			get { var a = this.NextFreeXHWishTick; return this.NextFreeXHWishTickHasVal; }
		}

		public SMDEmotionData _EmotionData;
		private bool EmotionDataHasVal;
		[ProtoMember(112, IsRequired = false)]
		public SMDEmotionData EmotionData
		{
			get { return _EmotionData; }
			set { this._EmotionData = value; this.EmotionDataHasVal = true; }
		}
		public bool EmotionDataSpecified
		{
			get { var a = this.EmotionData; return a != null && this.EmotionDataHasVal; }
		}

		public SMDKneadFaceFinalData _KneadFaceFinalData;
		private bool KneadFaceFinalDataHasVal;
		[ProtoMember(113, IsRequired = false)]
		public SMDKneadFaceFinalData KneadFaceFinalData
		{
			get { return _KneadFaceFinalData; }
			set { this._KneadFaceFinalData = value; this.KneadFaceFinalDataHasVal = true; }
		}
		public bool KneadFaceFinalDataSpecified
		{
			get { var a = this.KneadFaceFinalData; return a != null && this.KneadFaceFinalDataHasVal; }
		}

		/// <summary>
		/// WeatherMgrState is a plain int. The class gives no meaning to particular values; 0 and
		/// unset are told apart only by WeatherMgrStateSpecified.
		/// </summary>
		public int _WeatherMgrState;
		private bool WeatherMgrStateHasVal;
		[ProtoMember(114, IsRequired = false)]
		public int WeatherMgrState
		{
			get { return _WeatherMgrState; }
			set { this._WeatherMgrState = value; this.WeatherMgrStateHasVal = true; }
		}
		public bool WeatherMgrStateSpecified
		{
			get { var a = this.WeatherMgrState; return this.WeatherMgrStateHasVal; }
		}

		/// <summary>
		/// EquipActiveData and EquipFavActiveData, at tag 150, share the element type
		/// SMDEquipFavActiveUnit but are separate lists under separate tags.
		/// </summary>
		[ProtoMember(115, TypeName = "Shark.SMDEquipFavActiveUnit")]
		public System.Collections.Generic.List<SMDEquipFavActiveUnit> EquipActiveData = new System.Collections.Generic.List<SMDEquipFavActiveUnit>();

		/// <summary>
		/// CurrentEquipIndex is not checked against the size of EquipActiveData or any other list.
		/// An index outside a list's range is stored as given.
		/// </summary>
		public int _CurrentEquipIndex;
		private bool CurrentEquipIndexHasVal;
		[ProtoMember(116, IsRequired = false)]
		public int CurrentEquipIndex
		{
			get { return _CurrentEquipIndex; }
			set { this._CurrentEquipIndex = value; this.CurrentEquipIndexHasVal = true; }
		}
		public bool CurrentEquipIndexSpecified
		{
			get { var a = this.CurrentEquipIndex; return this.CurrentEquipIndexHasVal; }
		}

		[ProtoMember(117, TypeName = "Shark.SMDZheKouShangDianUnit")]
		public System.Collections.Generic.List<SMDZheKouShangDianUnit> ZheKouShangDianData = new System.Collections.Generic.List<SMDZheKouShangDianUnit>();

		public int _BagSizeDefault;
		private bool BagSizeDefaultHasVal;
		[ProtoMember(118, IsRequired = false)]
		public int BagSizeDefault
		{
			get { return _BagSizeDefault; }
			set { this._BagSizeDefault = value; this.BagSizeDefaultHasVal = true; }
		}
		public bool BagSizeDefaultSpecified
		{
			get { var a = this.BagSizeDefault; return this.BagSizeDefaultHasVal; }
		}

		/// <summary>
		/// RealmFinishTargets and RealmAddAttributeID, at tag 124, follow the repeated-member
		/// rules. The class never checks them for duplicate ids.
		/// </summary>
		[ProtoMember(119, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> RealmFinishTargets = new System.Collections.Generic.List<int>();

		/// <summary>
		/// PartnerKneadfaceData has the same type as KneadFaceFinalData at tag 113 but is a
		/// separate member with its own flag. Assigning one never affects the other.
		/// </summary>
		public SMDKneadFaceFinalData _PartnerKneadfaceData;
		private bool PartnerKneadfaceDataHasVal;
		[ProtoMember(120, IsRequired = false)]
		public SMDKneadFaceFinalData PartnerKneadfaceData
		{
			get { return _PartnerKneadfaceData; }
			set { this._PartnerKneadfaceData = value; this.PartnerKneadfaceDataHasVal = true; }
		}
		public bool PartnerKneadfaceDataSpecified
		{
			get { var a = this.PartnerKneadfaceData; return a != null && this.PartnerKneadfaceDataHasVal; }
		}

		public int _PartnerHair;
		private bool PartnerHairHasVal;
		[ProtoMember(121, IsRequired = false)]
		public int PartnerHair
		{
			get { return _PartnerHair; }
			set { this._PartnerHair = value; this.PartnerHairHasVal = true; }
		}
		public bool PartnerHairSpecified
		{
			get { var a = this.PartnerHair; return this.PartnerHairHasVal; }
		}

		/// <summary>
		/// TotalOnlineBeforeRecharge and FirstRechargeDate, at tag 123, are raw longs. Neither is
		/// checked against the other or against any timestamp in the class.
		/// </summary>
		public long _TotalOnlineBeforeRecharge;
		private bool TotalOnlineBeforeRechargeHasVal;
		[ProtoMember(122, IsRequired = false)]
		public long TotalOnlineBeforeRecharge
		{
			get { return _TotalOnlineBeforeRecharge; }
			set { this._TotalOnlineBeforeRecharge = value; this.TotalOnlineBeforeRechargeHasVal = true; }
		}
		public bool TotalOnlineBeforeRechargeSpecified
		{
			get { var a = this.TotalOnlineBeforeRecharge; return this.TotalOnlineBeforeRechargeHasVal; }
		}

		public long _FirstRechargeDate;
		private bool FirstRechargeDateHasVal;
		[ProtoMember(123, IsRequired = false)]
		public long FirstRechargeDate
		{
			get { return _FirstRechargeDate; }
			set { this._FirstRechargeDate = value; this.FirstRechargeDateHasVal = true; }
		}
		public bool FirstRechargeDateSpecified
		{
			get { var a = this.FirstRechargeDate; return this.FirstRechargeDateHasVal; }
		}

		[ProtoMember(124, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> RealmAddAttributeID = new System.Collections.Generic.List<int>();

		public SMDLingGangData _LingGangData;
		private bool LingGangDataHasVal;
		[ProtoMember(125, IsRequired = false)]
		public SMDLingGangData LingGangData
		{
			get { return _LingGangData; }
			set { this._LingGangData = value; this.LingGangDataHasVal = true; }
		}
		public bool LingGangDataSpecified
		{
			get { var a = this.LingGangData; return a != null && this.LingGangDataHasVal; }
		}

		public SMDLingYuanGouData _LingYuanGouData;
		private bool LingYuanGouDataHasVal;
		[ProtoMember(126, IsRequired = false)]
		public SMDLingYuanGouData LingYuanGouData
		{
			get { return _LingYuanGouData; }
			set { this._LingYuanGouData = value; this.LingYuanGouDataHasVal = true; }
		}
		public bool LingYuanGouDataSpecified
		{
			get { var a = this.LingYuanGouData; return a != null && this.LingYuanGouDataHasVal; }
		}

		public SMDStarSoulAndHunJiangData _StarSoulAndHunJiangData;
		private bool StarSoulAndHunJiangDataHasVal;
		[ProtoMember(127, IsRequired = false)]
		public SMDStarSoulAndHunJiangData StarSoulAndHunJiangData
		{
			get { return _StarSoulAndHunJiangData; }
			set { this._StarSoulAndHunJiangData = value; this.StarSoulAndHunJiangDataHasVal = true; }
		}
		public bool StarSoulAndHunJiangDataSpecified
		{
			get { var a = this.StarSoulAndHunJiangData; return a != null && this.StarSoulAndHunJiangDataHasVal; }
		}

		public SMDDestinyData _DestinyData;
		private bool DestinyDataHasVal;
		[ProtoMember(128, IsRequired = false)]
		public SMDDestinyData DestinyData
		{
			get { return _DestinyData; }
			set { this._DestinyData = value; this.DestinyDataHasVal = true; }
		}
		public bool DestinyDataSpecified
		{
			get { var a = this.DestinyData; return a != null && this.DestinyDataHasVal; }
		}

		public SMDSevenStartData _SevenStartData;
		private bool SevenStartDataHasVal;
		[ProtoMember(129, IsRequired = false)]
		public SMDSevenStartData SevenStartData
		{
			get { return _SevenStartData; }
			set { this._SevenStartData = value; this.SevenStartDataHasVal = true; }
		}
		public bool SevenStartDataSpecified
		{
			get { var a = this.SevenStartData; return a != null && this.SevenStartDataHasVal; }
		}

		/// <summary>
		/// MarryGiftInfo and MarryGiftPatInfo, at tag 131, share the type SMDMarryGiftInfo. They
		/// are kept apart only by member and tag. Assigning the same object to both makes both
		/// refer to it, so a change made through one is visible through the other.
		/// </summary>
		public SMDMarryGiftInfo _MarryGiftInfo;
		private bool MarryGiftInfoHasVal;
		[ProtoMember(130, IsRequired = false)]
		public SMDMarryGiftInfo MarryGiftInfo
		{
			get { return _MarryGiftInfo; }
			set { this._MarryGiftInfo = value; this.MarryGiftInfoHasVal = true; }
		}
		public bool MarryGiftInfoSpecified
		{
			get { var a = this.MarryGiftInfo; return a != null && this.MarryGiftInfoHasVal; }
		}

		public SMDMarryGiftInfo _MarryGiftPatInfo;
		private bool MarryGiftPatInfoHasVal;
		[ProtoMember(131, IsRequired = false)]
		public SMDMarryGiftInfo MarryGiftPatInfo
		{
			get { return _MarryGiftPatInfo; }
			set { this._MarryGiftPatInfo = value; this.MarryGiftPatInfoHasVal = true; }
		}
		public bool MarryGiftPatInfoSpecified
		{
			get { var a = this.MarryGiftPatInfo; return a != null && this.MarryGiftPatInfoHasVal; }
		}

		public SMDMarryXinWuInfo _MarryXinWuInfo;
		private bool MarryXinWuInfoHasVal;
		[ProtoMember(132, IsRequired = false)]
		public SMDMarryXinWuInfo MarryXinWuInfo
		{
			get { return _MarryXinWuInfo; }
			set { this._MarryXinWuInfo = value; this.MarryXinWuInfoHasVal = true; }
		}
		public bool MarryXinWuInfoSpecified
		{
			get { var a = this.MarryXinWuInfo; return a != null && this.MarryXinWuInfoHasVal; }
		}

		/// <summary>
		/// RealmPracticeDataList, EquipFusionData, StarWishBottleData and GreetingCardList, at tags
		/// 133 to 136, are repeated members. Each starts empty and is filled by adding elements in
		/// place.
		/// </summary>
		[ProtoMember(133, TypeName = "Shark.SMDRealmPracticeData")]
		public System.Collections.Generic.List<SMDRealmPracticeData> RealmPracticeDataList = new System.Collections.Generic.List<SMDRealmPracticeData>();

		[ProtoMember(134, TypeName = "Shark.SMDEquipFusionData")]
		public System.Collections.Generic.List<SMDEquipFusionData> EquipFusionData = new System.Collections.Generic.List<SMDEquipFusionData>();

		[ProtoMember(135, TypeName = "Shark.SMDStarWishBottleData")]
		public System.Collections.Generic.List<SMDStarWishBottleData> StarWishBottleData = new System.Collections.Generic.List<SMDStarWishBottleData>();

		[ProtoMember(136, TypeName = "Shark.SMDGreetingCard")]
		public System.Collections.Generic.List<SMDGreetingCard> GreetingCardList = new System.Collections.Generic.List<SMDGreetingCard>();

		public SMDXingYunUserData _XingYunUserData;
		private bool XingYunUserDataHasVal;
		[ProtoMember(137, IsRequired = false)]
		public SMDXingYunUserData XingYunUserData
		{
			get { return _XingYunUserData; }
			set { this._XingYunUserData = value; this.XingYunUserDataHasVal = true; }
		}
		public bool XingYunUserDataSpecified
		{
			get { var a = this.XingYunUserData; return a != null && this.XingYunUserDataHasVal; }
		}

		[ProtoMember(138, TypeName = "Shark.SMDXianYuZhiYiData")]
		public System.Collections.Generic.List<SMDXianYuZhiYiData> XianYuZhiYiData = new System.Collections.Generic.List<SMDXianYuZhiYiData>();

		public SMDChangeJobSixUserData _ChangeJobSixUserData;
		private bool ChangeJobSixUserDataHasVal;
		[ProtoMember(139, IsRequired = false)]
		public SMDChangeJobSixUserData ChangeJobSixUserData
		{
			get { return _ChangeJobSixUserData; }
			set { this._ChangeJobSixUserData = value; this.ChangeJobSixUserDataHasVal = true; }
		}
		public bool ChangeJobSixUserDataSpecified
		{
			get { var a = this.ChangeJobSixUserData; return a != null && this.ChangeJobSixUserDataHasVal; }
		}

		public SMDLingGangXuLing _LingGangXuLingData;
		private bool LingGangXuLingDataHasVal;
		[ProtoMember(140, IsRequired = false)]
		public SMDLingGangXuLing LingGangXuLingData
		{
			get { return _LingGangXuLingData; }
			set { this._LingGangXuLingData = value; this.LingGangXuLingDataHasVal = true; }
		}
		public bool LingGangXuLingDataSpecified
		{
			get { var a = this.LingGangXuLingData; return a != null && this.LingGangXuLingDataHasVal; }
		}

		public SMDJiLingData _JiLingData;
		private bool JiLingDataHasVal;
		[ProtoMember(141, IsRequired = false)]
		public SMDJiLingData JiLingData
		{
			get { return _JiLingData; }
			set { this._JiLingData = value; this.JiLingDataHasVal = true; }
		}
		public bool JiLingDataSpecified
		{
			get { var a = this.JiLingData; return a != null && this.JiLingDataHasVal; }
		}

		[ProtoMember(142, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> AutoBindData = new System.Collections.Generic.List<int>();

		/// <summary>
		/// The property, field and flag are spelled ShouHuangXi, while the type is
		/// SMDShouHuanXiData. Each name must be used exactly as declared.
		/// </summary>
		public SMDShouHuanXiData _ShouHuangXiData;
		private bool ShouHuangXiDataHasVal;
		[ProtoMember(143, IsRequired = false)]
		public SMDShouHuanXiData ShouHuangXiData
		{
			get { return _ShouHuangXiData; }
			set { this._ShouHuangXiData = value; this.ShouHuangXiDataHasVal = true; }
		}
		public bool ShouHuangXiDataSpecified
		{
			get { var a = this.ShouHuangXiData; return a != null && this.ShouHuangXiDataHasVal; }
		}

		/// <summary>
		/// EquipShenBingLevel, EquipBaoShiLevel and EquipGongZhenLevel, at tags 144 to 146, are
		/// separate int lists. The class never links their lengths or positions.
		/// </summary>
		[ProtoMember(144, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> EquipShenBingLevel = new System.Collections.Generic.List<int>();

		[ProtoMember(145, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> EquipBaoShiLevel = new System.Collections.Generic.List<int>();

		[ProtoMember(146, TypeName = "Shark.int")]
		public System.Collections.Generic.List<int> EquipGongZhenLevel = new System.Collections.Generic.List<int>();

		public SMDShenZhuangData _ShenZhuangData;
		private bool ShenZhuangDataHasVal;
		[ProtoMember(147, IsRequired = false)]
		public SMDShenZhuangData ShenZhuangData
		{
			get { return _ShenZhuangData; }
			set { this._ShenZhuangData = value; this.ShenZhuangDataHasVal = true; }
		}
		public bool ShenZhuangDataSpecified
		{
			get { var a = this.ShenZhuangData; return a != null && this.ShenZhuangDataHasVal; }
		}

		public SMDShenShiData _ShenShiData;
		private bool ShenShiDataHasVal;
		[ProtoMember(148, IsRequired = false)]
		public SMDShenShiData ShenShiData
		{
			get { return _ShenShiData; }
			set { this._ShenShiData = value; this.ShenShiDataHasVal = true; }
		}
		public bool ShenShiDataSpecified
		{
			get { var a = this.ShenShiData; return a != null && this.ShenShiDataHasVal; }
		}

		public SMDShenZhiJingData _ShenZhiJingData;
		private bool ShenZhiJingDataHasVal;
		[ProtoMember(149, IsRequired = false)]
		public SMDShenZhiJingData ShenZhiJingData
		{
			get { return _ShenZhiJingData; }
			set { this._ShenZhiJingData = value; this.ShenZhiJingDataHasVal = true; }
		}
		public bool ShenZhiJingDataSpecified
		{
			get { var a = this.ShenZhiJingData; return a != null && this.ShenZhiJingDataHasVal; }
		}

		[ProtoMember(150, TypeName = "Shark.SMDEquipFavActiveUnit")]
		public System.Collections.Generic.List<SMDEquipFavActiveUnit> EquipFavActiveData = new System.Collections.Generic.List<SMDEquipFavActiveUnit>();

		/// <summary>
		/// CurrentFavIndex is an unchecked int, like CurrentEquipIndex. The class never compares it
		/// with the size of EquipFavActiveData.
		/// </summary>
		public int _CurrentFavIndex;
		private bool CurrentFavIndexHasVal;
		[ProtoMember(151, IsRequired = false)]
		public int CurrentFavIndex
		{
			get { return _CurrentFavIndex; }
			set { this._CurrentFavIndex = value; this.CurrentFavIndexHasVal = true; }
		}
		public bool CurrentFavIndexSpecified
		{
			get { var a = this.CurrentFavIndex; return this.CurrentFavIndexHasVal; }
		}

		public SMDYuanShenData _YuanShenData;
		private bool YuanShenDataHasVal;
		[ProtoMember(152, IsRequired = false)]
		public SMDYuanShenData YuanShenData
		{
			get { return _YuanShenData; }
			set { this._YuanShenData = value; this.YuanShenDataHasVal = true; }
		}
		public bool YuanShenDataSpecified
		{
			get { var a = this.YuanShenData; return a != null && this.YuanShenDataHasVal; }
		}

		/// <summary>
		/// LongTimeTickStruct is a reference-typed member despite its name. It follows the
		/// null-aware Specified rule like the other sub-records.
		/// </summary>
		public SMDLongTimeTickStruct _LongTimeTickStruct;
		private bool LongTimeTickStructHasVal;
		[ProtoMember(153, IsRequired = false)]
		public SMDLongTimeTickStruct LongTimeTickStruct
		{
			get { return _LongTimeTickStruct; }
			set { this._LongTimeTickStruct = value; this.LongTimeTickStructHasVal = true; }
		}
		public bool LongTimeTickStructSpecified
		{
			get { var a = this.LongTimeTickStruct; return a != null && this.LongTimeTickStructHasVal; }
		}

		public SMDDreamland _Dreamland;
		private bool DreamlandHasVal;
		[ProtoMember(154, IsRequired = false)]
		public SMDDreamland Dreamland
		{
			get { return _Dreamland; }
			set { this._Dreamland = value; this.DreamlandHasVal = true; }
		}
		public bool DreamlandSpecified
		{
			get { var a = this.Dreamland; return a != null && this.DreamlandHasVal; }
		}

		public SMDStarCraftUserData _StarCraftUserData;
		private bool StarCraftUserDataHasVal;
		[ProtoMember(155, IsRequired = false)]
		public SMDStarCraftUserData StarCraftUserData
		{
			get { return _StarCraftUserData; }
			set { this._StarCraftUserData = value; this.StarCraftUserDataHasVal = true; }
		}
		public bool StarCraftUserDataSpecified
		{
			get { var a = this.StarCraftUserData; return a != null && this.StarCraftUserDataHasVal; }
		}

		public SMDChangeJobEightUserData _ChangeJobEightUserData;
		private bool ChangeJobEightUserDataHasVal;
		[ProtoMember(156, IsRequired = false)]
		public SMDChangeJobEightUserData ChangeJobEightUserData
		{
			get { return _ChangeJobEightUserData; }
			set { this._ChangeJobEightUserData = value; this.ChangeJobEightUserDataHasVal = true; }
		}
		public bool ChangeJobEightUserDataSpecified
		{
			get { var a = this.ChangeJobEightUserData; return a != null && this.ChangeJobEightUserDataHasVal; }
		}

		public SMDOldGodData _OldGodData;
		private bool OldGodDataHasVal;
		[ProtoMember(157, IsRequired = false)]
		public SMDOldGodData OldGodData
		{
			get { return _OldGodData; }
			set { this._OldGodData = value; this.OldGodDataHasVal = true; }
		}
		public bool OldGodDataSpecified
		{
			get { var a = this.OldGodData; return a != null && this.OldGodDataHasVal; }
		}

		/// <summary>
		/// QiYuanBaoGeFreeEndTime is a raw long with IsRequired = false. It is present only after
		/// assignment through the property.
		/// </summary>
		public long _QiYuanBaoGeFreeEndTime;
		private bool QiYuanBaoGeFreeEndTimeHasVal;
		[ProtoMember(158, IsRequired = false)]
		public long QiYuanBaoGeFreeEndTime
		{
			get { return _QiYuanBaoGeFreeEndTime; }
			set { this._QiYuanBaoGeFreeEndTime = value; this.QiYuanBaoGeFreeEndTimeHasVal = true; }
		}
		public bool QiYuanBaoGeFreeEndTimeSpecified
		{
			get { var a = this.QiYuanBaoGeFreeEndTime; return this.QiYuanBaoGeFreeEndTimeHasVal; }
		}

		/// <summary>
		/// FanLiFuData is the last member, at tag 159. A member added after it needs an unused tag
		/// and the same backing field, flag, tagged property and Specified property; otherwise
		/// presence tracking does not apply to it.
		/// </summary>
		public SMDFanLiFuData _FanLiFuData;
		private bool FanLiFuDataHasVal;
		[ProtoMember(159, IsRequired = false)]
		public SMDFanLiFuData FanLiFuData
		{
			get { return _FanLiFuData; }
			set { this._FanLiFuData = value; this.FanLiFuDataHasVal = true; }
		}
		public bool FanLiFuDataSpecified
		{
			get { var a = this.FanLiFuData; return a != null && this.FanLiFuDataHasVal; }
		}

	}
}
