/*
 * Defines protobuf-net message contracts, and each class also carries a ushort number through
 * MessageAttribute. Every scalar member pairs a public backing field with a private flag that only
 * the property setter raises. A read-only XxxSpecified property exposes that flag, so protobuf-net
 * writes the member only after it has been assigned. Repeated members are lists created empty at
 * construction and carry no flag. Some messages nest others: the two shop messages hold per-tab
 * purchase records, SMDAncientSealData holds SMDAncientSealUnit items, and SMDShenWangZhanJingData
 * holds an SMDZhanJiaPainting that in turn holds SMDPaintingRewData items.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Shark
{
  /// <summary>
  /// Pairs an optional end time with a list of per-tab purchase records. The list is tag 1 and the
  /// time is tag 2, so tags, not declaration order, identify members on the wire, and renumbering
  /// one breaks exchange with whatever encodes the other side.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2041)]
  public class SMDMarryActivityShopData
  {
    /// <summary>
    /// Only the ShopEndTime setter raises this flag, and nothing in the class clears it. Once set,
    /// the member counts as present for the life of the object.
    /// </summary>
    private bool ShopEndTimeHasVal;
    /// <summary>
    /// Writing this public field directly skips the flag. A value stored here without going through
    /// ShopEndTime leaves ShopEndTimeSpecified false, so it is dropped when serializing.
    /// </summary>
    public long _ShopEndTime;
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long ShopEndTime
    {
      get
      {
        return this._ShopEndTime;
      }
      set
      {
        // Any assignment marks the member present, including 0. For example, ShopEndTime = 0 makes
        // ShopEndTimeSpecified true, so an explicit zero is written, while a member never assigned
        // is omitted.
        this._ShopEndTime = value;
        this.ShopEndTimeHasVal = true;
      }
    }

    /// <summary>
    /// protobuf-net checks a public bool named after a member plus the Specified suffix to decide
    /// whether to serialize that member. Because there is no setter here, presence comes only from
    /// the property setter, which decoding also goes through because the ProtoMember attribute sits
    /// on the property.
    /// </summary>
    public bool ShopEndTimeSpecified
    {
      get
      {
        return this.ShopEndTimeHasVal;
      }
    }
    /// <summary>
    /// The list is created empty so callers can add items without a null check. As a repeated
    /// member it has no flag; an empty list simply contributes nothing to the encoded message.
    /// </summary>
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.MarryShopData", IsRequired = false)]
    public System.Collections.Generic.List<Shark.MarryShopData> MarryShopData = new System.Collections.Generic.List<Shark.MarryShopData>();

  }
}
namespace Shark
{
  /// <summary>
  /// One purchase record: a tab number and a buy count, both optional with their own presence
  /// flags.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2042)]
  public class MarryShopData
  {
    private bool TabIdHasVal;
    public int _TabId;
    private bool BuyCountHasVal;
    public int _BuyCount;
    /// <summary>
    /// If a decoded message lacks tag 1, _TabId stays 0 and TabIdSpecified stays false. This lets a
    /// caller tell a missing tab apart from an explicit tab 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TabId
    {
      get
      {
        return this._TabId;
      }
      set
      {
        this._TabId = value;
        this.TabIdHasVal = true;
      }
    }

    public bool TabIdSpecified
    {
      get
      {
        return this.TabIdHasVal;
      }
    }
    /// <summary>
    /// BuyCount follows the same set-once flag rule as TabId. Assigning 0 still marks it present.
    /// </summary>
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int BuyCount
    {
      get
      {
        return this._BuyCount;
      }
      set
      {
        this._BuyCount = value;
        this.BuyCountHasVal = true;
      }
    }

    public bool BuyCountSpecified
    {
      get
      {
        return this.BuyCountHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds three strings marked IsRequired plus a repeated int list under tag 1. The list is
  /// declared last but sits first by tag number.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2043)]
  public class SMDExtraField
  {
    private bool ClientVersionHasVal;
    /// <summary>
    /// Assigning this field directly bypasses both the presence flag and the null check in
    /// ClientVersionSpecified.
    /// </summary>
    public string _ClientVersion;
    private bool ModelInformationHasVal;
    public string _ModelInformation;
    private bool DeviceInformationHasVal;
    public string _DeviceInformation;
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public string ClientVersion
    {
      get
      {
        return this._ClientVersion;
      }
      set
      {
        this._ClientVersion = value;
        this.ClientVersionHasVal = true;
      }
    }

    /// <summary>
    /// For string members the check also requires a non-null value. Assigning null through
    /// ClientVersion raises the flag, but ClientVersionSpecified stays false, so a null string is
    /// never offered to the serializer.
    /// </summary>
    public bool ClientVersionSpecified
    {
      get
      {
        return this.ClientVersion != null && this.ClientVersionHasVal;
      }
    }
    [ProtoMember(3, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public string ModelInformation
    {
      get
      {
        return this._ModelInformation;
      }
      set
      {
        this._ModelInformation = value;
        this.ModelInformationHasVal = true;
      }
    }

    /// <summary>
    /// This uses the same null-and-flag rule as ClientVersionSpecified. Setting ModelInformation to
    /// an empty string counts as present, while null does not.
    /// </summary>
    public bool ModelInformationSpecified
    {
      get
      {
        return this.ModelInformation != null && this.ModelInformationHasVal;
      }
    }
    [ProtoMember(4, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public string DeviceInformation
    {
      get
      {
        return this._DeviceInformation;
      }
      set
      {
        this._DeviceInformation = value;
        this.DeviceInformationHasVal = true;
      }
    }

    /// <summary>
    /// DeviceInformation is gated the same way. Both a non-null value and an assignment through the
    /// property are needed before it is written.
    /// </summary>
    public bool DeviceInformationSpecified
    {
      get
      {
        return this.DeviceInformation != null && this.DeviceInformationHasVal;
      }
    }
    /// <summary>
    /// Tag 1 belongs to this list even though the three strings above take tags 2 to 4.
    /// </summary>
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> DailyMissIndex = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// Wraps only a list of SMDMarryMissionUnit, so it has no presence flags of its own. An empty
  /// list encodes as an empty message.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2044)]
  public class SMDMarryDailyMission
  {
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDMarryMissionUnit", IsRequired = false)]
    public System.Collections.Generic.List<Shark.SMDMarryMissionUnit> MarryMissionUnits = new System.Collections.Generic.List<Shark.SMDMarryMissionUnit>();

  }
}
namespace Shark
{
  /// <summary>
  /// Holds four int members, all marked IsRequired in their ProtoMember attributes. Each is still
  /// backed by the same set-once flag as the optional members elsewhere in this document.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2045)]
  public class SMDMarryMissionUnit
  {
    private bool MissionIdHasVal;
    public int _MissionId;
    private bool TargetNumHasVal;
    public int _TargetNum;
    private bool CompTimesHasVal;
    public int _CompTimes;
    private bool DataIdHasVal;
    public int _DataId;
    /// <summary>
    /// Tags 1 to 4 follow declaration order here. A new member must take an unused tag such as 5.
    /// </summary>
    [ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int MissionId
    {
      get
      {
        return this._MissionId;
      }
      set
      {
        // Writing through the property rather than _MissionId is what makes MissionIdSpecified
        // true.
        this._MissionId = value;
        this.MissionIdHasVal = true;
      }
    }

    public bool MissionIdSpecified
    {
      get
      {
        return this.MissionIdHasVal;
      }
    }
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TargetNum
    {
      get
      {
        return this._TargetNum;
      }
      set
      {
        // Assigning a value, even equal to the current one, only re-raises the flag. Nothing
        // records whether the value changed.
        this._TargetNum = value;
        this.TargetNumHasVal = true;
      }
    }

    public bool TargetNumSpecified
    {
      get
      {
        return this.TargetNumHasVal;
      }
    }
    [ProtoMember(3, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int CompTimes
    {
      get
      {
        return this._CompTimes;
      }
      set
      {
        // CompTimes and TargetNum are independent ints. Nothing here limits CompTimes to TargetNum
        // or to any range, so any relation between them is kept by the code that fills them.
        this._CompTimes = value;
        this.CompTimesHasVal = true;
      }
    }

    public bool CompTimesSpecified
    {
      get
      {
        return this.CompTimesHasVal;
      }
    }
    [ProtoMember(4, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int DataId
    {
      get
      {
        return this._DataId;
      }
      set
      {
        // DataId follows the same pattern. Decoding a unit without tag 4 leaves it at 0 with
        // DataIdSpecified false.
        this._DataId = value;
        this.DataIdHasVal = true;
      }
    }

    public bool DataIdSpecified
    {
      get
      {
        return this.DataIdHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds a required point count under tag 2 and an int list under tag 1. The list carries no flag
  /// and is never null.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2046)]
  public class SMDMarryRewardData
  {
    private bool MarryLovePointsHasVal;
    public int _MarryLovePoints;
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int MarryLovePoints
    {
      get
      {
        return this._MarryLovePoints;
      }
      set
      {
        // MarryLovePoints is a 32-bit int. A value past int.MaxValue cannot be stored here, unlike
        // the long members in SMDExpGlobe.
        this._MarryLovePoints = value;
        this.MarryLovePointsHasVal = true;
      }
    }

    public bool MarryLovePointsSpecified
    {
      get
      {
        return this.MarryLovePointsHasVal;
      }
    }
    /// <summary>
    /// An empty MarryRewardState list contributes no bytes. A decoder therefore cannot tell an
    /// empty list from one that was never filled.
    /// </summary>
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> MarryRewardState = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// Holds two required ints plus a list of nested SMDAncientSealUnit messages under tag 1. Each
  /// unit carries its own presence flags.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2047)]
  public class SMDAncientSealData
  {
    private bool UserLevelHasVal;
    public int _UserLevel;
    private bool LockStatusHasVal;
    public int _LockStatus;
    /// <summary>
    /// UserLevel and LockStatus take tags 2 and 3 because tag 1 is already held by the
    /// AncientSealUnits list.
    /// </summary>
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int UserLevel
    {
      get
      {
        return this._UserLevel;
      }
      set
      {
        this._UserLevel = value;
        this.UserLevelHasVal = true;
      }
    }

    public bool UserLevelSpecified
    {
      get
      {
        return this.UserLevelHasVal;
      }
    }
    [ProtoMember(3, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int LockStatus
    {
      get
      {
        return this._LockStatus;
      }
      set
      {
        this._LockStatus = value;
        this.LockStatusHasVal = true;
      }
    }

    public bool LockStatusSpecified
    {
      get
      {
        return this.LockStatusHasVal;
      }
    }
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDAncientSealUnit", IsRequired = false)]
    public System.Collections.Generic.List<Shark.SMDAncientSealUnit> AncientSealUnits = new System.Collections.Generic.List<Shark.SMDAncientSealUnit>();

  }
}
namespace Shark
{
  /// <summary>
  /// Interleaves scalars and lists by tag: scalars use 2, 4, 6, 7 and 8, and the three lists use 1,
  /// 3 and 5. Any new member must take an unused tag, for example 9, not the next slot in
  /// declaration order.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2048)]
  public class SMDAncientSealUnit
  {
    private bool TreasureProgressHasVal;
    public int _TreasureProgress;
    private bool TreasureLevelHasVal;
    public int _TreasureLevel;
    private bool UserPointHasVal;
    public int _UserPoint;
    private bool BaseCountHasVal;
    public int _BaseCount;
    private bool ExportPointHasVal;
    public int _ExportPoint;
    /// <summary>
    /// TreasureProgress is tag 2 and sits between the TreasureLattice list (tag 1) and the
    /// TreasureRewardState list (tag 3) on the wire.
    /// </summary>
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TreasureProgress
    {
      get
      {
        return this._TreasureProgress;
      }
      set
      {
        this._TreasureProgress = value;
        this.TreasureProgressHasVal = true;
      }
    }

    public bool TreasureProgressSpecified
    {
      get
      {
        return this.TreasureProgressHasVal;
      }
    }
    [ProtoMember(4, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TreasureLevel
    {
      get
      {
        return this._TreasureLevel;
      }
      set
      {
        this._TreasureLevel = value;
        this.TreasureLevelHasVal = true;
      }
    }

    public bool TreasureLevelSpecified
    {
      get
      {
        return this.TreasureLevelHasVal;
      }
    }
    /// <summary>
    /// UserPoint and the other required ints below keep the set-once flag. A fresh unit writes none
    /// of them until each has been assigned through its property.
    /// </summary>
    [ProtoMember(6, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int UserPoint
    {
      get
      {
        return this._UserPoint;
      }
      set
      {
        this._UserPoint = value;
        this.UserPointHasVal = true;
      }
    }

    public bool UserPointSpecified
    {
      get
      {
        return this.UserPointHasVal;
      }
    }
    [ProtoMember(7, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int BaseCount
    {
      get
      {
        return this._BaseCount;
      }
      set
      {
        this._BaseCount = value;
        this.BaseCountHasVal = true;
      }
    }

    public bool BaseCountSpecified
    {
      get
      {
        return this.BaseCountHasVal;
      }
    }
    [ProtoMember(8, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int ExportPoint
    {
      get
      {
        return this._ExportPoint;
      }
      set
      {
        this._ExportPoint = value;
        this.ExportPointHasVal = true;
      }
    }

    public bool ExportPointSpecified
    {
      get
      {
        return this.ExportPointHasVal;
      }
    }
    /// <summary>
    /// The three int lists are independent. Nothing here ties their lengths together, so any index
    /// alignment between them depends on the code that fills them.
    /// </summary>
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> TreasureLattice = new System.Collections.Generic.List<int>();

    [ProtoMember(3, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> TreasureRewardState = new System.Collections.Generic.List<int>();

    [ProtoMember(5, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> TreasureMaxReward = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// Holds two optional ints under tags 1 and 2, each with its own presence flag.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2049)]
  public class SMDRealmPracticeData
  {
    private bool RealmPracticeIdHasVal;
    public int _RealmPracticeId;
    private bool RealmPracticeLevelHasVal;
    public int _RealmPracticeLevel;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int RealmPracticeId
    {
      get
      {
        return this._RealmPracticeId;
      }
      set
      {
        // Assigning RealmPracticeId does not touch the RealmPracticeLevel flag. Each member is
        // judged present on its own.
        this._RealmPracticeId = value;
        this.RealmPracticeIdHasVal = true;
      }
    }

    public bool RealmPracticeIdSpecified
    {
      get
      {
        return this.RealmPracticeIdHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int RealmPracticeLevel
    {
      get
      {
        return this._RealmPracticeLevel;
      }
      set
      {
        this._RealmPracticeLevel = value;
        this.RealmPracticeLevelHasVal = true;
      }
    }

    public bool RealmPracticeLevelSpecified
    {
      get
      {
        return this.RealmPracticeLevelHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Has the same shape and tags as SMDMarryActivityShopData: an item list at tag 1 and an optional
  /// long end time at tag 2, with AncientShopData as the item type.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2050)]
  public class SMDAncientSealShopData
  {
    private bool ShopEndTimeHasVal;
    public long _ShopEndTime;
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long ShopEndTime
    {
      get
      {
        return this._ShopEndTime;
      }
      set
      {
        // ShopEndTime is a long, so values beyond the int range, such as 3000000000, fit without
        // overflow.
        this._ShopEndTime = value;
        this.ShopEndTimeHasVal = true;
      }
    }

    public bool ShopEndTimeSpecified
    {
      get
      {
        return this.ShopEndTimeHasVal;
      }
    }
    /// <summary>
    /// The list is created empty. Decoding adds an AncientShopData for each tag-1 entry in the
    /// message.
    /// </summary>
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.AncientShopData", IsRequired = false)]
    public System.Collections.Generic.List<Shark.AncientShopData> AncientShopData = new System.Collections.Generic.List<Shark.AncientShopData>();

  }
}
namespace Shark
{
  /// <summary>
  /// Uses the same tags and int types as MarryShopData, so the two encode identically. Only the
  /// class and its MessageAttribute number differ.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2051)]
  public class AncientShopData
  {
    private bool TabIdHasVal;
    public int _TabId;
    private bool BuyCountHasVal;
    public int _BuyCount;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TabId
    {
      get
      {
        return this._TabId;
      }
      set
      {
        this._TabId = value;
        this.TabIdHasVal = true;
      }
    }

    public bool TabIdSpecified
    {
      get
      {
        return this.TabIdHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int BuyCount
    {
      get
      {
        return this._BuyCount;
      }
      set
      {
        this._BuyCount = value;
        this.BuyCountHasVal = true;
      }
    }

    public bool BuyCountSpecified
    {
      get
      {
        return this.BuyCountHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds an optional base id under tag 1 and a list of int ids under tag 2.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2052)]
  public class SMDEquipFusionData
  {
    private bool FustionBaseIdHasVal;
    public int _FustionBaseId;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int FustionBaseId
    {
      get
      {
        return this._FustionBaseId;
      }
      set
      {
        // FustionBaseId is flagged independently of EquipFusionIdList. The list can hold items
        // while the id stays unset, and the reverse is also possible.
        this._FustionBaseId = value;
        this.FustionBaseIdHasVal = true;
      }
    }

    public bool FustionBaseIdSpecified
    {
      get
      {
        return this.FustionBaseIdHasVal;
      }
    }
    [ProtoMember(2, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> EquipFusionIdList = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// Holds only three int lists and no flags. Any element-by-element pairing between ChickenTaskId,
  /// ChickenRewardState and ChickenProgress relies on them being filled in step, since nothing here
  /// enforces equal lengths.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2053)]
  public class SMDChickenFightReward
  {
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> ChickenTaskId = new System.Collections.Generic.List<int>();

    [ProtoMember(2, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> ChickenRewardState = new System.Collections.Generic.List<int>();

    [ProtoMember(3, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> ChickenProgress = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// Holds a required int under tag 1 and a status list under tag 2.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2054)]
  public class SMDChickenMysteryGift
  {
    private bool MysteryGiftPointHasVal;
    public int _MysteryGiftPoint;
    [ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int MysteryGiftPoint
    {
      get
      {
        return this._MysteryGiftPoint;
      }
      set
      {
        this._MysteryGiftPoint = value;
        this.MysteryGiftPointHasVal = true;
      }
    }

    public bool MysteryGiftPointSpecified
    {
      get
      {
        return this.MysteryGiftPointHasVal;
      }
    }
    [ProtoMember(2, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> MysteryGiftRewardStatus = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// Holds a single required int under tag 1. A new instance writes nothing until
  /// TransformedChickenTime is assigned through its property.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2055)]
  public class SMDChickenLittleData
  {
    private bool TransformedChickenTimeHasVal;
    public int _TransformedChickenTime;
    [ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TransformedChickenTime
    {
      get
      {
        return this._TransformedChickenTime;
      }
      set
      {
        this._TransformedChickenTime = value;
        this.TransformedChickenTimeHasVal = true;
      }
    }

    public bool TransformedChickenTimeSpecified
    {
      get
      {
        return this.TransformedChickenTimeHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds four optional ints in two prefix groups, tags 1 and 2 for TianCiHongFu and tags 3 and 4
  /// for StarWish. Each int has its own flag, so a message may carry one group without the other.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2056)]
  public class SMDActivityCommonData
  {
    private bool TianCiHongFuBsseIdHasVal;
    public int _TianCiHongFuBsseId;
    private bool TianCiHongFuWordLevelHasVal;
    public int _TianCiHongFuWordLevel;
    private bool StarWishBsseIdHasVal;
    public int _StarWishBsseId;
    private bool StarWishWordLevelHasVal;
    public int _StarWishWordLevel;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TianCiHongFuBsseId
    {
      get
      {
        return this._TianCiHongFuBsseId;
      }
      set
      {
        // Only this setter raises TianCiHongFuBsseIdHasVal. Writing _TianCiHongFuBsseId directly
        // leaves the member unsent.
        this._TianCiHongFuBsseId = value;
        this.TianCiHongFuBsseIdHasVal = true;
      }
    }

    public bool TianCiHongFuBsseIdSpecified
    {
      get
      {
        return this.TianCiHongFuBsseIdHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TianCiHongFuWordLevel
    {
      get
      {
        return this._TianCiHongFuWordLevel;
      }
      set
      {
        this._TianCiHongFuWordLevel = value;
        this.TianCiHongFuWordLevelHasVal = true;
      }
    }

    public bool TianCiHongFuWordLevelSpecified
    {
      get
      {
        return this.TianCiHongFuWordLevelHasVal;
      }
    }
    [ProtoMember(3, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int StarWishBsseId
    {
      get
      {
        return this._StarWishBsseId;
      }
      set
      {
        this._StarWishBsseId = value;
        this.StarWishBsseIdHasVal = true;
      }
    }

    public bool StarWishBsseIdSpecified
    {
      get
      {
        return this.StarWishBsseIdHasVal;
      }
    }
    [ProtoMember(4, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int StarWishWordLevel
    {
      get
      {
        return this._StarWishWordLevel;
      }
      set
      {
        this._StarWishWordLevel = value;
        this.StarWishWordLevelHasVal = true;
      }
    }

    public bool StarWishWordLevelSpecified
    {
      get
      {
        return this.StarWishWordLevelHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds two optional ints under tags 1 and 2. Decoding a message missing one of them leaves that
  /// member at 0 with its Specified property false.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2057)]
  public class SMDTianCiHongFuData
  {
    private bool GetRedPackageIndexHasVal;
    public int _GetRedPackageIndex;
    private bool RedPackageStatuHasVal;
    public int _RedPackageStatu;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int GetRedPackageIndex
    {
      get
      {
        return this._GetRedPackageIndex;
      }
      set
      {
        this._GetRedPackageIndex = value;
        this.GetRedPackageIndexHasVal = true;
      }
    }

    public bool GetRedPackageIndexSpecified
    {
      get
      {
        return this.GetRedPackageIndexHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int RedPackageStatu
    {
      get
      {
        return this._RedPackageStatu;
      }
      set
      {
        this._RedPackageStatu = value;
        this.RedPackageStatuHasVal = true;
      }
    }

    public bool RedPackageStatuSpecified
    {
      get
      {
        return this.RedPackageStatuHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds two required ints under tags 1 and 2. Both are set-once flagged like the optional
  /// members elsewhere.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2058)]
  public class SMDStarWishBottleData
  {
    private bool StarWishBottleIdHasVal;
    public int _StarWishBottleId;
    private bool StarWishBottleRateHasVal;
    public int _StarWishBottleRate;
    [ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int StarWishBottleId
    {
      get
      {
        return this._StarWishBottleId;
      }
      set
      {
        this._StarWishBottleId = value;
        this.StarWishBottleIdHasVal = true;
      }
    }

    public bool StarWishBottleIdSpecified
    {
      get
      {
        return this.StarWishBottleIdHasVal;
      }
    }
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int StarWishBottleRate
    {
      get
      {
        return this._StarWishBottleRate;
      }
      set
      {
        this._StarWishBottleRate = value;
        this.StarWishBottleRateHasVal = true;
      }
    }

    public bool StarWishBottleRateSpecified
    {
      get
      {
        return this.StarWishBottleRateHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Pairs two long values with two int counts. The longs use 64 bits, so a total such as
  /// 5000000000 fits, while the counts stay within int range.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2059)]
  public class SMDExpGlobe
  {
    private bool MissionExpHasVal;
    public long _MissionExp;
    private bool MissionCountHasVal;
    public int _MissionCount;
    private bool MonsterExpHasVal;
    public long _MonsterExp;
    private bool MonsterCountHasVal;
    public int _MonsterCount;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long MissionExp
    {
      get
      {
        return this._MissionExp;
      }
      set
      {
        // MissionExp and MissionCount are flagged separately. Setting one does not mark the other
        // as present.
        this._MissionExp = value;
        this.MissionExpHasVal = true;
      }
    }

    public bool MissionExpSpecified
    {
      get
      {
        return this.MissionExpHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int MissionCount
    {
      get
      {
        return this._MissionCount;
      }
      set
      {
        this._MissionCount = value;
        this.MissionCountHasVal = true;
      }
    }

    public bool MissionCountSpecified
    {
      get
      {
        return this.MissionCountHasVal;
      }
    }
    [ProtoMember(3, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long MonsterExp
    {
      get
      {
        return this._MonsterExp;
      }
      set
      {
        this._MonsterExp = value;
        this.MonsterExpHasVal = true;
      }
    }

    public bool MonsterExpSpecified
    {
      get
      {
        return this.MonsterExpHasVal;
      }
    }
    [ProtoMember(4, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int MonsterCount
    {
      get
      {
        return this._MonsterCount;
      }
      set
      {
        this._MonsterCount = value;
        this.MonsterCountHasVal = true;
      }
    }

    public bool MonsterCountSpecified
    {
      get
      {
        return this.MonsterCountHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Holds a required long Charguid under tag 1 and a required int BanType under tag 2.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2060)]
  public class SMDBossBanUser
  {
    private bool CharguidHasVal;
    public long _Charguid;
    private bool BanTypeHasVal;
    public int _BanType;
    [ProtoMember(1, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public long Charguid
    {
      get
      {
        return this._Charguid;
      }
      set
      {
        // Charguid is a long. Copying it into an int elsewhere would lose the high 32 bits.
        this._Charguid = value;
        this.CharguidHasVal = true;
      }
    }

    public bool CharguidSpecified
    {
      get
      {
        return this.CharguidHasVal;
      }
    }
    [ProtoMember(2, IsRequired = true, DataFormat = ProtoBuf.DataFormat.Default)]
    public int BanType
    {
      get
      {
        return this._BanType;
      }
      set
      {
        this._BanType = value;
        this.BanTypeHasVal = true;
      }
    }

    public bool BanTypeSpecified
    {
      get
      {
        return this.BanTypeHasVal;
      }
    }
  }
}
namespace Shark
{
  /// <summary>
  /// Places two lists at tags 1 and 2, five flagged scalars at tags 3 to 7, and a nested
  /// SMDZhanJiaPainting message at tag 8.
  /// </summary>
  [ProtoContract]
  [MessageAttribute((ushort)2061)]
  public class SMDShenWangZhanJingData
  {
    private bool CurrGuidHasVal;
    public long _CurrGuid;
    private bool CurrIntegralHasVal;
    public long _CurrIntegral;
    private bool CurrSeasonIdHasVal;
    public int _CurrSeasonId;
    private bool PracticeIntegralHasVal;
    public long _PracticeIntegral;
    private bool IsMovHasVal;
    public bool _IsMov;
    private bool ZhanJiaPaintingDataHasVal;
    /// <summary>
    /// The nested message reference starts null. Reading ZhanJiaPaintingData on a new instance or
    /// after decoding a message without tag 8 returns null, so callers must check before use.
    /// </summary>
    public Shark.SMDZhanJiaPainting _ZhanJiaPaintingData;
    [ProtoMember(3, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long CurrGuid
    {
      get
      {
        return this._CurrGuid;
      }
      set
      {
        this._CurrGuid = value;
        this.CurrGuidHasVal = true;
      }
    }

    public bool CurrGuidSpecified
    {
      get
      {
        return this.CurrGuidHasVal;
      }
    }
    [ProtoMember(4, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long CurrIntegral
    {
      get
      {
        return this._CurrIntegral;
      }
      set
      {
        this._CurrIntegral = value;
        this.CurrIntegralHasVal = true;
      }
    }

    public bool CurrIntegralSpecified
    {
      get
      {
        return this.CurrIntegralHasVal;
      }
    }
    [ProtoMember(5, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int CurrSeasonId
    {
      get
      {
        return this._CurrSeasonId;
      }
      set
      {
        this._CurrSeasonId = value;
        this.CurrSeasonIdHasVal = true;
      }
    }

    public bool CurrSeasonIdSpecified
    {
      get
      {
        return this.CurrSeasonIdHasVal;
      }
    }
    [ProtoMember(6, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public long PracticeIntegral
    {
      get
      {
        return this._PracticeIntegral;
      }
      set
      {
        this._PracticeIntegral = value;
        this.PracticeIntegralHasVal = true;
      }
    }

    public bool PracticeIntegralSpecified
    {
      get
      {
        return this.PracticeIntegralHasVal;
      }
    }
    /// <summary>
    /// IsMov is a bool with its own presence flag. Assigning false still marks it present, so an
    /// explicit false is written, while an unassigned IsMov is omitted.
    /// </summary>
    [ProtoMember(7, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public bool IsMov
    {
      get
      {
        return this._IsMov;
      }
      set
      {
        this._IsMov = value;
        this.IsMovHasVal = true;
      }
    }

    public bool IsMovSpecified
    {
      get
      {
        return this.IsMovHasVal;
      }
    }
    [ProtoMember(8, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public Shark.SMDZhanJiaPainting ZhanJiaPaintingData
    {
      get
      {
        return this._ZhanJiaPaintingData;
      }
      set
      {
        // The property holds the assigned reference as it is. Changes made later through that
        // reference are seen by this message.
        this._ZhanJiaPaintingData = value;
        this.ZhanJiaPaintingDataHasVal = true;
      }
    }

    public bool ZhanJiaPaintingDataSpecified
    {
      get
      {
        // The nested message is written only when it is non-null and was assigned through the
        // property. Setting it to null raises the flag but keeps ZhanJiaPaintingDataSpecified
        // false.
        return this.ZhanJiaPaintingData != null && this.ZhanJiaPaintingDataHasVal;
      }
    }
    /// <summary>
    /// BagList and EquipedList share the element type SMDSeasonData and differ only by tags 1 and
    /// 2. Swapping those tags would swap the two lists on decode.
    /// </summary>
    [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSeasonData", IsRequired = false)]
    public System.Collections.Generic.List<Shark.SMDSeasonData> BagList = new System.Collections.Generic.List<Shark.SMDSeasonData>();
    [ProtoMember(2, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDSeasonData", IsRequired = false)]
    public System.Collections.Generic.List<Shark.SMDSeasonData> EquipedList = new System.Collections.Generic.List<Shark.SMDSeasonData>();

  }
}
namespace Shark
{
  /// <summary>
  /// The attribute order here differs from the classes above but has no effect on serialization.
  /// </summary>
  [MessageAttribute((ushort)2062), ProtoContract]
  public class SMDZhanJiaPainting
  {
    private bool PaintingExpHasVal;
    public int _PaintingExp;
    private bool PaintingLevelHasVal;
    public int _PaintingLevel;
    private bool PaintingPayIdHasVal;
    public int _PaintingPayId;
    private bool WeeklyHasVal;
    public int _Weekly;
    /// <summary>
    /// Holds three flagged ints at tags 1 to 3, then Weekly at tag 7, after the three lists that
    /// take tags 4 to 6.
    /// </summary>
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int PaintingExp
    {
      get
      {
        return this._PaintingExp;
      }
      set
      {
        this._PaintingExp = value;
        this.PaintingExpHasVal = true;
      }
    }

    public bool PaintingExpSpecified
    {
      get
      {
        return this.PaintingExpHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int PaintingLevel
    {
      get
      {
        return this._PaintingLevel;
      }
      set
      {
        this._PaintingLevel = value;
        this.PaintingLevelHasVal = true;
      }
    }

    public bool PaintingLevelSpecified
    {
      get
      {
        return this.PaintingLevelHasVal;
      }
    }
    [ProtoMember(3, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int PaintingPayId
    {
      get
      {
        return this._PaintingPayId;
      }
      set
      {
        this._PaintingPayId = value;
        this.PaintingPayIdHasVal = true;
      }
    }

    public bool PaintingPayIdSpecified
    {
      get
      {
        return this.PaintingPayIdHasVal;
      }
    }
    /// <summary>
    /// Weekly is tag 7 even though it is declared before the lists at tags 4 to 6, so a new member
    /// must start at tag 8.
    /// </summary>
    [ProtoMember(7, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int Weekly
    {
      get
      {
        return this._Weekly;
      }
      set
      {
        this._Weekly = value;
        this.WeeklyHasVal = true;
      }
    }

    public bool WeeklySpecified
    {
      get
      {
        return this.WeeklyHasVal;
      }
    }
    /// <summary>
    /// Holds nested SMDPaintingRewData records. Each record keeps its own presence flags for TabId,
    /// num and RewStatus.
    /// </summary>
    [ProtoMember(4, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.SMDPaintingRewData", IsRequired = false)]
    public System.Collections.Generic.List<Shark.SMDPaintingRewData> PaintingRewDataList = new System.Collections.Generic.List<Shark.SMDPaintingRewData>();

    [ProtoMember(5, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> RewardLevelList = new System.Collections.Generic.List<int>();

    [ProtoMember(6, DataFormat = ProtoBuf.DataFormat.Default, TypeName = "Shark.int", IsRequired = false)]
    public System.Collections.Generic.List<int> PayRewardLevelList = new System.Collections.Generic.List<int>();

  }
}
namespace Shark
{
  /// <summary>
  /// One reward record with three optional ints under tags 1 to 3, each with the same set-once flag
  /// as elsewhere in this document.
  /// </summary>
  [MessageAttribute((ushort)2063), ProtoContract]
  public class SMDPaintingRewData
  {
    private bool TabIdHasVal;
    public int _TabId;
    private bool numHasVal;
    public int _num;
    private bool RewStatusHasVal;
    public int _RewStatus;
    [ProtoMember(1, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int TabId
    {
      get
      {
        return this._TabId;
      }
      set
      {
        this._TabId = value;
        this.TabIdHasVal = true;
      }
    }

    public bool TabIdSpecified
    {
      get
      {
        return this.TabIdHasVal;
      }
    }
    [ProtoMember(2, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int num
    {
      get
      {
        return this._num;
      }
      set
      {
        // num follows the same rule as the other members. Assigning it through the property, even
        // to 0, makes numSpecified true.
        this._num = value;
        this.numHasVal = true;
      }
    }

    public bool numSpecified
    {
      get
      {
        return this.numHasVal;
      }
    }
    [ProtoMember(3, IsRequired = false, DataFormat = ProtoBuf.DataFormat.Default)]
    public int RewStatus
    {
      get
      {
        return this._RewStatus;
      }
      set
      {
        // RewStatus is an unconstrained int. Nothing here limits which status values may be stored
        // or sent.
        this._RewStatus = value;
        this.RewStatusHasVal = true;
      }
    }

    public bool RewStatusSpecified
    {
      get
      {
        return this.RewStatusHasVal;
      }
    }

  }

}
