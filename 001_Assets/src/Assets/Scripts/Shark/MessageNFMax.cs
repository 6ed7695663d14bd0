/*
 * Declares protobuf-net contracts for request and reply messages, each class tagged with a
 * MessageAttribute number; the numbers run from 1280 to 1320 with no repeats. Every scalar member
 * uses one pattern: a public backing field, a property carrying the ProtoMember tag, a private
 * flag raised by that property's setter, and a read-only Specified property reporting the flag,
 * which protobuf-net checks before writing the member. Members of class type count as specified
 * only when the flag is raised and the value is non-null. Repeated members are plain lists created
 * empty, so code never meets a null list. GuildTotalPointData is a message in its own right and
 * also the element type of the ranking list in GC_GuideCollectionRanking.
 */
using System;
using global::ProtoBuf;
using global::System.Collections.Generic;

namespace Shark
{
    /// <summary>
    /// Both members are optional ints. A freshly built instance reports both Specified properties
    /// as false, so if neither CultureId nor CultureIndex is assigned, the message serializes to an
    /// empty body.
    /// </summary>
    [global::MessageAttribute(1280)]
    [ProtoContract(Name = @"CG_DestinyCulture")]
    public class CG_DestinyCulture
    {
        /// <summary>
        /// Starts false and nothing ever resets it. Once any value is assigned through the
        /// property, including 0, the member stays marked for the life of the object.
        /// </summary>
        private bool CultureIdHasVal;
        /// <summary>
        /// Public, so code can read it directly. Assigning it directly bypasses the setter, though:
        /// after _CultureId = 5, CultureIdSpecified is still false, so protobuf-net does not write
        /// the 5.
        /// </summary>
        public int _CultureId;
        /// <summary>
        /// TwosComplement writes a plain varint. An id up to 127 fits in one byte, but a negative
        /// value is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoMember(1, IsRequired = false, Name = @"CultureId", DataFormat = DataFormat.TwosComplement)]
        public int CultureId
        {
            get { return this._CultureId; }
            set
            {
                _CultureId = value;
                this.CultureIdHasVal = true;
            }
        }

        /// <summary>
        /// There is no setter, so the flag can only go from false to true, and only through
        /// CultureId. Deserialization also assigns through the tagged property, so a member that
        /// arrives on the wire raises its flag as well.
        /// </summary>
        public bool CultureIdSpecified
        {
            get { return this.CultureIdHasVal; }
        }

        /// <summary>
        /// Kept separate from CultureIdHasVal, so each member is written or skipped on its own.
        /// </summary>
        private bool CultureIndexHasVal;
        public int _CultureIndex;
        /// <summary>
        /// CultureIndex = 0 still raises the flag, so an explicit 0 is written and the peer can
        /// tell it apart from an index that was never set.
        /// </summary>
        [global::ProtoMember(2, IsRequired = false, Name = @"CultureIndex", DataFormat = DataFormat.TwosComplement)]
        public int CultureIndex
        {
            get { return this._CultureIndex; }
            set
            {
                _CultureIndex = value;
                this.CultureIndexHasVal = true;
            }
        }

        public bool CultureIndexSpecified
        {
            get { return this.CultureIndexHasVal; }
        }
    }

    /// <summary>
    /// 刷新运势
    /// </summary>
    [global::MessageAttribute(1281)]
    [ProtoContract(Name = @"GC_DestinyCulture")]
    public class GC_DestinyCulture
    {
        /// <summary>
        /// The reply reuses tag 1 for CultureId, as the request does, and adds a repeated member at
        /// tag 2. Only the message number and the class tell request and reply apart.
        /// </summary>
        private bool CultureIdHasVal;
        public int _CultureId;
        [global::ProtoMember(1, IsRequired = false, Name = @"CultureId", DataFormat = DataFormat.TwosComplement)]
        public int CultureId
        {
            get { return this._CultureId; }
            set
            {
                _CultureId = value;
                this.CultureIdHasVal = true;
            }
        }

        public bool CultureIdSpecified
        {
            get { return this.CultureIdHasVal; }
        }

        /// <summary>
        /// Starts as an empty list and has no Specified flag. protobuf-net writes nothing for an
        /// empty repeated member, so on both ends an empty list is the only sign that no entries
        /// were sent.
        /// </summary>
        [global::ProtoMember(2, Name = @"DestinyCultureList", TypeName = "Shark.int")]
        public List<global::System.Int32> DestinyCultureList = new List<global::System.Int32>();
    }

    /// <summary>
    /// 返回太古遗物界面的所有数据
    /// </summary>
    [global::MessageAttribute(1282)]
    [ProtoContract(Name = @"GC_RefTaiGuRelicData")]
    public class GC_RefTaiGuRelicData
    {
        /// <summary>
        /// RefStatus is declared before the list but carries tag 2, while the list carries tag 1.
        /// Tag numbers, not declaration order, identify members in the binary encoding. Reordering
        /// these declarations changes nothing on the wire, but changing a tag number breaks
        /// agreement with the peer.
        /// </summary>
        private bool RefStatusHasVal;
        public int _RefStatus;
        [global::ProtoMember(2, IsRequired = false, Name = @"RefStatus", DataFormat = DataFormat.TwosComplement)]
        public int RefStatus
        {
            get { return this._RefStatus; }
            set
            {
                _RefStatus = value;
                this.RefStatusHasVal = true;
            }
        }

        public bool RefStatusSpecified
        {
            get { return this.RefStatusHasVal; }
        }

        /// <summary>
        /// Each element is encoded as a nested RelicShopData message. The list object itself is
        /// never null because it is created here and has no flag.
        /// </summary>
        [global::ProtoMember(1, Name = @"RelicShopDataList", TypeName = "Shark.RelicShopData")]
        public List<RelicShopData> RelicShopDataList = new List<RelicShopData>();
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    [global::MessageAttribute(1283)]
    [ProtoContract(Name = @"CG_BuyTaiGuRelic")]
    public class CG_BuyTaiGuRelic
    {
        /// <summary>
        /// If TabId is never assigned, it is left out of the body rather than sent as 0.
        /// </summary>
        private bool TabIdHasVal;
        public int _TabId;
        [global::ProtoMember(1, IsRequired = false, Name = @"TabId", DataFormat = DataFormat.TwosComplement)]
        public int TabId
        {
            get { return this._TabId; }
            set
            {
                _TabId = value;
                this.TabIdHasVal = true;
            }
        }

        public bool TabIdSpecified
        {
            get { return this.TabIdHasVal; }
        }
    }

    /// <summary>
    /// 购买商品返回
    /// </summary>
    [global::MessageAttribute(1284)]
    [ProtoContract(Name = @"GC_BuyTaiGuRelic")]
    public class GC_BuyTaiGuRelic
    {
        /// <summary>
        /// Status is an optional int handled like the others. ShopData below is a nested message
        /// whose Specified rule also checks for null.
        /// </summary>
        private bool StatusHasVal;
        public int _Status;
        [global::ProtoMember(1, IsRequired = false, Name = @"Status", DataFormat = DataFormat.TwosComplement)]
        public int Status
        {
            get { return this._Status; }
            set
            {
                _Status = value;
                this.StatusHasVal = true;
            }
        }

        public bool StatusSpecified
        {
            get { return this.StatusHasVal; }
        }

        /// <summary>
        /// Its value starts as null, so a new reply carries no shop data until ShopData is
        /// assigned.
        /// </summary>
        private bool ShopDataHasVal;
        public RelicShopData _ShopData = null;
        [global::ProtoMember(2, IsRequired = false, Name = @"ShopData", DataFormat = DataFormat.Default)]
        public RelicShopData ShopData
        {
            get { return this._ShopData; }
            set
            {
                _ShopData = value;
                this.ShopDataHasVal = true;
            }
        }

        public bool ShopDataSpecified
        {
            // Both conditions are needed. After ShopData = data and then ShopData = null, the flag
            // stays true, but the null check makes ShopDataSpecified false, so no null member is
            // written.
            get { return (this.ShopData != null) && this.ShopDataHasVal; }
        }
    }

    /// <summary>
    /// 上线打开功能
    /// </summary>
    [global::MessageAttribute(1285)]
    [ProtoContract(Name = @"CG_OpenUiTaiGuRelic")]
    public class CG_OpenUiTaiGuRelic
    {
    }

    /// <summary>
    /// 刷新商店
    /// </summary>
    [global::MessageAttribute(1286)]
    [ProtoContract(Name = @"CG_TaiGuRelicRef")]
    public class CG_TaiGuRelicRef
    {
    }

    /// <summary>
    /// The single member is marked IsRequired in the contract, unlike the optional members above.
    /// MFIdSpecified stays false until MFId is assigned, so assign it before the message is
    /// serialized.
    /// </summary>
    [global::MessageAttribute(1287)]
    [ProtoContract(Name = @"CG_CancelNewIcon_Ask")]
    public class CG_CancelNewIcon_Ask
    {
        private bool MFIdHasVal;
        public int _MFId;
        /// <summary>
        /// The Name string only labels the member in the contract. The binary encoding carries just
        /// tag 1, so renaming the property or the Name does not change the bytes.
        /// </summary>
        [global::ProtoMember(1, IsRequired = true, Name = @"MFId", DataFormat = DataFormat.TwosComplement)]
        public int MFId
        {
            get { return this._MFId; }
            set
            {
                _MFId = value;
                this.MFIdHasVal = true;
            }
        }

        public bool MFIdSpecified
        {
            get { return this.MFIdHasVal; }
        }
    }

    /// <summary>
    /// Declares no members, so its serialized body is empty and it carries no data of its own.
    /// </summary>
    [global::MessageAttribute(1288)]
    [ProtoContract(Name = @"GC_CancelNewIcon_Ret")]
    public class GC_CancelNewIcon_Ret
    {
    }

    /// <summary>
    /// Like CG_CancelNewIcon_Ask, it carries one required int at tag 1. The layouts match, but they
    /// are different classes with their own message numbers.
    /// </summary>
    [global::MessageAttribute(1289)]
    [ProtoContract(Name = @"GC_ShowNewIcon")]
    public class GC_ShowNewIcon
    {
        private bool FunctionBaseIdHasVal;
        public int _FunctionBaseId;
        /// <summary>
        /// A negative FunctionBaseId would take ten bytes under TwosComplement. Non-negative ids up
        /// to 16383 take at most two.
        /// </summary>
        [global::ProtoMember(1, IsRequired = true, Name = @"FunctionBaseId", DataFormat = DataFormat.TwosComplement)]
        public int FunctionBaseId
        {
            get { return this._FunctionBaseId; }
            set
            {
                _FunctionBaseId = value;
                this.FunctionBaseIdHasVal = true;
            }
        }

        public bool FunctionBaseIdSpecified
        {
            get { return this.FunctionBaseIdHasVal; }
        }
    }

    /// <summary>
    /// Its only member is a required int, MovType. The message that follows it has no members at
    /// all.
    /// </summary>
    [global::MessageAttribute(1290)]
    [ProtoContract(Name = @"CG_DestinyMovStatus")]
    public class CG_DestinyMovStatus
    {
        private bool MovTypeHasVal;
        public int _MovType;
        [global::ProtoMember(1, IsRequired = true, Name = @"MovType", DataFormat = DataFormat.TwosComplement)]
        public int MovType
        {
            get { return this._MovType; }
            set
            {
                _MovType = value;
                this.MovTypeHasVal = true;
            }
        }

        public bool MovTypeSpecified
        {
            get { return this.MovTypeHasVal; }
        }
    }
    /// <summary>
    /// 星位显示标记
    /// </summary>
    [global::MessageAttribute(1291)]
    [ProtoContract(Name = @"CG_StarArrayMovStatus")]
    public class CG_StarArrayMovStatus
    {
    }
    #region 领取定时开启的BOSS的首杀奖励
    /// <summary>
    /// Carries one required BossId at tag 1 and is paired by name with the reply
    /// GC_GetBossFirstKillReward_Ret just below.
    /// </summary>
    [global::MessageAttribute(1292)]
    [ProtoContract(Name = @"CG_GetBossFirstKillReward_Ask")]
    public class CG_GetBossFirstKillReward_Ask
    {
        private bool BossIdHasVal;
        public int _BossId;
        [global::ProtoMember(1, IsRequired = true, Name = @"BossId", DataFormat = DataFormat.TwosComplement)]
        public int BossId
        {
            get { return this._BossId; }
            set
            {
                _BossId = value;
                this.BossIdHasVal = true;
            }
        }

        public bool BossIdSpecified
        {
            get { return this.BossIdHasVal; }
        }
    }

    /// <summary>
    /// The reply holds a single required int, RetType. How its values are read is left to the code
    /// that handles this message.
    /// </summary>
    [global::MessageAttribute(1293)]
    [ProtoContract(Name = @"GC_GetBossFirstKillReward_Ret")]
    public class GC_GetBossFirstKillReward_Ret
    {
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoMember(1, IsRequired = true, Name = @"RetType", DataFormat = DataFormat.TwosComplement)]
        public int RetType
        {
            get { return this._RetType; }
            set
            {
                _RetType = value;
                this.RetTypeHasVal = true;
            }
        }

        public bool RetTypeSpecified
        {
            get { return this.RetTypeHasVal; }
        }
    }
    #endregion
    #region 给BOSS首杀点赞(完成任务)
    /// <summary>
    /// Its layout is identical to CG_GetBossFirstKillReward_Ask: a required BossId at tag 1. Only
    /// the class and the number 1294 separate the two, so a body encoded for one decodes into the
    /// other without error.
    /// </summary>
    [global::MessageAttribute(1294)]
    [ProtoContract(Name = @"CG_BossFirstKillLike_Ask")]
    public class CG_BossFirstKillLike_Ask
    {
        private bool BossIdHasVal;
        public int _BossId;
        [global::ProtoMember(1, IsRequired = true, Name = @"BossId", DataFormat = DataFormat.TwosComplement)]
        public int BossId
        {
            get { return this._BossId; }
            set
            {
                _BossId = value;
                this.BossIdHasVal = true;
            }
        }

        public bool BossIdSpecified
        {
            get { return this.BossIdHasVal; }
        }
    }

    /// <summary>
    /// Has no members, so its body is empty.
    /// </summary>
    [global::MessageAttribute(1295)]
    [ProtoContract(Name = @"GC_BossFirstKillLike_Ret")]
    public class GC_BossFirstKillLike_Ret
    {
    }
    #endregion
    #region 七星诛仙阵开启
    /// <summary>
    /// The property name tabId is lower-case, and the generated names follow it: tabIdHasVal,
    /// tabIdSpecified. Code that calls the property must use this exact casing.
    /// </summary>
    [global::MessageAttribute(1296)]
    [ProtoContract(Name = @"CG_ActiveSevenStart_Ask")]
    public class CG_ActiveSevenStart_Ask
    {
        private bool tabIdHasVal;
        public int _tabId;
        /// <summary>
        /// Optional, so an unassigned tabId is left out rather than sent as 0.
        /// </summary>
        [global::ProtoMember(1, IsRequired = false, Name = @"tabId", DataFormat = DataFormat.TwosComplement)]
        public int tabId
        {
            get { return this._tabId; }
            set
            {
                _tabId = value;
                this.tabIdHasVal = true;
            }
        }

        public bool tabIdSpecified
        {
            get { return this.tabIdHasVal; }
        }
    }

    /// <summary>
    /// Despite its _Ask suffix, this is the GC side of the pair. It carries one nested
    /// SMDSevenStartLevelUpData at tag 1.
    /// </summary>
    [global::MessageAttribute(1297)]
    [ProtoContract(Name = @"GC_ActiveSevenStart_Ask")]
    public class GC_ActiveSevenStart_Ask
    {
        private bool NewLevelUpDataHasVal;
        /// <summary>
        /// Starts null, so NewLevelUpDataSpecified is false until a non-null value is assigned.
        /// </summary>
        public SMDSevenStartLevelUpData _NewLevelUpData = null;
        [global::ProtoMember(1, IsRequired = false, Name = @"NewLevelUpData", DataFormat = DataFormat.Default)]
        public SMDSevenStartLevelUpData NewLevelUpData
        {
            get { return this._NewLevelUpData; }
            set
            {
                _NewLevelUpData = value;
                this.NewLevelUpDataHasVal = true;
            }
        }

        public bool NewLevelUpDataSpecified
        {
            // A non-null value with the flag raised is the only case that gets written. Assigning
            // null after a real value leaves the flag true but makes this false.
            get { return (this.NewLevelUpData != null) && this.NewLevelUpDataHasVal; }
        }
    }
    #endregion
    #region 升级诛仙阵
    /// <summary>
    /// Has the same single optional tabId at tag 1 as CG_ActiveSevenStart_Ask; only the class and
    /// message number differ.
    /// </summary>
    [global::MessageAttribute(1298)]
    [ProtoContract(Name = @"CG_SevenStartLevelUP")]
    public class CG_SevenStartLevelUP
    {
        private bool tabIdHasVal;
        public int _tabId;
        [global::ProtoMember(1, IsRequired = false, Name = @"tabId", DataFormat = DataFormat.TwosComplement)]
        public int tabId
        {
            get { return this._tabId; }
            set
            {
                _tabId = value;
                this.tabIdHasVal = true;
            }
        }

        public bool tabIdSpecified
        {
            get { return this.tabIdHasVal; }
        }
    }

    /// <summary>
    /// Mirrors GC_ActiveSevenStart_Ask, with one nested SMDSevenStartLevelUpData at tag 1 under a
    /// different member name. The wire layout is the same, since names are not encoded.
    /// </summary>
    [global::MessageAttribute(1299)]
    [ProtoContract(Name = @"GC_SevenStartLevelUP")]
    public class GC_SevenStartLevelUP
    {
        private bool LevelUpDataHasVal;
        public SMDSevenStartLevelUpData _LevelUpData = null;
        [global::ProtoMember(1, IsRequired = false, Name = @"LevelUpData", DataFormat = DataFormat.Default)]
        public SMDSevenStartLevelUpData LevelUpData
        {
            get { return this._LevelUpData; }
            set
            {
                _LevelUpData = value;
                this.LevelUpDataHasVal = true;
            }
        }

        public bool LevelUpDataSpecified
        {
            // The same null-and-flag rule as the other nested members applies here.
            get { return (this.LevelUpData != null) && this.LevelUpDataHasVal; }
        }
    }
    #endregion
    /// <summary>
    /// Has no members and serializes to an empty body.
    /// </summary>
    [global::MessageAttribute(1300)]
    [ProtoContract(Name = @"CG_EnterCopySence")]
    public class CG_EnterCopySence
    {
    }

    /// <summary>
    /// CharGuid is a 64-bit required member. As a varint, a value up to 127 takes one byte, a full
    /// positive 63-bit value takes nine, and a negative value takes ten.
    /// </summary>
    [global::MessageAttribute(1301)]
    [ProtoContract(Name = @"GC_EndCopySenceMark")]
    public class GC_EndCopySenceMark
    {
        private bool CharGuidHasVal;
        public long _CharGuid;
        [global::ProtoMember(1, IsRequired = true, Name = @"CharGuid", DataFormat = DataFormat.TwosComplement)]
        public long CharGuid
        {
            get { return this._CharGuid; }
            set
            {
                _CharGuid = value;
                this.CharGuidHasVal = true;
            }
        }

        public bool CharGuidSpecified
        {
            get { return this.CharGuidHasVal; }
        }
    }

    /// <summary>
    /// 返回乾坤夺宝界面全部数据
    /// </summary>
    [global::MessageAttribute(1302)]
    [ProtoContract(Name = @"GC_DorveraKunDuoBao")]
    public class GC_DorveraKunDuoBao
    {
        /// <summary>
        /// Holds six members: an optional Type, three optional long times, a nested
        /// SMDDorveraKunDuoBaoData and a repeated history list. Each optional member is written
        /// only if its own setter was called.
        /// </summary>
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return this._Type; }
            set
            {
                _Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { return this.TypeHasVal; }
        }

        /// <summary>
        /// The three long time members are independent. Nothing here checks that ActEndTime is
        /// after ActStartTime, or that ActContinueTime matches their difference.
        /// </summary>
        private bool ActStartTimeHasVal;
        public long _ActStartTime;
        [global::ProtoMember(2, IsRequired = false, Name = @"ActStartTime", DataFormat = DataFormat.TwosComplement)]
        public long ActStartTime
        {
            get { return this._ActStartTime; }
            set
            {
                _ActStartTime = value;
                this.ActStartTimeHasVal = true;
            }
        }

        public bool ActStartTimeSpecified
        {
            get { return this.ActStartTimeHasVal; }
        }

        private bool ActEndTimeHasVal;
        public long _ActEndTime;
        [global::ProtoMember(3, IsRequired = false, Name = @"ActEndTime", DataFormat = DataFormat.TwosComplement)]
        public long ActEndTime
        {
            get { return this._ActEndTime; }
            set
            {
                _ActEndTime = value;
                this.ActEndTimeHasVal = true;
            }
        }

        public bool ActEndTimeSpecified
        {
            get { return this.ActEndTimeHasVal; }
        }

        private bool ActContinueTimeHasVal;
        public long _ActContinueTime;
        [global::ProtoMember(4, IsRequired = false, Name = @"ActContinueTime", DataFormat = DataFormat.TwosComplement)]
        public long ActContinueTime
        {
            get { return this._ActContinueTime; }
            set
            {
                _ActContinueTime = value;
                this.ActContinueTimeHasVal = true;
            }
        }

        public bool ActContinueTimeSpecified
        {
            get { return this.ActContinueTimeHasVal; }
        }

        /// <summary>
        /// The nested data starts null, and DuoBaoDataSpecified needs both a non-null value and the
        /// raised flag.
        /// </summary>
        private bool DuoBaoDataHasVal;
        public SMDDorveraKunDuoBaoData _DuoBaoData = null;
        [global::ProtoMember(5, IsRequired = false, Name = @"DuoBaoData", DataFormat = DataFormat.Default)]
        public SMDDorveraKunDuoBaoData DuoBaoData
        {
            get { return this._DuoBaoData; }
            set
            {
                _DuoBaoData = value;
                this.DuoBaoDataHasVal = true;
            }
        }

        public bool DuoBaoDataSpecified
        {
            get { return (this.DuoBaoData != null) && this.DuoBaoDataHasVal; }
        }

        /// <summary>
        /// Each history entry is a nested SMDHistoryDuoBaoData. protobuf keeps repeated elements in
        /// the order written, so the order the sender chose survives decoding.
        /// </summary>
        [global::ProtoMember(6, Name = @"HistoryDuoBaoData", TypeName = "Shark.SMDHistoryDuoBaoData")]
        public List<SMDHistoryDuoBaoData> HistoryDuoBaoData = new List<SMDHistoryDuoBaoData>();
    }

    /// <summary>
    /// 增加积分
    /// </summary>
    [global::MessageAttribute(1303)]
    [ProtoContract(Name = @"GC_AddDuoBaoIntegral")]
    public class GC_AddDuoBaoIntegral
    {
        /// <summary>
        /// Integral at tag 1 is an optional int. FunIntegralCount at tag 2 is a repeated int list
        /// with no flag.
        /// </summary>
        private bool IntegralHasVal;
        public int _Integral;
        [global::ProtoMember(1, IsRequired = false, Name = @"Integral", DataFormat = DataFormat.TwosComplement)]
        public int Integral
        {
            get { return this._Integral; }
            set
            {
                _Integral = value;
                this.IntegralHasVal = true;
            }
        }

        public bool IntegralSpecified
        {
            get { return this.IntegralHasVal; }
        }

        /// <summary>
        /// An empty list writes nothing, so a receiver sees an empty list whether the sender left
        /// it empty or never touched it.
        /// </summary>
        [global::ProtoMember(2, Name = @"FunIntegralCount", TypeName = "Shark.int")]
        public List<global::System.Int32> FunIntegralCount = new List<global::System.Int32>();
    }

    /// <summary>
    /// 点击兑换/我要夺宝/领取幸运奖励
    /// </summary>
    [global::MessageAttribute(1304)]
    [ProtoContract(Name = @"CG_DorveraKunDuoBao")]
    public class CG_DorveraKunDuoBao
    {
        /// <summary>
        /// The request reuses the Type-at-tag-1 layout of GC_DorveraKunDuoBao's first member, but
        /// it has its own message number, 1304.
        /// </summary>
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return this._Type; }
            set
            {
                _Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { return this.TypeHasVal; }
        }
    }
    #region 取消周一返利红点
    /// <summary>
    /// Both members are optional and flagged independently. Setting only RewardType = 2 writes tag
    /// 1 alone, and ItemIDSpecified stays false.
    /// </summary>
    [global::MessageAttribute(1305)]
    [ProtoContract(Name = @"CG_CancelMondayLuckDrawNewIcon_Ask")]
    public class CG_CancelMondayLuckDrawNewIcon_Ask
    {
        private bool RewardTypeHasVal;
        public int _RewardType;
        [global::ProtoMember(1, IsRequired = false, Name = @"RewardType", DataFormat = DataFormat.TwosComplement)]
        public int RewardType
        {
            get { return this._RewardType; }
            set
            {
                _RewardType = value;
                this.RewardTypeHasVal = true;
            }
        }

        public bool RewardTypeSpecified
        {
            get { return this.RewardTypeHasVal; }
        }

        private bool ItemIDHasVal;
        public int _ItemID;
        [global::ProtoMember(2, IsRequired = false, Name = @"ItemID", DataFormat = DataFormat.TwosComplement)]
        public int ItemID
        {
            get { return this._ItemID; }
            set
            {
                _ItemID = value;
                this.ItemIDHasVal = true;
            }
        }

        public bool ItemIDSpecified
        {
            get { return this.ItemIDHasVal; }
        }
    }

    /// <summary>
    /// Has no members; its body is always empty.
    /// </summary>
    [global::MessageAttribute(1306)]
    [ProtoContract(Name = @"GC_CancelMondayLuckDrawNewIcon_Ret")]
    public class GC_CancelMondayLuckDrawNewIcon_Ret
    {
    }
    #endregion
    #region 仙果寻宝开启
    /// <summary>
    /// Its only member uses tag 2, and no member uses tag 1. protobuf allows gaps, so tag 1 simply
    /// never appears, and the peer's schema must put Type at 2 to read it.
    /// </summary>
    [global::MessageAttribute(1307)]
    [ProtoContract(Name = @"CG_CardXunBao_Ask")]
    public class CG_CardXunBao_Ask
    {
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return this._Type; }
            set
            {
                _Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { return this.TypeHasVal; }
        }
    }

    /// <summary>
    /// Type is required at tag 1. ItemId and ItemCount are repeated int lists at tags 2 and 3.
    /// </summary>
    [global::MessageAttribute(1308)]
    [ProtoContract(Name = @"GC_CradXunBao_Ret")]
    public class GC_CradXunBao_Ret
    {
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return this._Type; }
            set
            {
                _Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { return this.TypeHasVal; }
        }

        /// <summary>
        /// Nothing here keeps ItemId and ItemCount the same length. Any pairing by index depends
        /// entirely on the code that fills and reads them.
        /// </summary>
        [global::ProtoMember(2, Name = @"ItemId", TypeName = "Shark.int")]
        public List<global::System.Int32> ItemId = new List<global::System.Int32>();

        [global::ProtoMember(3, Name = @"ItemCount", TypeName = "Shark.int")]
        public List<global::System.Int32> ItemCount = new List<global::System.Int32>();
    }

    /// <summary>
    /// 点击领奖
    /// </summary>
    [global::MessageAttribute(1309)]
    [ProtoContract(Name = @"CG_CardGetRward_Ask")]
    public class CG_CardGetRward_Ask
    {
        /// <summary>
        /// Both members are optional ints at tags 1 and 2, each written only after its setter runs.
        /// </summary>
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return this._Type; }
            set
            {
                _Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { return this.TypeHasVal; }
        }

        private bool TabIdHasVal;
        public int _TabId;
        [global::ProtoMember(2, IsRequired = false, Name = @"TabId", DataFormat = DataFormat.TwosComplement)]
        public int TabId
        {
            get { return this._TabId; }
            set
            {
                _TabId = value;
                this.TabIdHasVal = true;
            }
        }

        public bool TabIdSpecified
        {
            get { return this.TabIdHasVal; }
        }
    }

    [global::MessageAttribute(1310)]
    [ProtoContract(Name = @"GC_CardGetRward_Ret")]
    public class GC_CardGetRward_Ret
    {
        /// <summary>
        /// Mixes the optional Type at tag 1 with the required CardRankStatu at tag 4, plus four
        /// repeated int lists at tags 2, 3, 5 and 6.
        /// </summary>
        private bool TypeHasVal;
        public int _Type;
        [global::ProtoMember(1, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return this._Type; }
            set
            {
                _Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified
        {
            get { return this.TypeHasVal; }
        }

        /// <summary>
        /// CardFlopRewardList and CardJiBanRewardList are separate lists with no link enforced
        /// between their lengths or contents.
        /// </summary>
        [global::ProtoMember(2, Name = @"CardFlopRewardList", TypeName = "Shark.int")]
        public List<global::System.Int32> CardFlopRewardList = new List<global::System.Int32>();

        [global::ProtoMember(3, Name = @"CardJiBanRewardList", TypeName = "Shark.int")]
        public List<global::System.Int32> CardJiBanRewardList = new List<global::System.Int32>();

        /// <summary>
        /// The only required member in this reply. CardRankStatuSpecified still reports false until
        /// the property is assigned.
        /// </summary>
        private bool CardRankStatuHasVal;
        public int _CardRankStatu;
        [global::ProtoMember(4, IsRequired = true, Name = @"CardRankStatu", DataFormat = DataFormat.TwosComplement)]
        public int CardRankStatu
        {
            get { return this._CardRankStatu; }
            set
            {
                _CardRankStatu = value;
                this.CardRankStatuHasVal = true;
            }
        }

        public bool CardRankStatuSpecified
        {
            get { return this.CardRankStatuHasVal; }
        }

        /// <summary>
        /// GetItemCardIdList and GetItemCardNumList are independent lists. Nothing here checks that
        /// they have the same length.
        /// </summary>
        [global::ProtoMember(5, Name = @"GetItemCardIdList", TypeName = "Shark.int")]
        public List<global::System.Int32> GetItemCardIdList = new List<global::System.Int32>();

        [global::ProtoMember(6, Name = @"GetItemCardNumList", TypeName = "Shark.int")]
        public List<global::System.Int32> GetItemCardNumList = new List<global::System.Int32>();
    }

    /// <summary>
    /// Has no members, so its body is empty.
    /// </summary>
    [global::MessageAttribute(1311)]
    [ProtoContract(Name = @"CG_GetCardRank")]
    public class CG_GetCardRank
    {
    }

    [global::MessageAttribute(1312)]
    [ProtoContract(Name = @"GC_GetCardRank")]
    public class GC_GetCardRank
    {
        /// <summary>
        /// Rank is a nested SMDKaiFuPaiHangRankData that starts null. RankSpecified needs both a
        /// non-null value and the raised flag.
        /// </summary>
        private bool RankHasVal;
        public SMDKaiFuPaiHangRankData _Rank = null;
        [global::ProtoMember(1, IsRequired = false, Name = @"Rank", DataFormat = DataFormat.Default)]
        public SMDKaiFuPaiHangRankData Rank
        {
            get { return this._Rank; }
            set
            {
                _Rank = value;
                this.RankHasVal = true;
            }
        }

        public bool RankSpecified
        {
            get { return (this.Rank != null) && this.RankHasVal; }
        }
    }
    #endregion


    #region 灵兽录相关
    /// <summary>
    /// 点击合成灵兽
    /// </summary>
    [global::MessageAttribute(1313)]
    [ProtoContract(Name = @"CG_GuideCollection")]
    public class CG_GuideCollection
    {
        /// <summary>
        /// CollectType is the single required int at tag 1.
        /// </summary>
        private bool CollectTypeHasVal;
        public int _CollectType;
        [global::ProtoMember(1, IsRequired = true, Name = @"CollectType", DataFormat = DataFormat.TwosComplement)]
        public int CollectType
        {
            get { return this._CollectType; }
            set
            {
                _CollectType = value;
                this.CollectTypeHasVal = true;
            }
        }

        public bool CollectTypeSpecified
        {
            get { return this.CollectTypeHasVal; }
        }
    }
    /// <summary>
    /// 返回合作结果
    /// </summary>
    [global::MessageAttribute(1314)]
    [ProtoContract(Name = @"GC_GuideCollection")]
    public class GC_GuideCollection
    {
        /// <summary>
        /// Four required ints at tags 1 to 4. Nothing in this class relates Point to the three
        /// group counts or checks their ranges.
        /// </summary>
        private bool HighGroupPointNumHasVal;
        public int _HighGroupPointNum;
        [global::ProtoMember(1, IsRequired = true, Name = @"HighGroupPointNum", DataFormat = DataFormat.TwosComplement)]
        public int HighGroupPointNum
        {
            get { return this._HighGroupPointNum; }
            set
            {
                _HighGroupPointNum = value;
                this.HighGroupPointNumHasVal = true;
            }
        }

        public bool HighGroupPointNumSpecified
        {
            get { return this.HighGroupPointNumHasVal; }
        }

        /// <summary>
        /// Uses the same pattern as HighGroupPointNum, and the same holds for LowGroupPointNum and
        /// Point: each has its own flag, so an unassigned one reports Specified false.
        /// </summary>
        private bool MiddGroupPointNumHasVal;
        public int _MiddGroupPointNum;
        [global::ProtoMember(2, IsRequired = true, Name = @"MiddGroupPointNum", DataFormat = DataFormat.TwosComplement)]
        public int MiddGroupPointNum
        {
            get { return this._MiddGroupPointNum; }
            set
            {
                _MiddGroupPointNum = value;
                this.MiddGroupPointNumHasVal = true;
            }
        }

        public bool MiddGroupPointNumSpecified
        {
            get { return this.MiddGroupPointNumHasVal; }
        }

        private bool LowGroupPointNumHasVal;
        public int _LowGroupPointNum;
        [global::ProtoMember(3, IsRequired = true, Name = @"LowGroupPointNum", DataFormat = DataFormat.TwosComplement)]
        public int LowGroupPointNum
        {
            get { return this._LowGroupPointNum; }
            set
            {
                _LowGroupPointNum = value;
                this.LowGroupPointNumHasVal = true;
            }
        }

        public bool LowGroupPointNumSpecified
        {
            get { return this.LowGroupPointNumHasVal; }
        }

        private bool PointHasVal;
        public int _Point;
        [global::ProtoMember(4, IsRequired = true, Name = @"Point", DataFormat = DataFormat.TwosComplement)]
        public int Point
        {
            get { return this._Point; }
            set
            {
                _Point = value;
                this.PointHasVal = true;
            }
        }

        public bool PointSpecified
        {
            get { return this.PointHasVal; }
        }
    }
    /// <summary>
    /// 返回灵兽录CD
    /// </summary>
    [global::MessageAttribute(1315)]
    [ProtoContract(Name = @"GC_RefreshGuideCollection")]
    public class GC_RefreshGuideCollection
    {
        /// <summary>
        /// NextTime is a required long at tag 1. Its units and base are not defined in this class.
        /// </summary>
        private bool NextTimeHasVal;
        public long _NextTime;
        [global::ProtoMember(1, IsRequired = true, Name = @"NextTime", DataFormat = DataFormat.TwosComplement)]
        public long NextTime
        {
            get { return this._NextTime; }
            set
            {
                _NextTime = value;
                this.NextTimeHasVal = true;
            }
        }

        public bool NextTimeSpecified
        {
            get { return this.NextTimeHasVal; }
        }
    }
    /// <summary>
    /// 返回灵兽录的排名内容
    /// </summary>
    [global::MessageAttribute(1316)]
    [ProtoContract(Name = @"GC_GuideCollectionRanking")]
    public class GC_GuideCollectionRanking
    {
        /// <summary>
        /// Each element is encoded as a nested GuildTotalPointData. Repeated elements keep their
        /// written order, so a ranking sorted by the sender arrives in that order.
        /// </summary>
        [global::ProtoMember(1, Name = @"GuildCollectRankList", TypeName = "Shark.GuildTotalPointData")]
        public List<GuildTotalPointData> GuildCollectRankList = new List<GuildTotalPointData>();
    }
    /// <summary>
    /// Besides having its own message number, 1317, this class is the element type of
    /// GuildCollectRankList, so the same four-member layout is read both as a top-level message and
    /// as a nested one.
    /// </summary>
    [global::MessageAttribute(1317)]
    [ProtoContract(Name = @"GuildTotalPointData")]
    public class GuildTotalPointData
    {
        private bool RefchTimeHasVal;
        public long _RefchTime;
        [global::ProtoMember(1, IsRequired = true, Name = @"RefchTime", DataFormat = DataFormat.TwosComplement)]
        public long RefchTime
        {
            get { return this._RefchTime; }
            set
            {
                _RefchTime = value;
                this.RefchTimeHasVal = true;
            }
        }

        public bool RefchTimeSpecified
        {
            get { return this.RefchTimeHasVal; }
        }

        /// <summary>
        /// TotalPoint is an int, while GuildId and RefchTime are longs. Values outside the int
        /// range cannot be stored in TotalPoint.
        /// </summary>
        private bool TotalPointHasVal;
        public int _TotalPoint;
        [global::ProtoMember(2, IsRequired = true, Name = @"TotalPoint", DataFormat = DataFormat.TwosComplement)]
        public int TotalPoint
        {
            get { return this._TotalPoint; }
            set
            {
                _TotalPoint = value;
                this.TotalPointHasVal = true;
            }
        }

        public bool TotalPointSpecified
        {
            get { return this.TotalPointHasVal; }
        }

        /// <summary>
        /// The only string member in the file. Its backing field starts null.
        /// </summary>
        private bool GuildNameHasVal;
        public string _GuildName;
        [global::ProtoMember(3, IsRequired = true, Name = @"GuildName", DataFormat = DataFormat.Default)]
        public string GuildName
        {
            get { return this._GuildName; }
            set
            {
                _GuildName = value;
                this.GuildNameHasVal = true;
            }
        }

        public bool GuildNameSpecified
        {
            // A null name counts as unspecified even after assignment: GuildName = null raises the
            // flag, but the null check still makes this false.
            get { return (this.GuildName != null) && this.GuildNameHasVal; }
        }

        private bool GuildIdHasVal;
        public long _GuildId;
        [global::ProtoMember(4, IsRequired = true, Name = @"GuildId", DataFormat = DataFormat.TwosComplement)]
        public long GuildId
        {
            get { return this._GuildId; }
            set
            {
                _GuildId = value;
                this.GuildIdHasVal = true;
            }
        }

        public bool GuildIdSpecified
        {
            get { return this.GuildIdHasVal; }
        }
    }
    /// <summary>
    /// 请求灵兽录排名内容
    /// </summary>
    [global::MessageAttribute(1318)]
    [ProtoContract(Name = @"CG_GuideCollectionRanking")]
    public class CG_GuideCollectionRanking
    {
    }
    #endregion

    /// <summary>
    /// Carries a required RetType, an optional nested SMDGuildWarehouse that starts null, and an
    /// optional long DonationIntegral.
    /// </summary>
    [global::MessageAttribute(1319)]
    [ProtoContract(Name = @"GC_GuildWarehouseOnLogin")]
    public class GC_GuildWarehouseOnLogin
    {
        private bool RetTypeHasVal;
        public int _RetType;
        [global::ProtoMember(1, IsRequired = true, Name = @"RetType", DataFormat = DataFormat.TwosComplement)]
        public int RetType
        {
            get { return this._RetType; }
            set
            {
                _RetType = value;
                this.RetTypeHasVal = true;
            }
        }

        public bool RetTypeSpecified
        {
            get { return this.RetTypeHasVal; }
        }

        private bool GuildWarehouseHasVal;
        public SMDGuildWarehouse _GuildWarehouse = null;
        [global::ProtoMember(2, IsRequired = false, Name = @"GuildWarehouse", DataFormat = DataFormat.Default)]
        public SMDGuildWarehouse GuildWarehouse
        {
            get { return this._GuildWarehouse; }
            set
            {
                _GuildWarehouse = value;
                this.GuildWarehouseHasVal = true;
            }
        }

        public bool GuildWarehouseSpecified
        {
            // The nested warehouse is written only when it is non-null and was assigned through
            // the property.
            get { return (this.GuildWarehouse != null) && this.GuildWarehouseHasVal; }
        }

        /// <summary>
        /// A long at tag 3 that is written only after its setter runs, independent of whether
        /// GuildWarehouse is present.
        /// </summary>
        private bool DonationIntegralHasVal;
        public long _DonationIntegral;
        [global::ProtoMember(3, IsRequired = false, Name = @"DonationIntegral", DataFormat = DataFormat.TwosComplement)]
        public long DonationIntegral
        {
            get { return this._DonationIntegral; }
            set
            {
                _DonationIntegral = value;
                this.DonationIntegralHasVal = true;
            }
        }

        public bool DonationIntegralSpecified
        {
            get { return this.DonationIntegralHasVal; }
        }
    }

    /// <summary>
    /// 心悟升级
    /// </summary>
    [global::MessageAttribute(1320)]
    [ProtoContract(Name = @"CG_MarryXinWuLevelUp_Ask")]
    public class CG_MarryXinWuLevelUp_Ask
    {
        /// <summary>
        /// The contract Name is the lower-case itemid, while the property is Itemid. Only tag 1
        /// goes on the wire, so the two spellings do not conflict.
        /// </summary>
        private bool ItemidHasVal;
        public int _Itemid;
        [global::ProtoMember(1, IsRequired = true, Name = @"itemid", DataFormat = DataFormat.TwosComplement)]
        public int Itemid
        {
            get { return this._Itemid; }
            set
            {
                _Itemid = value;
                this.ItemidHasVal = true;
            }
        }

        public bool ItemidSpecified
        {
            get { return this.ItemidHasVal; }
        }

        private bool IsQuickHasVal;
        /// <summary>
        /// Starts as false, which is also the value after IsQuick = false. The flag is what tells
        /// them apart.
        /// </summary>
        public bool _IsQuick = default(bool);
        /// <summary>
        /// Assigning IsQuick = false still raises the flag, so an explicit false is written as a
        /// one-byte varint 0, while a never-assigned IsQuick is left out entirely.
        /// </summary>
        [global::ProtoMember(2, IsRequired = false, Name = @"isQuick", DataFormat = DataFormat.Default)]
        public bool IsQuick
        {
            get { return this._IsQuick; }
            set
            {
                _IsQuick = value;
                this.IsQuickHasVal = true;
            }
        }

        public bool IsQuickSpecified
        {
            get { return this.IsQuickHasVal; }
        }
    }
}
