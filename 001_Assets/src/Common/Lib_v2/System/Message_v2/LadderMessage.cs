/*
 * Defines protobuf-net message contracts for a ladder leaderboard and character-detail lookup,
 * plus smaller request and reply pairs for purchases, a guild flag, reward claims and world-cup
 * match data, each class tagged with its own Message number from 938 to 953. Every non-list member
 * follows one pattern: a property whose setter writes a public backing field and raises a private
 * HasVal flag, and a read-only Specified property that reports whether the member was assigned.
 * Repeated members are Lists created at construction and carry no flag. The classes share no state
 * and need no call order; they only nest, as LadderPlayerUnit inside LGC_RetLadderRank and
 * GCLastMatchData inside GC_WorldCupData_Ret.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// One leaderboard row, used as the element type of both the Rank and XinRuiRank lists in
    /// LGC_RetLadderRank. Tags 1 to 8, 12 and 13 are marked required, while 9, 10, 11 and 14 are
    /// optional, so a row can omit VIP level, the two extra placings and the QQ data.
    /// </summary>
    [ProtoContract, Message(938)]
    
    /// <summary>
    /// 团队竞技场排行榜的一个体项
    /// </summary>
    public class LadderPlayerUnit
    {
        /// <summary>
        /// Starts false on a new instance and only the Rank setter ever sets it; nothing in the
        /// class clears it again, so once assigned a member stays marked as specified.
        /// </summary>
        private bool RankHasVal;
        /// <summary>
        /// The 1 is the wire tag that identifies this field in the encoded bytes, so every tag in a
        /// class must stay unique and unchanged, or peers built from the other side of the contract
        /// will read fields into the wrong members.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 排名
        /// </summary>
        public int Rank
        {
            get { return _Rank; }
            // The flag is raised for any value, including the default: assigning Rank = 0 leaves
            // _Rank at 0 but turns RankSpecified from false to true, which is how an explicit zero
            // is told apart from a value never set.
            set { _Rank = value; RankHasVal = true; }
        }
        /// <summary>
        /// The backing field is public, so code that writes _Rank directly skips the setter and
        /// leaves RankHasVal false; RankSpecified then stays false even though _Rank holds a value.
        /// </summary>
        public int _Rank;
        /// <summary>
        /// Rank is an int, so comparing it with null is always true and the result reduces to
        /// RankHasVal alone. protobuf-net consults a member's Specified property when deciding
        /// whether to write it, so an unassigned Rank reads as false here.
        /// </summary>
        public bool RankSpecified { get { return this.Rank != null && RankHasVal; } }


        private bool CharNameHasVal;
        [ProtoMember(2, IsRequired = true)]
        /// <summary>
        /// 角色名
        /// </summary>
        public string CharName
        {
            get { return _CharName; }
            set { _CharName = value; CharNameHasVal = true; }
        }
        public string _CharName;
        /// <summary>
        /// For a string both tests matter: after CharName = "x" this is true, but after CharName =
        /// null the flag is raised while the value is null, so this returns false.
        /// </summary>
        public bool CharNameSpecified { get { return this.CharName != null && CharNameHasVal; } }


        private bool MenpaiExtraHasVal;
        [ProtoMember(3, IsRequired = true)]
        /// <summary>
        /// 门派
        /// </summary>
        public int MenpaiExtra
        {
            get { return _MenpaiExtra; }
            set { _MenpaiExtra = value; MenpaiExtraHasVal = true; }
        }
        public int _MenpaiExtra;
        public bool MenpaiExtraSpecified { get { return this.MenpaiExtra != null && MenpaiExtraHasVal; } }


        private bool FightScoreHasVal;
        [ProtoMember(4, IsRequired = true)]
        /// <summary>
        /// 战斗力
        /// </summary>
        public long FightScore
        {
            get { return _FightScore; }
            set { _FightScore = value; FightScoreHasVal = true; }
        }
        public long _FightScore;
        /// <summary>
        /// FightScore is a long, wider than the int fields around it; as with every value type
        /// here, the null test always passes and only FightScoreHasVal decides the result.
        /// </summary>
        public bool FightScoreSpecified { get { return this.FightScore != null && FightScoreHasVal; } }


        private bool PlatformNameHasVal;
        [ProtoMember(5, IsRequired = true)]
        /// <summary>
        /// 平台名字
        /// </summary>
        public string PlatformName
        {
            get { return _PlatformName; }
            set { _PlatformName = value; PlatformNameHasVal = true; }
        }
        public string _PlatformName;
        public bool PlatformNameSpecified { get { return this.PlatformName != null && PlatformNameHasVal; } }


        private bool ServerNameHasVal;
        [ProtoMember(6, IsRequired = true)]
        /// <summary>
        /// 服务器名字
        /// </summary>
        public string ServerName
        {
            get { return _ServerName; }
            set { _ServerName = value; ServerNameHasVal = true; }
        }
        public string _ServerName;
        public bool ServerNameSpecified { get { return this.ServerName != null && ServerNameHasVal; } }


        private bool LadderScoreHasVal;
        [ProtoMember(7, IsRequired = true)]
        /// <summary>
        /// 天梯分数
        /// </summary>
        public int LadderScore
        {
            get { return _LadderScore; }
            set { _LadderScore = value; LadderScoreHasVal = true; }
        }
        public int _LadderScore;
        public bool LadderScoreSpecified { get { return this.LadderScore != null && LadderScoreHasVal; } }


        private bool CharGuidHasVal;
        [ProtoMember(8, IsRequired = true)]
        /// <summary>
        /// CharGUID
        /// </summary>
        public long CharGuid
        {
            get { return _CharGuid; }
            set { _CharGuid = value; CharGuidHasVal = true; }
        }
        public long _CharGuid;
        public bool CharGuidSpecified { get { return this.CharGuid != null && CharGuidHasVal; } }


        private bool VipLvlHasVal;
        /// <summary>
        /// First of the optional members (tags 9 to 11); a reader that receives a row without them
        /// keeps VipLvl at 0 with VipLvlSpecified false.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        /// <summary>
        /// vip等级
        /// </summary>
        public int VipLvl
        {
            get { return _VipLvl; }
            set { _VipLvl = value; VipLvlHasVal = true; }
        }
        public int _VipLvl;
        public bool VipLvlSpecified { get { return this.VipLvl != null && VipLvlHasVal; } }


        private bool ZhongShenDianRankHasVal;
        /// <summary>
        /// Separate from Rank at tag 1: this holds the placing in one ZhongShenDian round, so a row
        /// can carry both a ladder rank and this placing at once.
        /// </summary>
        [ProtoMember(10, IsRequired = false)]
        /// <summary>
        /// 众神殿本场所在名次
        /// </summary>
        public int ZhongShenDianRank
        {
            get { return _ZhongShenDianRank; }
            set { _ZhongShenDianRank = value; ZhongShenDianRankHasVal = true; }
        }
        public int _ZhongShenDianRank;
        public bool ZhongShenDianRankSpecified { get { return this.ZhongShenDianRank != null && ZhongShenDianRankHasVal; } }


        private bool SoloRankHasVal;
        [ProtoMember(11, IsRequired = false)]
        /// <summary>
        /// 个人赛最后排名
        /// </summary>
        public int SoloRank
        {
            get { return _SoloRank; }
            set { _SoloRank = value; SoloRankHasVal = true; }
        }
        public int _SoloRank;
        public bool SoloRankSpecified { get { return this.SoloRank != null && SoloRankHasVal; } }


        private bool JingJieHasVal;
        /// <summary>
        /// Tag numbers need not follow field order; required tags 12 and 13 come after the optional
        /// tags 9 to 11 without affecting the encoding.
        /// </summary>
        [ProtoMember(12, IsRequired = true)]
        /// <summary>
        /// 境界
        /// </summary>
        public int JingJie
        {
            get { return _JingJie; }
            set { _JingJie = value; JingJieHasVal = true; }
        }
        public int _JingJie;
        public bool JingJieSpecified { get { return this.JingJie != null && JingJieHasVal; } }


        private bool SexHasVal;
        [ProtoMember(13, IsRequired = true)]
        /// <summary>
        /// 性别
        /// </summary>
        public int Sex
        {
            get { return _Sex; }
            set { _Sex = value; SexHasVal = true; }
        }
        public int _Sex;
        public bool SexSpecified { get { return this.Sex != null && SexHasVal; } }

        private bool QQDataHasVal;
        /// <summary>
        /// Optional nested message; the Specified test here needs both an assignment and a non-null
        /// object, so setting QQData = null still yields false.
        /// </summary>
        [ProtoMember(14, IsRequired = false)]
        public SMDQQGameData QQData
        {
            get { return _QQData; }
            set { _QQData = value; QQDataHasVal = true; }
        }
        public SMDQQGameData _QQData;
        public bool QQDataSpecified { get { return this.QQData != null && QQDataHasVal; } }
    }

    /// <summary>
    /// Request that names a season by SeasonId; ServerIp and MyCharGuid are optional here, while
    /// SeasonId is required.
    /// </summary>
    [ProtoContract, Message(939)]
    
    public class CGL_RequstLadderRank
    {
        private bool SeasonIdHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 赛季Id
        /// </summary>
        public int SeasonId
        {
            get { return _SeasonId; }
            set { _SeasonId = value; SeasonIdHasVal = true; }
        }
        public int _SeasonId;
        public bool SeasonIdSpecified { get { return this.SeasonId != null && SeasonIdHasVal; } }


        private bool ServerIpHasVal;
        /// <summary>
        /// Optional in this request, whereas the ServerIp field of CGL_RequstCharDetail at tag 3 is
        /// marked required.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        /// <summary>
        /// Server IP
        /// </summary>
        public string ServerIp
        {
            get { return _ServerIp; }
            set { _ServerIp = value; ServerIpHasVal = true; }
        }
        public string _ServerIp;
        public bool ServerIpSpecified { get { return this.ServerIp != null && ServerIpHasVal; } }


        private bool MyCharGuidHasVal;
        /// <summary>
        /// Declared with the same name and type as MyCharGuid at tag 3 in LGC_RetLadderRank.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        /// <summary>
        /// 自己的CharGuid
        /// </summary>
        public long MyCharGuid
        {
            get { return _MyCharGuid; }
            set { _MyCharGuid = value; MyCharGuidHasVal = true; }
        }
        public long _MyCharGuid;
        public bool MyCharGuidSpecified { get { return this.MyCharGuid != null && MyCharGuidHasVal; } }
    }

    /// <summary>
    /// Reply carrying one required SeasonId, an optional MyCharGuid and CompletedSeasonNum, and
    /// three repeated lists of rows.
    /// </summary>
    [ProtoContract, Message(940)]
    
    public class LGC_RetLadderRank
    {
        private bool SeasonIdHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 赛季Id
        /// </summary>
        public int SeasonId
        {
            get { return _SeasonId; }
            set { _SeasonId = value; SeasonIdHasVal = true; }
        }
        public int _SeasonId;
        public bool SeasonIdSpecified { get { return this.SeasonId != null && SeasonIdHasVal; } }


        /// <summary>
        /// Each list is created when the object is built, so a reply with no rows leaves it empty
        /// rather than null and callers can iterate without a null check; lists have no HasVal
        /// flag, so an empty list and an absent field look the same.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.LadderPlayerUnit")]
        /// <summary>
        /// 团队竞技场排行榜
        /// </summary>
        public List<LadderPlayerUnit> Rank = new List<LadderPlayerUnit>();

        private bool MyCharGuidHasVal;
        [ProtoMember(3, IsRequired = false)]
        /// <summary>
        /// 自己的CharGuid
        /// </summary>
        public long MyCharGuid
        {
            get { return _MyCharGuid; }
            set { _MyCharGuid = value; MyCharGuidHasVal = true; }
        }
        public long _MyCharGuid;
        public bool MyCharGuidSpecified { get { return this.MyCharGuid != null && MyCharGuidHasVal; } }

        private bool CompletedSeasonNumHasVal;
        /// <summary>
        /// Optional count; when absent it reads 0 and CompletedSeasonNumSpecified stays false,
        /// which separates a real zero from a missing value.
        /// </summary>
        [ProtoMember(4, IsRequired = false)]
        /// <summary>
        /// 已完成赛季数
        /// </summary>
        public int CompletedSeasonNum
        {
            get { return _CompletedSeasonNum; }
            set { _CompletedSeasonNum = value; CompletedSeasonNumHasVal = true; }
        }
        public int _CompletedSeasonNum;
        public bool CompletedSeasonNumSpecified { get { return this.CompletedSeasonNum != null && CompletedSeasonNumHasVal; } }

        /// <summary>
        /// 众神殿排行数据
        /// </summary>
        [ProtoMember(5, TypeName = "Shark.ZhongShenDianPlayerData")]
        public List<ZhongShenDianPlayerData> ZhongShenDianData = new List<ZhongShenDianPlayerData>();

        /// <summary>
        /// 新锐排行数据
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.LadderPlayerUnit")]
        public List<LadderPlayerUnit> XinRuiRank = new List<LadderPlayerUnit>();


    }

    /// <summary>
    /// Lookup of one character: SeasonId, TargetCharGuid, ServerIp, MyCharGuid and Type are all
    /// marked required, and only IsZhongShenDian at tag 6 is optional.
    /// </summary>
    [ProtoContract, Message(941)]
    
    public class CGL_RequstCharDetail
    {
        private bool SeasonIdHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 赛季Id
        /// </summary>
        public int SeasonId
        {
            get { return _SeasonId; }
            set { _SeasonId = value; SeasonIdHasVal = true; }
        }
        public int _SeasonId;
        public bool SeasonIdSpecified { get { return this.SeasonId != null && SeasonIdHasVal; } }


        private bool TargetCharGuidHasVal;
        [ProtoMember(2, IsRequired = true)]
        /// <summary>
        /// 要查询的人物
        /// </summary>
        public long TargetCharGuid
        {
            get { return _TargetCharGuid; }
            set { _TargetCharGuid = value; TargetCharGuidHasVal = true; }
        }
        public long _TargetCharGuid;
        public bool TargetCharGuidSpecified { get { return this.TargetCharGuid != null && TargetCharGuidHasVal; } }


        private bool ServerIpHasVal;
        [ProtoMember(3, IsRequired = true)]
        /// <summary>
        /// Server IP
        /// </summary>
        public string ServerIp
        {
            get { return _ServerIp; }
            set { _ServerIp = value; ServerIpHasVal = true; }
        }
        public string _ServerIp;
        public bool ServerIpSpecified { get { return this.ServerIp != null && ServerIpHasVal; } }


        private bool MyCharGuidHasVal;
        [ProtoMember(4, IsRequired = true)]
        /// <summary>
        /// 自己的CharGuid
        /// </summary>
        public long MyCharGuid
        {
            get { return _MyCharGuid; }
            set { _MyCharGuid = value; MyCharGuidHasVal = true; }
        }
        public long _MyCharGuid;
        public bool MyCharGuidSpecified { get { return this.MyCharGuid != null && MyCharGuidHasVal; } }


        private bool TypeHasVal;
        /// <summary>
        /// The meaning of each Type value is not defined in these contracts; both sides must agree
        /// on the numbers.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        /// <summary>
        /// 请求类型
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public int _Type;
        public bool TypeSpecified { get { return this.Type != null && TypeHasVal; } }


        /// <summary>
        /// For a bool the null test always passes, so IsZhongShenDian = false still sets
        /// IsZhongShenDianSpecified to true; an unassigned field and an explicit false differ only
        /// in this flag.
        /// </summary>
        private bool IsZhongShenDianHasVal;
        [ProtoMember(6, IsRequired = false)]
        /// <summary>
        /// 是否为众神殿榜单
        /// </summary>
        public bool IsZhongShenDian
        {
            get { return _IsZhongShenDian; }
            set { _IsZhongShenDian = value; IsZhongShenDianHasVal = true; }
        }
        public bool _IsZhongShenDian;
        public bool IsZhongShenDianSpecified { get { return this.IsZhongShenDian != null && IsZhongShenDianHasVal; } }
    }

    /// <summary>
    /// Reply holding a full character record at required tag 1 and an optional MyCharGuid at tag 2.
    /// </summary>
    [ProtoContract, Message(942)]
    
    public class LGC_RetCharDetail
    {
        private bool CharDataHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 玩家角色信息
        /// </summary>
        public SMDFullUserData CharData
        {
            get { return _CharData; }
            set { _CharData = value; CharDataHasVal = true; }
        }
        public SMDFullUserData _CharData;
        /// <summary>
        /// False until CharData has been assigned a non-null object, even though tag 1 is marked
        /// required.
        /// </summary>
        public bool CharDataSpecified { get { return this.CharData != null && CharDataHasVal; } }


        private bool MyCharGuidHasVal;
        [ProtoMember(2, IsRequired = false)]
        /// <summary>
        /// 自己的CharGuid
        /// </summary>
        public long MyCharGuid
        {
            get { return _MyCharGuid; }
            set { _MyCharGuid = value; MyCharGuidHasVal = true; }
        }
        public long _MyCharGuid;
        public bool MyCharGuidSpecified { get { return this.MyCharGuid != null && MyCharGuidHasVal; } }
    }

    /// <summary>
    /// Message pairing an Id with a DelTime long; the optional Type at tag 3 is interpreted by its
    /// comment, with other values left undefined here.
    /// </summary>
    [ProtoContract, Message(943)]
    
    public class GC_AddJingXiXianGou
    {
        private bool IdHasVal;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; IdHasVal = true; }
        }
        public int _Id;
        public bool IdSpecified { get { return this.Id != null && IdHasVal; } }


        private bool DelTimeHasVal;
        /// <summary>
        /// Required long; its unit is not stated in this contract, so readers and writers must use
        /// the same one.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public long DelTime
        {
            get { return _DelTime; }
            set { _DelTime = value; DelTimeHasVal = true; }
        }
        public long _DelTime;
        public bool DelTimeSpecified { get { return this.DelTime != null && DelTimeHasVal; } }


        private bool TypeHasVal;
        [ProtoMember(3, IsRequired = false)]
        /// <summary>
        /// 1表示自动发
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public int _Type;
        public bool TypeSpecified { get { return this.Type != null && TypeHasVal; } }
    }

    /// <summary>
    /// Single-field request carrying only the Id to buy.
    /// </summary>
    [ProtoContract, Message(944)]
    
    public class CG_BuyJingXiXianGou_Ask
    {
        private bool IdHasVal;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; IdHasVal = true; }
        }
        public int _Id;
        public bool IdSpecified { get { return this.Id != null && IdHasVal; } }
    }

    /// <summary>
    /// Reply that repeats the requested Id next to an int Result, so a receiver can pair the answer
    /// with the Id it asked for.
    /// </summary>
    [ProtoContract, Message(945)]
    
    public class GC_BuyJingXiXianGou_Ret
    {
        private bool IdHasVal;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; IdHasVal = true; }
        }
        public int _Id;
        public bool IdSpecified { get { return this.Id != null && IdHasVal; } }


        private bool ResultHasVal;
        /// <summary>
        /// Result codes are plain ints with no enum here; their meanings live outside this
        /// contract.
        /// </summary>
        [ProtoMember(2, IsRequired = true)]
        public int Result
        {
            get { return _Result; }
            set { _Result = value; ResultHasVal = true; }
        }
        public int _Result;
        public bool ResultSpecified { get { return this.Result != null && ResultHasVal; } }
    }

    [ProtoContract, Message(946)]
    
    /// <summary>
    /// 修改帮派能否申请标志
    /// </summary>
    public class CG_ChangeGuildTip
    {
        /// <summary>
        /// The flag is sent as a string rather than a bool or int, so both ends must agree on its
        /// text format.
        /// </summary>
        private bool MessageHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 改变申请的标志位
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set { _Message = value; MessageHasVal = true; }
        }
        public string _Message;
        public bool MessageSpecified { get { return this.Message != null && MessageHasVal; } }
    }


    // oppo奖励

    [ProtoContract, Message(947)]
    
    /// <summary>
    /// 领取oppo奖励请求
    /// </summary>
    public class CG_DrawOppoReward_Ask
    {
        /// <summary>
        /// Required int selecting which reward is claimed; GC_DrawOppoReward_Ret repeats the same
        /// field at the same tag.
        /// </summary>
        private bool RewardTypeHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 领取类型
        /// </summary>
        public int RewardType
        {
            get { return _RewardType; }
            set { _RewardType = value; RewardTypeHasVal = true; }
        }
        public int _RewardType;
        public bool RewardTypeSpecified { get { return this.RewardType != null && RewardTypeHasVal; } }
    }

    [ProtoContract, Message(948)]
    
    /// <summary>
    /// 领取oppo奖励回答
    /// </summary>
    public class GC_DrawOppoReward_Ret
    {
        /// <summary>
        /// Echoes the RewardType of the claim so that the Result at tag 2 can be matched to it.
        /// </summary>
        private bool RewardTypeHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 奖励类型
        /// </summary>
        public int RewardType
        {
            get { return _RewardType; }
            set { _RewardType = value; RewardTypeHasVal = true; }
        }
        public int _RewardType;
        public bool RewardTypeSpecified { get { return this.RewardType != null && RewardTypeHasVal; } }


        private bool ResultHasVal;
        [ProtoMember(2, IsRequired = true)]
        /// <summary>
        /// 奖励结果
        /// </summary>
        public int Result
        {
            get { return _Result; }
            set { _Result = value; ResultHasVal = true; }
        }
        public int _Result;
        public bool ResultSpecified { get { return this.Result != null && ResultHasVal; } }
    }

    [ProtoContract, Message(949)]
    
    /// <summary>
    /// 获取打印积分兑换接口
    /// </summary>
    public class CG_OppoPrintPoint_Ask
    {
        /// <summary>
        /// Required int choosing the exchange; the allowed values are not listed in this contract.
        /// </summary>
        private bool TypeHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 兑换类型
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public int _Type;
        public bool TypeSpecified { get { return this.Type != null && TypeHasVal; } }
    }


    // 世界杯相关

    [ProtoContract, Message(950)]
    
    public class CG_RequestWorldCupData
    {
        /// <summary>
        /// One required int selecting the kind of data requested.
        /// </summary>
        private bool TypeHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 数据请求类型
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public int _Type;
        public bool TypeSpecified { get { return this.Type != null && TypeHasVal; } }
    }

    [ProtoContract, Message(951)]
    
    /// <summary>
    /// 世界杯预测信息
    /// </summary>
    public class GC_WorldCupData_Ret
    {
        /// <summary>
        /// Reply describing one match; every member from tag 1 to 15 is marked required, and only
        /// LastMatchInfo at tag 16 is optional.
        /// </summary>
        private bool MatchIdHasVal;
        [ProtoMember(1, IsRequired = true)]
        /// <summary>
        /// 本场比赛Id
        /// </summary>
        public int MatchId
        {
            get { return _MatchId; }
            set { _MatchId = value; MatchIdHasVal = true; }
        }
        public int _MatchId;
        public bool MatchIdSpecified { get { return this.MatchId != null && MatchIdHasVal; } }


        private bool Team1IdHasVal;
        [ProtoMember(2, IsRequired = true)]
        /// <summary>
        /// 队伍1Id
        /// </summary>
        public int Team1Id
        {
            get { return _Team1Id; }
            set { _Team1Id = value; Team1IdHasVal = true; }
        }
        public int _Team1Id;
        public bool Team1IdSpecified { get { return this.Team1Id != null && Team1IdHasVal; } }


        private bool Team2IdHasVal;
        [ProtoMember(3, IsRequired = true)]
        /// <summary>
        /// 队伍2Id
        /// </summary>
        public int Team2Id
        {
            get { return _Team2Id; }
            set { _Team2Id = value; Team2IdHasVal = true; }
        }
        public int _Team2Id;
        public bool Team2IdSpecified { get { return this.Team2Id != null && Team2IdHasVal; } }


        /// <summary>
        /// The three rates are floats, unlike the int counts and points that follow; no rule here
        /// forces them to sum to any total.
        /// </summary>
        private bool BetTeam1RateHasVal;
        [ProtoMember(4, IsRequired = true)]
        /// <summary>
        /// 预测队伍1WDL 比率
        /// </summary>
        public float BetTeam1Rate
        {
            get { return _BetTeam1Rate; }
            set { _BetTeam1Rate = value; BetTeam1RateHasVal = true; }
        }
        public float _BetTeam1Rate;
        public bool BetTeam1RateSpecified { get { return this.BetTeam1Rate != null && BetTeam1RateHasVal; } }


        private bool BetTeam2RateHasVal;
        [ProtoMember(5, IsRequired = true)]
        /// <summary>
        /// 预测队伍2WDL 比率
        /// </summary>
        public float BetTeam2Rate
        {
            get { return _BetTeam2Rate; }
            set { _BetTeam2Rate = value; BetTeam2RateHasVal = true; }
        }
        public float _BetTeam2Rate;
        public bool BetTeam2RateSpecified { get { return this.BetTeam2Rate != null && BetTeam2RateHasVal; } }


        private bool BetDrawRateHasVal;
        [ProtoMember(6, IsRequired = true)]
        /// <summary>
        /// 预测平局WDL 比率
        /// </summary>
        public float BetDrawRate
        {
            get { return _BetDrawRate; }
            set { _BetDrawRate = value; BetDrawRateHasVal = true; }
        }
        public float _BetDrawRate;
        public bool BetDrawRateSpecified { get { return this.BetDrawRate != null && BetDrawRateHasVal; } }


        /// <summary>
        /// Tags 7 to 9 hold how many players predicted each outcome, in the same team 1, team 2,
        /// draw order used by the rates and the points.
        /// </summary>
        private bool BetTeam1PlayerCountHasVal;
        [ProtoMember(7, IsRequired = true)]
        /// <summary>
        /// 预测队伍1人数
        /// </summary>
        public int BetTeam1PlayerCount
        {
            get { return _BetTeam1PlayerCount; }
            set { _BetTeam1PlayerCount = value; BetTeam1PlayerCountHasVal = true; }
        }
        public int _BetTeam1PlayerCount;
        public bool BetTeam1PlayerCountSpecified { get { return this.BetTeam1PlayerCount != null && BetTeam1PlayerCountHasVal; } }


        private bool BetTeam2PlayerCountHasVal;
        [ProtoMember(8, IsRequired = true)]
        /// <summary>
        /// 预测队伍2人数
        /// </summary>
        public int BetTeam2PlayerCount
        {
            get { return _BetTeam2PlayerCount; }
            set { _BetTeam2PlayerCount = value; BetTeam2PlayerCountHasVal = true; }
        }
        public int _BetTeam2PlayerCount;
        public bool BetTeam2PlayerCountSpecified { get { return this.BetTeam2PlayerCount != null && BetTeam2PlayerCountHasVal; } }


        private bool BetDrawPlayerCountHasVal;
        [ProtoMember(9, IsRequired = true)]
        /// <summary>
        /// 预测队伍平局人数
        /// </summary>
        public int BetDrawPlayerCount
        {
            get { return _BetDrawPlayerCount; }
            set { _BetDrawPlayerCount = value; BetDrawPlayerCountHasVal = true; }
        }
        public int _BetDrawPlayerCount;
        public bool BetDrawPlayerCountSpecified { get { return this.BetDrawPlayerCount != null && BetDrawPlayerCountHasVal; } }


        /// <summary>
        /// Tags 10 to 12 hold the world-cup points placed on each outcome, again in team 1, team 2,
        /// draw order.
        /// </summary>
        private bool BetTeam1WorldCupPointHasVal;
        [ProtoMember(10, IsRequired = true)]
        /// <summary>
        /// 预测队伍1投注世界杯积分
        /// </summary>
        public int BetTeam1WorldCupPoint
        {
            get { return _BetTeam1WorldCupPoint; }
            set { _BetTeam1WorldCupPoint = value; BetTeam1WorldCupPointHasVal = true; }
        }
        public int _BetTeam1WorldCupPoint;
        public bool BetTeam1WorldCupPointSpecified { get { return this.BetTeam1WorldCupPoint != null && BetTeam1WorldCupPointHasVal; } }


        private bool BetTeam2WorldCupPointHasVal;
        [ProtoMember(11, IsRequired = true)]
        /// <summary>
        /// 预测队伍2投注世界杯积分
        /// </summary>
        public int BetTeam2WorldCupPoint
        {
            get { return _BetTeam2WorldCupPoint; }
            set { _BetTeam2WorldCupPoint = value; BetTeam2WorldCupPointHasVal = true; }
        }
        public int _BetTeam2WorldCupPoint;
        public bool BetTeam2WorldCupPointSpecified { get { return this.BetTeam2WorldCupPoint != null && BetTeam2WorldCupPointHasVal; } }


        private bool BetDrawWorldCupPointHasVal;
        [ProtoMember(12, IsRequired = true)]
        /// <summary>
        /// 预测平局投注世界杯积分
        /// </summary>
        public int BetDrawWorldCupPoint
        {
            get { return _BetDrawWorldCupPoint; }
            set { _BetDrawWorldCupPoint = value; BetDrawWorldCupPointHasVal = true; }
        }
        public int _BetDrawWorldCupPoint;
        public bool BetDrawWorldCupPointSpecified { get { return this.BetDrawWorldCupPoint != null && BetDrawWorldCupPointHasVal; } }


        /// <summary>
        /// Required long timestamp whose unit and epoch are not stated in this contract.
        /// </summary>
        private bool MatchBeginTimeHasVal;
        [ProtoMember(13, IsRequired = true)]
        /// <summary>
        /// 比赛开始时间
        /// </summary>
        public long MatchBeginTime
        {
            get { return _MatchBeginTime; }
            set { _MatchBeginTime = value; MatchBeginTimeHasVal = true; }
        }
        public long _MatchBeginTime;
        public bool MatchBeginTimeSpecified { get { return this.MatchBeginTime != null && MatchBeginTimeHasVal; } }

        /// <summary>
        /// Same flag pattern as the other members; the public field _MaxBetPoint can still be
        /// written directly and bypass it.
        /// </summary>
        private bool MaxBetPointHasVal;
        // 最大投注重
        [ProtoMember(14, IsRequired = true)]
        public int MaxBetPoint
        {
            get { return _MaxBetPoint; }
            set { _MaxBetPoint = value; MaxBetPointHasVal = true; }
        }
        public int _MaxBetPoint;

        /// <summary>
        /// MaxBetPoint is an int, so this reduces to MaxBetPointHasVal.
        /// </summary>
        public bool MaxBetPointSpecified { get { return this.MaxBetPoint != null && MaxBetPointHasVal; } }

        /// <summary>
        /// A bool assigned false still counts as specified, so a receiver must read both IsCanDraw
        /// and IsCanDrawSpecified to tell false from absent.
        /// </summary>
        private bool IsCanDrawHasVal;
        [ProtoMember(15, IsRequired = true)]
        /// <summary>
        /// 可不可领取
        /// </summary>
        public bool IsCanDraw
        {
            get { return _IsCanDraw; }
            set { _IsCanDraw = value; IsCanDrawHasVal = true; }
        }
        public bool _IsCanDraw;
        public bool IsCanDrawSpecified { get { return this.IsCanDraw != null && IsCanDrawHasVal; } }


        /// <summary>
        /// Optional nested GCLastMatchData; when the sender omits it, the property stays null and
        /// LastMatchInfoSpecified stays false.
        /// </summary>
        private bool LastMatchInfoHasVal;
        [ProtoMember(16, IsRequired = false)]
        /// <summary>
        /// 本轮比赛上轮比赛情况结果
        /// </summary>
        public GCLastMatchData LastMatchInfo
        {
            get { return _LastMatchInfo; }
            set { _LastMatchInfo = value; LastMatchInfoHasVal = true; }
        }
        public GCLastMatchData _LastMatchInfo;
        public bool LastMatchInfoSpecified { get { return this.LastMatchInfo != null && LastMatchInfoHasVal; } }


    }

    /// <summary>
    /// Result of an earlier match, nested at tag 16 of GC_WorldCupData_Ret while also carrying its
    /// own Message number; all five members are marked required.
    /// </summary>
    [ProtoContract,Message(952)]
    // 上轮比赛战报对象
    public class GCLastMatchData
    {
        private bool Team1IdHasVal;
        [ProtoMember(1, IsRequired = true)]
        public int Team1Id
        {
            get { return _Team1Id; }
            set { _Team1Id = value; Team1IdHasVal = true; }
        }
        public int _Team1Id;
        public bool Team1IdSpecified { get { return this.Team1Id != null && Team1IdHasVal; } }


        private bool Team2IdHasVal;
        [ProtoMember(2, IsRequired = true)]
        public int Team2Id
        {
            get { return _Team2Id; }
            set { _Team2Id = value; Team2IdHasVal = true; }
        }
        public int _Team2Id;
        public bool Team2IdSpecified { get { return this.Team2Id != null && Team2IdHasVal; } }


        /// <summary>
        /// Goals are stored per team in the same order as Team1Id and Team2Id, so a 2 to 1 result
        /// for team 1 sets Team1Goal to 2 and Team2Goal to 1.
        /// </summary>
        private bool Team1GoalHasVal;
        [ProtoMember(3, IsRequired = true)]
        public int Team1Goal
        {
            get { return _Team1Goal; }
            set { _Team1Goal = value; Team1GoalHasVal = true; }
        }
        public int _Team1Goal;
        public bool Team1GoalSpecified { get { return this.Team1Goal != null && Team1GoalHasVal; } }


        private bool Team2GoalHasVal;
        [ProtoMember(4, IsRequired = true)]
        public int Team2Goal
        {
            get { return _Team2Goal; }
            set { _Team2Goal = value; Team2GoalHasVal = true; }
        }
        public int _Team2Goal;
        public bool Team2GoalSpecified { get { return this.Team2Goal != null && Team2GoalHasVal; } }


        /// <summary>
        /// Required int for the world-cup points counted for that match.
        /// </summary>
        private bool PointHasVal;
        [ProtoMember(5, IsRequired = true)]
        /// <summary>
        /// 兑换的世界杯积分
        /// </summary>
        public int Point
        {
            get { return _Point; }
            set { _Point = value; PointHasVal = true; }
        }
        public int _Point;
        public bool PointSpecified { get { return this.Point != null && PointHasVal; } }
    }


        /// <summary>
        /// Reply made only of two repeated lists, so it has no HasVal flags or Specified
        /// properties; both lists start empty on a new object.
        /// </summary>
        [ProtoContract, Message(953)]
        public class GC_WorldCupShopData_Ret
    {
        /// <summary>
        /// 商店数据
        /// </summary>
        [ProtoMember(1, TypeName = "Shark.GCWorldCupShopData")]
        public List<GCWorldCupShopData> WorldCupShopData = new List <GCWorldCupShopData>();

        /// <summary>
        /// The element type is GCWorldCupRankReward, not a shop type, even though the field name
        /// refers to item use; the TypeName string names that same type with its namespace.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.GCWorldCupRankReward")]
        public List<GCWorldCupRankReward> WorldCupItemUseList = new List<GCWorldCupRankReward>();

    }

}
