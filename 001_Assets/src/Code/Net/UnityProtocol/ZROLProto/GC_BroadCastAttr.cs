/*
 * Describes a protobuf-net message that carries one object's state, keyed by ObjId, as many
 * optional scalar members plus a few repeated lists. Each scalar member pairs a private HasVal
 * flag, a public backing field, a property whose setter stores the value and raises the flag, and
 * a Specified property that reports the flag. Before writing a member, protobuf-net checks a
 * public bool named after that member with Specified appended, so only members assigned through
 * their properties are sent. It fills members through the same setters when reading, so a receiver
 * can tell an absent field from one sent as zero or false.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Shark
{
  /// <summary>
  /// The message number is cast to UInt16, so any value placed here must lie between 0 and 65535.
  /// ProtoContract hands the class to protobuf-net, which pairs members with wire fields only by
  /// the ProtoMember tag numbers.
  /// </summary>
  [MessageAttribute((UInt16)79)]
  [global::ProtoBuf.ProtoContract()]
  public class GC_BroadCastAttr
  {
    /// <summary>
    /// Every HasVal flag starts false on a new instance and is raised only by the matching property
    /// setter. Nothing in this class lowers a flag again, so once a member is assigned it stays
    /// specified for the life of the object, even if it is later assigned zero.
    /// </summary>
    private bool ObjIdHasVal = false;
    /// <summary>
    /// The backing fields are public, and reading one gives the same value as the property. Writing
    /// one directly changes only the value and leaves the flag alone.
    /// </summary>
    public int _ObjId;
    /// <summary>
    /// ObjId, tag 1, is the only member marked IsRequired = true. Every other scalar member sets
    /// IsRequired = false, and the lists do not set it at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
    public int ObjId
    {
      get { return _ObjId; }
      set
      {
        _ObjId = value;
        ObjIdHasVal = true;
      }
    }
    /// <summary>
    /// The result comes only from ObjIdHasVal, not from the value. After ObjId = 0 it returns true,
    /// while on a new instance it returns false even though ObjId also reads 0.
    /// </summary>
    public bool ObjIdSpecified { get { var n = ObjId; return ObjIdHasVal; } }

    private bool KillerObjIdHasVal = false;
    /// <summary>
    /// Assigning msg._KillerObjId = 7 stores 7 but leaves KillerObjIdHasVal false, so
    /// KillerObjIdSpecified stays false and the member is not written. Assigning msg.KillerObjId =
    /// 7 stores 7 and raises the flag, so the value goes on the wire.
    /// </summary>
    public int _KillerObjId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
    public int KillerObjId
    {
      get { return _KillerObjId; }
      set
      {
        _KillerObjId = value;
        KillerObjIdHasVal = true;
      }
    }
    public bool KillerObjIdSpecified { get { var n = KillerObjId; return KillerObjIdHasVal; } }

    private bool IsDieHasVal = false;
    /// <summary>
    /// For bool members the flag is what lets false be sent. IsDie = false raises IsDieHasVal, so
    /// IsDieSpecified is true and false is written. A never-assigned IsDie is left out, even though
    /// it also reads false.
    /// </summary>
    public bool _IsDie;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
    public bool IsDie
    {
      get { return _IsDie; }
      set
      {
        _IsDie = value;
        IsDieHasVal = true;
      }
    }
    public bool IsDieSpecified { get { var n = IsDie; return IsDieHasVal; } }

    private bool ModleIdHasVal = false;
    /// <summary>
    /// ModleId is kept under that spelling; renaming the property or its backing field also means
    /// renaming ModleIdSpecified, because protobuf-net finds the flag property by the member's name
    /// plus Specified.
    /// </summary>
    public int _ModleId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
    public int ModleId
    {
      get { return _ModleId; }
      set
      {
        _ModleId = value;
        ModleIdHasVal = true;
      }
    }
    public bool ModleIdSpecified { get { var n = ModleId; return ModleIdHasVal; } }

    private bool WeaponIdHasVal = false;
    public int _WeaponId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
    public int WeaponId
    {
      get { return _WeaponId; }
      set
      {
        _WeaponId = value;
        WeaponIdHasVal = true;
      }
    }
    public bool WeaponIdSpecified { get { var n = WeaponId; return WeaponIdHasVal; } }

    private bool CampIdHasVal = false;
    public int _CampId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
    public int CampId
    {
      get { return _CampId; }
      set
      {
        _CampId = value;
        CampIdHasVal = true;
      }
    }
    public bool CampIdSpecified { get { var n = CampId; return CampIdHasVal; } }

    private bool MoveSpeedHasVal = false;
    /// <summary>
    /// Like the other int members, MoveSpeed has no range check in its setter, so negative values
    /// are stored and flagged like any other. Under protobuf's default int encoding, a negative
    /// value takes ten bytes as a varint.
    /// </summary>
    public int _MoveSpeed;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
    public int MoveSpeed
    {
      get { return _MoveSpeed; }
      set
      {
        _MoveSpeed = value;
        MoveSpeedHasVal = true;
      }
    }
    public bool MoveSpeedSpecified { get { var n = MoveSpeed; return MoveSpeedHasVal; } }

    private bool CombatStateHasVal = false;
    public int _CombatState;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false)]
    public int CombatState
    {
      get { return _CombatState; }
      set
      {
        _CombatState = value;
        CombatStateHasVal = true;
      }
    }
    public bool CombatStateSpecified { get { var n = CombatState; return CombatStateHasVal; } }

    private bool IsReLiveHasVal = false;
    public bool _IsReLive;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false)]
    public bool IsReLive
    {
      get { return _IsReLive; }
      set
      {
        _IsReLive = value;
        IsReLiveHasVal = true;
      }
    }
    public bool IsReLiveSpecified { get { var n = IsReLive; return IsReLiveHasVal; } }

    /// <summary>
    /// RealmBigLevel and RealmSmallLevel have separate flags, so either can be sent alone. Setting
    /// only RealmSmallLevel = 3 writes tag 11 and leaves RealmBigLevelSpecified false, so tag 10 is
    /// omitted.
    /// </summary>
    private bool RealmBigLevelHasVal = false;
    public int _RealmBigLevel;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false)]
    public int RealmBigLevel
    {
      get { return _RealmBigLevel; }
      set
      {
        _RealmBigLevel = value;
        RealmBigLevelHasVal = true;
      }
    }
    public bool RealmBigLevelSpecified { get { var n = RealmBigLevel; return RealmBigLevelHasVal; } }

    private bool RealmSmallLevelHasVal = false;
    public int _RealmSmallLevel;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false)]
    public int RealmSmallLevel
    {
      get { return _RealmSmallLevel; }
      set
      {
        _RealmSmallLevel = value;
        RealmSmallLevelHasVal = true;
      }
    }
    public bool RealmSmallLevelSpecified { get { var n = RealmSmallLevel; return RealmSmallLevelHasVal; } }

    private bool WingIdHasVal = false;
    public int _WingId;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false)]
    public int WingId
    {
      get { return _WingId; }
      set
      {
        _WingId = value;
        WingIdHasVal = true;
      }
    }
    public bool WingIdSpecified { get { var n = WingId; return WingIdHasVal; } }

    private bool TitleIdHasVal = false;
    public int _TitleId;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false)]
    public int TitleId
    {
      get { return _TitleId; }
      set
      {
        _TitleId = value;
        TitleIdHasVal = true;
      }
    }
    public bool TitleIdSpecified { get { var n = TitleId; return TitleIdHasVal; } }

    private bool PoseIdHasVal = false;
    public int _PoseId;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false)]
    public int PoseId
    {
      get { return _PoseId; }
      set
      {
        _PoseId = value;
        PoseIdHasVal = true;
      }
    }
    public bool PoseIdSpecified { get { var n = PoseId; return PoseIdHasVal; } }
    
    /// <summary>
    /// Repeated members have no HasVal flag and no Specified property. protobuf-net writes one
    /// entry per element, so an empty list writes nothing and the reader ends up with an empty
    /// list, the same as when the field was never sent. Each list is created by its field
    /// initializer, so a new instance never starts with null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, TypeName = "Shark.int")]
    public List<int> AddBindChildren = new List<int>();
    /// <summary>
    /// This list is declared before BindParent yet carries tag 17, while BindParent carries 15.
    /// Fields are matched by tag number, not by order of declaration, so reordering members changes
    /// nothing on the wire, but renumbering a tag breaks agreement with the other side.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, TypeName = "Shark.int")]
    public List<int> DeleteBindChildrean = new List<int>();
    private bool BindParentHasVal = false;
    public int _BindParent;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false)]
    public int BindParent
    {
      get { return _BindParent; }
      set
      {
        _BindParent = value;
        BindParentHasVal = true;
      }
    }
    public bool BindParentSpecified { get { var n = BindParent; return BindParentHasVal; } }

    private bool BindTypeHasVal = false;
    public int _BindType;
    /// <summary>
    /// BindType takes tag 18, the next number after the two lists at 16 and 17, and sits after
    /// BindParent at 15.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false)]
    public int BindType
    {
      get { return _BindType; }
      set
      {
        _BindType = value;
        BindTypeHasVal = true;
      }
    }
    public bool BindTypeSpecified { get { var n = BindType; return BindTypeHasVal; } }

    private bool BianShenIdHasVal = false;
    public int _BianShenId;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false)]
    public int BianShenId
    {
      get { return _BianShenId; }
      set
      {
        _BianShenId = value;
        BianShenIdHasVal = true;
      }
    }
    public bool BianShenIdSpecified { get { var n = BianShenId; return BianShenIdHasVal; } }

    private bool TeamIdHasVal = false;
    public int _TeamId;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false)]
    public int TeamId
    {
      get { return _TeamId; }
      set
      {
        _TeamId = value;
        TeamIdHasVal = true;
      }
    }
    public bool TeamIdSpecified { get { var n = TeamId; return TeamIdHasVal; } }

    private bool SkillExIdHasVal = false;
    public int _SkillExId;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false)]
    public int SkillExId
    {
      get { return _SkillExId; }
      set
      {
        _SkillExId = value;
        SkillExIdHasVal = true;
      }
    }
    public bool SkillExIdSpecified { get { var n = SkillExId; return SkillExIdHasVal; } }

    private bool SkillTargetIdHasVal = false;
    public int _SkillTargetId;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false)]
    public int SkillTargetId
    {
      get { return _SkillTargetId; }
      set
      {
        _SkillTargetId = value;
        SkillTargetIdHasVal = true;
      }
    }
    public bool SkillTargetIdSpecified { get { var n = SkillTargetId; return SkillTargetIdHasVal; } }
    
    /// <summary>
    /// AvatarColorChange is a bool with its own flag, separate from the AvatarColorInfo list below.
    /// Sending AvatarColorChange = false is therefore distinct from not sending it, whatever the
    /// list holds.
    /// </summary>
    private bool AvatarColorChangeHasVal = false;
    public bool _AvatarColorChange;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false)]
    public bool AvatarColorChange
    {
      get { return _AvatarColorChange; }
      set
      {
        _AvatarColorChange = value;
        AvatarColorChangeHasVal = true;
      }
    }
    public bool AvatarColorChangeSpecified { get { var n = AvatarColorChange; return AvatarColorChangeHasVal; } }

    /// <summary>
    /// The field has the same name as its element type. Inside the type argument, C# resolves the
    /// name to the type AvatarColorInfo, not to this field. Elements go out one per entry under tag
    /// 24.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, TypeName = "Shark.AvatarColorInfo")]
    public List<AvatarColorInfo> AvatarColorInfo = new List<AvatarColorInfo>();

    private bool BoardTeamShipIdHasVal = false;
    public int _BoardTeamShipId;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false)]
    public int BoardTeamShipId
    {
      get { return _BoardTeamShipId; }
      set
      {
        _BoardTeamShipId = value;
        BoardTeamShipIdHasVal = true;
      }
    }
    public bool BoardTeamShipIdSpecified { get { var n = BoardTeamShipId; return BoardTeamShipIdHasVal; } }

    private bool PkValueHasVal = false;
    public int _PkValue;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false)]
    public int PkValue
    {
      get { return _PkValue; }
      set
      {
        _PkValue = value;
        PkValueHasVal = true;
      }
    }
    public bool PkValueSpecified { get { var n = PkValue; return PkValueHasVal; } }

    private bool GroupPointModelIdHasVal = false;
    public int _GroupPointModelId;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false)]
    public int GroupPointModelId
    {
      get { return _GroupPointModelId; }
      set
      {
        _GroupPointModelId = value;
        GroupPointModelIdHasVal = true;
      }
    }
    public bool GroupPointModelIdSpecified { get { var n = GroupPointModelId; return GroupPointModelIdHasVal; } }

    private bool ActiveBloodAwakenIdHasVal = false;
    public int _ActiveBloodAwakenId;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false)]
    public int ActiveBloodAwakenId
    {
      get { return _ActiveBloodAwakenId; }
      set
      {
        _ActiveBloodAwakenId = value;
        ActiveBloodAwakenIdHasVal = true;
      }
    }
    public bool ActiveBloodAwakenIdSpecified { get { var n = ActiveBloodAwakenId; return ActiveBloodAwakenIdHasVal; } }
    
    /// <summary>
    /// GuildGuid is a 64-bit long, unlike most members here, so values above 2147483647 are kept
    /// whole. ShowWarPetGuid further down uses long in the same way.
    /// </summary>
    private bool GuildGuidHasVal = false;
    public long _GuildGuid;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false)]
    public long GuildGuid
    {
      get { return _GuildGuid; }
      set
      {
        _GuildGuid = value;
        GuildGuidHasVal = true;
      }
    }
    public bool GuildGuidSpecified { get { var n = GuildGuid; return GuildGuidHasVal; } }
    
    /// <summary>
    /// GuildName is the only string member, and its backing field starts as null rather than a
    /// value.
    /// </summary>
    private bool GuildNameHasVal = false;
    public string _GuildName;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false)]
    public string GuildName
    {
      get { return _GuildName; }
      set
      {
        _GuildName = value;
        GuildNameHasVal = true;
      }
    }
    /// <summary>
    /// Unlike the value-type members, this check also needs a non-null value. GuildName = null
    /// raises the flag, yet GuildNameSpecified returns false, so null is never written. Any
    /// non-null string assigned through the property is written.
    /// </summary>
    public bool GuildNameSpecified { get { return GuildName != null && GuildNameHasVal; } }

    private bool GuildPositionHasVal = false;
    public int _GuildPosition;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false)]
    public int GuildPosition
    {
      get { return _GuildPosition; }
      set
      {
        _GuildPosition = value;
        GuildPositionHasVal = true;
      }
    }
    public bool GuildPositionSpecified { get { var n = GuildPosition; return GuildPositionHasVal; } }

    private bool PvpCampHasVal = false;
    public int _PvpCamp;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false)]
    public int PvpCamp
    {
      get { return _PvpCamp; }
      set
      {
        _PvpCamp = value;
        PvpCampHasVal = true;
      }
    }
    public bool PvpCampSpecified { get { var n = PvpCamp; return PvpCampHasVal; } }

    private bool WorldBossAwardObjIdHasVal = false;
    public int _WorldBossAwardObjId;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false)]
    public int WorldBossAwardObjId
    {
      get { return _WorldBossAwardObjId; }
      set
      {
        _WorldBossAwardObjId = value;
        WorldBossAwardObjIdHasVal = true;
      }
    }
    public bool WorldBossAwardObjIdSpecified { get { var n = WorldBossAwardObjId; return WorldBossAwardObjIdHasVal; } }

    private bool ChangeJobLevelHasVal = false;
    public int _ChangeJobLevel;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false)]
    public int ChangeJobLevel
    {
      get { return _ChangeJobLevel; }
      set
      {
        _ChangeJobLevel = value;
        ChangeJobLevelHasVal = true;
      }
    }
    public bool ChangeJobLevelSpecified { get { var n = ChangeJobLevel; return ChangeJobLevelHasVal; } }

    private bool ShowStarSoulIdHasVal = false;
    public int _ShowStarSoulId;
    [global::ProtoBuf.ProtoMember(35, IsRequired = false)]
    public int ShowStarSoulId
    {
      get { return _ShowStarSoulId; }
      set
      {
        _ShowStarSoulId = value;
        ShowStarSoulIdHasVal = true;
      }
    }
    public bool ShowStarSoulIdSpecified { get { var n = ShowStarSoulId; return ShowStarSoulIdHasVal; } }

    private bool StarCountHasVal = false;
    public int _StarCount;
    [global::ProtoBuf.ProtoMember(36, IsRequired = false)]
    public int StarCount
    {
      get { return _StarCount; }
      set
      {
        _StarCount = value;
        StarCountHasVal = true;
      }
    }
    public bool StarCountSpecified { get { var n = StarCount; return StarCountHasVal; } }

    /// <summary>
    /// IsStun, IsJump and the other bool members each add one flag per member. A message that sets
    /// only IsStun = true writes just tag 37 with the value true.
    /// </summary>
    private bool IsStunHasVal = false;
    public bool _IsStun;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false)]
    public bool IsStun
    {
      get { return _IsStun; }
      set
      {
        _IsStun = value;
        IsStunHasVal = true;
      }
    }
    public bool IsStunSpecified { get { var n = IsStun; return IsStunHasVal; } }

    private bool IsJumpHasVal = false;
    public bool _IsJump;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false)]
    public bool IsJump
    {
      get { return _IsJump; }
      set
      {
        _IsJump = value;
        IsJumpHasVal = true;
      }
    }
    public bool IsJumpSpecified { get { var n = IsJump; return IsJumpHasVal; } }

    private bool HeadWearHasVal = false;
    public int _HeadWear;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false)]
    public int HeadWear
    {
      get { return _HeadWear; }
      set
      {
        _HeadWear = value;
        HeadWearHasVal = true;
      }
    }
    public bool HeadWearSpecified { get { var n = HeadWear; return HeadWearHasVal; } }
    
    private bool TalkBubbleIDHasVal = false;
    public int _TalkBubbleID;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false)]
    public int TalkBubbleID
    {
      get { return _TalkBubbleID; }
      set
      {
        _TalkBubbleID = value;
        TalkBubbleIDHasVal = true;
      }
    }
    public bool TalkBubbleIDSpecified { get { var n = TalkBubbleID; return TalkBubbleIDHasVal; } }
    
    private bool XingHunSelectIdHasVal = false;
    public int _XingHunSelectId;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false)]
    public int XingHunSelectId
    {
      get { return _XingHunSelectId; }
      set
      {
        _XingHunSelectId = value;
        XingHunSelectIdHasVal = true;
      }
    }
    public bool XingHunSelectIdSpecified { get { var n = XingHunSelectId; return XingHunSelectIdHasVal; } }
    
    private bool ChiJiRankIdHasVal = false;
    public int _ChiJiRankId;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false)]
    public int ChiJiRankId
    {
      get { return _ChiJiRankId; }
      set
      {
        _ChiJiRankId = value;
        ChiJiRankIdHasVal = true;
      }
    }
    public bool ChiJiRankIdSpecified { get { var n = ChiJiRankId; return ChiJiRankIdHasVal; } }
    
    private bool IsChiJiRuMoHasVal = false;
    public bool _IsChiJiRuMo;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false)]
    public bool IsChiJiRuMo
    {
      get { return _IsChiJiRuMo; }
      set
      {
        _IsChiJiRuMo = value;
        IsChiJiRuMoHasVal = true;
      }
    }
    public bool IsChiJiRuMoSpecified { get { var n = IsChiJiRuMo; return IsChiJiRuMoHasVal; } }
    
    private bool PassiveSkillHasVal = false;
    public int _PassiveSkill;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false)]
    public int PassiveSkill
    {
      get { return _PassiveSkill; }
      set
      {
        _PassiveSkill = value;
        PassiveSkillHasVal = true;
      }
    }
    public bool PassiveSkillSpecified { get { var n = PassiveSkill; return PassiveSkillHasVal; } }
    
    private bool ShowCharSouIdHasVal = false;
    public int _ShowCharSouId;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false)]
    public int ShowCharSouId
    {
      get { return _ShowCharSouId; }
      set
      {
        _ShowCharSouId = value;
        ShowCharSouIdHasVal = true;
      }
    }
    public bool ShowCharSouIdSpecified { get { var n = ShowCharSouId; return ShowCharSouIdHasVal; } }

    private bool HairIdHasVal = false;
    public int _HairId;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false)]
    public int HairId
    {
      get { return _HairId; }
      set
      {
        _HairId = value;
        HairIdHasVal = true;
      }
    }
    public bool HairIdSpecified { get { var n = HairId; return HairIdHasVal; } }

    private bool FreeVipLevelHasVal = false;
    public int _FreeVipLevel;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false)]
    public int FreeVipLevel
    {
      get { return _FreeVipLevel; }
      set
      {
        _FreeVipLevel = value;
        FreeVipLevelHasVal = true;
      }
    }
    public bool FreeVipLevelSpecified { get { var n = FreeVipLevel; return FreeVipLevelHasVal; } }
    
    /// <summary>
    /// IsDieAndBlood, tag 48, is separate from IsDie, tag 3. Each has its own flag, so one can be
    /// sent without the other.
    /// </summary>
    private bool IsDieAndBloodHasVal = false;
    public bool _IsDieAndBlood;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false)]
    public bool IsDieAndBlood
    {
      get { return _IsDieAndBlood; }
      set
      {
        _IsDieAndBlood = value;
        IsDieAndBloodHasVal = true;
      }
    }
    public bool IsDieAndBloodSpecified { get { var n = IsDieAndBlood; return IsDieAndBloodHasVal; } }

    private bool IsLingGangCDHasVal = false;
    public bool _IsLingGangCD;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false)]
    public bool IsLingGangCD
    {
      get { return _IsLingGangCD; }
      set
      {
        _IsLingGangCD = value;
        IsLingGangCDHasVal = true;
      }
    }
    public bool IsLingGangCDSpecified { get { var n = IsLingGangCD; return IsLingGangCDHasVal; } }

    private bool LingGangStepLevelHasVal = false;
    public int _LingGangStepLevel;
    [global::ProtoBuf.ProtoMember(50, IsRequired = false)]
    public int LingGangStepLevel
    {
      get { return _LingGangStepLevel; }
      set
      {
        _LingGangStepLevel = value;
        LingGangStepLevelHasVal = true;
      }
    }
    public bool LingGangStepLevelSpecified { get { var n = LingGangStepLevel; return LingGangStepLevelHasVal; } }

    /// <summary>
    /// The member keeps its lower-case name bAction, and the flag property protobuf-net looks up is
    /// bActionSpecified, spelled with the same lower-case b.
    /// </summary>
    private bool bActionHasVal = false;
    public bool _bAction;
    [global::ProtoBuf.ProtoMember(51, IsRequired = false)]
    public bool bAction
    {
      get { return _bAction; }
      set
      {
        _bAction = value;
        bActionHasVal = true;
      }
    }
    public bool bActionSpecified { get { var n = bAction; return bActionHasVal; } }
    
	  private bool IsFrozenHasVal = false;
	  public bool _IsFrozen;
	  [global::ProtoBuf.ProtoMember(52, IsRequired = false)]
    public bool IsFrozen
	  {
	    get { return _IsFrozen; }
	    set
	    {
	      _IsFrozen = value;
	      IsFrozenHasVal = true;
	    }
	  }
	  public bool IsFrozenSpecified { get { var n = IsFrozen; return IsFrozenHasVal; } }
	  private bool MenpaiHasVal = false;
    public int _Menpai;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false)]
    public int Menpai
    {
	    get { return _Menpai; }
	    set
	    {
	      _Menpai = value;
	      MenpaiHasVal = true;
	    }
	  }
	  public bool MenpaiSpecified { get { var n = Menpai; return MenpaiHasVal; } }
	  private bool SexHasVal = false;
    public int _Sex;
    [global::ProtoBuf.ProtoMember(54, IsRequired = false)]
    public int Sex
    {
      get { return _Sex; }
      set
      {
        _Sex = value;
        SexHasVal = true;
      }
    }
    public bool SexSpecified { get { var n = Sex; return SexHasVal; } }

	  /// <summary>
	  /// The backing field holds a reference to an SMDKneadFaceFinalData and starts as null. Tag 55
	  /// carries it as a nested value, not as a scalar.
	  /// </summary>
	  private bool KneadFaceFinalDataHasVal = false;
    public SMDKneadFaceFinalData _KneadFaceFinalData;
    [global::ProtoBuf.ProtoMember(55, IsRequired = false)]
    public SMDKneadFaceFinalData KneadFaceFinalData
    {
      get { return _KneadFaceFinalData; }
      set
      {
        _KneadFaceFinalData = value;
        KneadFaceFinalDataHasVal = true;
      }
    }
    /// <summary>
    /// Like GuildNameSpecified, this requires both a raised flag and a non-null value. Assigning
    /// null therefore leaves tag 55 out of the message instead of writing an empty nested value.
    /// </summary>
    public bool KneadFaceFinalDataSpecified { get { return KneadFaceFinalData != null && KneadFaceFinalDataHasVal; } }
    /// <summary>
    /// Confinement is a bool, so as with IsDie, an explicit false is sent only because the setter
    /// raised ConfinementHasVal.
    /// </summary>
    private bool ConfinementHasVal = false;
    public bool _Confinement;
    [global::ProtoBuf.ProtoMember(56, IsRequired = false)]
    public bool Confinement
    {
      get { return _Confinement; }
      set
      {
        _Confinement = value;
        ConfinementHasVal = true;
      }
    }
    public bool ConfinementSpecified { get { var n = Confinement; return ConfinementHasVal; } }

    private bool ShowWarPetIdHasVal = false;
    public int _ShowWarPetId;
    [global::ProtoBuf.ProtoMember(57, IsRequired = false)]
    public int ShowWarPetId
    {
      get { return _ShowWarPetId; }
      set
      {
        _ShowWarPetId = value;
        ShowWarPetIdHasVal = true;
      }
    }
    public bool ShowWarPetIdSpecified { get { var n = ShowWarPetId; return ShowWarPetIdHasVal; } }
    
    /// <summary>
    /// ShowWarPetGuid is a long and sits next to the int ShowWarPetId. Each has its own flag, so
    /// either one can be sent alone.
    /// </summary>
    private bool ShowWarPetGuidHasVal = false;
    public long _ShowWarPetGuid;
    [global::ProtoBuf.ProtoMember(58, IsRequired = false)]
    public long ShowWarPetGuid
    {
      get { return _ShowWarPetGuid; }
      set
      {
        _ShowWarPetGuid = value;
        ShowWarPetGuidHasVal = true;
      }
    }
    public bool ShowWarPetGuidSpecified { get { var n = ShowWarPetGuid; return ShowWarPetGuidHasVal; } }

    private bool SubmitTypeHasVal = false;
    public int _SubmitType;
    [global::ProtoBuf.ProtoMember(59, IsRequired = false)]
    public int SubmitType
    {
      get { return _SubmitType; }
      set
      {
        _SubmitType = value;
        SubmitTypeHasVal = true;
      }
    }
    public bool SubmitTypeSpecified { get { var n = SubmitType; return SubmitTypeHasVal; } }

    private bool GroupPointCampHasVal = false;
    public int _GroupPointCamp;
    [global::ProtoBuf.ProtoMember(60, IsRequired = false)]
    public int GroupPointCamp
    {
      get { return _GroupPointCamp; }
      set
      {
        _GroupPointCamp = value;
        GroupPointCampHasVal = true;
      }
    }
    public bool GroupPointCampSpecified { get { var n = GroupPointCamp; return GroupPointCampHasVal; } }

    private bool ShenYuFengHaoIdHasVal = false;
    public int _ShenYuFengHaoId;
    [global::ProtoBuf.ProtoMember(61, IsRequired = false)]
    public int ShenYuFengHaoId
    {
      get { return _ShenYuFengHaoId; }
      set
      {
        _ShenYuFengHaoId = value;
        ShenYuFengHaoIdHasVal = true;
      }
    }
    public bool ShenYuFengHaoIdSpecified { get { var n = ShenYuFengHaoId; return ShenYuFengHaoIdHasVal; } }

    private bool BloodLongHunIdHasVal = false;
    public int _BloodLongHunId;
    [global::ProtoBuf.ProtoMember(62, IsRequired = false)]
    public int BloodLongHunId
    {
      get { return _BloodLongHunId; }
      set
      {
        _BloodLongHunId = value;
        BloodLongHunIdHasVal = true;
      }
    }
    public bool BloodLongHunIdSpecified { get { var n = BloodLongHunId; return BloodLongHunIdHasVal; } }

    /// <summary>
    /// LingJiang is declared before RuleAura but tagged 64, one above RuleAura's 63. As with the
    /// bind lists, only the tag numbers decide how fields are matched.
    /// </summary>
    [global::ProtoBuf.ProtoMember(64, TypeName = "Shark.int")]
    public List<int> LingJiang = new List<int>();
    
    private bool RuleAuraHasVal = false;
    public int _RuleAura;
    [global::ProtoBuf.ProtoMember(63, IsRequired = false)]
    public int RuleAura
    {
      get { return _RuleAura; }
      set
      {
        _RuleAura = value;
        RuleAuraHasVal = true;
      }
    }
    /// <summary>
    /// With RuleAura at 63 and LingJiang at 64, tags 1 through 64 are all taken in this message. A
    /// new member needs a tag of 65 or higher that is not reused, and should follow the same flag,
    /// setter and Specified pattern if absence must be detectable.
    /// </summary>
    public bool RuleAuraSpecified { get { var n = RuleAura; return RuleAuraHasVal; } }
  }
}
