/*
 * Defines protobuf-net message contracts for several features: activity timing, a festival shop
 * with two roll lists, same-scene player lists, fly-shoe use, team-leader urging, copy-scene
 * entry, a question activity, a memory challenge and a level start/end exchange. Each class is
 * tagged with a numeric id through MessageAttribute. Every scalar member follows one pattern: a
 * public backing field, a property whose setter also raises a private HasVal flag, and a Specified
 * property that protobuf-net reads to decide whether the member is written. Repeated members are
 * plain lists created empty at construction. After deserialization, the Specified flags tell which
 * scalars actually arrived, because protobuf-net assigns decoded values through the property
 * setters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Shark
{
    /// <summary>
    /// The ushort in MessageAttribute gives each class its own id. In this file the ids run
    /// consecutively from 613 to 637 with no two classes sharing one. All seven members of this
    /// class are marked IsRequired.
    /// </summary>
    [global::MessageAttribute((ushort)613)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ActivityTime 
    {



        /// <summary>
        /// Starts false, so a newly constructed message reports TAId as unset. Only the TAId setter
        /// turns it true, and nothing in the class resets it.
        /// </summary>
        private bool TAIdHasVal = false;
         /// <summary>
         /// Assigning _TAId directly stores the value without raising TAIdHasVal, so TAIdSpecified
         /// stays false. Go through the TAId property whenever the flag has to follow the value.
         /// </summary>
         public int _TAId;
        /// <summary>
        /// Tag 1 is the wire field number. The property can be renamed without effect on the wire,
        /// but changing the number changes which field the peer decodes the value into.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int TAId
        {
            get { return _TAId; }
            // Marks the field set even for zero. TAId = 0 leaves _TAId at 0 but makes
            // TAIdSpecified true, which is how an explicit 0 is told apart from a field that never
            // arrived.
            set {     _TAId = value; TAIdHasVal = true;}
        }
        /// <summary>
        /// protobuf-net looks for a member named after the property plus Specified to decide
        /// whether to write it. Here the answer is the HasVal flag alone, independent of the value
        /// held.
        /// </summary>
        public bool TAIdSpecified 
        {
            get { var tmp= TAId; return TAIdHasVal;}
        }


        private bool ABIdHasVal = false;
         public int _ABId;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public int ABId
        {
            get { return _ABId; }
            set {     _ABId = value; ABIdHasVal = true;}
        }
        public bool ABIdSpecified 
        {
            get { var tmp= ABId; return ABIdHasVal;}
        }


        private bool StartTimeHasVal = false;
         /// <summary>
         /// StartTime and EndTime are 64-bit and encoded as protobuf varints, so a negative long
         /// takes the full ten bytes on the wire. No check ties EndTime to StartTime; either may be
         /// set without the other.
         /// </summary>
         public long _StartTime;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = true)]
        public long StartTime
        {
            get { return _StartTime; }
            set {     _StartTime = value; StartTimeHasVal = true;}
        }
        public bool StartTimeSpecified 
        {
            get { var tmp= StartTime; return StartTimeHasVal;}
        }


        private bool EndTimeHasVal = false;
         public long _EndTime;
        [global::ProtoBuf.ProtoMember((int)4, IsRequired = true)]
        public long EndTime
        {
            get { return _EndTime; }
            set {     _EndTime = value; EndTimeHasVal = true;}
        }
        public bool EndTimeSpecified 
        {
            get { var tmp= EndTime; return EndTimeHasVal;}
        }


        /// <summary>
        /// WorldLevel and RewardRate are plain ints with no range check in the class. Whatever the
        /// setter receives is stored and marked as specified.
        /// </summary>
        private bool WorldLevelHasVal = false;
         public int _WorldLevel;
        [global::ProtoBuf.ProtoMember((int)5, IsRequired = true)]
        public int WorldLevel
        {
            get { return _WorldLevel; }
            set {     _WorldLevel = value; WorldLevelHasVal = true;}
        }
        public bool WorldLevelSpecified 
        {
            get { var tmp= WorldLevel; return WorldLevelHasVal;}
        }


        private bool RewardRateHasVal = false;
         public int _RewardRate;
        [global::ProtoBuf.ProtoMember((int)6, IsRequired = true)]
        public int RewardRate
        {
            get { return _RewardRate; }
            set {     _RewardRate = value; RewardRateHasVal = true;}
        }
        public bool RewardRateSpecified 
        {
            get { var tmp= RewardRate; return RewardRateHasVal;}
        }


        private bool ActivityIdHasVal = false;
         public int _ActivityId;
        [global::ProtoBuf.ProtoMember((int)7, IsRequired = true)]
        public int ActivityId
        {
            get { return _ActivityId; }
            set {     _ActivityId = value; ActivityIdHasVal = true;}
        }
        public bool ActivityIdSpecified 
        {
            get { var tmp= ActivityId; return ActivityIdHasVal;}
        }

        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor before filling
        /// members. As a result, every HasVal flag begins false, and field initialisers such as the
        /// empty lists in other classes have already run.
        /// </summary>
        public GC_ActivityTime() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// Describes one entry of GC_GetSameSceneUserInfo.UserList. It also carries its own id, 614,
    /// like the top-level messages.
    /// </summary>
    [global::MessageAttribute((ushort)614)]
    [global::ProtoBuf.ProtoContract()]
    public class SameSceneUserInfo 
    {



        private bool GuidHasVal = false;
         /// <summary>
         /// Guid here is a long, not System.Guid. Inside this class the property name hides the
         /// System.Guid type, so any code in the class that needs the framework type must qualify
         /// it fully.
         /// </summary>
         public long _Guid;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set {     _Guid = value; GuidHasVal = true;}
        }
        public bool GuidSpecified 
        {
            get { var tmp= Guid; return GuidHasVal;}
        }


        private bool NameHasVal = false;
         /// <summary>
         /// Strings are reference types, so the backing field starts as null rather than an empty
         /// string until the setter runs.
         /// </summary>
         public string _Name;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public string Name
        {
            get { return _Name; }
            set {     _Name = value; NameHasVal = true;}
        }
        public bool NameSpecified 
        {
            // A string counts as specified only when it is both set and non-null. Name = null
            // raises NameHasVal, yet NameSpecified returns false, so a null name is left out of
            // the serialized output.
            get { var tmp= Name; return Name != null && NameHasVal;}
        }


        private bool RealmHasVal = false;
         public int _Realm;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = true)]
        public int Realm
        {
            get { return _Realm; }
            set {     _Realm = value; RealmHasVal = true;}
        }
        public bool RealmSpecified 
        {
            get { var tmp= Realm; return RealmHasVal;}
        }


        private bool LevelHasVal = false;
         public int _Level;
        [global::ProtoBuf.ProtoMember((int)4, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set {     _Level = value; LevelHasVal = true;}
        }
        public bool LevelSpecified 
        {
            get { var tmp= Level; return LevelHasVal;}
        }


        /// <summary>
        /// MenPai, Occupation and Sex are stored as raw ints. The class does not map or limit their
        /// values.
        /// </summary>
        private bool MenPaiHasVal = false;
         public int _MenPai;
        [global::ProtoBuf.ProtoMember((int)5, IsRequired = true)]
        public int MenPai
        {
            get { return _MenPai; }
            set {     _MenPai = value; MenPaiHasVal = true;}
        }
        public bool MenPaiSpecified 
        {
            get { var tmp= MenPai; return MenPaiHasVal;}
        }


        private bool OccupationHasVal = false;
         public int _Occupation;
        [global::ProtoBuf.ProtoMember((int)6, IsRequired = true)]
        public int Occupation
        {
            get { return _Occupation; }
            set {     _Occupation = value; OccupationHasVal = true;}
        }
        public bool OccupationSpecified 
        {
            get { var tmp= Occupation; return OccupationHasVal;}
        }


        private bool SexHasVal = false;
         public int _Sex;
        [global::ProtoBuf.ProtoMember((int)7, IsRequired = true)]
        public int Sex
        {
            get { return _Sex; }
            set {     _Sex = value; SexHasVal = true;}
        }
        public bool SexSpecified 
        {
            get { var tmp= Sex; return SexHasVal;}
        }

        public SameSceneUserInfo() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// Describes one row of GC_GetFestivalShopItemInfo.ItemList. The first six members are marked
    /// required and the seventh optional.
    /// </summary>
    [global::MessageAttribute((ushort)615)]
    [global::ProtoBuf.ProtoContract()]
    public class FestivalShopItemInfo 
    {



        private bool ItemIdHasVal = false;
         public int _ItemId;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId; }
            set {     _ItemId = value; ItemIdHasVal = true;}
        }
        public bool ItemIdSpecified 
        {
            get { var tmp= ItemId; return ItemIdHasVal;}
        }


        private bool CanBuyNumHasVal = false;
         public int _CanBuyNum;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public int CanBuyNum
        {
            get { return _CanBuyNum; }
            set {     _CanBuyNum = value; CanBuyNumHasVal = true;}
        }
        public bool CanBuyNumSpecified 
        {
            get { var tmp= CanBuyNum; return CanBuyNumHasVal;}
        }


        private bool ConsumItemIdHasVal = false;
         public int _ConsumItemId;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = true)]
        public int ConsumItemId
        {
            get { return _ConsumItemId; }
            set {     _ConsumItemId = value; ConsumItemIdHasVal = true;}
        }
        public bool ConsumItemIdSpecified 
        {
            get { var tmp= ConsumItemId; return ConsumItemIdHasVal;}
        }


        private bool ConsumNumHasVal = false;
         public int _ConsumNum;
        [global::ProtoBuf.ProtoMember((int)4, IsRequired = true)]
        public int ConsumNum
        {
            get { return _ConsumNum; }
            set {     _ConsumNum = value; ConsumNumHasVal = true;}
        }
        public bool ConsumNumSpecified 
        {
            get { var tmp= ConsumNum; return ConsumNumHasVal;}
        }


        private bool ShopIdHasVal = false;
         public int _ShopId;
        [global::ProtoBuf.ProtoMember((int)5, IsRequired = true)]
        public int ShopId
        {
            get { return _ShopId; }
            set {     _ShopId = value; ShopIdHasVal = true;}
        }
        public bool ShopIdSpecified 
        {
            get { var tmp= ShopId; return ShopIdHasVal;}
        }


        private bool ItemIndexHasVal = false;
         public int _ItemIndex;
        [global::ProtoBuf.ProtoMember((int)6, IsRequired = true)]
        public int ItemIndex
        {
            get { return _ItemIndex; }
            set {     _ItemIndex = value; ItemIndexHasVal = true;}
        }
        public bool ItemIndexSpecified 
        {
            get { var tmp= ItemIndex; return ItemIndexHasVal;}
        }


        private bool ConsumMoneyHasVal = false;
         public int _ConsumMoney;
        /// <summary>
        /// ConsumMoney is the only member of this class marked IsRequired = false, so it is the one
        /// a sender may leave out. A reader should check ConsumMoneySpecified before treating its 0
        /// default as a real price.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)7, IsRequired = false)]
        public int ConsumMoney
        {
            get { return _ConsumMoney; }
            set {     _ConsumMoney = value; ConsumMoneyHasVal = true;}
        }
        public bool ConsumMoneySpecified 
        {
            get { var tmp= ConsumMoney; return ConsumMoneyHasVal;}
        }

        public FestivalShopItemInfo() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)616)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetFestivalShopItemInfo 
    {
        /// <summary>
        /// Repeated field on tag 1, with each FestivalShopItemInfo written as its own entry in list
        /// order. The list is created empty so a message with no items still exposes a usable list.
        /// Deserializing into a reused instance appends to this list rather than replacing it.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, TypeName = "Shark.FestivalShopItemInfo")]
        public List<Shark.FestivalShopItemInfo> ItemList = new List<Shark.FestivalShopItemInfo>();

        private bool ShopTypeHasVal = false;
         public int _ShopType;
        /// <summary>
        /// ShopType is optional. When absent it reads as 0 and ShopTypeSpecified stays false.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = false)]
        public int ShopType
        {
            get { return _ShopType; }
            set {     _ShopType = value; ShopTypeHasVal = true;}
        }
        public bool ShopTypeSpecified 
        {
            get { var tmp= ShopType; return ShopTypeHasVal;}
        }


        /// <summary>
        /// LowRollList and HighRollList share the LuckyRollItem element type but sit on separate
        /// tags, 3 and 4. A receiver therefore tells the two lists apart by tag alone, not by any
        /// value inside the items.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)3, TypeName = "Shark.LuckyRollItem")]
        public List<Shark.LuckyRollItem> LowRollList = new List<Shark.LuckyRollItem>();

        [global::ProtoBuf.ProtoMember((int)4, TypeName = "Shark.LuckyRollItem")]
        public List<Shark.LuckyRollItem> HighRollList = new List<Shark.LuckyRollItem>();

        private bool ActTypeHasVal = false;
         public int _ActType;
        /// <summary>
        /// ActType, like ShopType, is optional and follows the same HasVal rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)5, IsRequired = false)]
        public int ActType
        {
            get { return _ActType; }
            set {     _ActType = value; ActTypeHasVal = true;}
        }
        public bool ActTypeSpecified 
        {
            get { var tmp= ActType; return ActTypeHasVal;}
        }

        public GC_GetFestivalShopItemInfo() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// Element type of both roll lists above. All three of its ints are marked required.
    /// </summary>
    [global::MessageAttribute((ushort)617)]
    [global::ProtoBuf.ProtoContract()]
    public class LuckyRollItem 
    {



        private bool IndexIdHasVal = false;
         public int _IndexId;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int IndexId
        {
            get { return _IndexId; }
            set {     _IndexId = value; IndexIdHasVal = true;}
        }
        public bool IndexIdSpecified 
        {
            get { var tmp= IndexId; return IndexIdHasVal;}
        }


        private bool ItemIdHasVal = false;
         public int _ItemId;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public int ItemId
        {
            get { return _ItemId; }
            set {     _ItemId = value; ItemIdHasVal = true;}
        }
        public bool ItemIdSpecified 
        {
            get { var tmp= ItemId; return ItemIdHasVal;}
        }


        private bool RollIdHasVal = false;
         public int _RollId;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = true)]
        public int RollId
        {
            get { return _RollId; }
            set {     _RollId = value; RollIdHasVal = true;}
        }
        public bool RollIdSpecified 
        {
            get { var tmp= RollId; return RollIdHasVal;}
        }

        public LuckyRollItem() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// Has no members, so protobuf-net encodes it as zero bytes; the type and its id, 618, are the
    /// entire content of the message.
    /// </summary>
    [global::MessageAttribute((ushort)618)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestSameSceneUserInfo 
    {

        public CG_RequestSameSceneUserInfo() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)619)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_GetSameSceneUserInfo 
    {
        /// <summary>
        /// An empty UserList writes nothing for tag 1. Thanks to this initialiser, the receiver
        /// still sees an empty, non-null list rather than null.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, TypeName = "Shark.SameSceneUserInfo")]
        public List<Shark.SameSceneUserInfo> UserList = new List<Shark.SameSceneUserInfo>();
        public GC_GetSameSceneUserInfo() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// CG_UseFlyShoe_Ask and GC_UseFlyShoe_Ret have identical layouts: a required Type on tag 1 and
    /// an optional BindId on tag 2.
    /// </summary>
    [global::MessageAttribute((ushort)620)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UseFlyShoe_Ask 
    {



        private bool TypeHasVal = false;
         public int _Type;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set {     _Type = value; TypeHasVal = true;}
        }
        public bool TypeSpecified 
        {
            get { var tmp= Type; return TypeHasVal;}
        }


        private bool BindIdHasVal = false;
         public int _BindId;
        /// <summary>
        /// BindId is optional. BindIdSpecified tells whether the sender set it at all, even to 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = false)]
        public int BindId
        {
            get { return _BindId; }
            set {     _BindId = value; BindIdHasVal = true;}
        }
        public bool BindIdSpecified 
        {
            get { var tmp= BindId; return BindIdHasVal;}
        }

        public CG_UseFlyShoe_Ask() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)621)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UseFlyShoe_Ret 
    {



        private bool TypeHasVal = false;
         public int _Type;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set {     _Type = value; TypeHasVal = true;}
        }
        public bool TypeSpecified 
        {
            get { var tmp= Type; return TypeHasVal;}
        }


        private bool BindIdHasVal = false;
         public int _BindId;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = false)]
        public int BindId
        {
            get { return _BindId; }
            set {     _BindId = value; BindIdHasVal = true;}
        }
        public bool BindIdSpecified 
        {
            get { var tmp= BindId; return BindIdHasVal;}
        }

        public GC_UseFlyShoe_Ret() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// Another message with no members, encoded as zero bytes.
    /// </summary>
    [global::MessageAttribute((ushort)622)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UrgeTeamLeader 
    {

        public CG_UrgeTeamLeader() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)623)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_MemberUrgeTeamLeader 
    {



        private bool MemberGuidHasVal = false;
         /// <summary>
         /// MemberGuid is a 64-bit value with the same HasVal rule as the other scalars.
         /// </summary>
         public long _MemberGuid;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public long MemberGuid
        {
            get { return _MemberGuid; }
            set {     _MemberGuid = value; MemberGuidHasVal = true;}
        }
        public bool MemberGuidSpecified 
        {
            get { var tmp= MemberGuid; return MemberGuidHasVal;}
        }

        public GC_MemberUrgeTeamLeader() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)624)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ReturnGoToCopyScene 
    {



        /// <summary>
        /// For a bool, the flag is what separates an explicit false from an absent field. Result =
        /// false makes ResultSpecified true, while a fresh instance reports false for both Result
        /// and ResultSpecified.
        /// </summary>
        private bool ResultHasVal = false;
         public bool _Result;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public bool Result
        {
            get { return _Result; }
            set {     _Result = value; ResultHasVal = true;}
        }
        public bool ResultSpecified 
        {
            get { var tmp= this.Result; return ResultHasVal;}
        }

        public CG_ReturnGoToCopyScene() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)625)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestGoToCopyScene 
    {



        private bool CopySceneIdHasVal = false;
         public int _CopySceneId;
        /// <summary>
        /// CopySceneId is required. Accept and Multiple, on tags 2 and 3, are optional.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int CopySceneId
        {
            get { return _CopySceneId; }
            set {     _CopySceneId = value; CopySceneIdHasVal = true;}
        }
        public bool CopySceneIdSpecified 
        {
            get { var tmp= CopySceneId; return CopySceneIdHasVal;}
        }


        private bool AcceptHasVal = false;
         public bool _Accept;
        /// <summary>
        /// Accept defaults to false, so its value alone cannot show whether the sender answered;
        /// AcceptSpecified carries that information.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = false)]
        public bool Accept
        {
            get { return _Accept; }
            set {     _Accept = value; AcceptHasVal = true;}
        }
        public bool AcceptSpecified 
        {
            get { var tmp= Accept; return AcceptHasVal;}
        }


        private bool MultipleHasVal = false;
         public int _Multiple;
        /// <summary>
        /// Multiple reads 0 when not sent. Check MultipleSpecified to tell an explicit 0 from an
        /// absent field.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = false)]
        public int Multiple
        {
            get { return _Multiple; }
            set {     _Multiple = value; MultipleHasVal = true;}
        }
        public bool MultipleSpecified 
        {
            get { var tmp= Multiple; return MultipleHasVal;}
        }

        public CG_RequestGoToCopyScene() 
        {
        }//构造函数结束
    }



    /// <summary>
    /// Carries ten scalar members on tags 1 to 9 and 11, all marked required, plus the AnswerNum
    /// list on tag 10.
    /// </summary>
    [global::MessageAttribute((ushort)626)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SynActivityQuestionData 
    {



        /// <summary>
        /// LastQuestionChangeTime and LastBackwordTime are longs, stored as received with no
        /// conversion in the class.
        /// </summary>
        private bool LastQuestionChangeTimeHasVal = false;
         public long _LastQuestionChangeTime;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public long LastQuestionChangeTime
        {
            get { return _LastQuestionChangeTime; }
            set {     _LastQuestionChangeTime = value; LastQuestionChangeTimeHasVal = true;}
        }
        public bool LastQuestionChangeTimeSpecified 
        {
            get { var tmp= LastQuestionChangeTime; return LastQuestionChangeTimeHasVal;}
        }


        private bool QuestionIdHasVal = false;
         public int _QuestionId;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public int QuestionId
        {
            get { return _QuestionId; }
            set {     _QuestionId = value; QuestionIdHasVal = true;}
        }
        public bool QuestionIdSpecified 
        {
            get { var tmp= QuestionId; return QuestionIdHasVal;}
        }


        private bool QuestionNumHasVal = false;
         public int _QuestionNum;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = true)]
        public int QuestionNum
        {
            get { return _QuestionNum; }
            set {     _QuestionNum = value; QuestionNumHasVal = true;}
        }
        public bool QuestionNumSpecified 
        {
            get { var tmp= QuestionNum; return QuestionNumHasVal;}
        }


        private bool QuestionStageHasVal = false;
         public int _QuestionStage;
        [global::ProtoBuf.ProtoMember((int)4, IsRequired = true)]
        public int QuestionStage
        {
            get { return _QuestionStage; }
            set {     _QuestionStage = value; QuestionStageHasVal = true;}
        }
        public bool QuestionStageSpecified 
        {
            get { var tmp= QuestionStage; return QuestionStageHasVal;}
        }


        private bool LastBackwordTimeHasVal = false;
         public long _LastBackwordTime;
        [global::ProtoBuf.ProtoMember((int)5, IsRequired = true)]
        public long LastBackwordTime
        {
            get { return _LastBackwordTime; }
            set {     _LastBackwordTime = value; LastBackwordTimeHasVal = true;}
        }
        public bool LastBackwordTimeSpecified 
        {
            get { var tmp= LastBackwordTime; return LastBackwordTimeHasVal;}
        }


        private bool GainExpHasVal = false;
         public long _GainExp;
        /// <summary>
        /// GainExp and GainMoney here are long, but GainScore in this class is int, while
        /// GC_ActivityQuestionEnd.GainScore is long. Copying between them needs a cast, and in an
        /// unchecked context a value of 3,000,000,000 would become -1,294,967,296.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)6, IsRequired = true)]
        public long GainExp
        {
            get { return _GainExp; }
            set {     _GainExp = value; GainExpHasVal = true;}
        }
        public bool GainExpSpecified 
        {
            get { var tmp= GainExp; return GainExpHasVal;}
        }


        private bool GainMoneyHasVal = false;
         public long _GainMoney;
        [global::ProtoBuf.ProtoMember((int)7, IsRequired = true)]
        public long GainMoney
        {
            get { return _GainMoney; }
            set {     _GainMoney = value; GainMoneyHasVal = true;}
        }
        public bool GainMoneySpecified 
        {
            get { var tmp= GainMoney; return GainMoneyHasVal;}
        }


        private bool IsSynAllHasVal = false;
         public bool _IsSynAll;
        /// <summary>
        /// IsSynAll is a required bool. Its Specified flag, not its value, shows whether it was
        /// sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)8, IsRequired = true)]
        public bool IsSynAll
        {
            get { return _IsSynAll; }
            set {     _IsSynAll = value; IsSynAllHasVal = true;}
        }
        public bool IsSynAllSpecified 
        {
            get { var tmp= IsSynAll; return IsSynAllHasVal;}
        }


        private bool CorrectAnswerNumHasVal = false;
         public int _CorrectAnswerNum;
        [global::ProtoBuf.ProtoMember((int)9, IsRequired = true)]
        public int CorrectAnswerNum
        {
            get { return _CorrectAnswerNum; }
            set {     _CorrectAnswerNum = value; CorrectAnswerNumHasVal = true;}
        }
        public bool CorrectAnswerNumSpecified 
        {
            get { var tmp= CorrectAnswerNum; return CorrectAnswerNumHasVal;}
        }


        /// <summary>
        /// AnswerNum has no HasVal flag; its only empty state is a zero-length list. The member
        /// does not set IsPacked, so each int is written as a separate tag-10 entry, and
        /// deserialization appends to any values already in the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)10, TypeName = "Shark.int")]
        public List<int> AnswerNum = new List<int>();
        private bool GainScoreHasVal = false;
         public int _GainScore;
        [global::ProtoBuf.ProtoMember((int)11, IsRequired = true)]
        public int GainScore
        {
            get { return _GainScore; }
            set {     _GainScore = value; GainScoreHasVal = true;}
        }
        public bool GainScoreSpecified 
        {
            get { var tmp= GainScore; return GainScoreHasVal;}
        }

        public GC_SynActivityQuestionData() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)627)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShowQuestionUI 
    {



        private bool UIIDHasVal = false;
         public int _UIID;
        /// <summary>
        /// UIID is the single required member of this message.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int UIID
        {
            get { return _UIID; }
            set {     _UIID = value; UIIDHasVal = true;}
        }
        public bool UIIDSpecified 
        {
            get { var tmp= UIID; return UIIDHasVal;}
        }

        public GC_ShowQuestionUI() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)628)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_SynQuestionData_Ask 
    {

        /// <summary>
        /// Carries no members and encodes as zero bytes.
        /// </summary>
        public CG_SynQuestionData_Ask() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)629)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AnswerQuestion_Ret 
    {



        private bool AnswerIdHasVal = false;
         public int _AnswerId;
        /// <summary>
        /// AnswerId uses tag 1, the same tag and type as in CG_AnswerQuestion_Ask.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int AnswerId
        {
            get { return _AnswerId; }
            set {     _AnswerId = value; AnswerIdHasVal = true;}
        }
        public bool AnswerIdSpecified 
        {
            get { var tmp= AnswerId; return AnswerIdHasVal;}
        }


        private bool IsSucHasVal = false;
         public bool _IsSuc;
        /// <summary>
        /// IsSuc is a bool. Reading it without IsSucSpecified cannot distinguish false from absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public bool IsSuc
        {
            get { return _IsSuc; }
            set {     _IsSuc = value; IsSucHasVal = true;}
        }
        public bool IsSucSpecified 
        {
            get { var tmp= IsSuc; return IsSucHasVal;}
        }

        public GC_AnswerQuestion_Ret() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)630)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_AnswerQuestion_Ask 
    {



        /// <summary>
        /// The single required member of this message.
        /// </summary>
        private bool AnswerIdHasVal = false;
         public int _AnswerId;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int AnswerId
        {
            get { return _AnswerId; }
            set {     _AnswerId = value; AnswerIdHasVal = true;}
        }
        public bool AnswerIdSpecified 
        {
            get { var tmp= AnswerId; return AnswerIdHasVal;}
        }

        public CG_AnswerQuestion_Ask() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)631)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ActivityQuestionEnd 
    {



        private bool GainExpHasVal = false;
         public long _GainExp;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public long GainExp
        {
            get { return _GainExp; }
            set {     _GainExp = value; GainExpHasVal = true;}
        }
        public bool GainExpSpecified 
        {
            get { var tmp= GainExp; return GainExpHasVal;}
        }


        private bool RankPerHasVal = false;
         public float _RankPer;
        /// <summary>
        /// RankPer is a float, written as a fixed 32-bit protobuf value and holding about seven
        /// significant digits. The class does not limit its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public float RankPer
        {
            get { return _RankPer; }
            set {     _RankPer = value; RankPerHasVal = true;}
        }
        public bool RankPerSpecified 
        {
            get { var tmp= RankPer; return RankPerHasVal;}
        }


        private bool GainMoneyHasVal = false;
         public long _GainMoney;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = true)]
        public long GainMoney
        {
            get { return _GainMoney; }
            set {     _GainMoney = value; GainMoneyHasVal = true;}
        }
        public bool GainMoneySpecified 
        {
            get { var tmp= GainMoney; return GainMoneyHasVal;}
        }


        private bool GainScoreHasVal = false;
         /// <summary>
         /// This GainScore is long, unlike the int GainScore in GC_SynActivityQuestionData.
         /// </summary>
         public long _GainScore;
        [global::ProtoBuf.ProtoMember((int)4, IsRequired = true)]
        public long GainScore
        {
            get { return _GainScore; }
            set {     _GainScore = value; GainScoreHasVal = true;}
        }
        public bool GainScoreSpecified 
        {
            get { var tmp= GainScore; return GainScoreHasVal;}
        }

        public GC_ActivityQuestionEnd() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)632)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_SynAnswerInfoToAlluser 
    {



        private bool AnswerIdHasVal = false;
         public int _AnswerId;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int AnswerId
        {
            get { return _AnswerId; }
            set {     _AnswerId = value; AnswerIdHasVal = true;}
        }
        public bool AnswerIdSpecified 
        {
            get { var tmp= AnswerId; return AnswerIdHasVal;}
        }


        private bool AnswerUserHasVal = false;
         public string _AnswerUser;
        /// <summary>
        /// Follows the same null rule as SameSceneUserInfo.Name: a null AnswerUser is reported as
        /// not specified even after its setter ran.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public string AnswerUser
        {
            get { return _AnswerUser; }
            set {     _AnswerUser = value; AnswerUserHasVal = true;}
        }
        public bool AnswerUserSpecified 
        {
            get { var tmp= AnswerUser; return AnswerUser != null && AnswerUserHasVal;}
        }

        public GC_SynAnswerInfoToAlluser() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)633)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_MemoryChallenge_Ask 
    {



        /// <summary>
        /// OptType is the only required member. FingerCount, RewardType and IsWin are optional and
        /// read as 0 or false when absent.
        /// </summary>
        private bool OptTypeHasVal = false;
         public int _OptType;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int OptType
        {
            get { return _OptType; }
            set {     _OptType = value; OptTypeHasVal = true;}
        }
        public bool OptTypeSpecified 
        {
            get { var tmp= OptType; return OptTypeHasVal;}
        }


        private bool FingerCountHasVal = false;
         public int _FingerCount;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = false)]
        public int FingerCount
        {
            get { return _FingerCount; }
            set {     _FingerCount = value; FingerCountHasVal = true;}
        }
        public bool FingerCountSpecified 
        {
            get { var tmp= FingerCount; return FingerCountHasVal;}
        }


        private bool RewardTypeHasVal = false;
         public int _RewardType;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = false)]
        public int RewardType
        {
            get { return _RewardType; }
            set {     _RewardType = value; RewardTypeHasVal = true;}
        }
        public bool RewardTypeSpecified 
        {
            get { var tmp= RewardType; return RewardTypeHasVal;}
        }


        private bool IsWinHasVal = false;
         public bool _IsWin;
        /// <summary>
        /// IsWin is optional. Check IsWinSpecified before treating false as a reported loss.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)4, IsRequired = false)]
        public bool IsWin
        {
            get { return _IsWin; }
            set {     _IsWin = value; IsWinHasVal = true;}
        }
        public bool IsWinSpecified 
        {
            get { var tmp= IsWin; return IsWinHasVal;}
        }

        public CG_MemoryChallenge_Ask() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)634)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_MemoryChallenge_Ret 
    {



        private bool OptTypeHasVal = false;
         public int _OptType;
        /// <summary>
        /// OptType is required, while Money and Exp, on tags 2 and 3, are optional longs.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public int OptType
        {
            get { return _OptType; }
            set {     _OptType = value; OptTypeHasVal = true;}
        }
        public bool OptTypeSpecified 
        {
            get { var tmp= OptType; return OptTypeHasVal;}
        }


        private bool MoneyHasVal = false;
         public long _Money;
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = false)]
        public long Money
        {
            get { return _Money; }
            set {     _Money = value; MoneyHasVal = true;}
        }
        public bool MoneySpecified 
        {
            get { var tmp= Money; return MoneyHasVal;}
        }


        private bool ExpHasVal = false;
         public long _Exp;
        [global::ProtoBuf.ProtoMember((int)3, IsRequired = false)]
        public long Exp
        {
            get { return _Exp; }
            set {     _Exp = value; ExpHasVal = true;}
        }
        public bool ExpSpecified 
        {
            get { var tmp= Exp; return ExpHasVal;}
        }

        public GC_MemoryChallenge_Ret() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)635)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_YingYanLevelStart_Ask 
    {

        /// <summary>
        /// CG_YingYanLevelStart_Ask and GC_YingYanLevelStart_Ret both have no members and encode as
        /// zero bytes.
        /// </summary>
        public CG_YingYanLevelStart_Ask() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)636)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_YingYanLevelStart_Ret 
    {
        public GC_YingYanLevelStart_Ret() 
        {
        }//构造函数结束
    }



    [global::MessageAttribute((ushort)637)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_YingYanLevelEnd_Ask 
    {



        /// <summary>
        /// Ret and FindCount are both marked required. Ret follows the bool rule, so RetSpecified
        /// separates an explicit false from an absent field.
        /// </summary>
        private bool RetHasVal = false;
         public bool _Ret;
        [global::ProtoBuf.ProtoMember((int)1, IsRequired = true)]
        public bool Ret
        {
            get { return _Ret; }
            set {     _Ret = value; RetHasVal = true;}
        }
        public bool RetSpecified 
        {
            get { var tmp= Ret; return RetHasVal;}
        }


        private bool FindCountHasVal = false;
         public int _FindCount;
        /// <summary>
        /// FindCount is stored as given, with no range check. It reads as 0 when unset.
        /// </summary>
        [global::ProtoBuf.ProtoMember((int)2, IsRequired = true)]
        public int FindCount
        {
            get { return _FindCount; }
            set {     _FindCount = value; FindCountHasVal = true;}
        }
        public bool FindCountSpecified 
        {
            get { var tmp= FindCount; return FindCountHasVal;}
        }

        public CG_YingYanLevelEnd_Ask() 
        {
        }//构造函数结束
    }
}
