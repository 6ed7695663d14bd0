/*
 * Declares protobuf-net message classes, each tagged with a numeric id through the Message
 * attribute from the Network namespace; the ids run consecutively from 1767 to 1790. Most classes
 * pair a CG_ request with a GC_ reply that echoes its Action, ActivityId or Param fields and adds
 * payload objects or lists. Each non-list member uses the same shape: a private HasVal flag, a
 * public backing field, a ProtoMember property whose setter raises the flag, and a read-only
 * Specified property that reports the flag. Lists are created empty when the message is
 * constructed, so readers can iterate them without null checks.
 */
using System;
using System.Collections.Generic;
using Network;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// Reply with id 1767. Fields 1 to 3 are required ints. The Data and Record objects are
    /// optional, so a reply may carry either, both or neither; callers should test DataSpecified
    /// and RecordSpecified before reading them.
    /// </summary>
    [Message(1767)]
    [ProtoContract]
    public class GC_ActivityZaDan_Ret
    {
        /// <summary>
        /// The constructor does no work, so every HasVal flag starts false and every Specified
        /// property reports false until a property setter runs.
        /// </summary>
        public GC_ActivityZaDan_Ret() { }
        /// <summary>
        /// Tracks whether Action has been assigned through its property. It cannot be inferred from
        /// the value, because 0 is both the int default and a value that may legitimately be sent.
        /// </summary>
        private bool ActionHasVal = false;
        /// <summary>
        /// This backing field is public, so code that writes _Action directly changes the value
        /// without raising ActionHasVal, and ActionSpecified stays false.
        /// </summary>
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            // Raises the flag on every assignment, including the default. For example, Action = 0
            // leaves _Action at 0 but turns ActionSpecified from false to true.
            set { _Action = value;ActionHasVal = true;}
        }
        /// <summary>
        /// Read-only, and it reports only the flag. protobuf-net recognises the XSpecified naming
        /// pattern, so this property is part of how the member's presence is tracked.
        /// </summary>
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(2, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set { _ActivityId = value;ActivityIdHasVal = true;}
        }
        public bool ActivityIdSpecified {get { return ActivityIdHasVal; }}


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(3, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}


        private bool DataHasVal = false;
        /// <summary>
        /// Another public backing field. Assigning _Data directly leaves DataHasVal false, so
        /// DataSpecified stays false even though the object is set.
        /// </summary>
        public SMDZaDanData _Data;
        [ProtoMember(4, IsRequired = false)]
        public SMDZaDanData Data
        {
            get { return _Data; }
            set { _Data = value;DataHasVal = true;}
        }
        /// <summary>
        /// For reference-typed members, Specified also requires a non-null value. For example, Data
        /// = null raises DataHasVal, but DataSpecified still returns false because of the null
        /// check.
        /// </summary>
        public bool DataSpecified {get { return Data != null && DataHasVal; }}


        private bool RecordHasVal = false;
        public SMDZaDanRecordData _Record;
        [ProtoMember(5, IsRequired = false)]
        public SMDZaDanRecordData Record
        {
            get { return _Record; }
            set { _Record = value;RecordHasVal = true;}
        }
        /// <summary>
        /// Same rule as DataSpecified: Record must be both assigned through the property and
        /// non-null to count as present.
        /// </summary>
        public bool RecordSpecified {get { return Record != null && RecordHasVal; }}

    }


    //! 【联盟】联盟悬赏请求
    /*!
        \ingroup Shark
    */
    [Message(1768)]
    [ProtoContract]
    public class CG_GoldenBadge_Ask
    {
        /// <summary>
        /// Request with id 1768. It carries only an Action code and a Param, both required ints
        /// with the usual flag-backed presence tracking.
        /// </summary>
        public CG_GoldenBadge_Ask() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(2, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}

    }


    /// <summary>
    /// Reply with id 1769. It echoes Action and Param and returns a repeated list of
    /// SMDGoldenBadgeData entries, which has no HasVal flag.
    /// </summary>
    [Message(1769)]
    [ProtoContract]
    public class GC_GoldenBadge_Ret
    {
        public GC_GoldenBadge_Ret() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(2, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}


        /// <summary>
        /// Field 3 is a repeated member, not a flagged property. The list is allocated at
        /// construction, so an empty reply yields Count == 0 rather than null. Because protobuf-net
        /// appends repeated items when it reads, deserializing into a reused instance adds to any
        /// existing entries.
        /// </summary>
        [ProtoMember(3, TypeName = "Shark.SMDGoldenBadgeData")]
        public System.Collections.Generic.List<SMDGoldenBadgeData> DataList = new System.Collections.Generic.List<SMDGoldenBadgeData>();
    }


    //! 【活动】聚宝盆请求
    /*!
        \ingroup Shark
    */
    [Message(1770)]
    [ProtoContract]
    public class CG_JuBaoFuDai_Ask
    {
        /// <summary>
        /// Request with id 1770. It adds a required ActivityId as field 2 between Action and Param,
        /// so Param moves to field 3 here, unlike in CG_GoldenBadge_Ask.
        /// </summary>
        public CG_JuBaoFuDai_Ask() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified { get { return ActionHasVal; } }


        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(2, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set { _ActivityId = value; ActivityIdHasVal = true; }
        }
        public bool ActivityIdSpecified { get { return ActivityIdHasVal; } }


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(3, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}

    }


    /// <summary>
    /// Reply with id 1771. It mirrors the three required ints of CG_JuBaoFuDai_Ask and adds two
    /// optional objects, GlobalData and UserData, each with its own presence check.
    /// </summary>
    [Message(1771)]
    [ProtoContract]
    public class GC_JuBaoFuDai_Ret
    {
        public GC_JuBaoFuDai_Ret() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified { get { return ActionHasVal; } }


        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(2, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set { _ActivityId = value; ActivityIdHasVal = true; }
        }
        public bool ActivityIdSpecified { get { return ActivityIdHasVal; } }


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(3, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}


        private bool GlobalDataHasVal = false;
        public SMDJuBaoFuDaiData _GlobalData;
        [ProtoMember(4, IsRequired = false)]
        public SMDJuBaoFuDaiData GlobalData
        {
            get { return _GlobalData; }
            set { _GlobalData = value;GlobalDataHasVal = true;}
        }
        /// <summary>
        /// Reports true only when GlobalData was set through the property to a non-null object. A
        /// reply that omits field 4 leaves it false.
        /// </summary>
        public bool GlobalDataSpecified {get { return GlobalData != null && GlobalDataHasVal; }}


        private bool UserDataHasVal = false;
        public SMDJuBaoFuDaiUnit _UserData;
        [ProtoMember(5, IsRequired = false)]
        public SMDJuBaoFuDaiUnit UserData
        {
            get { return _UserData; }
            set { _UserData = value;UserDataHasVal = true;}
        }
        /// <summary>
        /// Evaluated independently of GlobalDataSpecified, so a reply can mark UserData present
        /// while GlobalData is absent, or the reverse.
        /// </summary>
        public bool UserDataSpecified {get { return UserData != null && UserDataHasVal; }}

    }

    //! 【活动】聚宝盆抽奖请求
    /*!
        \ingroup Shark
    */
    [Message(1772)]
    [ProtoContract]
    public class CG_JuBaoFuDaiLottery_Ask
    {
        /// <summary>
        /// Request with id 1772. It has the same three required ints as CG_JuBaoFuDai_Ask, plus a
        /// list of selected item ints as field 4.
        /// </summary>
        public CG_JuBaoFuDaiLottery_Ask() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value; ActionHasVal = true; }
        }
        public bool ActionSpecified { get { return ActionHasVal; } }


        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(2, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set { _ActivityId = value; ActivityIdHasVal = true; }
        }
        public bool ActivityIdSpecified { get { return ActivityIdHasVal; } }


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(3, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set{ _Param = value; ParamHasVal = true; }
        }
        public bool ParamSpecified { get { return ParamHasVal; } }
        /// <summary>
        /// SelectedItems has no presence flag. Presence is simply whether the list holds entries,
        /// and it starts empty, so a request built without adding items sends none.
        /// </summary>
        [ProtoMember(4, TypeName = "Shark.int")]
        public List<int> SelectedItems = new List<int>();
    }


    /// <summary>
    /// Reply with id 1773. It carries required Action, ActivityId and Param, a required lottery
    /// data object, a required PrizeItem int, and a repeated list of lottery records.
    /// </summary>
    [Message(1773)]
    [ProtoContract]
    public class GC_JuBaoFuDaiLottery_Ret
    {
        public GC_JuBaoFuDaiLottery_Ret() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value; ActionHasVal = true; }
        }
        public bool ActionSpecified { get { return ActionHasVal; } }


        private bool ActivityIdHasVal = false;
        public int _ActivityId;
        [ProtoMember(2, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set { _ActivityId = value; ActivityIdHasVal = true; }
        }
        public bool ActivityIdSpecified { get { return ActivityIdHasVal; } }


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(3, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value; ParamHasVal = true; }
        }
        public bool ParamSpecified { get { return ParamHasVal; } }


        private bool DataHasVal = false;
        public SMDJuBaoFuDaiLotteryData _Data;
        /// <summary>
        /// Field 4 is marked required, but the property is not guarded. Reading Data before it is
        /// set returns null, and assigning null is accepted.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public SMDJuBaoFuDaiLotteryData Data
        {
            get { return _Data; }
            set { _Data = value; DataHasVal = true; }
        }
        /// <summary>
        /// Despite IsRequired, DataSpecified still applies the null check. A required-but-null Data
        /// therefore reports false here.
        /// </summary>
        public bool DataSpecified { get { return Data != null && DataHasVal; } }


        private bool PrizeItemHasVal = false;
        public int _PrizeItem;
        [ProtoMember(5, IsRequired = true)]
        public int PrizeItem
        {
            get { return _PrizeItem; }
            set { _PrizeItem = value; PrizeItemHasVal = true; }
        }
        /// <summary>
        /// PrizeItemSpecified follows only the flag, so PrizeItem = 0 through the setter counts as
        /// present.
        /// </summary>
        public bool PrizeItemSpecified { get { return PrizeItemHasVal; } }
        /// <summary>
        /// Records is allocated empty at construction and, as a repeated field, is filled by
        /// appending during deserialization.
        /// </summary>
        [ProtoMember(6, TypeName = "Shark.SMDJuBaoFuDaiLotteryRecord")]
        public List<SMDJuBaoFuDaiLotteryRecord> Records = new List<SMDJuBaoFuDaiLotteryRecord>();

    }

    //! 【更新】百万极界请求
    /*! 
        \ingroup Shark
    */
    //! Message 百万极界
    [Message(1774)]
    [ProtoContract]
    public class CG_BaiWanJiJieAward_Ask
    {
        /// <summary>
        /// Request with id 1774. Its only member is a required AwardId int as field 1.
        /// </summary>
        public CG_BaiWanJiJieAward_Ask() { }
        private bool AwardIdHasVal = false;
        public int _AwardId;
        [ProtoMember(1, IsRequired = true)]
        public int AwardId
        {
            get { return _AwardId; }
            set { _AwardId = value;AwardIdHasVal = true;}
        }
        public bool AwardIdSpecified {get { return AwardIdHasVal; }}

    }


    //! 【更新】添加小字上方奖励道具
    /*! 
        \ingroup Shark
    */
    //! Message 添加小字上方奖励道具
    [Message(1775)]
    [ProtoContract]
    public class GC_BaiWanJiJieItems
    {
        public GC_BaiWanJiJieItems() { }
        /// <summary>
        /// Reply body with id 1775: a single repeated int list at field 1, empty by default, with
        /// no flag or Specified member.
        /// </summary>
        [ProtoMember(1, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> BaiWanJiJieItems = new System.Collections.Generic.List<int>();
    }

    //! 【更新】百万极界请求
    /*! 
        \ingroup Shark
    */
    //! Message 百万极界
    [Message(1776)]
    [ProtoContract]
    public class CG_BaiWanJiJieAward2_Ask
    {
        /// <summary>
        /// Request with id 1776. It has exactly the same shape as CG_BaiWanJiJieAward_Ask but is a
        /// separate message id, so the receiver can tell the two apart only by id.
        /// </summary>
        public CG_BaiWanJiJieAward2_Ask() { }
        private bool AwardIdHasVal = false;
        public int _AwardId;
        [ProtoMember(1, IsRequired = true)]
        public int AwardId
        {
            get { return _AwardId; }
            set { _AwardId = value;AwardIdHasVal = true;}
        }
        public bool AwardIdSpecified {get { return AwardIdHasVal; }}

    }


    //! 【更新】添加小字上方奖励道具
    /*! 
        \ingroup Shark
    */
    //! Message 添加小字上方奖励道具
    [Message(1777)]
    [ProtoContract]
    public class GC_BaiWanJiJieItems2
    {
        public GC_BaiWanJiJieItems2() { }
        /// <summary>
        /// Id 1777 duplicates the layout of GC_BaiWanJiJieItems. As with that class, an instance
        /// with no items is valid and carries an empty list.
        /// </summary>
        [ProtoMember(1, TypeName = "Shark.int")]
        public System.Collections.Generic.List<int> BaiWanJiJieItems = new System.Collections.Generic.List<int>();
    }


    //! 【更新】VIP豪礼请求
    /*! 
        \ingroup Shark
        \brief VIP豪礼系统 
        Send by: 客户端
        Recv by: 聚宝通宝行
    */
    //! Message VIP豪礼请求
    /*! 
        使用者：客户端
    */
    //! Message Data VIP豪礼系统 
    /*! 
        Action：
            0 拉取虚拟充值状态
            1 获取每日领取奖励
            2 购买礼包

        Param：
            Action == 1 时：表示要领取VIP等级， 为0时领取越级奖励
            Action == 2 时：表示要购买礼包

    */
    [Message(1778)]
    [ProtoContract]
    public class CG_VipHaoli_Ask
    {
        /// <summary>
        /// Request with id 1778. It has two required ints: Action at field 1 and Param at field 2.
        /// The comment block above the class gives their meanings.
        /// </summary>
        public CG_VipHaoli_Ask() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(2, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}

    }


    //! 【更新】VIP豪礼页面信息
    /*! 
        \ingroup Shark
        \brief 70级后主界面要展示，开服第7天的时候，平的层奖励和达标层奖励会领满，应该考虑领满后就隐藏这个界面 
        Send by: 聚宝通宝行
        Recv by: 客户端
    */
    //! Message VIP豪礼页面信息
    /*! 
        使用者：客户端
        
        Message Direction: 
                GC_VipHaoli_Ret: 聚宝通宝行  ==>  客户端
    */
    //! Message Data 70级后主界面要展示，开服第7天的时候，平的层奖励和达标层奖励会领满，应该考虑领满后就隐藏这个界面 
    /*! 
        Action ： 同CG_VipHaoli_Ask
        Param:  同CG_VipHaoli_Ask
    */
    [Message(1779)]
    [ProtoContract]
    public class GC_VipHaoli_Ret
    {
        /// <summary>
        /// Reply with id 1779. It echoes Action and Param and adds a required SMDVipHaoliData at
        /// field 3.
        /// </summary>
        public GC_VipHaoli_Ret() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ParamHasVal = false;
        public int _Param;
        [ProtoMember(2, IsRequired = true)]
        public int Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}


        private bool DataHasVal = false;
        public SMDVipHaoliData _Data;
        /// <summary>
        /// Marked required, but DataSpecified below still returns false when Data is null.
        /// </summary>
        [ProtoMember(3, IsRequired = true)]
        public SMDVipHaoliData Data
        {
            get { return _Data; }
            set { _Data = value;DataHasVal = true;}
        }
        public bool DataSpecified {get { return Data != null && DataHasVal; }}

    }


    //! 【更新】世界boss战更新、显示单个boss
    /*! 
        \ingroup Shark
        \brief 服务端boss死亡时，服务端主动广播消息给客户端，客户端收到后立即销毁这个唯一boss 
        Send by: 世界boss服务器
        Recv by: 客户端
    */
    //! Message 世界boss战更新、显示单个boss
    /*! 
        
        Message Direction: 
                 世界boss战更新、显示单个boss: 世界boss服务器  ==>  客户端
    */
    [Message(1780)]
    [ProtoContract]
    public class GC_WorldBossRefreshOneBoss
    {
        /// <summary>
        /// Message with id 1780. It carries two required ints, SceneId and BossId, and has no
        /// Action or Param.
        /// </summary>
        public GC_WorldBossRefreshOneBoss() { }
        private bool SceneIdHasVal = false;
        public int _SceneId;
        [ProtoMember(1, IsRequired = true)]
        public int SceneId
        {
            get { return _SceneId; }
            set { _SceneId = value;SceneIdHasVal = true;}
        }
        public bool SceneIdSpecified {get { return SceneIdHasVal; }}


        private bool BossIdHasVal = false;
        public int _BossId;
        [ProtoMember(2, IsRequired = true)]
        public int BossId
        {
            get { return _BossId; }
            set { _BossId = value;BossIdHasVal = true;}
        }
        public bool BossIdSpecified {get { return BossIdHasVal; }}

    }

    
    //! 【更新】冲级好礼发包信息
    /*! 
        \ingroup Shark
        \brief 冲级好礼发包信息 
        Send by: 客户端
        Recv by: 聚宝通宝行
    */
    //! Message Data 冲级好礼发包信息 
    /*! 
        Id:   id
    */
    [Message(1781)]
    [ProtoContract]
    public class CG_ChongJiGift_Ask
    {
        /// <summary>
        /// Request with id 1781. Its only member is a required Id int at field 1.
        /// </summary>
        public CG_ChongJiGift_Ask() { }
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value;IdHasVal = true;}
        }
        public bool IdSpecified {get { return IdHasVal; }}

    }


    //! 【更新】冲级好礼回包信息
    /*! 
        \ingroup Shark
        \brief 冲级好礼回包信息 
        Send by: 聚宝通宝行
        Recv by: 客户端
    */
    //! Message Data 冲级好礼回包信息 
    /*! 
        Id:   id
    */
    [Message(1782)]
    [ProtoContract]
    public class GC_ChongJiGift_Ret
    {
        /// <summary>
        /// Reply with id 1782. It has the same single required Id field as the request, so the
        /// reply can be matched to it by Id.
        /// </summary>
        public GC_ChongJiGift_Ret() { }
        private bool IdHasVal = false;
        public int _Id;
        [ProtoMember(1, IsRequired = true)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value;IdHasVal = true;}
        }
        public bool IdSpecified {get { return IdHasVal; }}

    }


    //! Message 竞技场请求
    /*! 
        客户端：用于客户端请求arena当前页面信息
    */
    [Message(1783)]
    [ProtoContract]
    public class CG_Arena_Ask
    {
        /// <summary>
        /// Request with id 1783. Action is an int, but Param is 64-bit here, unlike the int Param
        /// used by the activity messages above.
        /// </summary>
        public CG_Arena_Ask() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ParamHasVal = false;
        /// <summary>
        /// Declared long, so values beyond the int range fit. Code that copies Param into an int
        /// must handle truncation.
        /// </summary>
        public long _Param;
        [ProtoMember(2, IsRequired = true)]
        public long Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}

    }


    /// <summary>
    /// Reply with id 1784. It echoes the int Action and long Param, and adds an optional user data
    /// object, two repeated lists and an optional UserRank.
    /// </summary>
    [Message(1784)]
    [ProtoContract]
    public class GC_Arena_Ret
    {
        public GC_Arena_Ret() { }
        private bool ActionHasVal = false;
        public int _Action;
        [ProtoMember(1, IsRequired = true)]
        public int Action
        {
            get { return _Action; }
            set { _Action = value;ActionHasVal = true;}
        }
        public bool ActionSpecified {get { return ActionHasVal; }}


        private bool ParamHasVal = false;
        public long _Param;
        [ProtoMember(2, IsRequired = true)]
        public long Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}


        private bool UserDataHasVal = false;
        public SMDArenaUserData _UserData;
        /// <summary>
        /// Optional object; UserDataSpecified is false when the server omits it or sends it as
        /// null.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public SMDArenaUserData UserData
        {
            get { return _UserData; }
            set { _UserData = value;UserDataHasVal = true;}
        }
        public bool UserDataSpecified {get { return UserData != null && UserDataHasVal; }}


        /// <summary>
        /// RankList is allocated empty at construction, so a reply without rank entries still gives
        /// a usable empty list.
        /// </summary>
        [ProtoMember(4, TypeName = "Shark.SMDArenaRankUnit")]
        public System.Collections.Generic.List<SMDArenaRankUnit> RankList = new System.Collections.Generic.List<SMDArenaRankUnit>();

        /// <summary>
        /// RecordList follows the same rule as RankList: it is never null after construction and
        /// grows by appending during deserialization.
        /// </summary>
        [ProtoMember(5, TypeName = "Shark.SMDArenaRecord")]
        public System.Collections.Generic.List<SMDArenaRecord> RecordList = new System.Collections.Generic.List<SMDArenaRecord>();

        private bool UserRankHasVal = false;
        public int _UserRank;
        /// <summary>
        /// Field 6 is optional but numbered after the two lists; field order in the class does not
        /// affect the wire field numbers.
        /// </summary>
        [ProtoMember(6, IsRequired = false)]
        public int UserRank
        {
            get { return _UserRank; }
            set { _UserRank = value; UserRankHasVal = true; }
        }
        /// <summary>
        /// Because UserRank is an int, 0 alone cannot signal absence. UserRankSpecified is false
        /// when the field was never set and true when it was set, even to 0.
        /// </summary>
        public bool UserRankSpecified { get { return UserRankHasVal; } }
    }


    //! 【更新】请求匹配
    /*! 
        \ingroup Shark
    */
    //! Message 请求匹配
    /*! 
        客户端
    */
    [Message(1785)]
    [ProtoContract]
    public class CG_ArenaMatch_Ask
    {
        /// <summary>
        /// Request with id 1785. OptType is required while the long Param is optional, so a sender
        /// may leave Param unset and ParamSpecified stays false.
        /// </summary>
        public CG_ArenaMatch_Ask() { }
        private bool OptTypeHasVal = false;
        public int _OptType;
        [ProtoMember(1, IsRequired = true)]
        public int OptType
        {
            get { return _OptType; }
            set { _OptType = value;OptTypeHasVal = true;}
        }
        public bool OptTypeSpecified {get { return OptTypeHasVal; }}


        private bool ParamHasVal = false;
        public long _Param;
        /// <summary>
        /// IsRequired = false lets Param be omitted; its flag still rises on any assignment through
        /// the setter.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public long Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}

    }


    //! 【更新】返回匹配
    /*! 
        \ingroup Shark
    */
    [Message(1786)]
    [ProtoContract]
    public class GC_ArenaMatch_Ret
    {
        /// <summary>
        /// Reply with id 1786. Only OptType is required. Param, StartTime, CurHp, HpMax,
        /// CurLingGang, MaxLingGang and IsLingGangCD are all optional and tracked by their own
        /// flags.
        /// </summary>
        public GC_ArenaMatch_Ret() { }
        private bool OptTypeHasVal = false;
        public int _OptType;
        [ProtoMember(1, IsRequired = true)]
        public int OptType
        {
            get { return _OptType; }
            set { _OptType = value;OptTypeHasVal = true;}
        }
        public bool OptTypeSpecified {get { return OptTypeHasVal; }}


        private bool ParamHasVal = false;
        public long _Param;
        [ProtoMember(2, IsRequired = false)]
        public long Param
        {
            get { return _Param; }
            set { _Param = value;ParamHasVal = true;}
        }
        public bool ParamSpecified {get { return ParamHasVal; }}


        private bool StartTimeHasVal = false;
        public long _StartTime;
        [ProtoMember(3, IsRequired = false)]
        public long StartTime
        {
            get { return _StartTime; }
            set { _StartTime = value;StartTimeHasVal = true;}
        }
        public bool StartTimeSpecified {get { return StartTimeHasVal; }}


        /// <summary>
        /// CurHp and HpMax have independent flags, so a reply may carry one without the other. Code
        /// that computes a ratio such as CurHp / HpMax should check both Specified properties and
        /// guard against HpMax == 0.
        /// </summary>
        private bool CurHpHasVal = false;
        public long _CurHp;
        [ProtoMember(4, IsRequired = false)]
        public long CurHp
        {
            get { return _CurHp; }
            set { _CurHp = value;CurHpHasVal = true;}
        }
        public bool CurHpSpecified {get { return CurHpHasVal; }}


        private bool HpMaxHasVal = false;
        public long _HpMax;
        [ProtoMember(5, IsRequired = false)]
        public long HpMax
        {
            get { return _HpMax; }
            set { _HpMax = value;HpMaxHasVal = true;}
        }
        public bool HpMaxSpecified {get { return HpMaxHasVal; }}


        /// <summary>
        /// CurLingGang and MaxLingGang are paired the same way as CurHp and HpMax, each with its
        /// own presence flag.
        /// </summary>
        private bool CurLingGangHasVal = false;
        public long _CurLingGang;
        [ProtoMember(6, IsRequired = false)]
        public long CurLingGang
        {
            get { return _CurLingGang; }
            set { _CurLingGang = value;CurLingGangHasVal = true;}
        }
        public bool CurLingGangSpecified {get { return CurLingGangHasVal; }}


        private bool MaxLingGangHasVal = false;
        public long _MaxLingGang;
        [ProtoMember(7, IsRequired = false)]
        public long MaxLingGang
        {
            get { return _MaxLingGang; }
            set { _MaxLingGang = value;MaxLingGangHasVal = true;}
        }
        public bool MaxLingGangSpecified {get { return MaxLingGangHasVal; }}


        /// <summary>
        /// A bool member: its flag separates "sent as false" from "not sent". For example,
        /// IsLingGangCD = false makes IsLingGangCDSpecified true while the value stays false.
        /// </summary>
        private bool IsLingGangCDHasVal = false;
        public bool _IsLingGangCD;
        [ProtoMember(8, IsRequired = false)]
        public bool IsLingGangCD
        {
            get { return _IsLingGangCD; }
            set { _IsLingGangCD = value;IsLingGangCDHasVal = true;}
        }
        public bool IsLingGangCDSpecified {get { return IsLingGangCDHasVal; }}

    }


    //! 【新增】匹配的道士联盟对象
    /*! 
        \ingroup Shark
    */
    [Message(1787)]
    [ProtoContract]
    public class GC_ArenaMatchTarget
    {
        /// <summary>
        /// Message with id 1787. It has required guids, name, profession, HP, level and sex, plus
        /// optional combat power and head decoration id.
        /// </summary>
        public GC_ArenaMatchTarget() { }
        private bool MyGuidHasVal = false;
        public long _MyGuid;
        [ProtoMember(1, IsRequired = true)]
        public long MyGuid
        {
            get { return _MyGuid; }
            set { _MyGuid = value;MyGuidHasVal = true;}
        }
        public bool MyGuidSpecified {get { return MyGuidHasVal; }}


        private bool TargetGuidHasVal = false;
        public long _TargetGuid;
        [ProtoMember(2, IsRequired = true)]
        public long TargetGuid
        {
            get { return _TargetGuid; }
            set { _TargetGuid = value;TargetGuidHasVal = true;}
        }
        public bool TargetGuidSpecified {get { return TargetGuidHasVal; }}


        private bool TargetNameHasVal = false;
        public string _TargetName;
        [ProtoMember(3, IsRequired = true)]
        public string TargetName
        {
            get { return _TargetName; }
            set { _TargetName = value;TargetNameHasVal = true;}
        }
        /// <summary>
        /// For this string, presence needs both the flag and a non-null value. TargetName = null
        /// reports false, while an empty string set through the property reports true.
        /// </summary>
        public bool TargetNameSpecified {get { return TargetName != null && TargetNameHasVal; }}


        private bool TargetProfessionHasVal = false;
        public int _TargetProfession;
        [ProtoMember(4, IsRequired = true)]
        public int TargetProfession
        {
            get { return _TargetProfession; }
            set { _TargetProfession = value;TargetProfessionHasVal = true;}
        }
        public bool TargetProfessionSpecified {get { return TargetProfessionHasVal; }}


        private bool TargetHpHasVal = false;
        public long _TargetHp;
        [ProtoMember(5, IsRequired = true)]
        public long TargetHp
        {
            get { return _TargetHp; }
            set { _TargetHp = value;TargetHpHasVal = true;}
        }
        public bool TargetHpSpecified {get { return TargetHpHasVal; }}


        private bool TargetLvlHasVal = false;
        public int _TargetLvl;
        [ProtoMember(6, IsRequired = true)]
        public int TargetLvl
        {
            get { return _TargetLvl; }
            set { _TargetLvl = value;TargetLvlHasVal = true;}
        }
        public bool TargetLvlSpecified {get { return TargetLvlHasVal; }}


        private bool TargetCombatPowerHasVal = false;
        public long _TargetCombatPower;
        /// <summary>
        /// TargetCombatPower and TargetHeadPeiShiId at fields 7 and 8 are optional, so readers
        /// should check their Specified properties before use.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public long TargetCombatPower
        {
            get { return _TargetCombatPower; }
            set { _TargetCombatPower = value;TargetCombatPowerHasVal = true;}
        }
        public bool TargetCombatPowerSpecified {get { return TargetCombatPowerHasVal; }}


        private bool TargetHeadPeiShiIdHasVal = false;
        public int _TargetHeadPeiShiId;
        [ProtoMember(8, IsRequired = false)]
        public int TargetHeadPeiShiId
        {
            get { return _TargetHeadPeiShiId; }
            set { _TargetHeadPeiShiId = value;TargetHeadPeiShiIdHasVal = true;}
        }
        public bool TargetHeadPeiShiIdSpecified {get { return TargetHeadPeiShiIdHasVal; }}

        private bool TargetSexHasVal = false;
        public int _TargetSex;
        /// <summary>
        /// TargetSex is required even though it is declared after the two optional fields; the wire
        /// field number 9 is what matters, not its place in the class.
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
        public int TargetSex
        {
            get { return _TargetSex; }
            set { _TargetSex = value; TargetSexHasVal = true; }
        }
        public bool TargetSexSpecified { get { return TargetSexHasVal; } }
    }


    //! 当前的返利比例是
    /*!
        \ingroup Shark
    */
    //! Message 当前的返利比例是
    [Message(1788)]
    [ProtoContract]
    public class GC_RebateRate
    {
        /// <summary>
        /// Message with id 1788. It carries a single float at field 1.
        /// </summary>
        public GC_RebateRate() { }

        private bool RebateRateHasVal = false;
        public float _RebateRate;
        [ProtoMember(1, IsRequired = true)]
        public float RebateRate
        {
            get { return _RebateRate; }
            set { _RebateRate = value; RebateRateHasVal = true; }
        }
        /// <summary>
        /// Reports only the flag. RebateRate = 0f through the setter still counts as present.
        /// </summary>
        public bool RebateRateSpecified
        {
            get
            {
                return RebateRateHasVal;
            }
        }
    }

    //! 【新增】请求购买商品
    /*! 
        \ingroup Shark
        \brief 请求购买商品
        Send by: 客户端
        Recv by: 聚宝通宝行
    */
    //! Message Data 请求购买商品 
    /*! 
        GoodsId:  商品ID
    */
    [Message(1789)]
    [ProtoContract]
    public class CG_RequestBuyGoods_Ask
    {
        /// <summary>
        /// Request with id 1789. Its single required GoodsId int is field 1.
        /// </summary>
        public CG_RequestBuyGoods_Ask() { }
        private bool GoodsIdHasVal = false;
        public int _GoodsId;
        [ProtoMember(1, IsRequired = true)]
        public int GoodsId
        {
            get { return _GoodsId; }
            set { _GoodsId = value;GoodsIdHasVal = true;}
        }
        public bool GoodsIdSpecified {get { return GoodsIdHasVal; }}

    }


    //! 【更新】商品购买，回传商品数据
    /*! 
        \ingroup Shark
        \brief 商品购买，回传商品数据 
        Send by: 聚宝通宝行
        Recv by: 客户端
    */
    //! Message Data 商品购买，回传商品数据 
    /*! 
        GoodsParam:  商品参数
    */
    [Message(1790)]
    [ProtoContract]
    public class GC_RequestBuyGoods_Ret
    {
        /// <summary>
        /// Reply with id 1790. Its only member is a required string GoodsParam.
        /// </summary>
        public GC_RequestBuyGoods_Ret() { }
        private bool GoodsParamHasVal = false;
        public string _GoodsParam;
        [ProtoMember(1, IsRequired = true)]
        public string GoodsParam
        {
            get { return _GoodsParam; }
            set { _GoodsParam = value;GoodsParamHasVal = true;}
        }
        /// <summary>
        /// False when GoodsParam was never assigned or was assigned null; true for any non-null
        /// string set through the property.
        /// </summary>
        public bool GoodsParamSpecified {get { return GoodsParam != null && GoodsParamHasVal; }}
    }
}
