/*
 * Declares the protobuf-net message contracts for the consecutive message numbers 1506 through
 * 1534. Each class is tagged with its number through MessageAttribute and with ProtoContract so
 * the library can read and write it. Every non-list member follows one pattern: a private HasVal
 * flag, a public backing field, a ProtoMember property whose setter raises the flag, and a
 * Specified property that protobuf-net checks to decide whether to write the member. Repeated
 * members are plain lists created empty at construction. The classes hold no logic and share no
 * state; they are filled either by setting properties before serializing or by the library when
 * reading.
 */
using ProtoBuf;
using System.Collections.Generic;
namespace Shark
{
    /// <summary>
    /// Message 1506 carries a pair of 64-bit identifiers, both optional. A receiver can tell an
    /// absent identifier from one explicitly set to 0 only through the Specified properties, not by
    /// looking at the value.
    /// </summary>
    [global::MessageAttribute(1506)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WearWarPetEquip
    {
        /// <summary>
        /// Raised only by the WarPetGuid setter, including when protobuf-net assigns the value
        /// while reading. A fresh instance starts with it false, so nothing is written for this
        /// member until it is set.
        /// </summary>
        private bool WarPetGuidHasVal;
        /// <summary>
        /// Public backing field. Assigning it directly leaves the HasVal flag false, so the value
        /// stays in memory but is left out on serialization; assign through the property instead.
        /// </summary>
        public long _WarPetGuid;
        /// <summary>
        /// Field number 1 on the wire. The number, not the declaration order, identifies the
        /// member, so changing it breaks compatibility with any peer that still uses the old
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long WarPetGuid
        {
            get { return _WarPetGuid; }
            // Setting even the default value 0 marks the member present, so it is still written.
            // This is what lets an explicit zero survive a round trip.
            set { _WarPetGuid = value; WarPetGuidHasVal = true; }
        }
        /// <summary>
        /// protobuf-net looks for a bool property named after the member plus Specified to decide
        /// whether to write it. Here the answer comes only from the flag, never from the value
        /// itself.
        /// </summary>
        public bool WarPetGuidSpecified { get { var __ = WarPetGuid; return WarPetGuidHasVal; } }
        private bool EquipGuidHasVal;
        public long _EquipGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { _EquipGuid = value; EquipGuidHasVal = true; }
        }
        public bool EquipGuidSpecified { get { var __ = EquipGuid; return EquipGuidHasVal; } }
    }
    /// <summary>
    /// Message 1507 has the same two members and field numbers as 1506, so their encoded bytes are
    /// interchangeable. The message number attached to each type is what distinguishes them.
    /// </summary>
    [global::MessageAttribute(1507)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_FallOffWarPetEquip
    {
        private bool WarPetGuidHasVal;
        public long _WarPetGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long WarPetGuid
        {
            get { return _WarPetGuid; }
            set { _WarPetGuid = value; WarPetGuidHasVal = true; }
        }
        public bool WarPetGuidSpecified { get { var __ = WarPetGuid; return WarPetGuidHasVal; } }
        private bool EquipGuidHasVal;
        public long _EquipGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { _EquipGuid = value; EquipGuidHasVal = true; }
        }
        public bool EquipGuidSpecified { get { var __ = EquipGuid; return EquipGuidHasVal; } }
    }
    /// <summary>
    /// Message 1508 repeats the identifier pair of 1507 under the same field numbers 1 and 2.
    /// </summary>
    [global::MessageAttribute(1508)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_FallOffWarPetEquip
    {
        private bool WarPetGuidHasVal;
        public long _WarPetGuid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long WarPetGuid
        {
            get { return _WarPetGuid; }
            set { _WarPetGuid = value; WarPetGuidHasVal = true; }
        }
        public bool WarPetGuidSpecified { get { var __ = WarPetGuid; return WarPetGuidHasVal; } }
        private bool EquipGuidHasVal;
        public long _EquipGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { _EquipGuid = value; EquipGuidHasVal = true; }
        }
        public bool EquipGuidSpecified { get { var __ = EquipGuid; return EquipGuidHasVal; } }
    }
    /// <summary>
    /// Message 1509 holds nothing but a list of 64-bit identifiers. An empty list contributes no
    /// bytes, so the encoded message is then zero length.
    /// </summary>
    [global::MessageAttribute(1509)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DecomposeWarPetEquip
    {
        /// <summary>
        /// Repeated field number 1, with each element written as its own entry. When reading,
        /// protobuf-net adds entries to this list, which the initializer makes non-null, so a
        /// message with no entries yields an empty list rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName="Shark.long")] 
        public List<long> DecomposeList = new List<long>();
    }
    /// <summary>
    /// Message 1510 pairs the same list, under the same field number 1, with an optional int under
    /// number 2.
    /// </summary>
    [global::MessageAttribute(1510)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DecomposeWarPetEquip
    {
        private bool warPetEquipExpHasVal;
        public int _warPetEquipExp;
        /// <summary>
        /// Declaration order does not matter here. Field numbers decide identity, so this int is
        /// member 2 even though it is declared above member 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int warPetEquipExp
        {
            get { return _warPetEquipExp; }
            set { _warPetEquipExp = value; warPetEquipExpHasVal = true; }
        }
        public bool warPetEquipExpSpecified { get { var __ = warPetEquipExp; return warPetEquipExpHasVal; } }
        /// <summary>
        /// Same list and field number as in 1509, so a reader that only knows field 1 can still
        /// pick the identifiers out of this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName="Shark.long")] 
        public List<long> DecomposeList = new List<long>();
    }
    /// <summary>
    /// Message 1511 carries an int and two 64-bit identifiers as optional fields 1 to 3. Each has
    /// its own flag, so a 0 that was set is still sent.
    /// </summary>
    [global::MessageAttribute(1511)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_StrengthenLevelUp
    {
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified { get { var __ = Type; return TypeHasVal; } }
        private bool WarPetGuidHasVal;
        public long _WarPetGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long WarPetGuid
        {
            get { return _WarPetGuid; }
            set { _WarPetGuid = value; WarPetGuidHasVal = true; }
        }
        public bool WarPetGuidSpecified { get { var __ = WarPetGuid; return WarPetGuidHasVal; } }
        private bool EquipGuidHasVal;
        public long _EquipGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { _EquipGuid = value; EquipGuidHasVal = true; }
        }
        public bool EquipGuidSpecified { get { var __ = EquipGuid; return EquipGuidHasVal; } }
    }
    /// <summary>
    /// Message 1512 repeats the three members of 1511 under the same numbers and adds a nested
    /// message at 4 and an int at 5. Code that reads fields 1 to 3 of 1511 reads the same numbers
    /// here.
    /// </summary>
    [global::MessageAttribute(1512)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_StrengthenLevelUp
    {
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified { get { var __ = Type; return TypeHasVal; } }
        private bool WarPetGuidHasVal;
        public long _WarPetGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long WarPetGuid
        {
            get { return _WarPetGuid; }
            set { _WarPetGuid = value; WarPetGuidHasVal = true; }
        }
        public bool WarPetGuidSpecified { get { var __ = WarPetGuid; return WarPetGuidHasVal; } }
        private bool EquipGuidHasVal;
        public long _EquipGuid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long EquipGuid
        {
            get { return _EquipGuid; }
            set { _EquipGuid = value; EquipGuidHasVal = true; }
        }
        public bool EquipGuidSpecified { get { var __ = EquipGuid; return EquipGuidHasVal; } }
        /// <summary>
        /// Nested message member. The library writes it as a length-delimited submessage whose
        /// contents come from SMDWarPetEquipData's own contract.
        /// </summary>
        private bool EquipDataHasVal;
        public SMDWarPetEquipData _EquipData;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDWarPetEquipData EquipData
        {
            get { return _EquipData; }
            set { _EquipData = value; EquipDataHasVal = true; }
        }
        /// <summary>
        /// Unlike the scalar members, this also checks for null. Assigning null through the setter
        /// raises the flag, but the member is still left out because there is nothing to write.
        /// </summary>
        public bool EquipDataSpecified { get { return EquipData != null && EquipDataHasVal; } }
        private bool warPetEquipExpHasVal;
        public int _warPetEquipExp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int warPetEquipExp
        {
            get { return _warPetEquipExp; }
            set { _warPetEquipExp = value; warPetEquipExpHasVal = true; }
        }
        public bool warPetEquipExpSpecified { get { var __ = warPetEquipExp; return warPetEquipExpHasVal; } }
    }
    /// <summary>
    /// Message 1513 combines a bool marked required with a repeated int list.
    /// </summary>
    [global::MessageAttribute(1513)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetEvolutionAsk
    {
        private bool IsUseCardHasVal;
        public bool _IsUseCard;
        /// <summary>
        /// Marked IsRequired = true, unlike most members in this group. The flag records an
        /// assignment of either true or false, so an explicit false can be told apart from never
        /// set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsUseCard
        {
            get { return _IsUseCard; }
            set { _IsUseCard = value; IsUseCardHasVal = true; }
        }
        public bool IsUseCardSpecified { get { var __ = IsUseCard; return IsUseCardHasVal; } }
        /// <summary>
        /// Repeated int field number 2. The list starts empty and grows as entries are read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")] 
        public List<int> TabIdList = new List<int>();
    }
    /// <summary>
    /// Message 1514 returns a nested SMDWarPetData at field 1 and a list of ints at field 2.
    /// </summary>
    [global::MessageAttribute(1514)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetEvolutionRet
    {
        private bool WarPetDataHasVal;
        public SMDWarPetData _WarPetData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDWarPetData WarPetData
        {
            get { return _WarPetData; }
            set { _WarPetData = value; WarPetDataHasVal = true; }
        }
        /// <summary>
        /// Present only when the property was set and the value is non-null, the same rule as for
        /// the other nested members.
        /// </summary>
        public bool WarPetDataSpecified { get { return this.WarPetData != null && WarPetDataHasVal; } }
        [global::ProtoBuf.ProtoMember(2, TypeName="Shark.int")] 
        public List<int> DeletePetGuidList = new List<int>();
    }
    /// <summary>
    /// Message 1515 sends two 64-bit identifiers and an int as optional fields 1 to 3. Any
    /// combination may be absent, so code handling it has to consult the Specified properties to
    /// know which ones arrived.
    /// </summary>
    [global::MessageAttribute(1515)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetDevourAsk
    {
        private bool DevourLaunchHasVal;
        public long _DevourLaunch;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long DevourLaunch
        {
            get { return _DevourLaunch; }
            set { _DevourLaunch = value; DevourLaunchHasVal = true; }
        }
        public bool DevourLaunchSpecified { get { var __ = DevourLaunch; return DevourLaunchHasVal; } }
        private bool DevourPassiveHasVal;
        public long _DevourPassive;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long DevourPassive
        {
            get { return _DevourPassive; }
            set { _DevourPassive = value; DevourPassiveHasVal = true; }
        }
        public bool DevourPassiveSpecified { get { var __ = DevourPassive; return DevourPassiveHasVal; } }
        private bool RetainTypeHasVal;
        public int _RetainType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int RetainType
        {
            get { return _RetainType; }
            set { _RetainType = value; RetainTypeHasVal = true; }
        }
        public bool RetainTypeSpecified { get { var __ = RetainType; return RetainTypeHasVal; } }
    }
    /// <summary>
    /// Message 1516 wraps a single nested SMDWarPetData. If that is null or was never set, the
    /// encoded message is empty.
    /// </summary>
    [global::MessageAttribute(1516)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetDevourRet
    {
        private bool WarPetDataHasVal;
        public SMDWarPetData _WarPetData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDWarPetData WarPetData
        {
            get { return _WarPetData; }
            set { _WarPetData = value; WarPetDataHasVal = true; }
        }
        public bool WarPetDataSpecified { get { return this.WarPetData != null && WarPetDataHasVal; } }
    }
    /// <summary>
    /// Message 1517 has no members, so its encoding is always zero bytes. The message number
    /// attached to the type is all it conveys.
    /// </summary>
    [global::MessageAttribute(1517)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetArrayActive
    {
    }
    /// <summary>
    /// Message 1518 carries a single bool, declared required.
    /// </summary>
    [global::MessageAttribute(1518)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetArrayLevelUp_Ask
    {
        private bool IsShengJieHasVal;
        public bool _IsShengJie;
        /// <summary>
        /// Field 1. Because the flag is raised by any assignment, an explicit false is flagged the
        /// same way as true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool IsShengJie
        {
            get { return _IsShengJie; }
            set { _IsShengJie = value; IsShengJieHasVal = true; }
        }
        public bool IsShengJieSpecified { get { var __ = IsShengJie; return IsShengJieHasVal; } }
    }
    /// <summary>
    /// Message 1519 returns two ints and a bool at fields 1 to 3, all marked required, followed by
    /// a list of 64-bit values at field 4.
    /// </summary>
    [global::MessageAttribute(1519)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetArrayLevelUp_Ret
    {
        private bool ArrayLevelHasVal;
        public int _ArrayLevel;
        /// <summary>
        /// Although marked IsRequired = true, this member keeps the same flag and Specified
        /// property as the optional members elsewhere in the file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ArrayLevel
        {
            get { return _ArrayLevel; }
            set { _ArrayLevel = value; ArrayLevelHasVal = true; }
        }
        public bool ArrayLevelSpecified { get { var __ = ArrayLevel; return ArrayLevelHasVal; } }
        private bool ArrayExpHasVal;
        public int _ArrayExp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ArrayExp
        {
            get { return _ArrayExp; }
            set { _ArrayExp = value; ArrayExpHasVal = true; }
        }
        public bool ArrayExpSpecified { get { var __ = ArrayExp; return ArrayExpHasVal; } }
        private bool IsShengJieHasVal;
        public bool _IsShengJie;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool IsShengJie
        {
            get { return _IsShengJie; }
            set { _IsShengJie = value; IsShengJieHasVal = true; }
        }
        public bool IsShengJieSpecified { get { var __ = IsShengJie; return IsShengJieHasVal; } }
        /// <summary>
        /// Repeated 64-bit field 4. On reading, entries are appended to the list created here, so
        /// merging a second message into an existing instance would keep the earlier entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, TypeName="Shark.long")] 
        public List<long> ArrayList = new List<long>();
    }
    /// <summary>
    /// Message 1520 carries an int at field 1, a 64-bit identifier at 2 and an int at 3. The two
    /// ints are marked required, while the identifier is optional.
    /// </summary>
    [global::MessageAttribute(1520)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetArrayGoDown_Ask
    {
        private bool IndexHasVal;
        public int _Index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Index
        {
            get { return _Index; }
            set { _Index = value; IndexHasVal = true; }
        }
        /// <summary>
        /// Reads through this.Index, the same property as the one above. Like every other Specified
        /// member, it returns only the flag.
        /// </summary>
        public bool IndexSpecified { get { var __ = this.Index; return IndexHasVal; } }
        private bool WarPetGuidHasVal;
        public long _WarPetGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long WarPetGuid
        {
            get { return _WarPetGuid; }
            set { _WarPetGuid = value; WarPetGuidHasVal = true; }
        }
        public bool WarPetGuidSpecified { get { var __ = WarPetGuid; return WarPetGuidHasVal; } }
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified { get { var __ = Type; return TypeHasVal; } }
    }
    /// <summary>
    /// Message 1521 returns one nested SMDWarPetArrayData under field 1.
    /// </summary>
    [global::MessageAttribute(1521)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetArrayGoDown_Ret
    {
        private bool WarPetArrayDataHasVal;
        public SMDWarPetArrayData _WarPetArrayData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDWarPetArrayData WarPetArrayData
        {
            get { return _WarPetArrayData; }
            set { _WarPetArrayData = value; WarPetArrayDataHasVal = true; }
        }
        public bool WarPetArrayDataSpecified { get { return WarPetArrayData != null && WarPetArrayDataHasVal; } }
    }
    /// <summary>
    /// Message 1522 reports one optional bool. The flag, not the value, decides presence, so a
    /// false that was set is written while an unset one is not.
    /// </summary>
    [global::MessageAttribute(1522)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetArrayActive
    {
        private bool IssuccessHasVal;
        public bool _Issuccess;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public bool Issuccess
        {
            get { return _Issuccess; }
            set { _Issuccess = value; IssuccessHasVal = true; }
        }
        public bool IssuccessSpecified { get { var __ = Issuccess; return IssuccessHasVal; } }
    }
    /// <summary>
    /// Message 1523 has no fields, so its encoding is empty.
    /// </summary>
    [global::MessageAttribute(1523)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_OpenBattlefield
    {
     }
    /// <summary>
    /// Message 1524 carries one optional int at field 1.
    /// </summary>
    [global::MessageAttribute(1524)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SelectBattleCamp
    {
        private bool BattleCampHasVal;
        public int _BattleCamp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int BattleCamp
        {
            get { return _BattleCamp; }
            set { _BattleCamp = value; BattleCampHasVal = true; }
        }
        public bool BattleCampSpecified { get { var __ = BattleCamp; return BattleCampHasVal; } }
    }
    /// <summary>
    /// Message 1525 sends five optional ints at fields 1 to 5, each of which can be absent
    /// independently.
    /// </summary>
    [global::MessageAttribute(1525)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SyncBattlefield
    {
        private bool BattleCampHasVal;
        public int _BattleCamp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int BattleCamp
        {
            get { return _BattleCamp; }
            set { _BattleCamp = value; BattleCampHasVal = true; }
        }
        public bool BattleCampSpecified { get { var __ = BattleCamp; return BattleCampHasVal; } }
        /// <summary>
        /// Fields 2 and 3 each carry their own flag, so one can be sent as an explicit 0 while the
        /// other is omitted.
        /// </summary>
        private bool RedNumHasVal;
        public int _RedNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int RedNum
        {
            get { return _RedNum; }
            set { _RedNum = value; RedNumHasVal = true; }
        }
        public bool RedNumSpecified { get { var __ = RedNum; return RedNumHasVal; } }
        private bool BlueNumHasVal;
        public int _BlueNum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int BlueNum
        {
            get { return _BlueNum; }
            set { _BlueNum = value; BlueNumHasVal = true; }
        }
        public bool BlueNumSpecified { get { var __ = BlueNum; return BlueNumHasVal; } }
        private bool CollectNumHasVal;
        public int _CollectNum;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public int CollectNum
        {
            get { return _CollectNum; }
            set { _CollectNum = value; CollectNumHasVal = true; }
        }
        public bool CollectNumSpecified { get { var __ = CollectNum; return CollectNumHasVal; } }
        private bool SeniorCollectNumHasVal;
        public int _SeniorCollectNum;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public int SeniorCollectNum
        {
            get { return _SeniorCollectNum; }
            set { _SeniorCollectNum = value; SeniorCollectNumHasVal = true; }
        }
        public bool SeniorCollectNumSpecified { get { var __ = SeniorCollectNum; return SeniorCollectNumHasVal; } }
    }
    /// <summary>
    /// Message 1526 wraps one nested SMDBattlefieldData at field 1.
    /// </summary>
    [global::MessageAttribute(1526)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SyncBattlefieldCollect
    {
        private bool BattlefieldDataHasVal;
        public SMDBattlefieldData _BattlefieldData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDBattlefieldData BattlefieldData
        {
            get { return _BattlefieldData; }
            set { _BattlefieldData = value; BattlefieldDataHasVal = true; }
        }
        /// <summary>
        /// Returns false for a null value even after assignment, so an empty 1526 carries no nested
        /// data at all.
        /// </summary>
        public bool BattlefieldDataSpecified { get { return BattlefieldData != null && BattlefieldDataHasVal; } }
    }
    /// <summary>
    /// Message 1527 is an empty contract like 1517 and 1523: no members and a zero-length encoding.
    /// </summary>
    [global::MessageAttribute(1527)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SubmitBattlefieldCollect
    {
    }
    /// <summary>
    /// Message 1528 is likewise empty and encodes to zero bytes.
    /// </summary>
    [global::MessageAttribute(1528)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_BattlefieldCampData
    {
    }
    /// <summary>
    /// Message 1529 returns an int at field 1 and a nested SMDBattlefieldCampData at field 2. The
    /// nested member is left out when it is null.
    /// </summary>
    [global::MessageAttribute(1529)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BattlefieldCampData
    {
        private bool BattleCampHasVal;
        public int _BattleCamp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int BattleCamp
        {
            get { return _BattleCamp; }
            set { _BattleCamp = value; BattleCampHasVal = true; }
        }
        public bool BattleCampSpecified { get { var __ = BattleCamp; return BattleCampHasVal; } }
        private bool BattlefieldCampDataHasVal;
        public SMDBattlefieldCampData _BattlefieldCampData;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public SMDBattlefieldCampData BattlefieldCampData
        {
            get { return _BattlefieldCampData; }
            set { _BattlefieldCampData = value; BattlefieldCampDataHasVal = true; }
        }
        public bool BattlefieldCampDataSpecified { get { return BattlefieldCampData != null && BattlefieldCampDataHasVal; } }
    }
    /// <summary>
    /// Message 1530 has eleven members: a list of WorldBossDamageUnit at field 1, then scalars at
    /// fields 2 to 11, of which only field 11 is marked required.
    /// </summary>
    [global::MessageAttribute(1530)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BossBattlefieldInfo
    {
        private bool MyRankHasVal;
        public int _MyRank;
        /// <summary>
        /// Field 2 is declared ahead of field 1. The numbers, not the source order, identify
        /// members on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int MyRank
        {
            get { return _MyRank; }
            set { _MyRank = value; MyRankHasVal = true; }
        }
        public bool MyRankSpecified { get { var __ = MyRank; return MyRankHasVal; } }
        /// <summary>
        /// Repeated nested messages at field 1, each written as its own length-delimited entry. The
        /// list keeps the order in which entries were added or read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName="Shark.WorldBossDamageUnit")] 
        public List<WorldBossDamageUnit> RankList = new List<WorldBossDamageUnit>(); // 排行
        private bool MyDamageHasVal;
        public long _MyDamage;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public long MyDamage
        {
            get { return _MyDamage; }
            set { _MyDamage = value; MyDamageHasVal = true; }
        }
        public bool MyDamageSpecified { get { var __ = MyDamage; return MyDamageHasVal; } }
        private bool BossMaxHpHasVal;
        public long _BossMaxHp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public long BossMaxHp
        {
            get { return _BossMaxHp; }
            set { _BossMaxHp = value; BossMaxHpHasVal = true; }
        }
        public bool BossMaxHpSpecified { get { var __ = BossMaxHp; return BossMaxHpHasVal; } }
        private bool BossCcurHpHasVal;
        public long _BossCcurHp;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public long BossCcurHp
        {
            get { return _BossCcurHp; }
            set { _BossCcurHp = value; BossCcurHpHasVal = true; }
        }
        public bool BossCcurHpSpecified { get { var __ = BossCcurHp; return BossCcurHpHasVal; } }
        private bool RedDamageHasVal;
        public long _RedDamage;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false)]
        public long RedDamage
        {
            get { return _RedDamage; }
            set { _RedDamage = value; RedDamageHasVal = true; }
        }
        public bool RedDamageSpecified { get { var __ = RedDamage; return RedDamageHasVal; } }
        private bool BlueDamageHasVal;
        public long _BlueDamage;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public long BlueDamage
        {
            get { return _BlueDamage; }
            set { _BlueDamage = value; BlueDamageHasVal = true; }
        }
        public bool BlueDamageSpecified { get { var __ = BlueDamage; return BlueDamageHasVal; } }
        private bool NormalBossMaxCountHasVal;
        public int _NormalBossMaxCount;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false)]
        public int NormalBossMaxCount
        {
            get { return _NormalBossMaxCount; }
            set { _NormalBossMaxCount = value; NormalBossMaxCountHasVal = true; }
        }
        public bool NormalBossMaxCountSpecified { get { var __ = NormalBossMaxCount; return NormalBossMaxCountHasVal; } }
        private bool RedKillNormalBossCountHasVal;
        public int _RedKillNormalBossCount;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false)]
        public int RedKillNormalBossCount
        {
            get { return _RedKillNormalBossCount; }
            set { _RedKillNormalBossCount = value; RedKillNormalBossCountHasVal = true; }
        }
        public bool RedKillNormalBossCountSpecified { get { var __ = RedKillNormalBossCount; return RedKillNormalBossCountHasVal; } }
        private bool BuleKillNormalBossCountHasVal;
        public int _BuleKillNormalBossCount;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false)]
        public int BuleKillNormalBossCount
        {
            get { return _BuleKillNormalBossCount; }
            set { _BuleKillNormalBossCount = value; BuleKillNormalBossCountHasVal = true; }
        }
        public bool BuleKillNormalBossCountSpecified { get { var __ = BuleKillNormalBossCount; return BuleKillNormalBossCountHasVal; } }
        private bool WorldBossIdHasVal;
        public int _WorldBossId;
        /// <summary>
        /// The one member of this message marked IsRequired = true; fields 2 to 10 are all
        /// optional.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public int WorldBossId
        {
            get { return _WorldBossId; }
            set { _WorldBossId = value; WorldBossIdHasVal = true; }
        }
        public bool WorldBossIdSpecified { get { var __ = WorldBossId; return WorldBossIdHasVal; } }
    }
    /// <summary>
    /// Message 1531 carries one optional bool at field 1, with the same set-versus-unset
    /// distinction as 1522.
    /// </summary>
    [global::MessageAttribute(1531)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BattlefieldBossIcon
    {
        private bool IconStateHasVal;
        public bool _IconState;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public bool IconState
        {
            get { return _IconState; }
            set { _IconState = value; IconStateHasVal = true; }
        }
        public bool IconStateSpecified { get { var __ = IconState; return IconStateHasVal; } }
    }
    /// <summary>
    /// Message 1532 carries an int, a 64-bit identifier and an int at fields 1 to 3, plus a nested
    /// SMDBattlefieldPlayerData at field 4, all optional.
    /// </summary>
    [global::MessageAttribute(1532)]
    [global::ProtoBuf.ProtoContract()]
    public class SS_SyncBattlefieldPlayerData
    {
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified { get { var __ = Type; return TypeHasVal; } }
        private bool PlayerGuidHasVal;
        public long _PlayerGuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long PlayerGuid
        {
            get { return _PlayerGuid; }
            set { _PlayerGuid = value; PlayerGuidHasVal = true; }
        }
        public bool PlayerGuidSpecified { get { var __ = PlayerGuid; return PlayerGuidHasVal; } }
        private bool BattleCampHasVal;
        public int _BattleCamp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public int BattleCamp
        {
            get { return _BattleCamp; }
            set { _BattleCamp = value; BattleCampHasVal = true; }
        }
        public bool BattleCampSpecified { get { var __ = BattleCamp; return BattleCampHasVal; } }
        /// <summary>
        /// Nested member at field 4. Its Specified property also requires a non-null value.
        /// </summary>
        private bool BattlefieldPlayerDataHasVal;
        public SMDBattlefieldPlayerData _BattlefieldPlayerData;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public SMDBattlefieldPlayerData BattlefieldPlayerData
        {
            get { return _BattlefieldPlayerData; }
            set { _BattlefieldPlayerData = value; BattlefieldPlayerDataHasVal = true; }
        }
        public bool BattlefieldPlayerDataSpecified { get { return BattlefieldPlayerData != null && BattlefieldPlayerDataHasVal; } }
    }
    /// <summary>
    /// Message 1533 sends one optional int at field 1.
    /// </summary>
    [global::MessageAttribute(1533)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UnlockingSoulPower
    {
        private bool UnLockIdHasVal;
        public int _UnLockId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int UnLockId
        {
            get { return _UnLockId; }
            set { _UnLockId = value; UnLockIdHasVal = true; }
        }
        public bool UnLockIdSpecified { get { var __ = UnLockId; return UnLockIdHasVal; } }
    }
    /// <summary>
    /// Message 1534 returns one nested SMDSoulPowerData at field 1.
    /// </summary>
    [global::MessageAttribute(1534)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UnlockingSoulPower
    {
        private bool SoulPowerDataHasVal;
        public SMDSoulPowerData _SoulPowerData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDSoulPowerData SoulPowerData
        {
            get { return _SoulPowerData; }
            set { _SoulPowerData = value; SoulPowerDataHasVal = true; }
        }
        /// <summary>
        /// As with the other nested members, null suppresses this member even after the setter has
        /// raised the flag.
        /// </summary>
        public bool SoulPowerDataSpecified { get { return this.SoulPowerData != null && SoulPowerDataHasVal; } }
    }
}
