/*
 * Holds protobuf-net contracts for messages 760 to 773, numbered in declaration order. Most are
 * request and response pairs whose members are ids, guids, flags, counts and lists of items or
 * long ids. No class does anything beyond storing data. For each scalar or object property, the
 * setter writes its public backing field and raises a private HasVal flag, and the matching
 * Specified getter lets protobuf-net tell an assigned value from an untouched default. Lists are
 * created with each instance and carry no flag.
 */
namespace Shark
{
    using System;
    using System.Collections.Generic;
    using ProtoBuf;

    [global::MessageAttribute(760)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddShenShouItem
    {
        public GC_AddShenShouItem()
        {
        }

        /// <summary>
        /// Repeated field 1 of nested items. It is created empty, so after construction it is never
        /// null, even when no element is sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDShenShouItem")]
        public System.Collections.Generic.List<SMDShenShouItem> List = new System.Collections.Generic.List<SMDShenShouItem>();
    }

    [global::MessageAttribute(761)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_EquipShenShouItem_Ask
    {
        public CG_EquipShenShouItem_Ask()
        {
        }

        /// <summary>
        /// Raised only by the Id setter and never cleared, so the member stays specified even if Id
        /// is later set back to 0.
        /// </summary>
        private bool IdHasVal;
        /// <summary>
        /// Public field: writing it directly stores the value without raising IdHasVal, so
        /// IdSpecified keeps reporting false.
        /// </summary>
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set
            {
                _Id = value;
                IdHasVal = true;
            }
        }

        /// <summary>
        /// Depends only on IdHasVal. A fresh instance reports false, while Id = 0 assigned through
        /// the setter reports true even though the value equals the default.
        /// </summary>
        public bool IdSpecified
        {
            get { int val = Id; return IdHasVal; }
        }

        private bool GuidHasVal;
        public long _Guid;
        /// <summary>
        /// Second required field. Both Id and Guid must go through their setters for both to report
        /// as specified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            // Returns GuidHasVal only, so the Guid value itself, whether 0 or a negative long, has
            // no effect on the result.
            get { long val = Guid; return GuidHasVal; }
        }

        private bool IsUnEquipHasVal;
        public bool _IsUnEquip;
        /// <summary>
        /// Optional tag 3, unlike the required tags 1 and 2. Assigning false through the setter
        /// still marks it specified, so an explicit false can be told apart from no value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool IsUnEquip
        {
            get { return _IsUnEquip; }
            set
            {
                _IsUnEquip = value;
                IsUnEquipHasVal = true;
            }
        }

        public bool IsUnEquipSpecified
        {
            get { bool val = IsUnEquip; return IsUnEquipHasVal; }
        }
    }

    /// <summary>
    /// Same three members, tags and required settings as CG_EquipShenShouItem_Ask, registered under
    /// a different message number.
    /// </summary>
    [global::MessageAttribute(762)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_EquipShenShouItem_Ret
    {
        public GC_EquipShenShouItem_Ret()
        {
        }

        /// <summary>
        /// Each instance has its own flags, so copying values over from a request must go through
        /// these setters for the flags to follow.
        /// </summary>
        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int val = Id; return IdHasVal; }
        }

        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            get { long val = Guid; return GuidHasVal; }
        }

        private bool IsUnEquipHasVal;
        public bool _IsUnEquip;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool IsUnEquip
        {
            get { return _IsUnEquip; }
            set
            {
                _IsUnEquip = value;
                IsUnEquipHasVal = true;
            }
        }

        public bool IsUnEquipSpecified
        {
            get { bool val = IsUnEquip; return IsUnEquipHasVal; }
        }
    }

    /// <summary>
    /// Carries only Id, at tag 1, which is the same tag and type Id has in the equip messages.
    /// </summary>
    [global::MessageAttribute(763)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_QuickUnEquipShenShouItem_Ask
    {
        public CG_QuickUnEquipShenShouItem_Ask()
        {
        }

        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int val = Id; return IdHasVal; }
        }
    }

    /// <summary>
    /// Mirrors CG_QuickUnEquipShenShouItem_Ask exactly; only the MessageAttribute number differs.
    /// </summary>
    [global::MessageAttribute(764)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_QuickUnEquipShenShouItem_Ret
    {
        public GC_QuickUnEquipShenShouItem_Ret()
        {
        }

        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int val = Id; return IdHasVal; }
        }
    }

    [global::MessageAttribute(765)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SelectShenShou_Ask
    {
        public CG_SelectShenShou_Ask()
        {
        }

        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int val = Id; return IdHasVal; }
        }

        private bool IsUnSelectHasVal;
        public bool _IsUnSelect;
        /// <summary>
        /// Optional tag 2. If the setter is never called, IsUnSelect reads false and
        /// IsUnSelectSpecified is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public bool IsUnSelect
        {
            get { return _IsUnSelect; }
            set
            {
                _IsUnSelect = value;
                IsUnSelectHasVal = true;
            }
        }

        public bool IsUnSelectSpecified
        {
            get { bool val = IsUnSelect; return IsUnSelectHasVal; }
        }
    }

    /// <summary>
    /// Same Id and IsUnSelect members and tags as CG_SelectShenShou_Ask.
    /// </summary>
    [global::MessageAttribute(766)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SelectShenShou_Ret
    {
        public GC_SelectShenShou_Ret()
        {
        }

        private bool IdHasVal;
        public int _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { int val = Id; return IdHasVal; }
        }

        private bool IsUnSelectHasVal;
        public bool _IsUnSelect;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public bool IsUnSelect
        {
            get { return _IsUnSelect; }
            set
            {
                _IsUnSelect = value;
                IsUnSelectHasVal = true;
            }
        }

        public bool IsUnSelectSpecified
        {
            get { bool val = IsUnSelect; return IsUnSelectHasVal; }
        }
    }

    /// <summary>
    /// Has no members, so an instance carries nothing but its type and message number 767.
    /// </summary>
    [global::MessageAttribute(767)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AddShenShouSelectCount_Ask
    {
        public CG_AddShenShouSelectCount_Ask()
        {
        }
    }

    /// <summary>
    /// Response whose single member is Count, paired with the member-less request 767 above.
    /// </summary>
    [global::MessageAttribute(768)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddShenShouSelectCount_Ret
    {
        public GC_AddShenShouSelectCount_Ret()
        {
        }

        /// <summary>
        /// Raised by the Count setter, which protobuf-net also calls when field 1 is read. A
        /// received Count therefore reports as specified, while a new instance does not.
        /// </summary>
        private bool CountHasVal;
        public int _Count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Count
        {
            get { return _Count; }
            set
            {
                _Count = value;
                CountHasVal = true;
            }
        }

        public bool CountSpecified
        {
            get { int val = Count; return CountHasVal; }
        }
    }

    /// <summary>
    /// Mixes a required Guid at tag 1, a repeated list of long ids at tag 2 and an optional
    /// IsDouble at tag 3.
    /// </summary>
    [global::MessageAttribute(769)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_StrengthenShenShouItem_Ask
    {
        public CG_StrengthenShenShouItem_Ask()
        {
        }

        private bool GuidHasVal;
        public long _Guid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set
            {
                _Guid = value;
                GuidHasVal = true;
            }
        }

        public bool GuidSpecified
        {
            get { long val = Guid; return GuidHasVal; }
        }

        /// <summary>
        /// No HasVal flag: an empty list writes no elements, so an empty list cannot be told apart
        /// from one that was never touched.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> List = new System.Collections.Generic.List<long>();

        private bool IsDoubleHasVal;
        public bool _IsDouble;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public bool IsDouble
        {
            get { return _IsDouble; }
            set
            {
                _IsDouble = value;
                IsDoubleHasVal = true;
            }
        }

        public bool IsDoubleSpecified
        {
            get { bool val = IsDouble; return IsDoubleHasVal; }
        }
    }

    [global::MessageAttribute(770)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_StrengthenShenShouItem_Ret
    {
        public GC_StrengthenShenShouItem_Ret()
        {
        }

        private bool ItemHasVal;
        public SMDShenShouItem _Item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDShenShouItem Item
        {
            get { return _Item; }
            set
            {
                _Item = value;
                ItemHasVal = true;
            }
        }

        public bool ItemSpecified
        {
            // An object member needs both the setter call and a non-null value; Item = null
            // reports false.
            get { return Item != null && ItemHasVal; }
        }

        /// <summary>
        /// Long ids at tag 2, the same tag number that holds the id list in
        /// CG_StrengthenShenShouItem_Ask.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> DeleteList = new System.Collections.Generic.List<long>();
    }

    /// <summary>
    /// CG_SellShenShouItem and CG_AbandonShenShouItem below have identical members and tags: one
    /// required ItemGuid at tag 1. Only their MessageAttribute numbers, 771 and 772, tell them
    /// apart.
    /// </summary>
    [global::MessageAttribute(771)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SellShenShouItem
    {
        public CG_SellShenShouItem()
        {
        }

        private bool ItemGuidHasVal;
        public long _ItemGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { long val = ItemGuid; return ItemGuidHasVal; }
        }
    }

    [global::MessageAttribute(772)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AbandonShenShouItem
    {
        public CG_AbandonShenShouItem()
        {
        }

        private bool ItemGuidHasVal;
        public long _ItemGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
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
            get { long val = ItemGuid; return ItemGuidHasVal; }
        }
    }

    /// <summary>
    /// The only member is a repeated list of long ids at tag 1, so an instance with an empty list
    /// carries no data.
    /// </summary>
    [global::MessageAttribute(773)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DeleteShenShouItem
    {
        public GC_DeleteShenShouItem()
        {
        }

        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.long")]
        public System.Collections.Generic.List<long> ItemList = new System.Collections.Generic.List<long>();
    }
}
