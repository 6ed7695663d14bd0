/*
 * Defines six protobuf-net contracts. SMDKingData holds lists of SMDKingAvatarData cards and
 * SMDKingMsgData entries, and each SMDKingMsgData in turn holds a list of SMDKingMsgUnit entries,
 * while SMDMoBaiData and SMDKingActivityData stand alone. Scalar and reference members use a
 * setter that stores into a public backing field and raises a private flag, and a Specified
 * property that returns that flag. For strings and nested messages, the Specified property also
 * requires a non-null value, so assigning null raises the flag but still reads as unspecified.
 * List members start empty and carry no flag.
 */
using System;
using System.Collections.Generic;

namespace Shark
{
    //锦衣械王数据
    [Message(1949)]
    [ProtoBuf.ProtoContract]
    public class SMDKingData
    {
        /// <summary>
        /// KingAvatars starts empty. A serialized message carries one field 1 entry per card, and
        /// an empty list writes none.
        /// </summary>
        [ProtoBuf.ProtoMember(1, TypeName = "Shark.SMDKingAvatarData")]
        public List<SMDKingAvatarData> KingAvatars = new List<SMDKingAvatarData>();

        /// <summary>
        /// Msgs is kept apart from KingAvatars, and nothing here pairs a message with a card by
        /// index or by Guid.
        /// </summary>
        [ProtoBuf.ProtoMember(2, TypeName = "Shark.SMDKingMsgData")]
        public List<SMDKingMsgData> Msgs = new List<SMDKingMsgData>();

    }

    //锦衣械王卡片
    [Message(1950)]
    [ProtoBuf.ProtoContract]
    public class SMDKingAvatarData
    {
        /// <summary>
        /// Guid is a long. Assigning 0 still sets GuidSpecified true, which is how a zero id
        /// differs from one that was never set.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return this._Guid; }
            set { this._Guid = value; GuidHasVal = true; }
        }
        private bool GuidHasVal;
        public bool GuidSpecified { get { _ = Guid; return this.GuidHasVal; } }
        public long _Guid;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; NameHasVal = true; }
        }
        private bool NameHasVal;
        /// <summary>
        /// Unlike the numeric members, this checks for null: after Name = null, NameHasVal is true
        /// but NameSpecified is false.
        /// </summary>
        public bool NameSpecified { get { return this.Name != null && this.NameHasVal; } }
        /// <summary>
        /// Writing _Name directly leaves NameHasVal false, so NameSpecified stays false even when
        /// the string is non-null.
        /// </summary>
        public string _Name;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public long GuildId
        {
            get { return this._GuildId; }
            set { this._GuildId = value; GuildIdHasVal = true; }
        }
        private bool GuildIdHasVal;
        public bool GuildIdSpecified { get { _ = GuildId; return this.GuildIdHasVal; } }
        public long _GuildId;

        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string GuildName
        {
            get { return this._GuildName; }
            set { this._GuildName = value; GuildNameHasVal = true; }
        }
        private bool GuildNameHasVal;
        /// <summary>
        /// GuildNameSpecified, like NameSpecified, needs both the flag and a non-null GuildName.
        /// </summary>
        public bool GuildNameSpecified { get { return this.GuildName != null && this.GuildNameHasVal; } }
        public string _GuildName;

        [ProtoBuf.ProtoMember(5, IsRequired = true)]
        public string GuildDesc
        {
            get { return this._GuildDesc; }
            set { this._GuildDesc = value; GuildDescHasVal = true; }
        }
        private bool GuildDescHasVal;
        /// <summary>
        /// GuildDesc is stored separately from GuildName and has its own flag, so either can be
        /// specified without the other.
        /// </summary>
        public bool GuildDescSpecified { get { return this.GuildDesc != null && this.GuildDescHasVal; } }
        public string _GuildDesc;

        [ProtoBuf.ProtoMember(6, IsRequired = true)]
        public int WingId
        {
            get { return this._WingId; }
            set { this._WingId = value; WingIdHasVal = true; }
        }
        private bool WingIdHasVal;
        public bool WingIdSpecified { get { _ = WingId; return this.WingIdHasVal; } }
        public int _WingId;

        /// <summary>
        /// ClothAvatarUnit is a nested SMDAvatarUnit message. Its Specified property needs a
        /// non-null value as well as the flag.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired = true)]
        public SMDAvatarUnit ClothAvatarUnit
        {
            get { return this._ClothAvatarUnit; }
            set { this._ClothAvatarUnit = value; ClothAvatarUnitHasVal = true; }
        }
        private bool ClothAvatarUnitHasVal;
        /// <summary>
        /// A card made by the parameterless constructor reports false here until ClothAvatarUnit is
        /// assigned a non-null unit.
        /// </summary>
        public bool ClothAvatarUnitSpecified { get { return this.ClothAvatarUnit != null && this.ClothAvatarUnitHasVal; } }
        public SMDAvatarUnit _ClothAvatarUnit;

        [ProtoBuf.ProtoMember(8, IsRequired = true)]
        public SMDAvatarUnit WeaponAvatarUnit
        {
            get { return this._WeaponAvatarUnit; }
            set { this._WeaponAvatarUnit = value; WeaponAvatarUnitHasVal = true; }
        }
        private bool WeaponAvatarUnitHasVal;
        /// <summary>
        /// WeaponAvatarUnit uses the same null-and-flag check as ClothAvatarUnit, and the two are
        /// tracked independently.
        /// </summary>
        public bool WeaponAvatarUnitSpecified { get { return this.WeaponAvatarUnit != null && this.WeaponAvatarUnitHasVal; } }
        public SMDAvatarUnit _WeaponAvatarUnit;

        [ProtoBuf.ProtoMember(9, IsRequired = true)]
        public int MenPai
        {
            get { return this._MenPai; }
            set { this._MenPai = value; MenPaiHasVal = true; }
        }
        private bool MenPaiHasVal;
        public bool MenPaiSpecified { get { _ = MenPai; return this.MenPaiHasVal; } }
        public int _MenPai;

        [ProtoBuf.ProtoMember(10, IsRequired = true)]
        public int RealmLvl
        {
            get { return this._RealmLvl; }
            set { this._RealmLvl = value; RealmLvlHasVal = true; }
        }
        private bool RealmLvlHasVal;
        public bool RealmLvlSpecified { get { _ = RealmLvl; return this.RealmLvlHasVal; } }
        public int _RealmLvl;

        /// <summary>
        /// StartNum follows the int pattern: a new card reports StartNumSpecified false with
        /// StartNum 0.
        /// </summary>
        [ProtoBuf.ProtoMember(11, IsRequired = true)]
        public int StartNum
        {
            get { return this._StartNum; }
            set { this._StartNum = value; StartNumHasVal = true; }
        }
        private bool StartNumHasVal;
        public bool StartNumSpecified { get { _ = StartNum; return this.StartNumHasVal; } }
        public int _StartNum;

        /// <summary>
        /// KneadFaceFinalData is another nested message, and its Specified property needs a
        /// non-null value as well as the flag.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired = true)]
        public SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return this._KneadFaceFinalData; }
            set { this._KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
        }
        private bool KneadFaceFinalDataHasVal;
        /// <summary>
        /// Assigning null here raises KneadFaceFinalDataHasVal but still yields false.
        /// </summary>
        public bool KneadFaceFinalDataSpecified { get { return this.KneadFaceFinalData != null && this.KneadFaceFinalDataHasVal; } }
        public SMDKneadFaceFinalData _KneadFaceFinalData;

        /// <summary>
        /// HairId is an int separate from HairAvatarUnit. Setting one sets neither the other nor
        /// its flag.
        /// </summary>
        [ProtoBuf.ProtoMember(13, IsRequired = true)]
        public int HairId
        {
            get { return this._HairId; }
            set { this._HairId = value; HairIdHasVal = true; }
        }
        private bool HairIdHasVal;
        public bool HairIdSpecified { get { _ = HairId; return this.HairIdHasVal; } }
        public int _HairId;

        [ProtoBuf.ProtoMember(14, IsRequired = true)]
        public int Sex
        {
            get { return this._Sex; }
            set { this._Sex = value; SexHasVal = true; }
        }
        private bool SexHasVal;
        public bool SexSpecified { get { _ = Sex; return this.SexHasVal; } }
        public int _Sex;

        [ProtoBuf.ProtoMember(15, IsRequired = true)]
        public SMDAvatarUnit HairAvatarUnit
        {
            get { return this._HairAvatarUnit; }
            set { this._HairAvatarUnit = value; HairAvatarUnitHasVal = true; }
        }
        private bool HairAvatarUnitHasVal;
        /// <summary>
        /// HairAvatarUnitSpecified is false while HairAvatarUnit is null, even after the setter has
        /// run.
        /// </summary>
        public bool HairAvatarUnitSpecified { get { return this.HairAvatarUnit != null && this.HairAvatarUnitHasVal; } }
        public SMDAvatarUnit _HairAvatarUnit;


    }

    //锦衣械王留言
    [Message(1951)]
    [ProtoBuf.ProtoContract]
    public class SMDKingMsgData
    {
        /// <summary>
        /// SMDKingMsgData pairs a long Guid and a single Msgs string with a list of SMDKingMsgUnit
        /// entries. The string and the list are independent, and nothing here keeps them in step.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return this._Guid; }
            set { this._Guid = value; GuidHasVal = true; }
        }
        private bool GuidHasVal;
        public bool GuidSpecified { get { _ = Guid; return this.GuidHasVal; } }
        public long _Guid;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string Msgs
        {
            get { return this._Msgs; }
            set { this._Msgs = value; MsgsHasVal = true; }
        }
        private bool MsgsHasVal;
        /// <summary>
        /// Msgs reads as specified only when it is non-null and was assigned through the property.
        /// </summary>
        public bool MsgsSpecified { get { return this.Msgs != null && this.MsgsHasVal; } }
        public string _Msgs;

        /// <summary>
        /// KingMsgs starts empty, and each SMDKingMsgUnit in it is written as its own field 3
        /// entry.
        /// </summary>
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.SMDKingMsgUnit")]
        public List<SMDKingMsgUnit> KingMsgs = new List<SMDKingMsgUnit>();

    }

    //锦衣械王单条留言
    [Message(1952)]
    [ProtoBuf.ProtoContract]
    public class SMDKingMsgUnit
    {
        /// <summary>
        /// SMDKingMsgUnit has three required members: an int VIPLvl and two strings, and each
        /// string counts as specified only when it is non-null.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int VIPLvl
        {
            get { return this._VIPLvl; }
            set { this._VIPLvl = value; VIPLvlHasVal = true; }
        }
        private bool VIPLvlHasVal;
        public bool VIPLvlSpecified { get { _ = VIPLvl; return this.VIPLvlHasVal; } }
        public int _VIPLvl;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public string UserName
        {
            get { return this._UserName; }
            set { this._UserName = value; UserNameHasVal = true; }
        }
        private bool UserNameHasVal;
        public bool UserNameSpecified { get { return this.UserName != null && this.UserNameHasVal; } }
        public string _UserName;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public string Message
        {
            get { return this._Message; }
            set { this._Message = value; MessageHasVal = true; }
        }
        private bool MessageHasVal;
        /// <summary>
        /// MessageSpecified and UserNameSpecified are checked separately, so a unit can report one
        /// string present and the other absent.
        /// </summary>
        public bool MessageSpecified { get { return this.Message != null && this.MessageHasVal; } }
        public string _Message;


    }

    //膜拜
    [Message(1953)]
    [ProtoBuf.ProtoContract]
    public class SMDMoBaiData
    {
        /// <summary>
        /// SMDMoBaiData holds one long and two ints, each with its own flag. The counts start at 0
        /// and report unspecified until they are assigned.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long UserGuid
        {
            get { return this._UserGuid; }
            set { this._UserGuid = value; UserGuidHasVal = true; }
        }
        private bool UserGuidHasVal;
        public bool UserGuidSpecified { get { _ = UserGuid; return this.UserGuidHasVal; } }
        public long _UserGuid;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int FlowerCount
        {
            get { return this._FlowerCount; }
            set { this._FlowerCount = value; FlowerCountHasVal = true; }
        }
        private bool FlowerCountHasVal;
        public bool FlowerCountSpecified { get { _ = FlowerCount; return this.FlowerCountHasVal; } }
        public int _FlowerCount;

        [ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int BombCount
        {
            // BombCount has no link to FlowerCount; each is set and flagged on its own.
            get { return this._BombCount; }
            set { this._BombCount = value; BombCountHasVal = true; }
        }
        private bool BombCountHasVal;
        public bool BombCountSpecified { get { _ = BombCount; return this.BombCountHasVal; } }
        public int _BombCount;


    }

    //锦衣械王
    [Message(1954)]
    [ProtoBuf.ProtoContract]
    public class SMDKingActivityData
    {
        /// <summary>
        /// SMDKingActivityData mixes flagged scalars with an unflagged list of longs.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long KingGuid
        {
            get { return this._KingGuid; }
            set { this._KingGuid = value; KingGuidHasVal = true; }
        }
        private bool KingGuidHasVal;
        public bool KingGuidSpecified { get { _ = KingGuid; return this.KingGuidHasVal; } }
        public long _KingGuid;

        [ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int GradePoint
        {
            get { return this._GradePoint; }
            set { this._GradePoint = value; GradePointHasVal = true; }
        }
        private bool GradePointHasVal;
        public bool GradePointSpecified { get { _ = GradePoint; return this.GradePointHasVal; } }
        public int _GradePoint;

        /// <summary>
        /// MoBaiGuidList is a list of long values with no flag. It starts empty, and protobuf-net
        /// writes one field 3 entry per element.
        /// </summary>
        [ProtoBuf.ProtoMember(3, TypeName = "Shark.long")]
        public List<long> MoBaiGuidList = new List<long>();

        [ProtoBuf.ProtoMember(4, IsRequired = true)]
        public string KingName
        {
            get { return this._KingName; }
            set { this._KingName = value; KingNameHasVal = true; }
        }
        private bool KingNameHasVal;
        /// <summary>
        /// KingNameSpecified needs a non-null KingName as well as the flag raised by the setter.
        /// </summary>
        public bool KingNameSpecified { get { return this.KingName != null && this.KingNameHasVal; } }
        public string _KingName;


    }

}
