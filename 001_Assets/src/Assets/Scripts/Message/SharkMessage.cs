/*
 * Defines protobuf-net data contracts for a set of numbered messages. Each class carries a ushort
 * number through MessageAttribute and a ProtoContract, so protobuf-net can encode and decode it.
 * Every non-list member follows one pattern: a private HasVal flag, a public backing field, a
 * ProtoMember-marked property whose setter stores the value and raises the flag, and a Specified
 * property that reports that flag. Repeated members are List fields created empty, so a fresh
 * instance never holds a null list. SMDBenYuanData, SMDLingBaoData, SMDMarryInfo, SMDJieYuanData,
 * SMDGuildDuoMaoMaoData and SMDZhuanJingData hold lists of unit classes, and SMDLingBaoUnit in
 * turn holds SMDLingBaoAttrUnit entries.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// Tagged 1983. The classes in this file are numbered 1983 through 2003, one distinct number
    /// each. This is the entry type that SMDBenYuanData keeps in both BagList and EquipList.
    /// </summary>
    [global::MessageAttribute((ushort)1983)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBenYuanItemUnit
    {
        /// <summary>
        /// Starts false and is raised only by the Id setter. Writing _Id directly leaves it false,
        /// so IdSpecified keeps reporting the member as unset even though _Id holds a value.
        /// </summary>
        private bool IdHasVal = false;
        /// <summary>
        /// Public backing field for Id, holding 0 on a new instance. Reading or writing it never
        /// touches IdHasVal.
        /// </summary>
        public int _Id = default(int);
        /// <summary>
        /// Field number 1 is the wire key for Id, and changing it breaks decoding of data written
        /// with the old number. Because the attribute sits on the property, protobuf-net goes
        /// through the getter and setter, so a decoded Id also raises IdHasVal.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
            // Returns the stored value without consulting IdHasVal, so an Id that was never
            // assigned simply reads as 0.
            get { return _Id; }
            set
            {
                // The value is stored before the flag is raised. Both happen on every assignment,
                // including re-assigning the value already held.
                _Id = value;
                IdHasVal = true;
            }
        }
        /// <summary>
        /// Reports whether Id was ever assigned, which separates an explicit 0 from the default 0.
        /// After new, Id is 0 and IdSpecified is false; after Id = 0, Id is still 0 but IdSpecified
        /// is true. The name follows the XSpecified convention that protobuf-net pairs with member
        /// X.
        /// </summary>
        public bool IdSpecified { get { var x = Id; return IdHasVal; } }

        private bool GuidHasVal = false;
        /// <summary>
        /// 64-bit, unlike the int Id above, so it holds values past 2147483647.
        /// </summary>
        public long _Guid = default(long);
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
        public bool GuidSpecified { get { var x = Guid; return GuidHasVal; } }

        /// <summary>
        /// Repeated int field with wire number 6, declared between fields 2 and 3. protobuf-net
        /// writes members in field-number order, so where this line sits in the class does not
        /// change the encoding. It has no HasVal flag; an empty list is what a new instance or an
        /// encoded message without entries yields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, TypeName = "Shark.int")]
        public List<int> AttrAndValue = new List<int>();

        private bool StarCountHasVal = false;
        public int _StarCount = default(int);
        /// <summary>
        /// StarCount, Level and Exp take fields 3, 4 and 5, each with its own flag, so a message
        /// may mark any subset of them as set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int StarCount
        {
            get { return _StarCount; }
            set
            {
                _StarCount = value;
                StarCountHasVal = true;
            }
        }
        public bool StarCountSpecified { get { var x = StarCount; return StarCountHasVal; } }

        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

        private bool ExpHasVal = false;
        public int _Exp = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int Exp
        {
            get { return _Exp; }
            set
            {
                _Exp = value;
                ExpHasVal = true;
            }
        }
        public bool ExpSpecified { get { var x = Exp; return ExpHasVal; } }

        private bool IsBindHasVal = false;
        /// <summary>
        /// For a bool the flag matters most: false is both the default and a real value, so
        /// IsBindSpecified is the only way to tell an assigned false from an untouched one.
        /// </summary>
        public bool _IsBind = default(bool);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public bool IsBind
        {
            get { return _IsBind; }
            set
            {
                _IsBind = value;
                IsBindHasVal = true;
            }
        }
        public bool IsBindSpecified { get { var x = IsBind; return IsBindHasVal; } }

    }

    /// <summary>
    /// Holds two lists of the same unit type. The unit class has no member marking which list it
    /// belongs to, so bag versus equip membership is carried only by the list it sits in.
    /// </summary>
    [global::MessageAttribute((ushort)1984)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDBenYuanData
    {
        /// <summary>
        /// Field 1. Both lists share the element type, so the field number, not the type, decides
        /// which list a decoded unit lands in.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDBenYuanItemUnit")]
        public List<SMDBenYuanItemUnit> BagList = new List<SMDBenYuanItemUnit>();
       
        /// <summary>
        /// Field 2, created empty like BagList; adding to one list never affects the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDBenYuanItemUnit")]
        public List<SMDBenYuanItemUnit> EquipList = new List<SMDBenYuanItemUnit>();

    }

    /// <summary>
    /// Tagged 1985. Pairs one Time value with a list of gift ids; GiftId uses field 2 although it
    /// is declared before Time, which uses field 1.
    /// </summary>
    [global::MessageAttribute((ushort)1985)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDUCGiftInfo
    {
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> GiftId = new List<int>();

        /// <summary>
        /// Time's flag, false until the setter runs; the list above has no such flag.
        /// </summary>
        private bool TimeHasVal = false;
        public int _Time = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }
        /// <summary>
        /// True only after Time has been assigned through the property, including by decoding.
        /// </summary>
        public bool TimeSpecified { get { var x = Time; return TimeHasVal; } }
    }

    /// <summary>
    /// Top of a three-level nesting: this holds SMDLingBaoUnit entries, each of which holds
    /// SMDLingBaoAttrUnit entries. It also holds four independent point counters, each with its own
    /// flag.
    /// </summary>
    [global::MessageAttribute((ushort)1986)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLingBaoData
    {
        /// <summary>
        /// Field 1, created empty so callers can add units without a null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDLingBaoUnit")]
        public List<SMDLingBaoUnit> LingBaoList = new List<SMDLingBaoUnit>();

        /// <summary>
        /// Each of the four point counters keeps a separate flag, so a message can set some and not
        /// others. For example, LingBaoPointRedSpecified may be true while
        /// LingBaoPointGoldSpecified is false.
        /// </summary>
        private bool LingBaoPointPurpleHasVal = false;
        public int _LingBaoPointPurple = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int LingBaoPointPurple
        {
            get { return _LingBaoPointPurple; }
            set
            {
                _LingBaoPointPurple = value;
                LingBaoPointPurpleHasVal = true;
            }
        }
        public bool LingBaoPointPurpleSpecified { get { var x = LingBaoPointPurple; return LingBaoPointPurpleHasVal; } }

        /// <summary>
        /// Field 3. Reading an unset counter returns 0, the same as an explicit 0, unless
        /// LingBaoPointOrangeSpecified is checked.
        /// </summary>
        private bool LingBaoPointOrangeHasVal = false;
        public int _LingBaoPointOrange = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int LingBaoPointOrange
        {
            get { return _LingBaoPointOrange; }
            set
            {
                _LingBaoPointOrange = value;
                LingBaoPointOrangeHasVal = true;
            }
        }
        public bool LingBaoPointOrangeSpecified { get { var x = LingBaoPointOrange; return LingBaoPointOrangeHasVal; } }

        private bool LingBaoPointRedHasVal = false;
        public int _LingBaoPointRed = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int LingBaoPointRed
        {
            get { return _LingBaoPointRed; }
            set
            {
                _LingBaoPointRed = value;
                LingBaoPointRedHasVal = true;
            }
        }
        public bool LingBaoPointRedSpecified { get { var x = LingBaoPointRed; return LingBaoPointRedHasVal; } }

        /// <summary>
        /// Field 5, the highest number in this class; fields 1 through 5 are all in use here.
        /// </summary>
        private bool LingBaoPointGoldHasVal = false;
        public int _LingBaoPointGold = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int LingBaoPointGold
        {
            get { return _LingBaoPointGold; }
            set
            {
                _LingBaoPointGold = value;
                LingBaoPointGoldHasVal = true;
            }
        }
        public bool LingBaoPointGoldSpecified { get { var x = LingBaoPointGold; return LingBaoPointGoldHasVal; } }

    }

    /// <summary>
    /// Element of SMDLingBaoData.LingBaoList. Its AttrList nests a further list, so one encoded
    /// SMDLingBaoData can carry units that each hold any number of attribute entries.
    /// </summary>
    [global::MessageAttribute((ushort)1987)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLingBaoUnit
    {
        private bool IdHasVal = false;
        public int _Id = default(int);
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
        public bool IdSpecified { get { var x = Id; return IdHasVal; } }

        /// <summary>
        /// Level at field 2 follows the same set-flag pattern as Id at field 1.
        /// </summary>
        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

        /// <summary>
        /// Field 3, created empty, so a unit with no attributes still exposes a usable list rather
        /// than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDLingBaoAttrUnit")]
        public List<SMDLingBaoAttrUnit> AttrList = new List<SMDLingBaoAttrUnit>();
        
    }

    /// <summary>
    /// Innermost entry of the LingBao nesting, with an AttrId and a Rate, both ints with flags at
    /// fields 1 and 2.
    /// </summary>
    [global::MessageAttribute((ushort)1988)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLingBaoAttrUnit
    {
        private bool AttrIdHasVal = false;
        public int _AttrId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int AttrId
        {
            get { return _AttrId; }
            set
            {
                _AttrId = value;
                AttrIdHasVal = true;
            }
        }
        public bool AttrIdSpecified { get { var x = AttrId; return AttrIdHasVal; } }

        /// <summary>
        /// Rate is a plain int; the class applies no range or scaling to it.
        /// </summary>
        private bool RateHasVal = false;
        public int _Rate = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Rate
        {
            get { return _Rate; }
            set
            {
                _Rate = value;
                RateHasVal = true;
            }
        }
        public bool RateSpecified { get { var x = Rate; return RateHasVal; } }

    }

    /// <summary>
    /// Mixes two single SMDMarryPlayerInfo members with two lists of the same type. The lists take
    /// field numbers 1 and 2 although they are declared last, and the single members start at 3.
    /// </summary>
    [global::MessageAttribute((ushort)1989)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDMarryInfo
    {
        private bool XinRen_1HasVal = false;
        /// <summary>
        /// Reference-typed backing field, null on a new instance until XinRen_1 is assigned.
        /// </summary>
        public SMDMarryPlayerInfo _XinRen_1 = default(SMDMarryPlayerInfo);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public SMDMarryPlayerInfo XinRen_1
        {
            get { return _XinRen_1; }
            set
            {
                _XinRen_1 = value;
                XinRen_1HasVal = true;
            }
        }
        /// <summary>
        /// Unlike the value-typed members, this check also requires a non-null value. Assigning
        /// null raises XinRen_1HasVal, yet XinRen_1Specified stays false, so a null player is
        /// reported as unset.
        /// </summary>
        public bool XinRen_1Specified { get { return this.XinRen_1 != null && XinRen_1HasVal; } }

        private bool XinRen_2HasVal = false;
        /// <summary>
        /// Same shape as _XinRen_1 but bound to field 4; the two members are independent and may
        /// hold different or identical objects.
        /// </summary>
        public SMDMarryPlayerInfo _XinRen_2 = default(SMDMarryPlayerInfo);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public SMDMarryPlayerInfo XinRen_2
        {
            get { return _XinRen_2; }
            set
            {
                _XinRen_2 = value;
                XinRen_2HasVal = true;
            }
        }
        /// <summary>
        /// Same rule as XinRen_1Specified: XinRen_2 = null leaves this false even though the flag
        /// was raised.
        /// </summary>
        public bool XinRen_2Specified { get { return this.XinRen_2 != null && XinRen_2HasVal; } }

        /// <summary>
        /// Stage and MaxNum are ints at fields 5 and 6 with ordinary set flags.
        /// </summary>
        private bool StageHasVal = false;
        public int _Stage = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int Stage
        {
            get { return _Stage; }
            set
            {
                _Stage = value;
                StageHasVal = true;
            }
        }
        public bool StageSpecified { get { var x = Stage; return StageHasVal; } }

        private bool MaxNumHasVal = false;
        public int _MaxNum = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int MaxNum
        {
            get { return _MaxNum; }
            set
            {
                _MaxNum = value;
                MaxNumHasVal = true;
            }
        }
        public bool MaxNumSpecified { get { var x = MaxNum; return MaxNumHasVal; } }

        private bool UpdateTimeHasVal = false;
        public int _UpdateTime = default(int);
        /// <summary>
        /// The only scalar member in this file marked IsRequired = false. Its setter and flag work
        /// exactly as for the required members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false)]
        public int UpdateTime
        {
            get { return _UpdateTime; }
            set
            {
                _UpdateTime = value;
                UpdateTimeHasVal = true;
            }
        }
        /// <summary>
        /// Reports only the flag; an UpdateTime left unset still reads as 0 through the property.
        /// </summary>
        public bool UpdateTimeSpecified { get { var x = UpdateTime; return UpdateTimeHasVal; } }

        /// <summary>
        /// BinKeList and ApplyList reuse SMDMarryPlayerInfo, so the same player shape appears in
        /// XinRen_1, XinRen_2 and both lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDMarryPlayerInfo")]
        public List<SMDMarryPlayerInfo> BinKeList = new List<SMDMarryPlayerInfo>();
       
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDMarryPlayerInfo")]
        public List<SMDMarryPlayerInfo> ApplyList = new List<SMDMarryPlayerInfo>();

    }

    /// <summary>
    /// Player record used by every player-typed member of SMDMarryInfo: a long Guid, a string Name
    /// and two ints.
    /// </summary>
    [global::MessageAttribute((ushort)1990)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDMarryPlayerInfo
    {
        private bool GuidHasVal = false;
        public long _Guid = default(long);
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
        public bool GuidSpecified { get { var x = Guid; return GuidHasVal; } }

        private bool NameHasVal = false;
        /// <summary>
        /// Null on a new instance; the only string member in this file.
        /// </summary>
        public string _Name = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NameHasVal = true;
            }
        }
        /// <summary>
        /// Requires both a non-null Name and a raised flag. Name = null raises the flag but still
        /// reports unset, matching the reference-typed members of SMDMarryInfo.
        /// </summary>
        public bool NameSpecified { get { return this.Name != null && NameHasVal; } }

        private bool MenPaiHasVal = false;
        public int _MenPai = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int MenPai
        {
            get { return _MenPai; }
            set
            {
                _MenPai = value;
                MenPaiHasVal = true;
            }
        }
        public bool MenPaiSpecified { get { var x = MenPai; return MenPaiHasVal; } }

        private bool SexHasVal = false;
        /// <summary>
        /// Sex is a plain int at field 4; the class places no limit on its values.
        /// </summary>
        public int _Sex = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Sex
        {
            get { return _Sex; }
            set
            {
                _Sex = value;
                SexHasVal = true;
            }
        }
        public bool SexSpecified { get { var x = Sex; return SexHasVal; } }

    }

    /// <summary>
    /// Pairs a long Guid with a long Time; both are 64-bit, unlike the int Time in SMDUCGiftInfo.
    /// </summary>
    [global::MessageAttribute((ushort)1991)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDMarryCDInfo
    {
        private bool GuidHasVal = false;
        public long _Guid = default(long);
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
        public bool GuidSpecified { get { var x = Guid; return GuidHasVal; } }

        private bool TimeHasVal = false;
        /// <summary>
        /// Backing field for the 64-bit Time, 0 until assigned.
        /// </summary>
        public long _Time = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Time
        {
            get { return _Time; }
            set
            {
                _Time = value;
                TimeHasVal = true;
            }
        }
        public bool TimeSpecified { get { var x = Time; return TimeHasVal; } }

    }

    /// <summary>
    /// Tagged 1992. Holds three int counters and one bool member at fields 1 through 4, each with
    /// its own set flag.
    /// </summary>
    [global::MessageAttribute((ushort)1992)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDMarryXinWuInfo
    {
        private bool XinWuLevelHasVal = false;
        public int _XinWuLevel = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int XinWuLevel
        {
            get { return _XinWuLevel; }
            set
            {
                _XinWuLevel = value;
                XinWuLevelHasVal = true;
            }
        }
        public bool XinWuLevelSpecified { get { var x = XinWuLevel; return XinWuLevelHasVal; } }

        private bool XinWuExpHasVal = false;
        public int _XinWuExp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int XinWuExp
        {
            get { return _XinWuExp; }
            set
            {
                _XinWuExp = value;
                XinWuExpHasVal = true;
            }
        }
        public bool XinWuExpSpecified { get { var x = XinWuExp; return XinWuExpHasVal; } }

        private bool XinWuStatusHasVal = false;
        /// <summary>
        /// Bool backing field: false here means either not sent or sent as false, and only
        /// XinWuStatusSpecified separates the two.
        /// </summary>
        public bool _XinWuStatus = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool XinWuStatus
        {
            get { return _XinWuStatus; }
            set
            {
                _XinWuStatus = value;
                XinWuStatusHasVal = true;
            }
        }
        public bool XinWuStatusSpecified { get { var x = XinWuStatus; return XinWuStatusHasVal; } }

        private bool XinWuStepLevelHasVal = false;
        public int _XinWuStepLevel = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int XinWuStepLevel
        {
            get { return _XinWuStepLevel; }
            set
            {
                _XinWuStepLevel = value;
                XinWuStepLevelHasVal = true;
            }
        }
        public bool XinWuStepLevelSpecified { get { var x = XinWuStepLevel; return XinWuStepLevelHasVal; } }

    }

    /// <summary>
    /// Holds one long ActiveTime and three bool members. For the bools, the Specified properties
    /// are the only way to tell a sent false from an unset one.
    /// </summary>
    [global::MessageAttribute((ushort)1993)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDMarryGiftInfo
    {
        private bool ActiveTimeHasVal = false;
        public long _ActiveTime = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long ActiveTime
        {
            get { return _ActiveTime; }
            set
            {
                _ActiveTime = value;
                ActiveTimeHasVal = true;
            }
        }
        public bool ActiveTimeSpecified { get { var x = ActiveTime; return ActiveTimeHasVal; } }

        /// <summary>
        /// Flag for AwardDayStatus; it stays false until the setter runs, even if _AwardDayStatus
        /// is written directly.
        /// </summary>
        private bool AwardDayStatusHasVal = false;
        public bool _AwardDayStatus = default(bool);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public bool AwardDayStatus
        {
            get { return _AwardDayStatus; }
            set
            {
                _AwardDayStatus = value;
                AwardDayStatusHasVal = true;
            }
        }
        public bool AwardDayStatusSpecified { get { var x = AwardDayStatus; return AwardDayStatusHasVal; } }

        private bool ActiveStatusHasVal = false;
        public bool _ActiveStatus = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool ActiveStatus
        {
            get { return _ActiveStatus; }
            set
            {
                _ActiveStatus = value;
                ActiveStatusHasVal = true;
            }
        }
        public bool ActiveStatusSpecified { get { var x = ActiveStatus; return ActiveStatusHasVal; } }

        private bool FastAwardStatusHasVal = false;
        public bool _FastAwardStatus = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public bool FastAwardStatus
        {
            get { return _FastAwardStatus; }
            set
            {
                _FastAwardStatus = value;
                FastAwardStatusHasVal = true;
            }
        }
        public bool FastAwardStatusSpecified { get { var x = FastAwardStatus; return FastAwardStatusHasVal; } }

    }

    /// <summary>
    /// Entry stored in SMDJieYuanData's BagList and EquipList. Like SMDBenYuanItemUnit it puts Id
    /// and Guid at fields 1 and 2, but its only other member is IsNew.
    /// </summary>
    [global::MessageAttribute((ushort)1994)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDJieYuanItemUnit
    {
        private bool IdHasVal = false;
        public int _Id = default(int);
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
        public bool IdSpecified { get { var x = Id; return IdHasVal; } }

        private bool GuidHasVal = false;
        public long _Guid = default(long);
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
        public bool GuidSpecified { get { var x = Guid; return GuidHasVal; } }

        private bool IsNewHasVal = false;
        /// <summary>
        /// False by default; IsNewSpecified tells whether that false was assigned.
        /// </summary>
        public bool _IsNew = default(bool);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public bool IsNew
        {
            get { return _IsNew; }
            set
            {
                _IsNew = value;
                IsNewHasVal = true;
            }
        }
        public bool IsNewSpecified { get { var x = IsNew; return IsNewHasVal; } }

    }

    /// <summary>
    /// JieYuanPoint takes field 3 although it is declared first; the lists fill fields 1, 2, 4 and
    /// 5 around it.
    /// </summary>
    [global::MessageAttribute((ushort)1995)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDJieYuanData
    {
        private bool JieYuanPointHasVal = false;
        public int _JieYuanPoint = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int JieYuanPoint
        {
            get { return _JieYuanPoint; }
            set
            {
                _JieYuanPoint = value;
                JieYuanPointHasVal = true;
            }
        }
        public bool JieYuanPointSpecified { get { var x = JieYuanPoint; return JieYuanPointHasVal; } }

        /// <summary>
        /// BagList and EquipList share SMDJieYuanItemUnit, so as in SMDBenYuanData the field number
        /// decides which list a decoded entry joins.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDJieYuanItemUnit")]
        public List<SMDJieYuanItemUnit> BagList = new List<SMDJieYuanItemUnit>();
        
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDJieYuanItemUnit")]
        public List<SMDJieYuanItemUnit> EquipList = new List<SMDJieYuanItemUnit>();

        /// <summary>
        /// Two int lists at fields 4 and 5. The class enforces no relation between their lengths or
        /// to the unit lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.int")]
        public List<int> JieYuanStrengthenLevel = new List<int>();
      
        [global::ProtoBuf.ProtoMember(5, TypeName = "Shark.int")]
        public List<int> JieYuanStrengthenExp = new List<int>();

    }

    /// <summary>
    /// Tagged 1996. An Id and Level record with flags at fields 1 and 2.
    /// </summary>
    [global::MessageAttribute((ushort)1996)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDJieSoulStoneUnit
    {
        private bool IdHasVal = false;
        public int _Id = default(int);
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
        public bool IdSpecified { get { var x = Id; return IdHasVal; } }

        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

    }

    /// <summary>
    /// Tagged 1997. Holds Id, Level and Step at fields 1 to 3, each settable independently.
    /// </summary>
    [global::MessageAttribute((ushort)1997)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDShengLingUnit
    {
        private bool IdHasVal = false;
        public int _Id = default(int);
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
        public bool IdSpecified { get { var x = Id; return IdHasVal; } }

        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

        private bool StepHasVal = false;
        public int _Step = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Step
        {
            get { return _Step; }
            set
            {
                _Step = value;
                StepHasVal = true;
            }
        }
        public bool StepSpecified { get { var x = Step; return StepHasVal; } }

    }

    /// <summary>
    /// HighFreshenTime uses field 6 while GroupPointList, declared last, takes field 5, so the
    /// scalar numbers skip 5.
    /// </summary>
    [global::MessageAttribute((ushort)1998)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDGuildDuoMaoMaoData
    {
        /// <summary>
        /// High and low group counts are separate ints with separate flags.
        /// </summary>
        private bool HighGroupPointNumHasVal = false;
        public int _HighGroupPointNum = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int HighGroupPointNum
        {
            get { return _HighGroupPointNum; }
            set
            {
                _HighGroupPointNum = value;
                HighGroupPointNumHasVal = true;
            }
        }
        public bool HighGroupPointNumSpecified { get { var x = HighGroupPointNum; return HighGroupPointNumHasVal; } }

        private bool LowGroupPointNumHasVal = false;
        public int _LowGroupPointNum = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int LowGroupPointNum
        {
            get { return _LowGroupPointNum; }
            set
            {
                _LowGroupPointNum = value;
                LowGroupPointNumHasVal = true;
            }
        }
        public bool LowGroupPointNumSpecified { get { var x = LowGroupPointNum; return LowGroupPointNumHasVal; } }

        private bool PointHasVal = false;
        public int _Point = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int Point
        {
            get { return _Point; }
            set
            {
                _Point = value;
                PointHasVal = true;
            }
        }
        public bool PointSpecified { get { var x = Point; return PointHasVal; } }

        /// <summary>
        /// Both freshen times are long, while the point counts are int.
        /// </summary>
        private bool LowFreshenTimeHasVal = false;
        public long _LowFreshenTime = default(long);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public long LowFreshenTime
        {
            get { return _LowFreshenTime; }
            set
            {
                _LowFreshenTime = value;
                LowFreshenTimeHasVal = true;
            }
        }
        public bool LowFreshenTimeSpecified { get { var x = LowFreshenTime; return LowFreshenTimeHasVal; } }

        private bool HighFreshenTimeHasVal = false;
        public long _HighFreshenTime = default(long);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public long HighFreshenTime
        {
            get { return _HighFreshenTime; }
            set
            {
                _HighFreshenTime = value;
                HighFreshenTimeHasVal = true;
            }
        }
        public bool HighFreshenTimeSpecified { get { var x = HighFreshenTime; return HighFreshenTimeHasVal; } }

        /// <summary>
        /// Field 5, created empty; its entries are SMDDuoMaoMaoInfo records.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, TypeName = "Shark.SMDDuoMaoMaoInfo")]
        public List<SMDDuoMaoMaoInfo> GroupPointList = new List<SMDDuoMaoMaoInfo>();
       
    }

    /// <summary>
    /// Element of SMDGuildDuoMaoMaoData.GroupPointList, holding three int ids at fields 1 to 3.
    /// </summary>
    [global::MessageAttribute((ushort)1999)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDDuoMaoMaoInfo
    {
        private bool GroupPointIdHasVal = false;
        public int _GroupPointId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int GroupPointId
        {
            get { return _GroupPointId; }
            set
            {
                _GroupPointId = value;
                GroupPointIdHasVal = true;
            }
        }
        public bool GroupPointIdSpecified { get { var x = GroupPointId; return GroupPointIdHasVal; } }

        private bool GroupPointObjIdHasVal = false;
        public int _GroupPointObjId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int GroupPointObjId
        {
            get { return _GroupPointObjId; }
            set
            {
                _GroupPointObjId = value;
                GroupPointObjIdHasVal = true;
            }
        }
        public bool GroupPointObjIdSpecified { get { var x = GroupPointObjId; return GroupPointObjIdHasVal; } }

        /// <summary>
        /// IndexId's flag works the same as the two ids above; any of the three may be set alone.
        /// </summary>
        private bool IndexIdHasVal = false;
        public int _IndexId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int IndexId
        {
            get { return _IndexId; }
            set
            {
                _IndexId = value;
                IndexIdHasVal = true;
            }
        }
        public bool IndexIdSpecified { get { var x = IndexId; return IndexIdHasVal; } }

    }

    /// <summary>
    /// Tagged 2000. Holds an int Id, a long EndTime and an int State at fields 1 to 3.
    /// </summary>
    [global::MessageAttribute((ushort)2000)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDGlobalLevelSealData
    {
        private bool IdHasVal = false;
        public int _Id = default(int);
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
        public bool IdSpecified { get { var x = Id; return IdHasVal; } }

        private bool EndTimeHasVal = false;
        /// <summary>
        /// 64-bit backing field, 0 until EndTime is assigned.
        /// </summary>
        public long _EndTime = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long EndTime
        {
            get { return _EndTime; }
            set
            {
                _EndTime = value;
                EndTimeHasVal = true;
            }
        }
        public bool EndTimeSpecified { get { var x = EndTime; return EndTimeHasVal; } }

        private bool StateHasVal = false;
        public int _State = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int State
        {
            get { return _State; }
            set
            {
                _State = value;
                StateHasVal = true;
            }
        }
        public bool StateSpecified { get { var x = State; return StateHasVal; } }

    }

    /// <summary>
    /// Level is int while Exp and StoreExp are long, so the experience values hold up to
    /// 9223372036854775807 where Level stops at 2147483647.
    /// </summary>
    [global::MessageAttribute((ushort)2001)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDLevelSealData
    {
        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

        private bool ExpHasVal = false;
        public long _Exp = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Exp
        {
            get { return _Exp; }
            set
            {
                _Exp = value;
                ExpHasVal = true;
            }
        }
        public bool ExpSpecified { get { var x = Exp; return ExpHasVal; } }

        /// <summary>
        /// StoreExp is tracked apart from Exp; setting one never changes the other or its flag.
        /// </summary>
        private bool StoreExpHasVal = false;
        public long _StoreExp = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long StoreExp
        {
            get { return _StoreExp; }
            set
            {
                _StoreExp = value;
                StoreExpHasVal = true;
            }
        }
        public bool StoreExpSpecified { get { var x = StoreExp; return StoreExpHasVal; } }

    }

    /// <summary>
    /// XingHunUnitList sits at field 3 between Exp and SelectId. The class does not check SelectId
    /// against the list's contents.
    /// </summary>
    [global::MessageAttribute((ushort)2002)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDXingHunData
    {
        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set
            {
                _Level = value;
                LevelHasVal = true;
            }
        }
        public bool LevelSpecified { get { var x = Level; return LevelHasVal; } }

        private bool ExpHasVal = false;
        public int _Exp = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Exp
        {
            get { return _Exp; }
            set
            {
                _Exp = value;
                ExpHasVal = true;
            }
        }
        public bool ExpSpecified { get { var x = Exp; return ExpHasVal; } }

        /// <summary>
        /// Repeated int at field 3, created empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.int")]
        public List<int> XingHunUnitList = new List<int>();
        
        /// <summary>
        /// SelectId at field 4 keeps its own flag, so an unset selection reads as 0 with
        /// SelectIdSpecified false.
        /// </summary>
        private bool SelectIdHasVal = false;
        public int _SelectId = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int SelectId
        {
            get { return _SelectId; }
            set
            {
                _SelectId = value;
                SelectIdHasVal = true;
            }
        }
        public bool SelectIdSpecified { get { var x = SelectId; return SelectIdHasVal; } }

    }

    /// <summary>
    /// Holds SMDZhuanJingUnitData entries at field 1 and a ZhuanJingPoint counter at field 2.
    /// </summary>
    [global::MessageAttribute((ushort)2003)]
    [global::ProtoBuf.ProtoContract()]
    public class SMDZhuanJingData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDZhuanJingUnitData")]
        public List<SMDZhuanJingUnitData> UnitList = new List<SMDZhuanJingUnitData>();

        /// <summary>
        /// The counter follows the same flag pattern, and it is false until ZhuanJingPoint is
        /// assigned or decoded.
        /// </summary>
        private bool ZhuanJingPointHasVal = false;
        public int _ZhuanJingPoint = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ZhuanJingPoint
        {
            get { return _ZhuanJingPoint; }
            set
            {
                _ZhuanJingPoint = value;
                ZhuanJingPointHasVal = true;
            }
        }
        public bool ZhuanJingPointSpecified { get { var x = ZhuanJingPoint; return ZhuanJingPointHasVal; } }

    }

}
