/*
 * Defines a protobuf-net contract of 89 tagged members, using tags 1 to 90 except 55, that carries
 * identity, scene, position, direction, appearance, team, guild and partner values plus five
 * repeated lists. Each non-list member pairs a public backing field with a property whose setter
 * stores the value and raises a private flag, and a read-only Specified property that reports that
 * flag. protobuf-net reads and writes through these properties by tag, so a member counts as
 * present only once its setter has run. A new instance starts with every flag false and every list
 * empty, and the calls need no particular order.
 */
#pragma warning disable CS1591, CS0612, NV1008, NV1009
using global::System;

namespace Shark
{
    /// <summary>
    /// The literal 73 is passed to MessageAttribute as a ushort. ProtoContract makes protobuf-net
    /// build the serializer from the ProtoMember attributes alone, so a member without one is
    /// neither written nor read.
    /// </summary>
    [global::MessageAttribute(((ushort)73))]
    [global::ProtoBuf.ProtoContract()]
    public class GC_CREATE_PLAYER
    {
        /// <summary>
        /// Starts false and only the serverId setter raises it. Nothing in the class lowers it
        /// again, so after one assignment serverIdSpecified stays true for the life of the
        /// instance, even if the value is later set back to 0.
        /// </summary>
        private bool serverIdHasVal;
        /// <summary>
        /// Public and unguarded. Assigning _serverId directly changes what the getter returns but
        /// leaves serverIdHasVal untouched, so serverIdSpecified keeps reporting false. The same
        /// holds for every underscore field in the class, so go through the property whenever
        /// presence matters.
        /// </summary>
        public int _serverId;
        /// <summary>
        /// protobuf-net matches members by tag number, not by name. A property can be renamed
        /// without changing the wire format, but changing its tag does change it. Tag 1 with the
        /// varint wire type gives the one-byte key 0x08, computed as (1 &lt;&lt; 3) | 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int serverId
        {
            // The getter returns the backing field whether or not the flag is set, so a 0 read
            // here may mean "never assigned".
            get { return this._serverId; }
            // The flag is raised for every value, including 0. That lets serverIdSpecified
            // separate an explicit zero from an unassigned member, even though both read back as
            // 0.
            set { this._serverId = value; serverIdHasVal = true; }
        }
        /// <summary>
        /// protobuf-net treats a property named after a member plus Specified as that member's
        /// presence test. This one has no setter, so during decoding the flag is raised only
        /// because the deserializer assigns serverId through its setter.
        /// </summary>
        public bool serverIdSpecified => serverIdHasVal;

        private bool guidHasVal;
        /// <summary>
        /// A long is written as a plain varint. After the key 0x10, which is (2 &lt;&lt; 3) | 0, a
        /// guid of 300 encodes as the two bytes 0xAC 0x02. The low seven bits give 44, which gets
        /// the continuation bit (172), and the rest gives 2. Negative values always take ten bytes.
        /// </summary>
        public long _guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long guid
        {
            get { return this._guid; }
            set { this._guid = value; guidHasVal = true; }
        }
        public bool guidSpecified => guidHasVal;

        private bool sceneInstHasVal;
        public int _sceneInst;
        /// <summary>
        /// Int members use the same sign-extending varint, so 0 to 127 cost one byte while a value
        /// of -1 costs ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true)]
        public int sceneInst
        {
            get { return this._sceneInst; }
            set { this._sceneInst = value; sceneInstHasVal = true; }
        }
        public bool sceneInstSpecified => sceneInstHasVal;

        private bool sceneClassHasVal;
        public int _sceneClass;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public int sceneClass
        {
            get { return this._sceneClass; }
            set { this._sceneClass = value; sceneClassHasVal = true; }
        }
        public bool sceneClassSpecified => sceneClassHasVal;

        private bool dataIdHasVal;
        public int _dataId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true)]
        public int dataId
        {
            get { return this._dataId; }
            set { this._dataId = value; dataIdHasVal = true; }
        }
        public bool dataIdSpecified => dataIdHasVal;

        private bool posXHasVal;
        public float _posX;
        /// <summary>
        /// Floats use the fixed 32-bit wire type 5, so the key is (6 &lt;&lt; 3) | 5 = 53. The
        /// value always takes four bytes, whether it is 0 or a large coordinate.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public float posX
        {
            get { return this._posX; }
            set { this._posX = value; posXHasVal = true; }
        }
        public bool posXSpecified => posXHasVal;

        private bool posZHasVal;
        public float _posZ;
        /// <summary>
        /// posX and posZ carry IsRequired = true. The matching posY comes at tag 28 with IsRequired
        /// = false, so the three position components do not share one presence rule.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true)]
        public float posZ
        {
            get { return this._posZ; }
            set { this._posZ = value; posZHasVal = true; }
        }
        public bool posZSpecified => posZHasVal;

        private bool nameHasVal;
        public string _name;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true)]
        public string name
        {
            get { return this._name; }
            set { this._name = value; nameHasVal = true; }
        }
        /// <summary>
        /// For strings the Specified test also requires a non-null value. Setting name to null
        /// raises nameHasVal, yet nameSpecified still returns false, while an empty string counts
        /// as specified. A later non-null assignment makes it true again.
        /// </summary>
        public bool nameSpecified => name != null && nameHasVal;

        private bool nMenPaiHasVal;
        public int _nMenPai;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true)]
        public int nMenPai
        {
            get { return this._nMenPai; }
            set { this._nMenPai = value; nMenPaiHasVal = true; }
        }
        public bool nMenPaiSpecified => nMenPaiHasVal;

        private bool facedirHasVal;
        public float _facedir;
        /// <summary>
        /// facedir is a single float, separate from the optional three-component horDir and vertDir
        /// members at tags 29 to 34, and it keeps its own flag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true)]
        public float facedir
        {
            get { return this._facedir; }
            set { this._facedir = value; facedirHasVal = true; }
        }
        public bool facedirSpecified => facedirHasVal;

        private bool isDieHasVal;
        public bool _isDie;
        /// <summary>
        /// A bool goes on the wire as a varint of 0 or 1. Because the flag is raised for false too,
        /// an explicit false is still reported through isDieSpecified.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true)]
        public bool isDie
        {
            get { return this._isDie; }
            set { this._isDie = value; isDieHasVal = true; }
        }
        public bool isDieSpecified => isDieHasVal;

        private bool ReliveTimeHasVal;
        public int _ReliveTime;
        /// <summary>
        /// This is the first member with IsRequired = false. Optional and required members are
        /// interleaved through the class, so check the attribute per member rather than inferring
        /// it from position.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false)]
        public int ReliveTime
        {
            get { return this._ReliveTime; }
            set { this._ReliveTime = value; ReliveTimeHasVal = true; }
        }
        public bool ReliveTimeSpecified => ReliveTimeHasVal;

        private bool PKModleHasVal;
        public int _PKModle;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true)]
        public int PKModle
        {
            get { return this._PKModle; }
            set { this._PKModle = value; PKModleHasVal = true; }
        }
        public bool PKModleSpecified => PKModleHasVal;

        private bool MountIDHasVal;
        public int _MountID;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false)]
        public int MountID
        {
            get { return this._MountID; }
            set { this._MountID = value; MountIDHasVal = true; }
        }
        public bool MountIDSpecified => MountIDHasVal;

        private bool MoveSpeedHasVal;
        public float _MoveSpeed;
        /// <summary>
        /// MoveSpeed at tag 15 is the last member whose key fits in one byte: (15 &lt;&lt; 3) | 5 =
        /// 125, which stays under 128.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true)]
        public float MoveSpeed
        {
            get { return this._MoveSpeed; }
            set { this._MoveSpeed = value; MoveSpeedHasVal = true; }
        }
        public bool MoveSpeedSpecified => MoveSpeedHasVal;

        /// <summary>
        /// Repeated members have no flag and no Specified property. Their presence is just the
        /// element count, and an empty list writes nothing. The initializer gives each new instance
        /// its own empty list. From tag 16 upward the key needs two varint bytes, because 16
        /// &lt;&lt; 3 is already 128, above the 127 a single byte holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, TypeName = "Shark.AvatarColorInfo")]
        public global::System.Collections.Generic.List<AvatarColorInfo> AvatarColorInfo = new global::System.Collections.Generic.List<AvatarColorInfo>();

        private bool ClothModelIDHasVal;
        public int _ClothModelID;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true)]
        public int ClothModelID
        {
            get { return this._ClothModelID; }
            set { this._ClothModelID = value; ClothModelIDHasVal = true; }
        }
        public bool ClothModelIDSpecified => ClothModelIDHasVal;

        private bool WeaponModelIDHasVal;
        public int _WeaponModelID;
        [global::ProtoBuf.ProtoMember(18, IsRequired = true)]
        public int WeaponModelID
        {
            get { return this._WeaponModelID; }
            set { this._WeaponModelID = value; WeaponModelIDHasVal = true; }
        }
        public bool WeaponModelIDSpecified => WeaponModelIDHasVal;

        /// <summary>
        /// CurTitleID at tag 19 and TitleId at tag 43 are distinct members with separate values and
        /// flags. Nothing in this class copies one into the other.
        /// </summary>
        private bool CurTitleIDHasVal;
        public int _CurTitleID;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true)]
        public int CurTitleID
        {
            get { return this._CurTitleID; }
            set { this._CurTitleID = value; CurTitleIDHasVal = true; }
        }
        public bool CurTitleIDSpecified => CurTitleIDHasVal;

        private bool VipCostHasVal;
        public int _VipCost;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true)]
        public int VipCost
        {
            get { return this._VipCost; }
            set { this._VipCost = value; VipCostHasVal = true; }
        }
        public bool VipCostSpecified => VipCostHasVal;

        private bool bindparentHasVal;
        public int _bindparent;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true)]
        public int bindparent
        {
            get { return this._bindparent; }
            set { this._bindparent = value; bindparentHasVal = true; }
        }
        public bool bindparentSpecified => bindparentHasVal;

        /// <summary>
        /// No OverwriteList option is set, so protobuf-net appends decoded elements to whatever the
        /// list already holds. Decoding into an instance that already has entries keeps the old
        /// ones ahead of the new ones.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, TypeName = "Shark.int")]
        public global::System.Collections.Generic.List<int> bindchildren = new global::System.Collections.Generic.List<int>();

        private bool bindTypeHasVal;
        public int _bindType;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true)]
        public int bindType
        {
            get { return this._bindType; }
            set { this._bindType = value; bindTypeHasVal = true; }
        }
        public bool bindTypeSpecified => bindTypeHasVal;

        private bool isEnemy2SelfHasVal;
        public bool _isEnemy2Self;
        [global::ProtoBuf.ProtoMember(24, IsRequired = true)]
        public bool isEnemy2Self
        {
            get { return this._isEnemy2Self; }
            set { this._isEnemy2Self = value; isEnemy2SelfHasVal = true; }
        }
        public bool isEnemy2SelfSpecified => isEnemy2SelfHasVal;

        private bool nLevelHasVal;
        public int _nLevel;
        [global::ProtoBuf.ProtoMember(25, IsRequired = true)]
        public int nLevel
        {
            get { return this._nLevel; }
            set { this._nLevel = value; nLevelHasVal = true; }
        }
        public bool nLevelSpecified => nLevelHasVal;

        private bool nCampHasVal;
        public int _nCamp;
        [global::ProtoBuf.ProtoMember(26, IsRequired = true)]
        public int nCamp
        {
            get { return this._nCamp; }
            set { this._nCamp = value; nCampHasVal = true; }
        }
        public bool nCampSpecified => nCampHasVal;

        private bool isFlyingHasVal;
        public bool _isFlying;
        [global::ProtoBuf.ProtoMember(27, IsRequired = true)]
        public bool isFlying
        {
            get { return this._isFlying; }
            set { this._isFlying = value; isFlyingHasVal = true; }
        }
        public bool isFlyingSpecified => isFlyingHasVal;

        private bool posYHasVal;
        public float _posY;
        /// <summary>
        /// This is the only position component with IsRequired = false. Its flag lets a reader tell
        /// a sent height of 0 from none sent, since the getter returns 0 either way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false)]
        public float posY
        {
            get { return this._posY; }
            set { this._posY = value; posYHasVal = true; }
        }
        public bool posYSpecified => posYHasVal;

        private bool horDirXHasVal;
        public float _horDirX;
        /// <summary>
        /// The six direction components at tags 29 to 34 each keep their own flag. A message can
        /// carry some components of a vector and not others, and the unsent ones read 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false)]
        public float horDirX
        {
            get { return this._horDirX; }
            set { this._horDirX = value; horDirXHasVal = true; }
        }
        public bool horDirXSpecified => horDirXHasVal;

        private bool horDirYHasVal;
        public float _horDirY;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false)]
        public float horDirY
        {
            get { return this._horDirY; }
            set { this._horDirY = value; horDirYHasVal = true; }
        }
        public bool horDirYSpecified => horDirYHasVal;

        private bool horDirZHasVal;
        public float _horDirZ;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false)]
        public float horDirZ
        {
            get { return this._horDirZ; }
            set { this._horDirZ = value; horDirZHasVal = true; }
        }
        public bool horDirZSpecified => horDirZHasVal;

        private bool vertDirXHasVal;
        public float _vertDirX;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false)]
        public float vertDirX
        {
            get { return this._vertDirX; }
            set { this._vertDirX = value; vertDirXHasVal = true; }
        }
        public bool vertDirXSpecified => vertDirXHasVal;

        private bool vertDirYHasVal;
        public float _vertDirY;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false)]
        public float vertDirY
        {
            get { return this._vertDirY; }
            set { this._vertDirY = value; vertDirYHasVal = true; }
        }
        public bool vertDirYSpecified => vertDirYHasVal;

        private bool vertDirZHasVal;
        public float _vertDirZ;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false)]
        public float vertDirZ
        {
            get { return this._vertDirZ; }
            set { this._vertDirZ = value; vertDirZHasVal = true; }
        }
        public bool vertDirZSpecified => vertDirZHasVal;

        private bool flySpeedHasVal;
        public float _flySpeed;
        /// <summary>
        /// flySpeed is optional and independent of the required MoveSpeed at tag 15; each has its
        /// own flag and value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, IsRequired = false)]
        public float flySpeed
        {
            get { return this._flySpeed; }
            set { this._flySpeed = value; flySpeedHasVal = true; }
        }
        public bool flySpeedSpecified => flySpeedHasVal;

        private bool animIdHasVal;
        public int _animId;
        [global::ProtoBuf.ProtoMember(36, IsRequired = false)]
        public int animId
        {
            get { return this._animId; }
            set { this._animId = value; animIdHasVal = true; }
        }
        public bool animIdSpecified => animIdHasVal;

        private bool needFaceToHasVal;
        public bool _needFaceTo;
        [global::ProtoBuf.ProtoMember(37, IsRequired = false)]
        public bool needFaceTo
        {
            get { return this._needFaceTo; }
            set { this._needFaceTo = value; needFaceToHasVal = true; }
        }
        public bool needFaceToSpecified => needFaceToHasVal;

        private bool CombatStateHasVal;
        public int _CombatState;
        [global::ProtoBuf.ProtoMember(38, IsRequired = false)]
        public int CombatState
        {
            get { return this._CombatState; }
            set { this._CombatState = value; CombatStateHasVal = true; }
        }
        public bool CombatStateSpecified => CombatStateHasVal;

        private bool ShowStarSoulModelIndexHasVal;
        public int _ShowStarSoulModelIndex;
        [global::ProtoBuf.ProtoMember(39, IsRequired = true)]
        public int ShowStarSoulModelIndex
        {
            get { return this._ShowStarSoulModelIndex; }
            set { this._ShowStarSoulModelIndex = value; ShowStarSoulModelIndexHasVal = true; }
        }
        public bool ShowStarSoulModelIndexSpecified => ShowStarSoulModelIndexHasVal;

        private bool realmBigLevelHasVal;
        public int _realmBigLevel;
        [global::ProtoBuf.ProtoMember(40, IsRequired = true)]
        public int realmBigLevel
        {
            get { return this._realmBigLevel; }
            set { this._realmBigLevel = value; realmBigLevelHasVal = true; }
        }
        public bool realmBigLevelSpecified => realmBigLevelHasVal;

        private bool realmSmallLevelHasVal;
        public int _realmSmallLevel;
        [global::ProtoBuf.ProtoMember(41, IsRequired = true)]
        public int realmSmallLevel
        {
            get { return this._realmSmallLevel; }
            set { this._realmSmallLevel = value; realmSmallLevelHasVal = true; }
        }
        public bool realmSmallLevelSpecified => realmSmallLevelHasVal;

        private bool WingIdHasVal;
        public int _WingId;
        [global::ProtoBuf.ProtoMember(42, IsRequired = true)]
        public int WingId
        {
            get { return this._WingId; }
            set { this._WingId = value; WingIdHasVal = true; }
        }
        public bool WingIdSpecified => WingIdHasVal;

        private bool TitleIdHasVal;
        public int _TitleId;
        [global::ProtoBuf.ProtoMember(43, IsRequired = true)]
        public int TitleId
        {
            get { return this._TitleId; }
            set { this._TitleId = value; TitleIdHasVal = true; }
        }
        public bool TitleIdSpecified => TitleIdHasVal;

        private bool BianShenIdHasVal;
        public int _BianShenId;
        [global::ProtoBuf.ProtoMember(44, IsRequired = true)]
        public int BianShenId
        {
            get { return this._BianShenId; }
            set { this._BianShenId = value; BianShenIdHasVal = true; }
        }
        public bool BianShenIdSpecified => BianShenIdHasVal;

        /// <summary>
        /// MoveTargetPosX and MoveTargetPosZ are optional and independent. A message can carry one
        /// without the other, and only their Specified properties tell which arrived.
        /// </summary>
        private bool MoveTargetPosXHasVal;
        public float _MoveTargetPosX;
        [global::ProtoBuf.ProtoMember(45, IsRequired = false)]
        public float MoveTargetPosX
        {
            get { return this._MoveTargetPosX; }
            set { this._MoveTargetPosX = value; MoveTargetPosXHasVal = true; }
        }
        public bool MoveTargetPosXSpecified => MoveTargetPosXHasVal;

        private bool MoveTargetPosZHasVal;
        public float _MoveTargetPosZ;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false)]
        public float MoveTargetPosZ
        {
            get { return this._MoveTargetPosZ; }
            set { this._MoveTargetPosZ = value; MoveTargetPosZHasVal = true; }
        }
        public bool MoveTargetPosZSpecified => MoveTargetPosZHasVal;

        private bool TeamIdHasVal;
        public int _TeamId;
        [global::ProtoBuf.ProtoMember(47, IsRequired = false)]
        public int TeamId
        {
            get { return this._TeamId; }
            set { this._TeamId = value; TeamIdHasVal = true; }
        }
        public bool TeamIdSpecified => TeamIdHasVal;

        private bool InTeamShipNotCanAttackedHasVal;
        public bool _InTeamShipNotCanAttacked;
        [global::ProtoBuf.ProtoMember(48, IsRequired = false)]
        public bool InTeamShipNotCanAttacked
        {
            get { return this._InTeamShipNotCanAttacked; }
            set { this._InTeamShipNotCanAttacked = value; InTeamShipNotCanAttackedHasVal = true; }
        }
        public bool InTeamShipNotCanAttackedSpecified => InTeamShipNotCanAttackedHasVal;

        private bool SkillExIdHasVal;
        public int _SkillExId;
        [global::ProtoBuf.ProtoMember(49, IsRequired = false)]
        public int SkillExId
        {
            get { return this._SkillExId; }
            set { this._SkillExId = value; SkillExIdHasVal = true; }
        }
        public bool SkillExIdSpecified => SkillExIdHasVal;

        private bool SkillTargetIdHasVal;
        public int _SkillTargetId;
        [global::ProtoBuf.ProtoMember(50, IsRequired = false)]
        public int SkillTargetId
        {
            get { return this._SkillTargetId; }
            set { this._SkillTargetId = value; SkillTargetIdHasVal = true; }
        }
        public bool SkillTargetIdSpecified => SkillTargetIdHasVal;

        /// <summary>
        /// Elements are kept in the order received, and duplicates stay as sent, since
        /// List&lt;int&gt; does no filtering.
        /// </summary>
        [global::ProtoBuf.ProtoMember(51, TypeName = "Shark.int")]
        public global::System.Collections.Generic.List<int> ImpactId = new global::System.Collections.Generic.List<int>();

        private bool PkValueHasVal;
        public int _PkValue;
        [global::ProtoBuf.ProtoMember(52, IsRequired = false)]
        public int PkValue
        {
            get { return this._PkValue; }
            set { this._PkValue = value; PkValueHasVal = true; }
        }
        public bool PkValueSpecified => PkValueHasVal;

        private bool GuildGuidHasVal;
        public long _GuildGuid;
        /// <summary>
        /// Optional long. If it was never set, GuildGuidSpecified is false and the getter returns
        /// 0, the default of long.
        /// </summary>
        [global::ProtoBuf.ProtoMember(53, IsRequired = false)]
        public long GuildGuid
        {
            get { return this._GuildGuid; }
            set { this._GuildGuid = value; GuildGuidHasVal = true; }
        }
        public bool GuildGuidSpecified => GuildGuidHasVal;

        private bool ActiveBloodAwakenIdHasVal;
        public int _ActiveBloodAwakenId;
        [global::ProtoBuf.ProtoMember(54, IsRequired = true)]
        public int ActiveBloodAwakenId
        {
            get { return this._ActiveBloodAwakenId; }
            set { this._ActiveBloodAwakenId = value; ActiveBloodAwakenIdHasVal = true; }
        }
        public bool ActiveBloodAwakenIdSpecified => ActiveBloodAwakenIdHasVal;

        private bool GuildNameHasVal;
        public string _GuildName;
        /// <summary>
        /// Tags jump from 54 to 56 here, and no member uses tag 55. protobuf-net skips fields it
        /// does not recognise when decoding, so a field 55 arriving on the wire is ignored rather
        /// than rejected.
        /// </summary>
        [global::ProtoBuf.ProtoMember(56, IsRequired = false)]
        public string GuildName
        {
            get { return this._GuildName; }
            set { this._GuildName = value; GuildNameHasVal = true; }
        }
        public bool GuildNameSpecified => GuildName != null && GuildNameHasVal;

        private bool GuildPositionHasVal;
        public int _GuildPosition;
        [global::ProtoBuf.ProtoMember(57, IsRequired = false)]
        public int GuildPosition
        {
            get { return this._GuildPosition; }
            set { this._GuildPosition = value; GuildPositionHasVal = true; }
        }
        public bool GuildPositionSpecified => GuildPositionHasVal;

        private bool TeamShipIdHasVal;
        public int _TeamShipId;
        [global::ProtoBuf.ProtoMember(58, IsRequired = false)]
        public int TeamShipId
        {
            get { return this._TeamShipId; }
            set { this._TeamShipId = value; TeamShipIdHasVal = true; }
        }
        public bool TeamShipIdSpecified => TeamShipIdHasVal;

        private bool PvpCampHasVal;
        public int _PvpCamp;
        [global::ProtoBuf.ProtoMember(59, IsRequired = false)]
        public int PvpCamp
        {
            get { return this._PvpCamp; }
            set { this._PvpCamp = value; PvpCampHasVal = true; }
        }
        public bool PvpCampSpecified => PvpCampHasVal;

        private bool PartnerNameHasVal;
        public string _PartnerName;
        /// <summary>
        /// IsRequired is true here, yet PartnerNameSpecified follows the same null rule as the
        /// optional strings, so a null partner name reports false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(60, IsRequired = true)]
        public string PartnerName
        {
            get { return this._PartnerName; }
            set { this._PartnerName = value; PartnerNameHasVal = true; }
        }
        public bool PartnerNameSpecified => PartnerName != null && PartnerNameHasVal;

        private bool PartnerGuidHasVal;
        public long _PartnerGuid;
        [global::ProtoBuf.ProtoMember(61, IsRequired = true)]
        public long PartnerGuid
        {
            get { return this._PartnerGuid; }
            set { this._PartnerGuid = value; PartnerGuidHasVal = true; }
        }
        public bool PartnerGuidSpecified => PartnerGuidHasVal;

        private bool ChangeJobLevelHasVal;
        public int _ChangeJobLevel;
        [global::ProtoBuf.ProtoMember(62, IsRequired = true)]
        public int ChangeJobLevel
        {
            get { return this._ChangeJobLevel; }
            set { this._ChangeJobLevel = value; ChangeJobLevelHasVal = true; }
        }
        public bool ChangeJobLevelSpecified => ChangeJobLevelHasVal;

        private bool ShouHuIdHasVal;
        public int _ShouHuId;
        [global::ProtoBuf.ProtoMember(63, IsRequired = true)]
        public int ShouHuId
        {
            get { return this._ShouHuId; }
            set { this._ShouHuId = value; ShouHuIdHasVal = true; }
        }
        public bool ShouHuIdSpecified => ShouHuIdHasVal;

        private bool StarCountHasVal;
        public int _StarCount;
        [global::ProtoBuf.ProtoMember(64, IsRequired = true)]
        public int StarCount
        {
            get { return this._StarCount; }
            set { this._StarCount = value; StarCountHasVal = true; }
        }
        public bool StarCountSpecified => StarCountHasVal;

        private bool ActivityAvatarIdHasVal;
        public int _ActivityAvatarId;
        [global::ProtoBuf.ProtoMember(65, IsRequired = false)]
        public int ActivityAvatarId
        {
            get { return this._ActivityAvatarId; }
            set { this._ActivityAvatarId = value; ActivityAvatarIdHasVal = true; }
        }
        public bool ActivityAvatarIdSpecified => ActivityAvatarIdHasVal;

        private bool ServerNameHasVal;
        public string _ServerName;
        [global::ProtoBuf.ProtoMember(66, IsRequired = false)]
        public string ServerName
        {
            get { return this._ServerName; }
            set { this._ServerName = value; ServerNameHasVal = true; }
        }
        public bool ServerNameSpecified => ServerName != null && ServerNameHasVal;

        private bool IsInOtherWorldHasVal;
        public bool _IsInOtherWorld;
        [global::ProtoBuf.ProtoMember(67, IsRequired = false)]
        public bool IsInOtherWorld
        {
            get { return this._IsInOtherWorld; }
            set { this._IsInOtherWorld = value; IsInOtherWorldHasVal = true; }
        }
        public bool IsInOtherWorldSpecified => IsInOtherWorldHasVal;

        private bool PartnerDateHasVal;
        public long _PartnerDate;
        [global::ProtoBuf.ProtoMember(68, IsRequired = false)]
        public long PartnerDate
        {
            get { return this._PartnerDate; }
            set { this._PartnerDate = value; PartnerDateHasVal = true; }
        }
        public bool PartnerDateSpecified => PartnerDateHasVal;

        private bool PartnerMenpaiHasVal;
        public int _PartnerMenpai;
        [global::ProtoBuf.ProtoMember(69, IsRequired = false)]
        public int PartnerMenpai
        {
            get { return this._PartnerMenpai; }
            set { this._PartnerMenpai = value; PartnerMenpaiHasVal = true; }
        }
        public bool PartnerMenpaiSpecified => PartnerMenpaiHasVal;

        private bool CurTalkBubbleIDHasVal;
        public int _CurTalkBubbleID;
        [global::ProtoBuf.ProtoMember(70, IsRequired = false)]
        public int CurTalkBubbleID
        {
            get { return this._CurTalkBubbleID; }
            set { this._CurTalkBubbleID = value; CurTalkBubbleIDHasVal = true; }
        }
        public bool CurTalkBubbleIDSpecified => CurTalkBubbleIDHasVal;

        private bool CurHeadWearIDHasVal;
        public int _CurHeadWearID;
        [global::ProtoBuf.ProtoMember(71, IsRequired = false)]
        public int CurHeadWearID
        {
            get { return this._CurHeadWearID; }
            set { this._CurHeadWearID = value; CurHeadWearIDHasVal = true; }
        }
        public bool CurHeadWearIDSpecified => CurHeadWearIDHasVal;

        private bool XingHunSelectIdHasVal;
        public int _XingHunSelectId;
        [global::ProtoBuf.ProtoMember(72, IsRequired = false)]
        public int XingHunSelectId
        {
            get { return this._XingHunSelectId; }
            set { this._XingHunSelectId = value; XingHunSelectIdHasVal = true; }
        }
        public bool XingHunSelectIdSpecified => XingHunSelectIdHasVal;

        private bool KneadFaceFinalDataHasVal;
        public SMDKneadFaceFinalData _KneadFaceFinalData;
        [global::ProtoBuf.ProtoMember(73, IsRequired = false)]
        public SMDKneadFaceFinalData KneadFaceFinalData
        {
            get { return this._KneadFaceFinalData; }
            set { this._KneadFaceFinalData = value; KneadFaceFinalDataHasVal = true; }
        }
        /// <summary>
        /// Message-typed members hold an SMDKneadFaceFinalData value. Their Specified test, like
        /// that of the strings, needs both the flag and a non-null value, so assigning null makes
        /// the member report absent even though its flag is raised.
        /// </summary>
        public bool KneadFaceFinalDataSpecified => KneadFaceFinalData != null && KneadFaceFinalDataHasVal;

        private bool HairModelIDHasVal;
        public int _HairModelID;
        [global::ProtoBuf.ProtoMember(74, IsRequired = true)]
        public int HairModelID
        {
            get { return this._HairModelID; }
            set { this._HairModelID = value; HairModelIDHasVal = true; }
        }
        public bool HairModelIDSpecified => HairModelIDHasVal;

        private bool FreeVipLevelHasVal;
        public int _FreeVipLevel;
        [global::ProtoBuf.ProtoMember(75, IsRequired = false)]
        public int FreeVipLevel
        {
            get { return this._FreeVipLevel; }
            set { this._FreeVipLevel = value; FreeVipLevelHasVal = true; }
        }
        public bool FreeVipLevelSpecified => FreeVipLevelHasVal;

        private bool SexHasVal;
        public int _Sex;
        [global::ProtoBuf.ProtoMember(76, IsRequired = false)]
        public int Sex
        {
            get { return this._Sex; }
            set { this._Sex = value; SexHasVal = true; }
        }
        public bool SexSpecified => SexHasVal;

        private bool PartnerKneadfaceDataHasVal;
        /// <summary>
        /// Same type as KneadFaceFinalData at tag 73, but a separate member with its own flag;
        /// setting one never affects the other.
        /// </summary>
        public SMDKneadFaceFinalData _PartnerKneadfaceData;
        [global::ProtoBuf.ProtoMember(77, IsRequired = false)]
        public SMDKneadFaceFinalData PartnerKneadfaceData
        {
            get { return this._PartnerKneadfaceData; }
            set { this._PartnerKneadfaceData = value; PartnerKneadfaceDataHasVal = true; }
        }
        public bool PartnerKneadfaceDataSpecified => PartnerKneadfaceData != null && PartnerKneadfaceDataHasVal;

        private bool PartnerHairHasVal;
        public int _PartnerHair;
        [global::ProtoBuf.ProtoMember(78, IsRequired = false)]
        public int PartnerHair
        {
            get { return this._PartnerHair; }
            set { this._PartnerHair = value; PartnerHairHasVal = true; }
        }
        public bool PartnerHairSpecified => PartnerHairHasVal;

        private bool LingGangStepLevelHasVal;
        public int _LingGangStepLevel;
        [global::ProtoBuf.ProtoMember(79, IsRequired = false)]
        public int LingGangStepLevel
        {
            get { return this._LingGangStepLevel; }
            set { this._LingGangStepLevel = value; LingGangStepLevelHasVal = true; }
        }
        public bool LingGangStepLevelSpecified => LingGangStepLevelHasVal;

        private bool IsLingGangValueCDHasVal;
        public bool _IsLingGangValueCD;
        [global::ProtoBuf.ProtoMember(80, IsRequired = false)]
        public bool IsLingGangValueCD
        {
            get { return this._IsLingGangValueCD; }
            set { this._IsLingGangValueCD = value; IsLingGangValueCDHasVal = true; }
        }
        public bool IsLingGangValueCDSpecified => IsLingGangValueCDHasVal;

        /// <summary>
        /// A list of SMDSkill elements with no presence flag. The required bool isUseSkillList at
        /// tag 82 is a separate member and is not derived from whether this list has entries.
        /// </summary>
        [global::ProtoBuf.ProtoMember(81, TypeName = "Shark.SMDSkill")]
        public global::System.Collections.Generic.List<SMDSkill> OwnSkills = new global::System.Collections.Generic.List<SMDSkill>();

        private bool isUseSkillListHasVal;
        public bool _isUseSkillList;
        [global::ProtoBuf.ProtoMember(82, IsRequired = true)]
        public bool isUseSkillList
        {
            get { return this._isUseSkillList; }
            set { this._isUseSkillList = value; isUseSkillListHasVal = true; }
        }
        public bool isUseSkillListSpecified => isUseSkillListHasVal;

        private bool ShowWarPetGuidHasVal;
        public long _ShowWarPetGuid;
        [global::ProtoBuf.ProtoMember(83, IsRequired = false)]
        public long ShowWarPetGuid
        {
            get { return this._ShowWarPetGuid; }
            set { this._ShowWarPetGuid = value; ShowWarPetGuidHasVal = true; }
        }
        public bool ShowWarPetGuidSpecified => ShowWarPetGuidHasVal;

        private bool ShowWarPetIdHasVal;
        public int _ShowWarPetId;
        [global::ProtoBuf.ProtoMember(84, IsRequired = false)]
        public int ShowWarPetId
        {
            get { return this._ShowWarPetId; }
            set { this._ShowWarPetId = value; ShowWarPetIdHasVal = true; }
        }
        public bool ShowWarPetIdSpecified => ShowWarPetIdHasVal;

        private bool BattleCampHasVal;
        public int _BattleCamp;
        [global::ProtoBuf.ProtoMember(85, IsRequired = false)]
        public int BattleCamp
        {
            get { return this._BattleCamp; }
            set { this._BattleCamp = value; BattleCampHasVal = true; }
        }
        public bool BattleCampSpecified => BattleCampHasVal;

        private bool SubmitTypeHasVal;
        public int _SubmitType;
        [global::ProtoBuf.ProtoMember(86, IsRequired = false)]
        public int SubmitType
        {
            get { return this._SubmitType; }
            set { this._SubmitType = value; SubmitTypeHasVal = true; }
        }
        public bool SubmitTypeSpecified => SubmitTypeHasVal;

        private bool QQDataHasVal;
        public SMDQQGameData _QQData;
        /// <summary>
        /// Another optional message-typed member, so the null check in QQDataSpecified applies here
        /// as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(87, IsRequired = false)]
        public SMDQQGameData QQData
        {
            get { return this._QQData; }
            set { this._QQData = value; QQDataHasVal = true; }
        }
        public bool QQDataSpecified => QQData != null && QQDataHasVal;

        private bool RuleAuraHasVal;
        public int _RuleAura;
        [global::ProtoBuf.ProtoMember(88, IsRequired = false)]
        public int RuleAura
        {
            get { return this._RuleAura; }
            set { this._RuleAura = value; RuleAuraHasVal = true; }
        }
        public bool RuleAuraSpecified => RuleAuraHasVal;

        /// <summary>
        /// The last of the five repeated members. Like bindchildren and ImpactId it holds ints and
        /// gets its own empty list from the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(89, TypeName = "Shark.int")]
        public global::System.Collections.Generic.List<int> LingJiang = new global::System.Collections.Generic.List<int>();

        private bool LongHunHasVal;
        public int _LongHun;
        /// <summary>
        /// Tag 90 is the highest in the contract. A member added later needs a tag not already used
        /// above, because protobuf-net does not accept two members sharing one tag in a contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(90, IsRequired = false)]
        public int LongHun
        {
            get { return this._LongHun; }
            set { this._LongHun = value; LongHunHasVal = true; }
        }
        public bool LongHunSpecified => LongHunHasVal;
    }
}

#pragma warning restore CS1591, CS0612, NV1008, NV1009
