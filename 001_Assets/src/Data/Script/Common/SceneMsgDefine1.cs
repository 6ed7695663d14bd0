/*
 * Declares protobuf-net message contracts: 24 data-only classes, each tagged with its own
 * MessageAttribute id, running 1175 to 1198 in declaration order. Each scalar or nested field
 * follows one pattern: a private HasVal flag, a public backing field, a ProtoMember property whose
 * setter raises the flag, and a read-only XSpecified property that protobuf-net checks to decide
 * whether to write that field. Repeated fields are plain lists created empty with no flag, so
 * whether they are present depends only on their element count. Values must be set through the
 * properties for the flags to track them. Deserialization also assigns through those setters, so
 * any field found on the wire comes back marked as specified.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using SM;

namespace Shark
{
    /// <summary>
    /// Five optional fields with tags 1 to 5: two hold nested messages and three hold ints. A field
    /// is written only after its property has been assigned at least once, so a newly constructed
    /// instance serializes to an empty payload.
    /// </summary>
    [global::MessageAttribute(1175)]
    [global::ProtoBuf.ProtoContract]
    public class GC_SMDPuzzleData
    {
        /// <summary>
        /// Starts false and only the Data setter raises it. Nothing clears it, so once Data has
        /// been assigned the field stays marked for the life of this instance; building a fresh
        /// instance is the only way to unmark it.
        /// </summary>
        private bool DataHasVal = false;
        /// <summary>
        /// Public backing field. Writing it directly skips the setter, so DataHasVal is not raised
        /// and a value placed only here is left out of the payload.
        /// </summary>
        public SMDPuzzleData _Data = default(SMDPuzzleData);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public SMDPuzzleData Data
        {
            get{ return _Data;}
            // Assigning null still raises the flag, but DataSpecified then reports false because
            // it also requires a non-null value.
            set{ _Data = value; DataHasVal=true;}
        }
        public bool DataSpecified
        {
            // Both conditions must hold: assigned at least once and currently non-null. Example:
            // after Data = x it is true; after a later Data = null it is false, even though
            // DataHasVal stays true.
            get { return Data != null && DataHasVal; }
        }

        private bool typeHasVal = false;
        public int _type = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired=false)]
        public int type
        {
            get{ return _type;}
            set{ _type = value; typeHasVal=true;}
        }
        public bool typeSpecified
        {
            // For value types the flag alone decides. An explicit type = 0 is written as field 2
            // with value 0. If type was never set, field 2 is omitted, and a reader sees the
            // default 0 with typeSpecified false; this lets a receiver tell a sent zero from an
            // absent one.
            get { var tmp = type; return typeHasVal;}
        }

        private bool succeedHasVal = false;
        public int _succeed = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired=false)]
        public int succeed
        {
            get{ return _succeed;}
            // Setting succeed goes through the same flag, so a deliberate 0 is sent rather than
            // dropped as a default.
            set{ _succeed = value; succeedHasVal=true;}
        }
        public bool succeedSpecified
        {
            get { var tmp = succeed; return succeedHasVal;}
        }

        private bool FruitsDataHasVal = false;
        public SMDPeelFruitsData _FruitsData = default(SMDPeelFruitsData);
        /// <summary>
        /// Second nested message, under tag 4. Like Data, it is sent only when it has been assigned
        /// and is non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired=false)]
        public SMDPeelFruitsData FruitsData
        {
            get{ return _FruitsData;}
            set{ _FruitsData = value; FruitsDataHasVal=true;}
        }
        public bool FruitsDataSpecified
        {
            get { return FruitsData != null && FruitsDataHasVal; }
        }

        private bool ActTypeHasVal = false;
        public int _ActType = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired=false)]
        public int ActType
        {
            get{ return _ActType;}
            set{ _ActType = value; ActTypeHasVal=true;}
        }
        public bool ActTypeSpecified
        {
            get { var tmp = ActType; return ActTypeHasVal;}
        }
    }

    /// <summary>
    /// Three optional int fields with tags 1 to 3, each sent only once its property has been
    /// assigned. For example, setting tabId = 4 and sel = 0 writes fields 1 and 2, and field 3
    /// stays off the wire.
    /// </summary>
    [global::MessageAttribute(1176)]
    [global::ProtoBuf.ProtoContract]
    public class CG_WitCompete
    {
        private bool tabIdHasVal = false;
        public int _tabId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public int tabId
        {
            get{ return _tabId;}
            set{ _tabId = value; tabIdHasVal=true;}
        }
        public bool tabIdSpecified
        {
            get { var tmp = tabId; return tabIdHasVal;}
        }

        private bool selHasVal = false;
        public int _sel = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired=false)]
        public int sel
        {
            get{ return _sel;}
            set{ _sel = value; selHasVal=true;}
        }
        public bool selSpecified
        {
            get { var tmp = sel; return selHasVal;}
        }

        private bool typeHasVal = false;
        public int _type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired=false)]
        public int type
        {
            get{ return _type;}
            set{ _type = value; typeHasVal=true;}
        }
        public bool typeSpecified
        {
            get { var tmp = type; return typeHasVal;}
        }
    }

    /// <summary>
    /// Tags here do not follow declaration order: WitComData is 1, type is 3, and topicList,
    /// declared last, is 2. The wire layout depends only on tag numbers, so reordering members in
    /// source changes nothing, but renumbering a tag stops the other side from reading that field
    /// correctly.
    /// </summary>
    [global::MessageAttribute(1177)]
    [global::ProtoBuf.ProtoContract]
    public class GC_WitCompete
    {
        private bool WitComDataHasVal = false;
        /// <summary>
        /// Nested message under tag 1, sent only when it has been assigned and is non-null.
        /// </summary>
        public SMDWitCompeteData _WitComData = default(SMDWitCompeteData);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public SMDWitCompeteData WitComData
        {
            get{ return _WitComData;}
            set{ _WitComData = value; WitComDataHasVal=true;}
        }
        public bool WitComDataSpecified
        {
            get { return WitComData != null && WitComDataHasVal; }
        }

        private bool typeHasVal = false;
        public int _type = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired=false)]
        public int type
        {
            get{ return _type;}
            set{ _type = value; typeHasVal=true;}
        }
        public bool typeSpecified
        {
            get { var tmp = type; return typeHasVal;}
        }
        /// <summary>
        /// Repeated field with no HasVal flag. The list starts empty so callers can add to it
        /// without a null check, and an empty list adds no entries to the payload.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> topicList = new List<int>();

    }

    /// <summary>
    /// Has no members, so any instance serializes to an empty payload.
    /// </summary>
    [global::MessageAttribute(1178)]
    [global::ProtoBuf.ProtoContract]
    public class CG_ActWitRank {
    }

    /// <summary>
    /// Holds a list of RankActWitPlayerData entries under tag 1 and one optional Value under tag 2.
    /// Value is declared first in source, but the list comes first by tag.
    /// </summary>
    [global::MessageAttribute(1179)]
    [global::ProtoBuf.ProtoContract]
    public class GC_ActWitRank {
        /// <summary>
        /// Flag for the message-level Value, which is separate from the Value inside each list
        /// entry.
        /// </summary>
        private bool ValueHasVal = false;
        public int _Value = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired=false)]
        public int Value
        {
            get{ return _Value;}
            set{ _Value = value; ValueHasVal=true;}
        }
        public bool ValueSpecified
        {
            get { var tmp = Value; return ValueHasVal;}
        }
        /// <summary>
        /// Each element is a full RankActWitPlayerData with its own Specified flags, so one entry
        /// can omit fields that its neighbours carry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.RankActWitPlayerData")]
        public List<RankActWitPlayerData> RankActWitData = new List<RankActWitPlayerData>();

    }

    /// <summary>
    /// Has its own MessageAttribute id, 1180, and is also the element type of
    /// GC_ActWitRank.RankActWitData. It has eight optional fields under tags 1 to 8: UserGuid and
    /// endTime are long, UserName is a string, and the rest are int.
    /// </summary>
    [global::MessageAttribute(1180)]
    [global::ProtoBuf.ProtoContract]
    public class RankActWitPlayerData {
        private bool UserGuidHasVal = false;
        /// <summary>
        /// Held as a 64-bit long, so ids beyond the int range pass through unchanged.
        /// </summary>
        public long _UserGuid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public long UserGuid
        {
            get{ return _UserGuid;}
            set{ _UserGuid = value; UserGuidHasVal=true;}
        }
        public bool UserGuidSpecified
        {
            get { var tmp = UserGuid; return UserGuidHasVal;}
        }

        private bool UserNameHasVal = false;
        public string _UserName = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired=false)]
        public string UserName
        {
            get{ return _UserName;}
            set{ _UserName = value; UserNameHasVal=true;}
        }
        public bool UserNameSpecified
        {
            // For strings the Specified check also requires a non-null value, so UserName = null
            // is left off the wire. An empty string is not null, so it is still written.
            get { return UserName != null && UserNameHasVal; }
        }

        private bool ValueHasVal = false;
        public int _Value = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired=false)]
        public int Value
        {
            get{ return _Value;}
            set{ _Value = value; ValueHasVal=true;}
        }
        public bool ValueSpecified
        {
            get { var tmp = Value; return ValueHasVal;}
        }

        private bool MenPaiHasVal = false;
        public int _MenPai = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired=false)]
        public int MenPai
        {
            get{ return _MenPai;}
            set{ _MenPai = value; MenPaiHasVal=true;}
        }
        public bool MenPaiSpecified
        {
            get { var tmp = MenPai; return MenPaiHasVal;}
        }

        private bool ReplyTrueCountHasVal = false;
        public int _ReplyTrueCount = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired=false)]
        public int ReplyTrueCount
        {
            get{ return _ReplyTrueCount;}
            set{ _ReplyTrueCount = value; ReplyTrueCountHasVal=true;}
        }
        public bool ReplyTrueCountSpecified
        {
            get { var tmp = ReplyTrueCount; return ReplyTrueCountHasVal;}
        }

        private bool VipLvHasVal = false;
        public int _VipLv = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired=false)]
        public int VipLv
        {
            get{ return _VipLv;}
            set{ _VipLv = value; VipLvHasVal=true;}
        }
        public bool VipLvSpecified
        {
            get { var tmp = VipLv; return VipLvHasVal;}
        }

        private bool RealmHasVal = false;
        public int _Realm = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired=false)]
        public int Realm
        {
            get{ return _Realm;}
            set{ _Realm = value; RealmHasVal=true;}
        }
        public bool RealmSpecified
        {
            get { var tmp = Realm; return RealmHasVal;}
        }

        private bool endTimeHasVal = false;
        /// <summary>
        /// Also a long, matching UserGuid's width. It is sent only when assigned, like every scalar
        /// here.
        /// </summary>
        public long _endTime = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired=false)]
        public long endTime
        {
            get{ return _endTime;}
            set{ _endTime = value; endTimeHasVal=true;}
        }
        public bool endTimeSpecified
        {
            get { var tmp = endTime; return endTimeHasVal;}
        }
    }

    /// <summary>
    /// Three optional fields: type and num are ints under tags 1 and 3, and UserName is a string
    /// under tag 2, sent only when it has been assigned and is non-null.
    /// </summary>
    [global::MessageAttribute(1181)]
    [global::ProtoBuf.ProtoContract]
    public class GC_SysContinuousAnswer {
        private bool typeHasVal = false;
        public int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public int type
        {
            get{ return _type;}
            set{ _type = value; typeHasVal=true;}
        }
        public bool typeSpecified
        {
            get { var tmp = type; return typeHasVal;}
        }

        private bool UserNameHasVal = false;
        public string _UserName = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired=false)]
        public string UserName
        {
            get{ return _UserName;}
            set{ _UserName = value; UserNameHasVal=true;}
        }
        public bool UserNameSpecified
        {
            get { return UserName != null && UserNameHasVal; }
        }

        private bool numHasVal = false;
        public int _num = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired=false)]
        public int num
        {
            get{ return _num;}
            set{ _num = value; numHasVal=true;}
        }
        public bool numSpecified
        {
            get { var tmp = num; return numHasVal;}
        }
    }

    /// <summary>
    /// Two optional int fields, Type under tag 1 and SectionId under tag 2. Each is written once
    /// its setter has run, including when set to 0.
    /// </summary>
    [global::MessageAttribute(1182)]
    [global::ProtoBuf.ProtoContract]
    public class CG_InheritRewAndState {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public int Type
        {
            get{ return _Type;}
            set{ _Type = value; TypeHasVal=true;}
        }
        public bool TypeSpecified
        {
            get { var tmp = Type; return TypeHasVal;}
        }

        private bool SectionIdHasVal = false;
        public int _SectionId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired=false)]
        public int SectionId
        {
            get{ return _SectionId;}
            set{ _SectionId = value; SectionIdHasVal=true;}
        }
        public bool SectionIdSpecified
        {
            get { var tmp = SectionId; return SectionIdHasVal;}
        }
    }

    /// <summary>
    /// Wraps one optional SMDInheritData under tag 1. If InheritData is unset or null, the message
    /// serializes to an empty payload.
    /// </summary>
    [global::MessageAttribute(1183)]
    [global::ProtoBuf.ProtoContract]
    public class GC_GetInheritReward {
        private bool InheritDataHasVal = false;
        public SMDInheritData _InheritData = default(SMDInheritData);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public SMDInheritData InheritData
        {
            get{ return _InheritData;}
            set{ _InheritData = value; InheritDataHasVal=true;}
        }
        public bool InheritDataSpecified
        {
            get { return InheritData != null && InheritDataHasVal; }
        }
    }

    /// <summary>
    /// Its only field is TagId under tag 1. An instance where TagId was never set serializes to an
    /// empty payload, just like a message with no members.
    /// </summary>
    [global::MessageAttribute(1184)]
    [global::ProtoBuf.ProtoContract]
    public class CG_TimingBox {
        private bool TagIdHasVal = false;
        public int _TagId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public int TagId
        {
            get{ return _TagId;}
            set{ _TagId = value; TagIdHasVal=true;}
        }
        public bool TagIdSpecified
        {
            get { var tmp = TagId; return TagIdHasVal;}
        }
    }

    /// <summary>
    /// Its only member is a repeated int field, so the message content is exactly the list. An
    /// empty BoxRewList and a missing one look the same on the wire.
    /// </summary>
    [global::MessageAttribute(1185)]
    [global::ProtoBuf.ProtoContract]
    public class GC_TimingBox {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> BoxRewList = new List<int>();
    }

    /// <summary>
    /// Nothing here filters, sorts or removes duplicates from BossIdList. Protobuf keeps repeated
    /// elements in their order, so the receiver gets the ids in the sequence they were added.
    /// </summary>
    [global::MessageAttribute(1186)]
    [global::ProtoBuf.ProtoContract]
    public class GC_MoXiangYaBossDie {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.int")]
        public List<int> BossIdList = new List<int>();
    }

    /// <summary>
    /// Unlike the earlier classes, most scalar members here are declared with IsRequired = true,
    /// while AvatarData and QQData use IsRequired=false. The HasVal and Specified members follow
    /// the same pattern either way. Tags run 1 to 22, with the lists at 13 and 16 placed between
    /// scalars.
    /// </summary>
    [global::MessageAttribute(1187)]
    [global::ProtoBuf.ProtoContract]
    public class ZhongShenDianPlayerData {
        private bool CharGuidHasVal = false;
        public long _CharGuid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long CharGuid
        {
            get {return _CharGuid;}
            set {_CharGuid = value; CharGuidHasVal = true;}
        }
        /// <summary>
        /// This getter is built the same way as those of the optional fields, so a member that was
        /// never assigned still reports false here even though its attribute marks it required.
        /// </summary>
        public bool CharGuidSpecified
        {
            get { var tmp = CharGuid; return CharGuidHasVal;}
        }
            
        private bool CharNameHasVal = false;
        public string _CharName = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string CharName
        {
            get {return _CharName;}
            set {_CharName = value; CharNameHasVal = true;}
        }
        public bool CharNameSpecified
        {
            // A null CharName reports false even after assignment, as with every string member in
            // this class.
            get {return CharName != null && CharNameHasVal;}
        }

        private bool MenPaiHasVal = false;
        public int _MenPai = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int MenPai
        {
            get {return _MenPai;}
            set {_MenPai = value; MenPaiHasVal = true;}
        }
        public bool MenPaiSpecified
        {
            get { var tmp = MenPai; return MenPaiHasVal;}
        }

        private bool RankHasVal = false;
        public int _Rank = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int Rank
        {
            get {return _Rank;}
            set {_Rank = value; RankHasVal = true;}
        }
        public bool RankSpecified
        {
            get { var tmp = Rank; return RankHasVal;}
        }
        
        private bool ShenDianPointHasVal = false;
        public int _ShenDianPoint = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int ShenDianPoint
        {
            get {return _ShenDianPoint;}
            set {_ShenDianPoint = value; ShenDianPointHasVal = true;}
        }
        public bool ShenDianPointSpecified
        {
            get { var tmp = ShenDianPoint; return ShenDianPointHasVal;}
        }

        private bool LadderScoreHasVal = false;
        public int _LadderScore = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int LadderScore
        {
            get {return _LadderScore;}
            set {_LadderScore = value; LadderScoreHasVal = true;}
        }
        public bool LadderScoreSpecified
        {
            get { var tmp = LadderScore; return LadderScoreHasVal;}
        }

        private bool LadderRankHasVal = false;
        public int _LadderRank = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public int LadderRank
        {
            get {return _LadderRank;}
            set {_LadderRank = value; LadderRankHasVal = true;}
        }
        public bool LadderRankSpecified
        {
            get { var tmp = LadderRank; return LadderRankHasVal;}
        }

        /// <summary>
        /// CombatValue is a long, unlike the int-valued rank and score members around it.
        /// </summary>
        private bool CombatValueHasVal = false;
        public long _CombatValue = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public long CombatValue
        {
            get {return _CombatValue;}
            set {_CombatValue = value; CombatValueHasVal = true;}
        }
        public bool CombatValueSpecified
        {
            get { var tmp = CombatValue; return CombatValueHasVal;}
        }

        private bool ServerNameHasVal = false;
        public string _ServerName = default(string);
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public string ServerName
        {
            get {return _ServerName;}
            set {_ServerName = value; ServerNameHasVal = true;}
        }
        public bool ServerNameSpecified
        {
            get {return ServerName != null && ServerNameHasVal;}
        }

        private bool VipLevelHasVal = false;
        public int _VipLevel = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = true)]
        public int VipLevel
        {
            get {return _VipLevel;}
            set {_VipLevel = value; VipLevelHasVal = true;}
        }
        public bool VipLevelSpecified
        {
            get { var tmp = VipLevel; return VipLevelHasVal;}
        }
            
        private bool WingIdHasVal = false;
        public int _WingId = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public int WingId
        {
            get {return _WingId;}
            set {_WingId = value; WingIdHasVal = true;}
        }
        public bool WingIdSpecified
        {
            get { var tmp = WingId; return WingIdHasVal;}
        }

        private bool StarCountHasVal = false;
        public int _StarCount = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = true)]
        public int StarCount
        {
            get {return _StarCount;}
            set {_StarCount = value; StarCountHasVal = true;}
        }
        public bool StarCountSpecified
        {
            get { var tmp = StarCount; return StarCountHasVal;}
        }
        /// <summary>
        /// List of SMDShenDianRankData under tag 13, created empty. It has no flag, so whether it
        /// is sent depends only on its count.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, TypeName = "Shark.SMDShenDianRankData")]
        public List<SMDShenDianRankData> RankData = new List<SMDShenDianRankData> ();


        private bool AvatarClothHasVal = false;
        public int _AvatarCloth = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = true)]
        public int AvatarCloth
        {
            get {return _AvatarCloth;}
            set {_AvatarCloth = value; AvatarClothHasVal = true;}
        }
        public bool AvatarClothSpecified
        {
            get { var tmp = AvatarCloth; return AvatarClothHasVal;}
        }

        private bool AvatarWeaponHasVal = false;
        public int _AvatarWeapon = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = true)]
        public int AvatarWeapon
        {
            get {return _AvatarWeapon;}
            set {_AvatarWeapon = value; AvatarWeaponHasVal = true;}
        }
        public bool AvatarWeaponSpecified
        {
            get { var tmp = AvatarWeapon; return AvatarWeaponHasVal;}
        }

        /// <summary>
        /// AvatarColors is under tag 16, between AvatarWeapon (15) and AvatarData (17), and starts
        /// empty like the other lists.
        /// </summary>
        [ProtoBuf.ProtoMember(16, TypeName = "Shark.AvatarColorInfo")]
        public List<AvatarColorInfo> AvatarColors = new List<AvatarColorInfo>();

        /// <summary>
        /// One of only two members in this class declared with IsRequired=false. Like the other
        /// nested types, it is sent only when it has been assigned and is non-null.
        /// </summary>
        private bool AvatarDataHasVal = false;
        public SMDAvatarData _AvatarData = default(SMDAvatarData);
        [global::ProtoBuf.ProtoMember(17, IsRequired=false)]
        public SMDAvatarData AvatarData
        {
            get{ return _AvatarData;}
            set{ _AvatarData = value; AvatarDataHasVal=true;}
        }
        public bool AvatarDataSpecified
        {
            get { return this.AvatarData != null && AvatarDataHasVal; }
        }

        private bool TitleIdHasVal = false;
        public int _TitleId = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = true)]
        public int TitleId
        {
            get {return _TitleId;}
            set {_TitleId = value; TitleIdHasVal = true;}
        }
        public bool TitleIdSpecified
        {
            get { var tmp = TitleId; return TitleIdHasVal;}
        }

        private bool AvatarHairHasVal = false;
        public int _AvatarHair = default(int);
        [global::ProtoBuf.ProtoMember(19, IsRequired = true)]
        public int AvatarHair
        {
            get {return _AvatarHair;}
            set {_AvatarHair = value; AvatarHairHasVal = true;}
        }
        public bool AvatarHairSpecified
        {
            get { var tmp = AvatarHair; return AvatarHairHasVal;}
        }

        private bool JingJieHasVal = false;
        public int _JingJie = default(int);
        [global::ProtoBuf.ProtoMember(20, IsRequired = true)]
        public int JingJie
        {
            get {return _JingJie;}
            set {_JingJie = value; JingJieHasVal = true;}
        }
        public bool JingJieSpecified
        {
            get { var tmp = JingJie; return JingJieHasVal;}
        }

        private bool SexHasVal = false;
        public int _Sex = default(int);
        [global::ProtoBuf.ProtoMember(21, IsRequired = true)]
        public int Sex
        {
            get {return _Sex;}
            set {_Sex = value; SexHasVal = true;}
        }
        public bool SexSpecified
        {
            get { var tmp = Sex; return SexHasVal;}
        }

        private bool QQDataHasVal = false;
        public SMDQQGameData _QQData = default(SMDQQGameData);
        [global::ProtoBuf.ProtoMember(22, IsRequired=false)]
        public SMDQQGameData QQData
        {
            get{ return _QQData;}
            set{ _QQData = value; QQDataHasVal=true;}
        }
        public bool QQDataSpecified
        {
            get { return QQData != null && QQDataHasVal; }
        }
    }

    //CG_GetZhongShenDianRankData_Ask
    [global::MessageAttribute(1188)]
    [global::ProtoBuf.ProtoContract]
    public class CG_GetZhongShenDianRankData_Ask
    {   
    }
   
    //GC_GetZhongShenDianRankData_Ret
    [global::MessageAttribute(1189)]
    [global::ProtoBuf.ProtoContract]
    public class GC_GetZhongShenDianRankData_Ret
    {
        /// <summary>
        /// Each entry is a full ZhongShenDianPlayerData, which holds its own RankData and
        /// AvatarColors lists, so this message nests lists two levels deep.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.ZhongShenDianPlayerData")]
        public List<ZhongShenDianPlayerData> RankList = new List<ZhongShenDianPlayerData> ();

        /// <summary>
        /// EnterCount is under tag 2, after the list, and is marked specified only once it has been
        /// assigned.
        /// </summary>
        private bool EnterCountHasVal = false;
        public int _EnterCount = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int EnterCount
        {
            get {return _EnterCount;}
            set {_EnterCount = value; EnterCountHasVal = true;}
        }
        public bool EnterCountSpecified
        {
            get { var tmp = EnterCount; return EnterCountHasVal;}
        }
    }

    //GLG_GetZhongShenDianRankData
    [global::MessageAttribute(1190)]
    [global::ProtoBuf.ProtoContract]
    public class GLG_GetZhongShenDianRankData
    {
        /// <summary>
        /// Carries the same RankList and EnterCount as GC_GetZhongShenDianRankData_Ret, plus Guid
        /// and ServerIp, but under different tags: RankList is 3 here and 1 there, and EnterCount
        /// is 4 here and 2 there. Moving data between the two needs member-by-member copying,
        /// because their serialized bytes do not line up.
        /// </summary>
        private bool GuidHasVal = false;
        public long _Guid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get {return _Guid;}
            set {_Guid = value; GuidHasVal = true;}
        }
        public bool GuidSpecified
        {
            get { var tmp = Guid; return GuidHasVal;}
        }

        private bool ServerIpHasVal = false;
        /// <summary>
        /// Like the other strings, a null ServerIp is not sent even after assignment. Nothing here
        /// checks its format.
        /// </summary>
        public string _ServerIp = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string ServerIp
        {
            get {return _ServerIp;}
            set {_ServerIp = value; ServerIpHasVal = true;}
        }
        public bool ServerIpSpecified
        {
            get {return ServerIp != null && ServerIpHasVal;}
        }
        
        /// <summary>
        /// Same element type as the RankList in GC_GetZhongShenDianRankData_Ret, but under tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.ZhongShenDianPlayerData")]
        public List<ZhongShenDianPlayerData> RankList = new List<ZhongShenDianPlayerData> ();


        /// <summary>
        /// EnterCount is under tag 4 here, compared with tag 2 in GC_GetZhongShenDianRankData_Ret.
        /// </summary>
        private bool EnterCountHasVal = false;
        public int _EnterCount = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int EnterCount
        {
            get {return _EnterCount;}
            set {_EnterCount = value; EnterCountHasVal = true;}
        }
        public bool EnterCountSpecified
        {
            get { var tmp = EnterCount; return EnterCountHasVal;}
        }
    }

    //CG_RequestXinRuiRankData
    [global::MessageAttribute(1191)]
    [global::ProtoBuf.ProtoContract]
    public class CG_RequestXinRuiRankData
    {
        /// <summary>
        /// SeasonIdSpecified stays false until SeasonId is assigned, the same as for the optional
        /// fields.
        /// </summary>
        private bool SeasonIdHasVal = false;
        public int _SeasonId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int SeasonId
        {
            get {return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal = true;}
        }
        public bool SeasonIdSpecified
        {
            get { var tmp = SeasonId; return SeasonIdHasVal;}
        }
    }
    
    //GLG_GetXinRuiRankData
    [global::MessageAttribute(1192)]
    [global::ProtoBuf.ProtoContract]
    public class GLG_GetXinRuiRankData
    {
        /// <summary>
        /// Combines Guid and ServerIp with the SeasonId and XinRuiData of GC_RetXinRuiRankData,
        /// again under different tags: XinRuiData is 4 here and 1 there, and SeasonId is 3 here and
        /// 2 there.
        /// </summary>
        private bool GuidHasVal = false;
        public long _Guid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get {return _Guid;}
            set {_Guid = value; GuidHasVal = true;}
        }
        public bool GuidSpecified
        {
            get { var tmp = Guid; return GuidHasVal;}
        }

        private bool ServerIpHasVal = false;
        public string _ServerIp = default(string);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string ServerIp
        {
            get {return _ServerIp;}
            set {_ServerIp = value; ServerIpHasVal = true;}
        }
        public bool ServerIpSpecified
        {
            get {return ServerIp != null && ServerIpHasVal;}
        }
        
        private bool SeasonIdHasVal = false;
        public int _SeasonId = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int SeasonId
        {
            get {return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal = true;}
        }
        public bool SeasonIdSpecified
        {
            get { var tmp = SeasonId; return SeasonIdHasVal;}
        }
     
        /// <summary>
        /// List of LadderPlayerUnit entries, created empty, with no flag of its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, TypeName = "Shark.LadderPlayerUnit")]
        public List<LadderPlayerUnit> XinRuiData = new List<LadderPlayerUnit> ();

    }

    //GC_RetXinRuiRankData
    [global::MessageAttribute(1193)]
    [global::ProtoBuf.ProtoContract]
    public class GC_RetXinRuiRankData
    {
        /// <summary>
        /// Same element type as GLG_GetXinRuiRankData.XinRuiData, but under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.LadderPlayerUnit")]
        public List<LadderPlayerUnit> XinRuiData = new List<LadderPlayerUnit> ();

        private bool SeasonIdHasVal = false;
        public int _SeasonId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int SeasonId
        {
            get {return _SeasonId;}
            set {_SeasonId = value; SeasonIdHasVal = true;}
        }
        public bool SeasonIdSpecified
        {
            get { var tmp = SeasonId; return SeasonIdHasVal;}
        }
    }

    //CG_CombatUpGetAttribute_Ask
    [global::MessageAttribute(1194)]
    [global::ProtoBuf.ProtoContract]
    public class CG_CombatUpGetAttribute_Ask
    {   
        /// <summary>
        /// The request carries one int ID under tag 1. GC_CombatUpGetAttribute_Ret repeats ID under
        /// the same tag and adds result under tag 2, so a receiver can match a reply to its request
        /// by ID.
        /// </summary>
        private bool IDHasVal = false;
        public int _ID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ID
        {
            get {return _ID;}
            set {_ID = value; IDHasVal = true;}
        }
        public bool IDSpecified
        {
            get { var tmp = ID; return IDHasVal;}
        }
    }

    //GC_CombatUpGetAttribute_Ret
    [global::MessageAttribute(1195)]
    [global::ProtoBuf.ProtoContract]
    public class GC_CombatUpGetAttribute_Ret
    {

        private bool IDHasVal = false;
        public int _ID = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ID
        {
            get {return _ID;}
            set {_ID = value; IDHasVal = true;}
        }
        public bool IDSpecified
        {
            get { var tmp = ID; return IDHasVal;}
        }
        
        /// <summary>
        /// A plain int that is sent once assigned, so an explicitly set result of 0 still appears
        /// on the wire.
        /// </summary>
        private bool resultHasVal = false;
        public int _result = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int result
        {
            get {return _result;}
            set {_result = value; resultHasVal = true;}
        }
        public bool resultSpecified
        {
            get { var tmp = result; return resultHasVal;}
        }
    }


    [global::MessageAttribute(1196)]
    [global::ProtoBuf.ProtoContract]
    public class CG_FirstRechargeData
    {
        /// <summary>
        /// Same single list, tag and element type as GC_FirstRechargeData, so the two classes
        /// produce identical bytes for identical lists and differ only in their MessageAttribute
        /// id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDFirstRechargeData")]
        public List<SMDFirstRechargeData> FirstRechargeList = new List<SMDFirstRechargeData> ();
    }
    [global::MessageAttribute(1197)]
    [global::ProtoBuf.ProtoContract]
    public class GC_FirstRechargeData
    {
        [global::ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDFirstRechargeData")]
        public List<SMDFirstRechargeData> FirstRechargeList = new List<SMDFirstRechargeData> ();
    }
    [global::MessageAttribute(1198)]
    [global::ProtoBuf.ProtoContract]
    public class CG_RewardSurvey
    {
        /// <summary>
        /// Mixes two optional ints, TabId under tag 1 and Type under tag 4, with two repeated
        /// lists, AnswerId under tag 2 and InputStr under tag 3.
        /// </summary>
        private bool TabIdHasVal = false;
        public int _TabId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired=false)]
        public int TabId
        {
            get{ return _TabId;}
            set{ _TabId = value; TabIdHasVal=true;}
        }
        public bool TabIdSpecified
        {
            get { var tmp = TabId; return TabIdHasVal;}
        }
        /// <summary>
        /// Nothing links AnswerId to InputStr: the two lists can differ in length, and each keeps
        /// its own element order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, TypeName = "Shark.int")]
        public List<int> AnswerId = new List<int>();
        [global::ProtoBuf.ProtoMember(3, TypeName = "Shark.string")]
        public List<string> InputStr = new List<string>();
        /// <summary>
        /// Type is under tag 4, after both lists, and, like TabId, is sent only once assigned.
        /// </summary>
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired=false)]
        public int Type
        {
            get{ return _Type;}
            set{ _Type = value; TypeHasVal=true;}
        }
        public bool TypeSpecified
        {
            get { var tmp = Type; return TypeHasVal;}
        }
    }
}
