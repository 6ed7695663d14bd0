/*
 * Protocol-buffer message contracts for protobuf-net, one class per message, each tagged with its
 * own MessageAttribute number running from 1089 to 1120. Every scalar or single-object member
 * follows the same pattern: a public backing field, a private HasVal flag that the property setter
 * raises, and a read-only Specified property that reports that flag. The Specified property uses
 * protobuf-net's *Specified naming pattern, so only values set through the property count as
 * present. Repeated members are plain public lists with no flag, and several messages have no
 * members at all. No class holds behaviour beyond storing values, so callers just fill properties
 * before sending and check Specified flags after receiving.
 */
using System.Collections.Generic;
using System;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// Carries two int fields on wire tags 1 and 2; it is the simplest example of the flag pattern
    /// that every other class in this file repeats, so the notes here apply to the identical
    /// members below.
    /// </summary>
    [global::MessageAttribute(1089), ProtoBuf.ProtoContract()]
    public class GC_AddJieSoulStone_Ret
    {
        /// <summary>
        /// Starts false on every new instance and is never cleared again; only the Id setter turns
        /// it on, so it records whether Id was ever assigned, not whether Id is nonzero.
        /// </summary>
        private bool IdHasVal = false;
        /// <summary>
        /// This field is public, so code that writes _Id directly changes the value but leaves
        /// IdHasVal false, and IdSpecified then still reports the field as unset; assign through Id
        /// when the flag matters.
        /// </summary>
        public int _Id = default(int);
        /// <summary>
        /// The tag number, not the property name, identifies the field on the wire, so renaming the
        /// property keeps compatibility while changing the number does not.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            // Setting Id = 0 still raises the flag: the value equals the default but IdSpecified
            // becomes true, so an explicit zero is told apart from a field never touched.
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        /// <summary>
        /// Has no setter, so the flag can only change through Id; after deserialization it is true
        /// exactly when the reader assigned Id through this property.
        /// </summary>
        public bool IdSpecified
        {
            get { var x = Id; return IdHasVal; }
        }

        private bool LevelHasVal = false;
        public int _Level = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified
        {
            get { var x = Level; return LevelHasVal; }
        }

    }
    /// <summary>
    /// Pairs a single TargetId on tag 1 with a list of long identifiers on tag 2.
    /// </summary>
    [global::MessageAttribute(1090), ProtoBuf.ProtoContract()]
    public class CG_JieYuanCompound_Ask
    {
        private bool TargetIdHasVal = false;
        public int _TargetId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TargetId
        {
            get { return _TargetId; }
            set
            {
                _TargetId = value;
                TargetIdHasVal = true;
            }
        }
        public bool TargetIdSpecified
        {
            get { var x = TargetId; return TargetIdHasVal; }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can Add without a null check; an
        /// empty list and an absent repeated field look the same on the wire, and protobuf-net
        /// appends to an existing list when merging into an instance that already holds items.
        /// </summary>
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public List<long> GuidList = new List<long>();
    }
    /// <summary>
    /// Returns one object-valued Item on tag 1 together with a list of long identifiers on tag 2.
    /// </summary>
    [global::MessageAttribute(1091), ProtoBuf.ProtoContract()]
    public class GC_JieYuanCompound_Ret
    {
        private bool ItemHasVal = false;
        public SMDJieYuanItemUnit _Item = default(SMDJieYuanItemUnit);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDJieYuanItemUnit Item
        {
            get { return _Item; }
            set
            {
                _Item = value;
                ItemHasVal = true;
            }
        }
        /// <summary>
        /// For an object member the flag alone is not enough: assigning Item = null raises
        /// ItemHasVal, yet ItemSpecified still returns false because Item is null, so only a
        /// non-null Item counts as present.
        /// </summary>
        public bool ItemSpecified
        {
            get { var x = Item; return Item != null && ItemHasVal; }
        }

        [ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public List<long> GuidList = new List<long>();
    }
    /// <summary>
    /// Has no members; the type and its MessageAttribute number are the whole content, and its
    /// serialized body is empty.
    /// </summary>
    [global::MessageAttribute(1092), ProtoBuf.ProtoContract()]
    public class CG_ResetYiLuoZhanJingScenePoint
    {
    }
    /// <summary>
    /// Holds two long values on tags 1 and 2, each tracked by its own flag.
    /// </summary>
    [global::MessageAttribute(1093), ProtoBuf.ProtoContract()]
    public class CG_RefreshTuTengTime
    {
        private bool RefreshTimeHasVal = false;
        public long _RefreshTime = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long RefreshTime
        {
            get { return _RefreshTime; }
            set
            {
                _RefreshTime = value;
                RefreshTimeHasVal = true;
            }
        }
        public bool RefreshTimeSpecified
        {
            get { var x = RefreshTime; return RefreshTimeHasVal; }
        }

        private bool LifeTimeHasVal = false;
        public long _LifeTime = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long LifeTime
        {
            get { return _LifeTime; }
            set
            {
                _LifeTime = value;
                LifeTimeHasVal = true;
            }
        }
        public bool LifeTimeSpecified
        {
            get { var x = LifeTime; return LifeTimeHasVal; }
        }

    }
    /// <summary>
    /// Same two long fields and tags as CG_RefreshTuTengTime; only the class name and the
    /// MessageAttribute number differ, so the two are not interchangeable when a message is looked
    /// up by type.
    /// </summary>
    [global::MessageAttribute(1094), ProtoBuf.ProtoContract()]
    public class SS_RefreshTuTengTime
    {
        private bool RefreshTimeHasVal = false;
        public long _RefreshTime = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long RefreshTime
        {
            get { return _RefreshTime; }
            set
            {
                _RefreshTime = value;
                RefreshTimeHasVal = true;
            }
        }
        public bool RefreshTimeSpecified
        {
            get { var x = RefreshTime; return RefreshTimeHasVal; }
        }

        private bool LifeTimeHasVal = false;
        public long _LifeTime = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long LifeTime
        {
            get { return _LifeTime; }
            set
            {
                _LifeTime = value;
                LifeTimeHasVal = true;
            }
        }
        public bool LifeTimeSpecified
        {
            get { var x = LifeTime; return LifeTimeHasVal; }
        }

    }
    /// <summary>
    /// Five independent values on tags 1 to 5, two ints and a third int followed by two longs; each
    /// has its own flag, so a sender may set any subset and the reader checks each Specified
    /// property separately.
    /// </summary>
    [global::MessageAttribute(1095), ProtoBuf.ProtoContract()]
    public class GC_UpdateDuoMaoMaoInfo
    {
        private bool HighNumHasVal = false;
        public int _HighNum = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int HighNum
        {
            get { return _HighNum; }
            set
            {
                _HighNum = value;
                HighNumHasVal = true;
            }
        }
        public bool HighNumSpecified
        {
            get { var x = HighNum; return HighNumHasVal; }
        }

        private bool LowNumHasVal = false;
        public int _LowNum = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int LowNum
        {
            get { return _LowNum; }
            set
            {
                _LowNum = value;
                LowNumHasVal = true;
            }
        }
        public bool LowNumSpecified
        {
            get { var x = LowNum; return LowNumHasVal; }
        }

        private bool PointHasVal = false;
        public int _Point = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = true)]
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
            get { var x = Point; return PointHasVal; }
        }

        private bool LowTimeHasVal = false;
        public long _LowTime = default(long);
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public long LowTime
        {
            get { return _LowTime; }
            set
            {
                _LowTime = value;
                LowTimeHasVal = true;
            }
        }
        public bool LowTimeSpecified
        {
            get { var x = LowTime; return LowTimeHasVal; }
        }

        private bool HighTimeHasVal = false;
        public long _HighTime = default(long);
        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public long HighTime
        {
            get { return _HighTime; }
            set
            {
                _HighTime = value;
                HighTimeHasVal = true;
            }
        }
        public bool HighTimeSpecified
        {
            get { var x = HighTime; return HighTimeHasVal; }
        }

    }
    /// <summary>
    /// Type on tag 1 is declared required, while CostType on tag 2 is declared with IsRequired =
    /// false.
    /// </summary>
    [global::MessageAttribute(1096), ProtoBuf.ProtoContract()]
    public class CG_RequestLevelSealLevelUp
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

        private bool CostTypeHasVal = false;
        public int _CostType = default(int);
        /// <summary>
        /// Optional in the contract; a reader should consult CostTypeSpecified instead of treating
        /// 0 as "not sent", since an explicit CostType = 0 also makes the flag true.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int CostType
        {
            get { return _CostType; }
            set
            {
                _CostType = value;
                CostTypeHasVal = true;
            }
        }
        public bool CostTypeSpecified
        {
            get { var x = CostType; return CostTypeHasVal; }
        }

    }
    /// <summary>
    /// All three members, Exp, Level and StoreExp on tags 1 to 3, are declared with IsRequired =
    /// false, so any of them may be left unset; Exp and StoreExp are long while Level is int.
    /// </summary>
    [global::MessageAttribute(1097), ProtoBuf.ProtoContract()]
    public class GC_LevelSealExp
    {
        private bool ExpHasVal = false;
        public long _Exp = default(long);
        [ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long Exp
        {
            get { return _Exp; }
            set
            {
                _Exp = value;
                ExpHasVal = true;
            }
        }
        public bool ExpSpecified
        {
            get { var x = Exp; return ExpHasVal; }
        }

        private bool LevelHasVal = false;
        public int _Level = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified
        {
            get { var x = Level; return LevelHasVal; }
        }

        private bool StoreExpHasVal = false;
        public long _StoreExp = default(long);
        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long StoreExp
        {
            get { return _StoreExp; }
            set
            {
                _StoreExp = value;
                StoreExpHasVal = true;
            }
        }
        public bool StoreExpSpecified
        {
            get { var x = StoreExp; return StoreExpHasVal; }
        }

    }
    /// <summary>
    /// Pairs an int Id on tag 1 with a long EndTime on tag 2, both declared required.
    /// </summary>
    [global::MessageAttribute(1098), ProtoBuf.ProtoContract()]
    public class GC_LevelSeal
    {
        private bool IdHasVal = false;
        public int _Id = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }
        public bool IdSpecified
        {
            get { var x = Id; return IdHasVal; }
        }

        private bool EndTimeHasVal = false;
        public long _EndTime = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                EndTimeHasVal = true;
            }
        }
        public bool EndTimeSpecified
        {
            get { var x = EndTime; return EndTimeHasVal; }
        }

    }
    /// <summary>
    /// Carries a single int EventType on tag 1.
    /// </summary>
    [global::MessageAttribute(1099), ProtoBuf.ProtoContract()]
    public class GC_ClearEvent
    {
        private bool EventTypeHasVal = false;
        public int _EventType = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int EventType
        {
            get { return _EventType; }
            set
            {
                _EventType = value;
                EventTypeHasVal = true;
            }
        }
        public bool EventTypeSpecified
        {
            get { var x = EventType; return EventTypeHasVal; }
        }

    }
    /// <summary>
    /// Holds a bool on tag 1 and an int on tag 2.
    /// </summary>
    [global::MessageAttribute(1100), ProtoBuf.ProtoContract()]
    public class GC_ShenWangYouleChangEnd
    {
        private bool IsWinHasVal = false;
        public bool _IsWin = default(bool);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsWin
        {
            get { return _IsWin; }
            set
            {
                _IsWin = value;
                IsWinHasVal = true;
            }
        }
        /// <summary>
        /// Assigning IsWin = false still makes IsWinSpecified true, so the flag, not the bool
        /// value, shows whether the field was set.
        /// </summary>
        public bool IsWinSpecified
        {
            get { var x = IsWin; return IsWinHasVal; }
        }

        private bool TimeHasVal = false;
        public int _Time = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }
        public bool TimeSpecified
        {
            get { var x = Time; return TimeHasVal; }
        }

    }
    /// <summary>
    /// One ObjId on tag 1 plus a list of ints on tag 2.
    /// </summary>
    [global::MessageAttribute(1101), ProtoBuf.ProtoContract()]
    public class GC_GroupPointOwnerChange
    {
        private bool ObjIdHasVal = false;
        public int _ObjId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ObjId
        {
            get { return _ObjId; }
            set
            {
                _ObjId = value;
                ObjIdHasVal = true;
            }
        }
        public bool ObjIdSpecified
        {
            get { var x = ObjId; return ObjIdHasVal; }
        }

        /// <summary>
        /// Repeated member with no HasVal flag; an empty list is the only way to express "none".
        /// </summary>
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> OwnerList = new List<int>();
    }
    /// <summary>
    /// Carries a single int TagId on tag 1.
    /// </summary>
    [global::MessageAttribute(1102), ProtoBuf.ProtoContract()]
    public class GC_UpdateShenWangYouLeChangStage
    {
        private bool TagIdHasVal = false;
        public int _TagId = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int TagId
        {
            get { return _TagId; }
            set
            {
                _TagId = value;
                TagIdHasVal = true;
            }
        }
        public bool TagIdSpecified
        {
            get { var x = TagId; return TagIdHasVal; }
        }

    }
    /// <summary>
    /// The largest message here, mixing flagged scalars with repeated members on tags 1 to 10 in
    /// declaration order; scalars sit on tags 1, 2, 4, 6 and 10, lists on 3, 5, 7, 8 and 9.
    /// </summary>
    [global::MessageAttribute(1103), ProtoBuf.ProtoContract()]
    public class GC_SyncXingHunData
    {
        private bool XingHunLvlHasVal = false;
        public int _XingHunLvl = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int XingHunLvl
        {
            get { return _XingHunLvl; }
            set
            {
                _XingHunLvl = value;
                XingHunLvlHasVal = true;
            }
        }
        public bool XingHunLvlSpecified
        {
            get { var x = XingHunLvl; return XingHunLvlHasVal; }
        }

        private bool XingHunExpHasVal = false;
        public int _XingHunExp = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int XingHunExp
        {
            get { return _XingHunExp; }
            set
            {
                _XingHunExp = value;
                XingHunExpHasVal = true;
            }
        }
        public bool XingHunExpSpecified
        {
            get { var x = XingHunExp; return XingHunExpHasVal; }
        }

        /// <summary>
        /// Int list on tag 3, placed between the flagged scalars on tags 2 and 4.
        /// </summary>
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> XingHunUnitList = new List<int>();
        private bool XingHunSelectIdHasVal = false;
        public int _XingHunSelectId = default(int);
        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int XingHunSelectId
        {
            get { return _XingHunSelectId; }
            set
            {
                _XingHunSelectId = value;
                XingHunSelectIdHasVal = true;
            }
        }
        public bool XingHunSelectIdSpecified
        {
            get { var x = XingHunSelectId; return XingHunSelectIdHasVal; }
        }

        /// <summary>
        /// List of SMDZhuanJingUnitData objects on tag 5; the string given as TypeName names the
        /// element type.
        /// </summary>
        [ProtoBuf.ProtoMember(5, TypeName = "Shark.SMDZhuanJingUnitData")]
        public List<SMDZhuanJingUnitData> ZhuanJingList = new List<SMDZhuanJingUnitData>();
        private bool ZhuanJingPointHasVal = false;
        public int _ZhuanJingPoint = default(int);
        [ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int ZhuanJingPoint
        {
            get { return _ZhuanJingPoint; }
            set
            {
                _ZhuanJingPoint = value;
                ZhuanJingPointHasVal = true;
            }
        }
        public bool ZhuanJingPointSpecified
        {
            get { var x = ZhuanJingPoint; return ZhuanJingPointHasVal; }
        }

        /// <summary>
        /// TeZhiBagList and TeZhiEquipList below share the element type SMDTeZhiItem but use tags 7
        /// and 8, so the receiver keeps them apart by tag, not by type.
        /// </summary>
        [ProtoBuf.ProtoMember(7, TypeName = "Shark.SMDTeZhiItem")]
        public List<SMDTeZhiItem> TeZhiBagList = new List<SMDTeZhiItem>();
        [ProtoBuf.ProtoMember(8, TypeName = "Shark.SMDTeZhiItem")]
        public List<SMDTeZhiItem> TeZhiEquipList = new List<SMDTeZhiItem>();
        /// <summary>
        /// List of SMDTeZhiStrengthenData on tag 9; the same type appears as a single optional
        /// member in GC_TeZhiOpt_Ret.
        /// </summary>
        [ProtoBuf.ProtoMember(9, TypeName = "Shark.SMDTeZhiStrengthenData")]
        public List<SMDTeZhiStrengthenData> StrengthenData = new List<SMDTeZhiStrengthenData>();
        private bool TeZhiPointHasVal = false;
        public int _TeZhiPoint = default(int);
        [ProtoBuf.ProtoMember(10, IsRequired = true)]
        public int TeZhiPoint
        {
            get { return _TeZhiPoint; }
            set
            {
                _TeZhiPoint = value;
                TeZhiPointHasVal = true;
            }
        }
        public bool TeZhiPointSpecified
        {
            get { var x = TeZhiPoint; return TeZhiPointHasVal; }
        }

    }
    /// <summary>
    /// Single list of SMDTeZhiItem on tag 1 and no flagged members.
    /// </summary>
    [global::MessageAttribute(1104), ProtoBuf.ProtoContract()]
    public class GC_Add_TeZhi
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDTeZhiItem")]
        public List<SMDTeZhiItem> TeZhiList = new List<SMDTeZhiItem>();
    }
    /// <summary>
    /// Single list of long identifiers on tag 1.
    /// </summary>
    [global::MessageAttribute(1105), ProtoBuf.ProtoContract()]
    public class GC_Del_TeZhi
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> DelList = new List<long>();
    }
    /// <summary>
    /// Type on tag 1 and a long ItemGuid on tag 2, both declared required.
    /// </summary>
    [global::MessageAttribute(1106), ProtoBuf.ProtoContract()]
    public class CG_TeZhiOpt_Ask
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

        private bool ItemGuidHasVal = false;
        public long _ItemGuid = default(long);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long ItemGuid
        {
            get { return _ItemGuid; }
            set
            {
                _ItemGuid = value;
                ItemGuidHasVal = true;
            }
        }
        public bool ItemGuidSpecified
        {
            get { var x = ItemGuid; return ItemGuidHasVal; }
        }

    }
    /// <summary>
    /// Only Type on tag 1 is required; the three object members on tags 2 to 4 are optional.
    /// </summary>
    [global::MessageAttribute(1107), ProtoBuf.ProtoContract()]
    public class GC_TeZhiOpt_Ret
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

        /// <summary>
        /// Optional object: TeZhiItemSpecified is true only when it was assigned through the
        /// property and is non-null, so a reader should check it before dereferencing.
        /// </summary>
        private bool TeZhiItemHasVal = false;
        public SMDTeZhiItem _TeZhiItem = default(SMDTeZhiItem);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDTeZhiItem TeZhiItem
        {
            get { return _TeZhiItem; }
            set
            {
                _TeZhiItem = value;
                TeZhiItemHasVal = true;
            }
        }
        public bool TeZhiItemSpecified
        {
            get { var x = TeZhiItem; return TeZhiItem != null && TeZhiItemHasVal; }
        }

        private bool StrengthenDataHasVal = false;
        public SMDTeZhiStrengthenData _StrengthenData = default(SMDTeZhiStrengthenData);
        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public SMDTeZhiStrengthenData StrengthenData
        {
            get { return _StrengthenData; }
            set
            {
                _StrengthenData = value;
                StrengthenDataHasVal = true;
            }
        }
        public bool StrengthenDataSpecified
        {
            get { var x = StrengthenData; return StrengthenData != null && StrengthenDataHasVal; }
        }

        /// <summary>
        /// Uses the same SMDTeZhiItem type as TeZhiItem but on tag 4, so the two are told apart
        /// only by their tag.
        /// </summary>
        private bool RemoveTeZhiItemHasVal = false;
        public SMDTeZhiItem _RemoveTeZhiItem = default(SMDTeZhiItem);
        [ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDTeZhiItem RemoveTeZhiItem
        {
            get { return _RemoveTeZhiItem; }
            set
            {
                _RemoveTeZhiItem = value;
                RemoveTeZhiItemHasVal = true;
            }
        }
        public bool RemoveTeZhiItemSpecified
        {
            get { var x = RemoveTeZhiItem; return RemoveTeZhiItem != null && RemoveTeZhiItemHasVal; }
        }

    }
    /// <summary>
    /// Carries a single list of long item identifiers on tag 1.
    /// </summary>
    [global::MessageAttribute(1108), ProtoBuf.ProtoContract()]
    public class CG_TeZhiFenJie
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> ItemGuids = new List<long>();
    }
    /// <summary>
    /// Same single-list shape as CG_TeZhiFenJie with its own MessageAttribute number.
    /// </summary>
    [global::MessageAttribute(1109), ProtoBuf.ProtoContract()]
    public class CG_ZhuanJingFenJie
    {
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public List<long> ItemGuids = new List<long>();
    }
    /// <summary>
    /// Has no members; only the type and its number carry meaning.
    /// </summary>
    [global::MessageAttribute(1110), ProtoBuf.ProtoContract()]
    public class GC_ZhuanJingCostUpdate
    {
    }
    /// <summary>
    /// Type on tag 1 is required; ZhuanJingId on tag 2 is optional, so check ZhuanJingIdSpecified
    /// rather than comparing it with 0.
    /// </summary>
    [global::MessageAttribute(1111), ProtoBuf.ProtoContract()]
    public class CG_ZhuanJingOpt_Ask
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

        private bool ZhuanJingIdHasVal = false;
        public int _ZhuanJingId = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int ZhuanJingId
        {
            get { return _ZhuanJingId; }
            set
            {
                _ZhuanJingId = value;
                ZhuanJingIdHasVal = true;
            }
        }
        public bool ZhuanJingIdSpecified
        {
            get { var x = ZhuanJingId; return ZhuanJingIdHasVal; }
        }

    }
    /// <summary>
    /// Type on tag 1 plus an optional SMDZhuanJingUnitData on tag 2, whose Specified flag also
    /// needs a non-null value.
    /// </summary>
    [global::MessageAttribute(1112), ProtoBuf.ProtoContract()]
    public class GC_ZhuanJingOpt_Ret
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

        private bool ZhuanJingUnitHasVal = false;
        public SMDZhuanJingUnitData _ZhuanJingUnit = default(SMDZhuanJingUnitData);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDZhuanJingUnitData ZhuanJingUnit
        {
            get { return _ZhuanJingUnit; }
            set
            {
                _ZhuanJingUnit = value;
                ZhuanJingUnitHasVal = true;
            }
        }
        public bool ZhuanJingUnitSpecified
        {
            get { var x = ZhuanJingUnit; return ZhuanJingUnit != null && ZhuanJingUnitHasVal; }
        }

    }
    /// <summary>
    /// OptType on tag 1 is required and the int Exp on tag 2 is optional.
    /// </summary>
    [global::MessageAttribute(1113), ProtoBuf.ProtoContract()]
    public class CG_XingHunLevelUp
    {
        private bool OptTypeHasVal = false;
        public int _OptType = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int OptType
        {
            get { return _OptType; }
            set
            {
                _OptType = value;
                OptTypeHasVal = true;
            }
        }
        public bool OptTypeSpecified
        {
            get { var x = OptType; return OptTypeHasVal; }
        }

        private bool ExpHasVal = false;
        public int _Exp = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Exp
        {
            get { return _Exp; }
            set
            {
                _Exp = value;
                ExpHasVal = true;
            }
        }
        public bool ExpSpecified
        {
            get { var x = Exp; return ExpHasVal; }
        }

    }
    /// <summary>
    /// Two required ints on tags 1 and 2; the second member is named nId and its flag and Specified
    /// property follow that name.
    /// </summary>
    [global::MessageAttribute(1114), ProtoBuf.ProtoContract()]
    public class CG_ChangeXingHunUnit
    {
        private bool OptTypeHasVal = false;
        public int _OptType = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int OptType
        {
            get { return _OptType; }
            set
            {
                _OptType = value;
                OptTypeHasVal = true;
            }
        }
        public bool OptTypeSpecified
        {
            get { var x = OptType; return OptTypeHasVal; }
        }

        private bool nIdHasVal = false;
        public int _nId = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int nId
        {
            get { return _nId; }
            set
            {
                _nId = value;
                nIdHasVal = true;
            }
        }
        public bool nIdSpecified
        {
            get { var x = nId; return nIdHasVal; }
        }

    }
    /// <summary>
    /// Empty message identified only by its type and number.
    /// </summary>
    [global::MessageAttribute(1115), ProtoBuf.ProtoContract()]
    public class CG_BuyXHLevelUpCount
    {
    }
    /// <summary>
    /// Also empty; despite the similar name it has a different MessageAttribute number from
    /// CG_BuyXHLevelUpCount.
    /// </summary>
    [global::MessageAttribute(1116), ProtoBuf.ProtoContract()]
    public class GC_BuyXHLevelUpCount_Req
    {
    }
    /// <summary>
    /// An object member vData on tag 1 declared required, followed by two optional ints on tags 2
    /// and 3.
    /// </summary>
    [global::MessageAttribute(1117), ProtoBuf.ProtoContract()]
    public class GC_SyncXingHunLevelUpData
    {
        private bool vDataHasVal = false;
        public SMDXingHunData _vData = default(SMDXingHunData);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDXingHunData vData
        {
            get { return _vData; }
            set
            {
                _vData = value;
                vDataHasVal = true;
            }
        }
        public bool vDataSpecified
        {
            // A null vData reports false here even after assignment, although the member is
            // declared required.
            get { var x = vData; return vData != null && vDataHasVal; }
        }

        private bool UnLockIdHasVal = false;
        public int _UnLockId = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int UnLockId
        {
            get { return _UnLockId; }
            set
            {
                _UnLockId = value;
                UnLockIdHasVal = true;
            }
        }
        public bool UnLockIdSpecified
        {
            get { var x = UnLockId; return UnLockIdHasVal; }
        }

        /// <summary>
        /// Held as an int, not a bool, so any integer value may be sent; setting it to 0 still
        /// marks it specified.
        /// </summary>
        private bool IsLevelUpHasVal = false;
        public int _IsLevelUp = default(int);
        [ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int IsLevelUp
        {
            get { return _IsLevelUp; }
            set
            {
                _IsLevelUp = value;
                IsLevelUpHasVal = true;
            }
        }
        public bool IsLevelUpSpecified
        {
            get { var x = IsLevelUp; return IsLevelUpHasVal; }
        }

    }
    /// <summary>
    /// Carries one required int Type on tag 1.
    /// </summary>
    [global::MessageAttribute(1118), ProtoBuf.ProtoContract()]
    public class CG_OpenMingGe_Ask
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

    }
    /// <summary>
    /// Same single-field shape as CG_OpenMingGe_Ask with its own MessageAttribute number.
    /// </summary>
    [global::MessageAttribute(1119), ProtoBuf.ProtoContract()]
    public class GC_OpenMingGe_Ret
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var x = Type; return TypeHasVal; }
        }

    }
    /// <summary>
    /// Has no members, so its serialized body is empty and only its number identifies it.
    /// </summary>
    [global::MessageAttribute(1120), ProtoBuf.ProtoContract()]
    public class CG_ChiJiMatch_Ask
    {

    }
}
