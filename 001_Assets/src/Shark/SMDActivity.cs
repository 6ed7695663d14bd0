/*
 * Declares a set of protobuf-net message contracts, each marked with ProtoContract and a Message
 * number from 2160 to 2180, with no behaviour beyond holding values. Every scalar member uses the
 * same three parts: a public backing field, a property whose setter stores the value and raises a
 * private flag, and a read-only XxxSpecified property that reports that flag. Every repeated
 * member is a public list created empty at construction. The classes nest by type: suits inside
 * SMDMaiDianData, once-rebate entries inside SMDRebateUnit, eggs inside SMDZaDanData, record units
 * inside SMDZaDanRecordData, user and bonus entries inside SMDJuBaoFuDaiData, and prize items
 * inside the lottery data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark 
{
    /// <summary>
    /// Pairs two required scalars, Id and Level at tags 1 and 2, with a repeated Parts list at tag
    /// 3. This type is also the element type of SMDMaiDianData.Suits.
    /// </summary>
    [ProtoContract(), Message(2160)]
    public class SMDMaiDianSuit
    {
        /// <summary>
        /// Starts false and is raised only by the Id setter. Nothing in the class lowers it again,
        /// so once Id has been assigned, IdSpecified stays true for the life of the object.
        /// </summary>
        private bool IdHasVal = false;
        /// <summary>
        /// Public and writable, but a direct write skips the flag. For example, setting _Id = 5 on
        /// a new object leaves Id returning 5 while IdSpecified still reports false.
        /// </summary>
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            // Raises the flag on every assignment, including the default. Assigning Id = 0 makes
            // IdSpecified true, while a new object that was never assigned reports false, so the
            // flag separates "set to zero" from "never set".
            set { this._Id = value; IdHasVal = true;  }
        }
        /// <summary>
        /// Reads Id into _x and then discards it, so the result depends on the flag alone. Because
        /// int cannot be null, there is no null test here, unlike the string and object members
        /// further down.
        /// </summary>
        public bool IdSpecified { get { var _x = this.Id;  return IdHasVal; } }

        private bool LevelHasVal = false;
        public int _Level;
        [ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true;  }
        }
        public bool LevelSpecified { get { var _x = this.Level;  return LevelHasVal; } }

        /// <summary>
        /// Starts as an empty list rather than null, so callers can enumerate it or add to it with
        /// no null check. An object with no parts still holds an empty list.
        /// </summary>
        [ProtoMember(3, TypeName = "Shark.SMDMaiDianPart")]
        public List<SMDMaiDianPart> Parts = new List<SMDMaiDianPart>();
    }     

    /// <summary>
    /// Holds one required MaiDian value at tag 1, followed by two repeated members: a plain int
    /// list at tag 2 and nested suits at tag 3.
    /// </summary>
    [ProtoContract(), Message(2161)]
    public class SMDMaiDianData
    {
        private bool MaiDianHasVal = false;
        public int _MaiDian;
        [ProtoMember(1, IsRequired = true)]
        public int MaiDian
        {
            get { return this._MaiDian; }
            set { this._MaiDian = value; MaiDianHasVal = true;  }
        }
        public bool MaiDianSpecified { get { var _x = this.MaiDian;  return MaiDianHasVal; } }

        /// <summary>
        /// Holds bare ints. Nothing in this class ties an entry here to an element of Suits, so any
        /// match between the two lists is up to the code that fills them.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.int")]
        public List<int> ActiveSuit = new List<int>();

        /// <summary>
        /// Each element carries its own Id, Level and Parts, so this message nests two levels deep:
        /// data, then suit, then part.
        /// </summary>
        [ProtoMember(3, TypeName = "Shark.SMDMaiDianSuit")]
        public List<SMDMaiDianSuit> Suits = new List<SMDMaiDianSuit>();
    }     

    /// <summary>
    /// Carries five required scalars at tags 1 to 5: an int Id, two bools, and two long values. The
    /// class has no list members.
    /// </summary>
    [ProtoContract(), Message(2162)]
    public class SMDPrivilegeUnit
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true;  }
        }
        public bool IdSpecified { get { var _x = this.Id;  return IdHasVal; } }

        /// <summary>
        /// For a bool, the flag is the only way to tell an explicit false from an untouched field.
        /// Enabled = false leaves _Enabled unchanged but turns EnabledSpecified from false to true.
        /// </summary>
        private bool EnabledHasVal = false;
        public bool _Enabled;
        [ProtoMember(2, IsRequired = true)]
        public bool Enabled
        {
            get { return this._Enabled; }
            set { this._Enabled = value; EnabledHasVal = true;  }
        }
        public bool EnabledSpecified { get { var _x = this.Enabled;  return EnabledHasVal; } }

        /// <summary>
        /// Has its own flag, independent of EnabledHasVal. Setting Forever has no effect on
        /// EnabledSpecified, and setting Enabled has no effect on ForeverSpecified.
        /// </summary>
        private bool ForeverHasVal = false;
        public bool _Forever;
        [ProtoMember(3, IsRequired = true)]
        public bool Forever
        {
            get { return this._Forever; }
            set { this._Forever = value; ForeverHasVal = true;  }
        }
        public bool ForeverSpecified { get { var _x = this.Forever;  return ForeverHasVal; } }

        private bool ExpiryTimeHasVal = false;
        /// <summary>
        /// Stored as a long, like RenewalTime at tag 5. The class does not convert or check either
        /// value, so any range rule must come from the code that sets them.
        /// </summary>
        public long _ExpiryTime;
        [ProtoMember(4, IsRequired = true)]
        public long ExpiryTime
        {
            get { return this._ExpiryTime; }
            set { this._ExpiryTime = value; ExpiryTimeHasVal = true;  }
        }
        public bool ExpiryTimeSpecified { get { var _x = this.ExpiryTime;  return ExpiryTimeHasVal; } }

        private bool RenewalTimeHasVal = false;
        public long _RenewalTime;
        [ProtoMember(5, IsRequired = true)]
        public long RenewalTime
        {
            get { return this._RenewalTime; }
            set { this._RenewalTime = value; RenewalTimeHasVal = true;  }
        }
        public bool RenewalTimeSpecified { get { var _x = this.RenewalTime;  return RenewalTimeHasVal; } }
    }     

    /// <summary>
    /// Holds a minimal pair of required ints, Id at tag 1 and Days at tag 2, each with its own
    /// set-tracking flag.
    /// </summary>
    [ProtoContract(), Message(2163)]
    public class SMDDirectPurchaseDailyGift
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true;  }
        }
        public bool IdSpecified { get { var _x = this.Id;  return IdHasVal; } }

        private bool DaysHasVal = false;
        public int _Days;
        [ProtoMember(2, IsRequired = true)]
        public int Days
        {
            get { return this._Days; }
            set { this._Days = value; DaysHasVal = true;  }
        }
        public bool DaysSpecified { get { var _x = this.Days;  return DaysHasVal; } }
    }     

    /// <summary>
    /// Holds a RewardId and RewardCount pair at tags 1 and 2. It is used as the element type of
    /// SMDRebateUnit.OnceRewards.
    /// </summary>
    [ProtoContract(), Message(2164)]
    public class SMDOnceRebateData
    {
        private bool RewardIdHasVal = false;
        public int _RewardId;
        [ProtoMember(1, IsRequired = true)]
        public int RewardId
        {
            get { return this._RewardId; }
            set { this._RewardId = value; RewardIdHasVal = true;  }
        }
        public bool RewardIdSpecified { get { var _x = this.RewardId;  return RewardIdHasVal; } }

        private bool RewardCountHasVal = false;
        public int _RewardCount;
        [ProtoMember(2, IsRequired = true)]
        public int RewardCount
        {
            get { return this._RewardCount; }
            set { this._RewardCount = value; RewardCountHasVal = true;  }
        }
        public bool RewardCountSpecified { get { var _x = this.RewardCount;  return RewardCountHasVal; } }
    }     

    /// <summary>
    /// Combines two required scalars, Id and Yuanbao, with two repeated members: plain ints at tag
    /// 3 and SMDOnceRebateData pairs at tag 4.
    /// </summary>
    [ProtoContract(), Message(2165)]
    public class SMDRebateUnit
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true;  }
        }
        public bool IdSpecified { get { var _x = this.Id;  return IdHasVal; } }

        private bool YuanbaoHasVal = false;
        public int _Yuanbao;
        [ProtoMember(2, IsRequired = true)]
        public int Yuanbao
        {
            get { return this._Yuanbao; }
            set { this._Yuanbao = value; YuanbaoHasVal = true;  }
        }
        public bool YuanbaoSpecified { get { var _x = this.Yuanbao;  return YuanbaoHasVal; } }

        /// <summary>
        /// A flat list of ints, kept separate from OnceRewards. Entries in the two lists stay apart
        /// because each list has its own tag.
        /// </summary>
        [ProtoMember(3, TypeName = "Shark.int")]
        public List<int> Rewards = new List<int>();

        /// <summary>
        /// Starts empty. Each element carries its own RewardId and RewardCount flags, so a partly
        /// filled entry can be detected element by element.
        /// </summary>
        [ProtoMember(4, TypeName = "Shark.SMDOnceRebateData")]
        public List<SMDOnceRebateData> OnceRewards = new List<SMDOnceRebateData>();
    }     

    /// <summary>
    /// Holds a single object-valued member, Trigger, next to a list of ints at tag 2. It is the one
    /// class here whose required scalar is a reference type other than string.
    /// </summary>
    [ProtoContract(), Message(2166)]
    public class SMDRebateActivityData
    {
        private bool TriggerHasVal = false;
        /// <summary>
        /// Defaults to null, unlike the int and long backing fields, which default to zero.
        /// </summary>
        public SMDActivityTrigger _Trigger;
        [ProtoMember(1, IsRequired = true)]
        public SMDActivityTrigger Trigger
        {
            get { return this._Trigger; }
            set { this._Trigger = value; TriggerHasVal = true;  }
        }
        /// <summary>
        /// Needs two conditions to report true: a non-null value and a raised flag. Assigning
        /// Trigger = null raises TriggerHasVal, yet TriggerSpecified still returns false because _x
        /// is null.
        /// </summary>
        public bool TriggerSpecified { get { var _x = this.Trigger;  return (_x != null && TriggerHasVal); } }

        [ProtoMember(2, TypeName = "Shark.int")]
        public List<int> RewardList = new List<int>();
    }     

    /// <summary>
    /// Holds an Id and a YuanBao amount at tags 1 and 2, with a plain int list at tag 3.
    /// </summary>
    [ProtoContract(), Message(2167)]
    public class SMDRechargeActivityData
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true;  }
        }
        public bool IdSpecified { get { var _x = this.Id;  return IdHasVal; } }

        private bool YuanBaoHasVal = false;
        public int _YuanBao;
        [ProtoMember(2, IsRequired = true)]
        public int YuanBao
        {
            get { return this._YuanBao; }
            set { this._YuanBao = value; YuanBaoHasVal = true;  }
        }
        public bool YuanBaoSpecified { get { var _x = this.YuanBao;  return YuanBaoHasVal; } }

        [ProtoMember(3, TypeName = "Shark.int")]
        public List<int> Rewards = new List<int>();
    }     

    /// <summary>
    /// Holds one required ActivityId at tag 1 and a repeated list of SMDRankUnit at tag 2.
    /// </summary>
    [ProtoContract(), Message(2168)]
    public class SMDRankActivityData
    {
        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return this._ActivityId; }
            set { this._ActivityId = value; ActivityIdHasVal = true;  }
        }
        public bool ActivityIdSpecified { get { var _x = this.ActivityId;  return ActivityIdHasVal; } }

        [ProtoMember(2, TypeName = "Shark.SMDRankUnit")]
        public List<SMDRankUnit> RankList = new List<SMDRankUnit>();
    }     

    /// <summary>
    /// Describes one entry using five required ints at tags 1 to 5. It is the element type of
    /// SMDZaDanData.EggList.
    /// </summary>
    [ProtoContract(), Message(2169)]
    public class SMDEggUnit
    {
        private bool IndexHasVal = false;
        public int _Index;
        [ProtoMember(1, IsRequired = true)]
        public int Index
        {
            get { return this._Index; }
            set { this._Index = value; IndexHasVal = true;  }
        }
        public bool IndexSpecified { get { var _x = this.Index;  return IndexHasVal; } }

        private bool QualityHasVal = false;
        public int _Quality;
        [ProtoMember(2, IsRequired = true)]
        public int Quality
        {
            get { return this._Quality; }
            set { this._Quality = value; QualityHasVal = true;  }
        }
        public bool QualitySpecified { get { var _x = this.Quality;  return QualityHasVal; } }

        /// <summary>
        /// State is a plain int with no range check. Any value the setter receives is stored, and
        /// the flag is raised.
        /// </summary>
        private bool StateHasVal = false;
        public int _State;
        [ProtoMember(3, IsRequired = true)]
        public int State
        {
            get { return this._State; }
            set { this._State = value; StateHasVal = true;  }
        }
        public bool StateSpecified { get { var _x = this.State;  return StateHasVal; } }

        private bool ItemIdHasVal = false;
        public int _ItemId;
        [ProtoMember(4, IsRequired = true)]
        public int ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; ItemIdHasVal = true;  }
        }
        public bool ItemIdSpecified { get { var _x = this.ItemId;  return ItemIdHasVal; } }

        private bool ItemNumHasVal = false;
        public int _ItemNum;
        [ProtoMember(5, IsRequired = true)]
        public int ItemNum
        {
            get { return this._ItemNum; }
            set { this._ItemNum = value; ItemNumHasVal = true;  }
        }
        public bool ItemNumSpecified { get { var _x = this.ItemNum;  return ItemNumHasVal; } }
    }     

    /// <summary>
    /// Mixes scalars and lists across tags 1 to 7. EggList sits at tag 2, between ActivityId and
    /// the counters, and a plain Rewards list sits at tag 7.
    /// </summary>
    [ProtoContract(), Message(2170)]
    public class SMDZaDanData
    {
        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return this._ActivityId; }
            set { this._ActivityId = value; ActivityIdHasVal = true;  }
        }
        public bool ActivityIdSpecified { get { var _x = this.ActivityId;  return ActivityIdHasVal; } }

        /// <summary>
        /// Each egg keeps its own Index field. The list position and the stored Index are separate
        /// values, and this class does not make them agree.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.SMDEggUnit")]
        public List<SMDEggUnit> EggList = new List<SMDEggUnit>();

        private bool DrawTimesHasVal = false;
        public int _DrawTimes;
        [ProtoMember(3, IsRequired = true)]
        public int DrawTimes
        {
            get { return this._DrawTimes; }
            set { this._DrawTimes = value; DrawTimesHasVal = true;  }
        }
        public bool DrawTimesSpecified { get { var _x = this.DrawTimes;  return DrawTimesHasVal; } }

        private bool FreeResetTimesHasVal = false;
        public int _FreeResetTimes;
        [ProtoMember(4, IsRequired = true)]
        public int FreeResetTimes
        {
            get { return this._FreeResetTimes; }
            set { this._FreeResetTimes = value; FreeResetTimesHasVal = true;  }
        }
        public bool FreeResetTimesSpecified { get { var _x = this.FreeResetTimes;  return FreeResetTimesHasVal; } }

        private bool TodayFreeResetHasVal = false;
        public int _TodayFreeReset;
        [ProtoMember(5, IsRequired = true)]
        public int TodayFreeReset
        {
            get { return this._TodayFreeReset; }
            set { this._TodayFreeReset = value; TodayFreeResetHasVal = true;  }
        }
        public bool TodayFreeResetSpecified { get { var _x = this.TodayFreeReset;  return TodayFreeResetHasVal; } }

        /// <summary>
        /// Is a long, while the other counters in this class are ints. It follows the same flag
        /// rule: assigning 0 still raises the flag.
        /// </summary>
        private bool LastFreeResetHasVal = false;
        public long _LastFreeReset;
        [ProtoMember(6, IsRequired = true)]
        public long LastFreeReset
        {
            get { return this._LastFreeReset; }
            set { this._LastFreeReset = value; LastFreeResetHasVal = true;  }
        }
        public bool LastFreeResetSpecified { get { var _x = this.LastFreeReset;  return LastFreeResetHasVal; } }
        
        [ProtoMember(7, TypeName = "Shark.int")]
        public List<int> Rewards = new List<int>();
    }     

    /// <summary>
    /// Is the only class here that mixes required and optional scalars. Type, UserGuid and UserName
    /// at tags 1 to 3 are required, while ItemId and DrawTimes at tags 4 and 5 are not.
    /// </summary>
    [ProtoContract(), Message(2171)]
    public class SMDZaDanRecordUnit
    {
        private bool TypeHasVal = false;
        public int _Type;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return this._Type; }
            set { this._Type = value; TypeHasVal = true;  }
        }
        public bool TypeSpecified { get { var _x = this.Type;  return TypeHasVal; } }

        private bool UserGuidHasVal = false;
        public long _UserGuid;
        [ProtoMember(2, IsRequired = true)]
        public long UserGuid
        {
            get { return this._UserGuid; }
            set { this._UserGuid = value; UserGuidHasVal = true;  }
        }
        public bool UserGuidSpecified { get { var _x = this.UserGuid;  return UserGuidHasVal; } }

        private bool UserNameHasVal = false;
        public string _UserName;
        [ProtoMember(3, IsRequired = true)]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; UserNameHasVal = true;  }
        }
        /// <summary>
        /// Reports true only when UserName is both assigned and non-null. Assigning null raises the
        /// flag but still yields false, the same rule as Trigger above.
        /// </summary>
        public bool UserNameSpecified { get { var _x = this.UserName;  return (_x != null && UserNameHasVal); } }

        private bool ItemIdHasVal = false;
        public int _ItemId;
        /// <summary>
        /// Marked IsRequired = false, unlike the three members above it. The getter and setter work
        /// the same way, and ItemIdSpecified still reflects only whether the setter ran.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        public int ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; ItemIdHasVal = true;  }
        }
        public bool ItemIdSpecified { get { var _x = this.ItemId;  return ItemIdHasVal; } }

        private bool DrawTimesHasVal = false;
        public int _DrawTimes;
        [ProtoMember(5, IsRequired = false)]
        public int DrawTimes
        {
            get { return this._DrawTimes; }
            set { this._DrawTimes = value; DrawTimesHasVal = true;  }
        }
        public bool DrawTimesSpecified { get { var _x = this.DrawTimes;  return DrawTimesHasVal; } }

        /// <summary>
        /// A list of ints at tag 6, separate from the single ItemId at tag 4. A record can carry
        /// both one ItemId and a list of item ints.
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.int")]
        public List<int> ItemList = new List<int>();
    }     

    /// <summary>
    /// Wraps an ActivityId and a list of SMDZaDanRecordUnit entries. Each entry brings its own mix
    /// of required and optional fields.
    /// </summary>
    [ProtoContract(), Message(2172)]
    public class SMDZaDanRecordData
    {
        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return this._ActivityId; }
            set { this._ActivityId = value; ActivityIdHasVal = true;  }
        }
        public bool ActivityIdSpecified { get { var _x = this.ActivityId;  return ActivityIdHasVal; } }

        [ProtoMember(2, TypeName = "Shark.SMDZaDanRecordUnit")]
        public List<SMDZaDanRecordUnit> RecordList = new List<SMDZaDanRecordUnit>();
    }     

    /// <summary>
    /// Holds the same two-field Id and Level shape as SMDMaiDianSuit, but with no list member.
    /// </summary>
    [ProtoContract(), Message(2173)]
    public class SMDGoldenBadgeData
    {
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; IdHasVal = true;  }
        }
        public bool IdSpecified { get { var _x = this.Id;  return IdHasVal; } }

        private bool LevelHasVal = false;
        public int _Level;
        [ProtoMember(2, IsRequired = true)]
        public int Level
        {
            get { return this._Level; }
            set { this._Level = value; LevelHasVal = true;  }
        }
        public bool LevelSpecified { get { var _x = this.Level;  return LevelHasVal; } }
    }     

    /// <summary>
    /// Spans tags 1 to 8 and mixes scalars with two int lists at tags 2 and 7. UserName comes last,
    /// at tag 8, and uses the null-aware Specified rule.
    /// </summary>
    [ProtoContract(), Message(2174)]
    public class SMDJuBaoFuDaiUnit
    {
        private bool UserGuidHasVal = false;
        public long _UserGuid;
        [ProtoMember(1, IsRequired = true)]
        public long UserGuid
        {
            get { return this._UserGuid; }
            set { this._UserGuid = value; UserGuidHasVal = true;  }
        }
        public bool UserGuidSpecified { get { var _x = this.UserGuid;  return UserGuidHasVal; } }

        /// <summary>
        /// Sits at tag 2, between UserGuid and YuanBao. The position in the source matches the tag
        /// order here, but only the tag number identifies the member on the wire.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.int")]
        public List<int> RechargeList = new List<int>();

        private bool YuanBaoHasVal = false;
        public int _YuanBao;
        [ProtoMember(3, IsRequired = true)]
        public int YuanBao
        {
            get { return this._YuanBao; }
            set { this._YuanBao = value; YuanBaoHasVal = true;  }
        }
        public bool YuanBaoSpecified { get { var _x = this.YuanBao;  return YuanBaoHasVal; } }

        private bool BonusHasVal = false;
        public int _Bonus;
        [ProtoMember(4, IsRequired = true)]
        public int Bonus
        {
            get { return this._Bonus; }
            set { this._Bonus = value; BonusHasVal = true;  }
        }
        public bool BonusSpecified { get { var _x = this.Bonus;  return BonusHasVal; } }

        private bool RankHasVal = false;
        public int _Rank;
        [ProtoMember(5, IsRequired = true)]
        public int Rank
        {
            get { return this._Rank; }
            set { this._Rank = value; RankHasVal = true;  }
        }
        public bool RankSpecified { get { var _x = this.Rank;  return RankHasVal; } }

        private bool PrizeHasVal = false;
        public int _Prize;
        [ProtoMember(6, IsRequired = true)]
        public int Prize
        {
            get { return this._Prize; }
            set { this._Prize = value; PrizeHasVal = true;  }
        }
        public bool PrizeSpecified { get { var _x = this.Prize;  return PrizeHasVal; } }
        
        [ProtoMember(7, TypeName = "Shark.int")]
        public List<int> RewardList = new List<int>();

        private bool UserNameHasVal = false;
        public string _UserName;
        [ProtoMember(8, IsRequired = true)]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; UserNameHasVal = true;  }
        }
        public bool UserNameSpecified { get { var _x = this.UserName;  return (_x != null && UserNameHasVal); } }
    }     

    /// <summary>
    /// Holds a minimal required pair, UserName at tag 1 and Bonus at tag 2. It is the element type
    /// of SMDJuBaoFuDaiData.BonusList.
    /// </summary>
    [ProtoContract(), Message(2175)]
    public class SMDJuBaoFuDaiBonus
    {
        private bool UserNameHasVal = false;
        public string _UserName;
        [ProtoMember(1, IsRequired = true)]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; UserNameHasVal = true;  }
        }
        public bool UserNameSpecified { get { var _x = this.UserName;  return (_x != null && UserNameHasVal); } }


        private bool BonusHasVal = false;
        public int _Bonus;
        [ProtoMember(2, IsRequired = true)]
        public int Bonus
        {
            get { return this._Bonus; }
            set { this._Bonus = value; BonusHasVal = true;  }
        }
        public bool BonusSpecified { get { var _x = this.Bonus;  return BonusHasVal; } }
    }     

    /// <summary>
    /// Declares UserList at tag 3 ahead of YuanBaoPool at tag 2. protobuf-net identifies members by
    /// tag number, so the order of declaration in source does not change the encoding.
    /// </summary>
    [ProtoContract(), Message(2176)]
    public class SMDJuBaoFuDaiData
    {
        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return this._ActivityId; }
            set { this._ActivityId = value; ActivityIdHasVal = true;  }
        }
        public bool ActivityIdSpecified { get { var _x = this.ActivityId;  return ActivityIdHasVal; } }

        [ProtoMember(3, TypeName = "Shark.SMDJuBaoFuDaiUnit")]
        public List<SMDJuBaoFuDaiUnit> UserList = new List<SMDJuBaoFuDaiUnit>();

        private bool YuanBaoPoolHasVal = false;
        public int _YuanBaoPool;
        [ProtoMember(2, IsRequired = true)]
        public int YuanBaoPool
        {
            get { return this._YuanBaoPool; }
            set { this._YuanBaoPool = value; YuanBaoPoolHasVal = true;  }
        }
        public bool YuanBaoPoolSpecified { get { var _x = this.YuanBaoPool;  return YuanBaoPoolHasVal; } }

        /// <summary>
        /// A required bool. As with the other bool members, Draw = false still raises the flag, so
        /// DrawSpecified separates an explicit false from a field that was never set.
        /// </summary>
        private bool DrawHasVal = false;
        public bool _Draw;
        [ProtoMember(4, IsRequired = true)]
        public bool Draw
        {
            get { return this._Draw; }
            set { this._Draw = value; DrawHasVal = true;  }
        }
        public bool DrawSpecified { get { var _x = this.Draw;  return DrawHasVal; } }

        /// <summary>
        /// Starts empty. Each element carries a UserName and a Bonus, with the null-aware check on
        /// UserName.
        /// </summary>
        [ProtoMember(5, TypeName = "Shark.SMDJuBaoFuDaiBonus")]
        public List<SMDJuBaoFuDaiBonus> BonusList = new List<SMDJuBaoFuDaiBonus>();
    }     

    /// <summary>
    /// Declares PrizePool at tag 4 before Recharge and DrawTimes at tags 2 and 3, then RewardList
    /// at tag 5 and Bag at tag 6. Each tag is used once.
    /// </summary>
    [ProtoContract(), Message(2177)]
    public class SMDJuBaoFuDaiLotteryData
    {
        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(1, IsRequired = true)]
        public int ActivityId
        {
            get { return this._ActivityId; }
            set { this._ActivityId = value; ActivityIdHasVal = true;  }
        }
        public bool ActivityIdSpecified { get { var _x = this.ActivityId;  return ActivityIdHasVal; } }

        /// <summary>
        /// A repeated int list, kept separate from both RewardList and Bag. Its entries are plain
        /// ints, not SMDLotteryPrizeItem objects.
        /// </summary>
        [ProtoMember(4, TypeName = "Shark.int")]
        public List<int> PrizePool = new List<int>();

        private bool RechargeHasVal = false;
        public int _Recharge;
        [ProtoMember(2, IsRequired = true)]
        public int Recharge
        {
            get { return this._Recharge; }
            set { this._Recharge = value; RechargeHasVal = true;  }
        }
        public bool RechargeSpecified { get { var _x = this.Recharge;  return RechargeHasVal; } }

        private bool DrawTimesHasVal = false;
        public int _DrawTimes;
        [ProtoMember(3, IsRequired = true)]
        public int DrawTimes
        {
            get { return this._DrawTimes; }
            set { this._DrawTimes = value; DrawTimesHasVal = true;  }
        }
        public bool DrawTimesSpecified { get { var _x = this.DrawTimes;  return DrawTimesHasVal; } }

        [ProtoMember(5, TypeName = "Shark.int")]
        public List<int> RewardList = new List<int>();

        /// <summary>
        /// Holds structured prize entries, each with ItemId, ItemNum and Bind. This is unlike the
        /// other lists in the class, which are bare ints.
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.SMDLotteryPrizeItem")]
        public List<SMDLotteryPrizeItem> Bag = new List<SMDLotteryPrizeItem>();
    }     

    /// <summary>
    /// Pairs a UserGuid and an ItemId with a UserName. Only UserName uses the null-aware Specified
    /// rule, because it is the only reference-typed member.
    /// </summary>
    [ProtoContract(), Message(2178)]
    public class SMDJuBaoFuDaiLotteryRecord
    {
        private bool UserGuidHasVal = false;
        public long _UserGuid;
        [ProtoMember(1, IsRequired = true)]
        public long UserGuid
        {
            get { return this._UserGuid; }
            set { this._UserGuid = value; UserGuidHasVal = true;  }
        }
        public bool UserGuidSpecified { get { var _x = this.UserGuid;  return UserGuidHasVal; } }

        private bool ItemIdHasVal = false;
        public int _ItemId;
        [ProtoMember(2, IsRequired = true)]
        public int ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; ItemIdHasVal = true;  }
        }
        public bool ItemIdSpecified { get { var _x = this.ItemId;  return ItemIdHasVal; } }

        private bool UserNameHasVal = false;
        public string _UserName;
        [ProtoMember(3, IsRequired = true)]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; UserNameHasVal = true;  }
        }
        public bool UserNameSpecified { get { var _x = this.UserName;  return (_x != null && UserNameHasVal); } }
    }     

    /// <summary>
    /// Describes one prize as a required item id, count and bool at tags 1 to 3. It is the element
    /// type of SMDJuBaoFuDaiLotteryData.Bag.
    /// </summary>
    [ProtoContract(), Message(2179)]
    public class SMDLotteryPrizeItem
    {
        private bool ItemIdHasVal = false;
        public int _ItemId;
        [ProtoMember(1, IsRequired = true)]
        public int ItemId
        {
            get { return this._ItemId; }
            set { this._ItemId = value; ItemIdHasVal = true;  }
        }
        public bool ItemIdSpecified { get { var _x = this.ItemId;  return ItemIdHasVal; } }

        private bool ItemNumHasVal = false;
        public int _ItemNum;
        [ProtoMember(2, IsRequired = true)]
        public int ItemNum
        {
            get { return this._ItemNum; }
            set { this._ItemNum = value; ItemNumHasVal = true;  }
        }
        public bool ItemNumSpecified { get { var _x = this.ItemNum;  return ItemNumHasVal; } }

        /// <summary>
        /// The Bind flag follows the bool rule. Assigning Bind = false raises BindSpecified, which
        /// a new item reports as false.
        /// </summary>
        private bool BindHasVal = false;
        public bool _Bind;
        [ProtoMember(3, IsRequired = true)]
        public bool Bind
        {
            get { return this._Bind; }
            set { this._Bind = value; BindHasVal = true;  }
        }
        public bool BindSpecified { get { var _x = this.Bind;  return BindHasVal; } }
    }     

    /// <summary>
    /// Has no required members: BloodLongHunId is optional, and everything else is a list. An empty
    /// object therefore holds five empty lists and a BloodLongHunId of 0 that reports as
    /// unspecified.
    /// </summary>
    [ProtoContract(), Message(2180)]
    public class SMDFanLiFuData
    {
        private bool BloodLongHunIdHasVal = false;
        public int _BloodLongHunId;
        /// <summary>
        /// Carries tag 2 even though it is declared first. Suits at tag 1 and RongYaoSuits at tag 3
        /// sit on either side of it by tag number.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public int BloodLongHunId
        {
            get { return this._BloodLongHunId; }
            set { this._BloodLongHunId = value; BloodLongHunIdHasVal = true;  }
        }
        public bool BloodLongHunIdSpecified { get { var _x = this.BloodLongHunId;  return BloodLongHunIdHasVal; } }

        [ProtoMember(1, TypeName = "Shark.SMDWuShuangSuit")]
        public List<SMDWuShuangSuit> Suits = new List<SMDWuShuangSuit>();

        /// <summary>
        /// Shares its element type with Suits but uses its own tag. Suits and RongYaoSuits stay in
        /// separate lists and never mix.
        /// </summary>
        [ProtoMember(3, TypeName = "Shark.SMDWuShuangSuit")]
        public List<SMDWuShuangSuit> RongYaoSuits = new List<SMDWuShuangSuit>();

        [ProtoMember(4, TypeName = "Shark.int")]
        public List<int> BaiWanJiJieItems = new List<int>();

        [ProtoMember(5, TypeName = "Shark.int")]
        public List<int> TaoZhuangRecordItems = new List<int>();

        /// <summary>
        /// Kept apart from BaiWanJiJieItems by its own tag, 6 rather than 4, so each list holds
        /// only the entries meant for it.
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.int")]
        public List<int> BaiWanJiJieItems2 = new List<int>();
    }     

}
