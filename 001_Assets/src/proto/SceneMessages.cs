/*
 * Defines protobuf-net message contracts for scene objects: creating and deleting an object,
 * syncing positions, sending a move path, stopping, teleporting and setting a flying state. Every
 * scalar member follows one pattern: a public backing field, a private HasVal flag, a property
 * whose setter stores the value and raises the flag, and an XxxSpecified getter that reports the
 * flag. protobuf-net reads that getter to decide whether the member is written. Because
 * ProtoMember sits on the properties, decoding also goes through the setters, so a decoded message
 * reports Specified for each member that was on the wire. Repeated members are plain public lists
 * that start empty, and the classes hold no logic or shared state.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// MessageAttribute gives each contract class its own integer. It is 18 here and rises by one
    /// per class to 26 at the end of the file. The ProtoMember numbers inside a class are wire
    /// tags, independent of that integer and of declaration order.
    /// </summary>
    [global::MessageAttribute(18)]
    [ProtoContract]
    public class GC_CREATE_NPC
    {
        /// <summary>
        /// Each HasVal flag is private and starts false. Only the matching property setter raises
        /// it, and nothing in these classes ever sets it back to false, so a message instance
        /// cannot be made to forget a member once assigned.
        /// </summary>
        private bool serverIdHasVal;
        /// <summary>
        /// Backing fields are public, so assigning _serverId directly changes the value without
        /// raising serverIdHasVal. serverIdSpecified then still reports false, as if the member
        /// were unset. Assign through the property when the member must count as present.
        /// </summary>
        public int _serverId;
        private bool sceneInstHasVal;
        public int _sceneInst;
        private bool sceneClassHasVal;
        public int _sceneClass;
        private bool dataIdHasVal;
        public int _dataId;
        private bool posXHasVal;
        public float _posX;
        private bool posZHasVal;
        public float _posZ;
        private bool curforceHasVal;
        public int _curforce;
        private bool nameHasVal;
        public string _name;
        private bool facedirHasVal;
        public float _facedir;
        private bool movespeedHasVal;
        public float _movespeed;
        private bool ModelVisualIDHasVal;
        public int _ModelVisualID;
        private bool WeaponModelIDHasVal;
        public int _WeaponModelID;
        private bool ProfessionHasVal;
        public int _Profession;
        private bool stealthLeveHasVal;
        public int _stealthLeve;
        private bool bindparentHasVal;
        public int _bindparent;
        private bool CombatStateHasVal;
        public int _CombatState;
        private bool isDieHasVal;
        public bool _isDie;
        private bool BornEndTimeHasVal;
        public long _BornEndTime;
        private bool posYHasVal;
        public float _posY;
        private bool MoveTargetPosXHasVal;
        public float _MoveTargetPosX;
        private bool MoveTargetPosZHasVal;
        public float _MoveTargetPosZ;
        private bool OwnerNameHasVal;
        public string _OwnerName;
        private bool OwnerIdHasVal;
        public long _OwnerId;
        private bool OwnerTeamIdHasVal;
        public int _OwnerTeamId;
        private bool SkillExIdHasVal;
        public int _SkillExId;
        private bool SkillTargetIdHasVal;
        public int _SkillTargetId;
        private bool StartAnimaIdHasVal;
        public int _StartAnimaId;
        private bool bindTypeHasVal;
        public int _bindType;
        private bool LevelHasVal;
        public int _Level;
        private bool LifeEndTimeHasVal;
        public long _LifeEndTime;
        private bool HpMaxHasVal;
        public long _HpMax;
        private bool CurHpHasVal;
        public long _CurHp;
        private bool WorldBossAwardObjIdHasVal;
        public int _WorldBossAwardObjId;
        private bool ParentRolebaseIdHasVal;
        public int _ParentRolebaseId;
        private bool KingDataHasVal;
        /// <summary>
        /// Nested message of a type declared elsewhere; it stays null until assigned or decoded.
        /// </summary>
        public SMDKingAvatarData _KingData;
        private bool CopySceneNPCInSceneIDHasVal;
        public int _CopySceneNPCInSceneID;
        private bool RobotIdHasVal;
        public int _RobotId;

        /// <summary>
        /// Tag 1, marked required. Setting 0 still raises the flag, so serverIdSpecified tells an
        /// assigned zero apart from a member that was never assigned, even though both read back as
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; serverIdHasVal = true; }
        }
        /// <summary>
        /// protobuf-net pairs this getter with the serverId member by name (member name plus
        /// Specified). Renaming either one breaks the pairing without a compile error.
        /// </summary>
        public bool serverIdSpecified
        {
            get { return serverIdHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public int sceneInst
        {
            get { return _sceneInst; }
            set { _sceneInst = value; sceneInstHasVal = true; }
        }
        public bool sceneInstSpecified
        {
            get { return sceneInstHasVal; }
        }

        [ProtoMember(3, IsRequired = true)]
        public int sceneClass
        {
            get { return _sceneClass; }
            set { _sceneClass = value; sceneClassHasVal = true; }
        }
        public bool sceneClassSpecified
        {
            get { return sceneClassHasVal; }
        }

        [ProtoMember(4, IsRequired = true)]
        public int dataId
        {
            get { return _dataId; }
            set { _dataId = value; dataIdHasVal = true; }
        }
        public bool dataIdSpecified
        {
            get { return dataIdHasVal; }
        }

        /// <summary>
        /// posX and posZ take tags 5 and 6, while posY is a separate member at tag 21 declared much
        /// later. All three are plain floats with no range check.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; posXHasVal = true; }
        }
        public bool posXSpecified
        {
            get { return posXHasVal; }
        }

        [ProtoMember(6, IsRequired = true)]
        public float posZ
        {
            get { return _posZ; }
            set { _posZ = value; posZHasVal = true; }
        }
        public bool posZSpecified
        {
            get { return posZHasVal; }
        }

        [ProtoMember(7, IsRequired = true)]
        public int curforce
        {
            get { return _curforce; }
            set { _curforce = value; curforceHasVal = true; }
        }
        public bool curforceSpecified
        {
            get { return curforceHasVal; }
        }

        [ProtoMember(8, IsRequired = true)]
        public string name
        {
            get { return _name; }
            set { _name = value; nameHasVal = true; }
        }
        public bool nameSpecified
        {
            // For string and object members (name, OwnerName, KingData) the getter also tests for
            // null. Assigning null therefore raises the flag but still reports unspecified, so the
            // member is left out rather than written.
            get { return name != null && nameHasVal; }
        }

        /// <summary>
        /// Tags jump from 8 to 10 here. The wire tag, not declaration order, identifies each
        /// member, so existing numbers must stay fixed when members are added or moved.
        /// </summary>
        [ProtoMember(10, IsRequired = true)]
        public float facedir
        {
            get { return _facedir; }
            set { _facedir = value; facedirHasVal = true; }
        }
        public bool facedirSpecified
        {
            get { return facedirHasVal; }
        }

        [ProtoMember(11, IsRequired = true)]
        public float movespeed
        {
            get { return _movespeed; }
            set { _movespeed = value; movespeedHasVal = true; }
        }
        public bool movespeedSpecified
        {
            get { return movespeedHasVal; }
        }

        /// <summary>
        /// From here on, IsRequired changes member by member. Optional members keep the same HasVal
        /// and Specified pattern, so presence is tracked the same way whichever value the attribute
        /// has.
        /// </summary>
        [ProtoMember(12, IsRequired = false)]
        public int ModelVisualID
        {
            get { return _ModelVisualID; }
            set { _ModelVisualID = value; ModelVisualIDHasVal = true; }
        }
        public bool ModelVisualIDSpecified
        {
            get { return ModelVisualIDHasVal; }
        }

        [ProtoMember(13, IsRequired = false)]
        public int WeaponModelID
        {
            get { return _WeaponModelID; }
            set { _WeaponModelID = value; WeaponModelIDHasVal = true; }
        }
        public bool WeaponModelIDSpecified
        {
            get { return WeaponModelIDHasVal; }
        }

        [ProtoMember(14, IsRequired = false)]
        public int Profession
        {
            get { return _Profession; }
            set { _Profession = value; ProfessionHasVal = true; }
        }
        public bool ProfessionSpecified
        {
            get { return ProfessionHasVal; }
        }

        /// <summary>
        /// stealthLeve is spelled this way in both the property and its Specified getter; keep the
        /// spellings identical so the name pairing holds.
        /// </summary>
        [ProtoMember(15, IsRequired = false)]
        public int stealthLeve
        {
            get { return _stealthLeve; }
            set { _stealthLeve = value; stealthLeveHasVal = true; }
        }
        public bool stealthLeveSpecified
        {
            get { return stealthLeveHasVal; }
        }

        /// <summary>
        /// bindparent (tag 16), the bindchildren list (tag 17) and bindType (tag 31) are declared
        /// apart, and nothing in the class relates them. Any consistency between them is up to the
        /// code that fills the message.
        /// </summary>
        [ProtoMember(16, IsRequired = true)]
        public int bindparent
        {
            get { return _bindparent; }
            set { _bindparent = value; bindparentHasVal = true; }
        }
        public bool bindparentSpecified
        {
            get { return bindparentHasVal; }
        }

        [ProtoMember(18, IsRequired = false)]
        public int CombatState
        {
            get { return _CombatState; }
            set { _CombatState = value; CombatStateHasVal = true; }
        }
        public bool CombatStateSpecified
        {
            get { return CombatStateHasVal; }
        }

        /// <summary>
        /// For a bool, false is both the default and a value that can be sent. Only isDieSpecified
        /// tells an explicit false from an absent member.
        /// </summary>
        [ProtoMember(19, IsRequired = false)]
        public bool isDie
        {
            get { return _isDie; }
            set { _isDie = value; isDieHasVal = true; }
        }
        public bool isDieSpecified
        {
            get { return isDieHasVal; }
        }

        /// <summary>
        /// BornEndTime and LifeEndTime are 64-bit values. This class fixes neither their unit nor
        /// their base.
        /// </summary>
        [ProtoMember(20, IsRequired = false)]
        public long BornEndTime
        {
            get { return _BornEndTime; }
            set { _BornEndTime = value; BornEndTimeHasVal = true; }
        }
        public bool BornEndTimeSpecified
        {
            get { return BornEndTimeHasVal; }
        }

        /// <summary>
        /// posY sits at tag 21 but is marked required like posX and posZ.
        /// </summary>
        [ProtoMember(21, IsRequired = true)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; posYHasVal = true; }
        }
        public bool posYSpecified
        {
            get { return posYHasVal; }
        }

        [ProtoMember(22, IsRequired = false)]
        public float MoveTargetPosX
        {
            get { return _MoveTargetPosX; }
            set { _MoveTargetPosX = value; MoveTargetPosXHasVal = true; }
        }
        public bool MoveTargetPosXSpecified
        {
            get { return MoveTargetPosXHasVal; }
        }

        [ProtoMember(23, IsRequired = false)]
        public float MoveTargetPosZ
        {
            get { return _MoveTargetPosZ; }
            set { _MoveTargetPosZ = value; MoveTargetPosZHasVal = true; }
        }
        public bool MoveTargetPosZSpecified
        {
            get { return MoveTargetPosZHasVal; }
        }

        /// <summary>
        /// OwnerName follows the string rule: its Specified getter is false for null even after the
        /// setter ran.
        /// </summary>
        [ProtoMember(24, IsRequired = false)]
        public string OwnerName
        {
            get { return _OwnerName; }
            set { _OwnerName = value; OwnerNameHasVal = true; }
        }
        public bool OwnerNameSpecified
        {
            get { return OwnerName != null && OwnerNameHasVal; }
        }

        [ProtoMember(25, IsRequired = false)]
        public long OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; OwnerIdHasVal = true; }
        }
        public bool OwnerIdSpecified
        {
            get { return OwnerIdHasVal; }
        }

        [ProtoMember(26, IsRequired = false)]
        public int OwnerTeamId
        {
            get { return _OwnerTeamId; }
            set { _OwnerTeamId = value; OwnerTeamIdHasVal = true; }
        }
        public bool OwnerTeamIdSpecified
        {
            get { return OwnerTeamIdHasVal; }
        }

        [ProtoMember(27, IsRequired = false)]
        public int SkillExId
        {
            get { return _SkillExId; }
            set { _SkillExId = value; SkillExIdHasVal = true; }
        }
        public bool SkillExIdSpecified
        {
            get { return SkillExIdHasVal; }
        }

        [ProtoMember(28, IsRequired = false)]
        public int SkillTargetId
        {
            get { return _SkillTargetId; }
            set { _SkillTargetId = value; SkillTargetIdHasVal = true; }
        }
        public bool SkillTargetIdSpecified
        {
            get { return SkillTargetIdHasVal; }
        }

        [ProtoMember(30, IsRequired = false)]
        public int StartAnimaId
        {
            get { return _StartAnimaId; }
            set { _StartAnimaId = value; StartAnimaIdHasVal = true; }
        }
        public bool StartAnimaIdSpecified
        {
            get { return StartAnimaIdHasVal; }
        }

        /// <summary>
        /// bindType and Level are marked required although they come after several optional
        /// members. In this file IsRequired follows no ordering by tag.
        /// </summary>
        [ProtoMember(31, IsRequired = true)]
        public int bindType
        {
            get { return _bindType; }
            set { _bindType = value; bindTypeHasVal = true; }
        }
        public bool bindTypeSpecified
        {
            get { return bindTypeHasVal; }
        }

        [ProtoMember(32, IsRequired = true)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { return LevelHasVal; }
        }

        [ProtoMember(33, IsRequired = false)]
        public long LifeEndTime
        {
            get { return _LifeEndTime; }
            set { _LifeEndTime = value; LifeEndTimeHasVal = true; }
        }
        public bool LifeEndTimeSpecified
        {
            get { return LifeEndTimeHasVal; }
        }

        /// <summary>
        /// HpMax and CurHp are independent longs. The class does not check that CurHp stays within
        /// HpMax or above zero, so a message may carry, for example, CurHp 150 with HpMax 100.
        /// </summary>
        [ProtoMember(34, IsRequired = true)]
        public long HpMax
        {
            get { return _HpMax; }
            set { _HpMax = value; HpMaxHasVal = true; }
        }
        public bool HpMaxSpecified
        {
            get { return HpMaxHasVal; }
        }

        [ProtoMember(35, IsRequired = true)]
        public long CurHp
        {
            get { return _CurHp; }
            set { _CurHp = value; CurHpHasVal = true; }
        }
        public bool CurHpSpecified
        {
            get { return CurHpHasVal; }
        }

        /// <summary>
        /// WorldBossAwardObjId is marked required, so it is part of every message of this type, not
        /// only ones whose DamageList has entries.
        /// </summary>
        [ProtoMember(36, IsRequired = true)]
        public int WorldBossAwardObjId
        {
            get { return _WorldBossAwardObjId; }
            set { _WorldBossAwardObjId = value; WorldBossAwardObjIdHasVal = true; }
        }
        public bool WorldBossAwardObjIdSpecified
        {
            get { return WorldBossAwardObjIdHasVal; }
        }

        [ProtoMember(37, IsRequired = false)]
        public int ParentRolebaseId
        {
            get { return _ParentRolebaseId; }
            set { _ParentRolebaseId = value; ParentRolebaseIdHasVal = true; }
        }
        public bool ParentRolebaseIdSpecified
        {
            get { return ParentRolebaseIdHasVal; }
        }

        [ProtoMember(38, IsRequired = false)]
        public SMDKingAvatarData KingData
        {
            get { return _KingData; }
            set { _KingData = value; KingDataHasVal = true; }
        }
        public bool KingDataSpecified
        {
            // The null check runs first, so a KingData assigned null is reported unspecified and
            // omitted, even though KingDataHasVal is true.
            get { return KingData != null && KingDataHasVal; }
        }

        [ProtoMember(40, IsRequired = true)]
        public int CopySceneNPCInSceneID
        {
            get { return _CopySceneNPCInSceneID; }
            set { _CopySceneNPCInSceneID = value; CopySceneNPCInSceneIDHasVal = true; }
        }
        public bool CopySceneNPCInSceneIDSpecified
        {
            get { return CopySceneNPCInSceneIDHasVal; }
        }

        /// <summary>
        /// RobotId at tag 41 is the highest tag in this class. A new member needs a tag not used
        /// here, including 17, 29 and 39, which belong to the lists below.
        /// </summary>
        [ProtoMember(41, IsRequired = false)]
        public int RobotId
        {
            get { return _RobotId; }
            set { _RobotId = value; RobotIdHasVal = true; }
        }
        public bool RobotIdSpecified
        {
            get { return RobotIdHasVal; }
        }

        /// <summary>
        /// Repeated members are public fields with no HasVal flag or Specified getter; an empty
        /// list stands for nothing sent. They start as empty lists, so callers can Add without
        /// creating one first.
        /// </summary>
        [ProtoMember(17, TypeName = "Shark.int")]
        public List<int> bindchildren = new List<int>();
        /// <summary>
        /// ImpactId is a repeated int at tag 29, between SkillTargetId (28) and StartAnimaId (30)
        /// on the wire, though it is declared after all of them.
        /// </summary>
        [ProtoMember(29, TypeName = "Shark.int")]
        public List<int> ImpactId = new List<int>();
        /// <summary>
        /// DamageList holds nested messages of a type declared elsewhere. The list itself is never
        /// null at construction, but its elements can be.
        /// </summary>
        [ProtoMember(39, TypeName = "Shark.WorldBossDamageUnit")]
        public List<WorldBossDamageUnit> DamageList = new List<WorldBossDamageUnit>();
    }

    /// <summary>
    /// A single member, serverId, with the same name, type and tag as the first member of
    /// GC_CREATE_NPC and GC_SYNC_POS.
    /// </summary>
    [global::MessageAttribute(19)]
    [ProtoContract]
    public class GC_DELETE_OBJ
    {
        /// <summary>
        /// Same flag pattern as above: a new GC_DELETE_OBJ reports serverIdSpecified false until
        /// serverId is assigned through the property.
        /// </summary>
        private bool serverIdHasVal;
        public int _serverId;

        [ProtoMember(1, IsRequired = true)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; serverIdHasVal = true; }
        }
        public bool serverIdSpecified
        {
            get { return serverIdHasVal; }
        }
    }

    /// <summary>
    /// Three required members: a position pair and ismoviong. ismoviong is an int, not a bool, so
    /// any integer value passes through unchecked.
    /// </summary>
    [global::MessageAttribute(20)]
    [ProtoContract]
    public class CG_SYNC_POS
    {
        private bool posXHasVal;
        public float _posX;
        private bool posZHasVal;
        public float _posZ;
        /// <summary>
        /// The flag and field keep the ismoviong spelling; the property and its Specified getter
        /// must match it for the name pairing.
        /// </summary>
        private bool ismoviongHasVal;
        public int _ismoviong;

        [ProtoMember(1, IsRequired = true)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; posXHasVal = true; }
        }
        public bool posXSpecified
        {
            get { return posXHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public float posZ
        {
            get { return _posZ; }
            set { _posZ = value; posZHasVal = true; }
        }
        public bool posZSpecified
        {
            get { return posZHasVal; }
        }

        [ProtoMember(3, IsRequired = true)]
        public int ismoviong
        {
            get { return _ismoviong; }
            set { _ismoviong = value; ismoviongHasVal = true; }
        }
        public bool ismoviongSpecified
        {
            get { return ismoviongHasVal; }
        }
    }

    /// <summary>
    /// Holds the same posX and posZ pair as CG_SYNC_POS but puts serverId at tag 1 and moves posX
    /// and posZ to tags 2 and 3. The two classes' wire layouts therefore differ even for members
    /// with matching names.
    /// </summary>
    [global::MessageAttribute(21)]
    [ProtoContract]
    public class GC_SYNC_POS
    {
        private bool serverIdHasVal;
        public int _serverId;
        private bool posXHasVal;
        public float _posX;
        private bool posZHasVal;
        public float _posZ;

        [ProtoMember(1, IsRequired = true)]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; serverIdHasVal = true; }
        }
        public bool serverIdSpecified
        {
            get { return serverIdHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; posXHasVal = true; }
        }
        public bool posXSpecified
        {
            get { return posXHasVal; }
        }

        [ProtoMember(3, IsRequired = true)]
        public float posZ
        {
            get { return _posZ; }
            set { _posZ = value; posZHasVal = true; }
        }
        public bool posZSpecified
        {
            get { return posZHasVal; }
        }
    }

    /// <summary>
    /// The path's points travel as two parallel lists, posx (tag 2) and posz (tag 3), with poscount
    /// at tag 1. The class neither ties poscount to the list lengths nor keeps the lists the same
    /// length, so the sender must keep posx[i] and posz[i] paired. Example: for points (1,5) and
    /// (3,7), poscount is 2, posx holds 1 then 3, and posz holds 5 then 7.
    /// </summary>
    [global::MessageAttribute(22)]
    [ProtoContract]
    public class CG_MOVE
    {
        private bool poscountHasVal;
        public int _poscount;
        private bool SceneIdHasVal;
        public int _SceneId;
        private bool SceneInstIdHasVal;
        public int _SceneInstId;
        private bool stoprangeHasVal;
        public float _stoprange;

        [ProtoMember(1, IsRequired = true)]
        public int poscount
        {
            get { return _poscount; }
            set { _poscount = value; poscountHasVal = true; }
        }
        public bool poscountSpecified
        {
            get { return poscountHasVal; }
        }

        /// <summary>
        /// SceneId and SceneInstId use tags 4 and 5, after the lists' tags 2 and 3. Declaring them
        /// first does not change where they sit on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public int SceneId
        {
            get { return _SceneId; }
            set { _SceneId = value; SceneIdHasVal = true; }
        }
        public bool SceneIdSpecified
        {
            get { return SceneIdHasVal; }
        }

        [ProtoMember(5, IsRequired = true)]
        public int SceneInstId
        {
            get { return _SceneInstId; }
            set { _SceneInstId = value; SceneInstIdHasVal = true; }
        }
        public bool SceneInstIdSpecified
        {
            get { return SceneInstIdHasVal; }
        }

        /// <summary>
        /// stoprange is a float with no range check. GC_MOVE carries a member of the same name at
        /// the same tag, 6.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public float stoprange
        {
            get { return _stoprange; }
            set { _stoprange = value; stoprangeHasVal = true; }
        }
        public bool stoprangeSpecified
        {
            get { return stoprangeHasVal; }
        }

        /// <summary>
        /// The lists have no HasVal flag. A path of zero points is two empty lists, and poscount is
        /// still sent separately.
        /// </summary>
        [ProtoMember(2, TypeName = "Shark.float")]
        public List<float> posx = new List<float>();
        [ProtoMember(3, TypeName = "Shark.float")]
        public List<float> posz = new List<float>();
    }

    /// <summary>
    /// Uses lowercase posx and posz at tags 1 and 2, unlike the posX and posZ of CG_SYNC_POS. Code
    /// that maps between these classes must use each class's own spelling.
    /// </summary>
    [global::MessageAttribute(23)]
    [ProtoContract]
    public class CG_StopMove
    {
        private bool posxHasVal;
        public float _posx;
        private bool poszHasVal;
        public float _posz;

        [ProtoMember(1, IsRequired = true)]
        public float posx
        {
            get { return _posx; }
            set { _posx = value; posxHasVal = true; }
        }
        public bool posxSpecified
        {
            get { return posxHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public float posz
        {
            get { return _posz; }
            set { _posz = value; poszHasVal = true; }
        }
        public bool poszSpecified
        {
            get { return poszHasVal; }
        }
    }

    /// <summary>
    /// Carries two coordinate pairs, posx/posz at tags 2 and 3 and curx/curz at tags 4 and 5, plus
    /// stoprange. The object is identified by serverid, spelled in lowercase here.
    /// </summary>
    [global::MessageAttribute(24)]
    [ProtoContract]
    public class GC_MOVE
    {
        /// <summary>
        /// serverid is lowercase here, while the other classes use serverId. The flag, field,
        /// property and Specified getter all share this spelling.
        /// </summary>
        private bool serveridHasVal;
        public int _serverid;
        private bool posxHasVal;
        public float _posx;
        private bool poszHasVal;
        public float _posz;
        private bool curxHasVal;
        public float _curx;
        private bool curzHasVal;
        public float _curz;
        private bool stoprangeHasVal;
        public float _stoprange;

        [ProtoMember(1, IsRequired = true)]
        public int serverid
        {
            get { return _serverid; }
            set { _serverid = value; serveridHasVal = true; }
        }
        public bool serveridSpecified
        {
            get { return serveridHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public float posx
        {
            get { return _posx; }
            set { _posx = value; posxHasVal = true; }
        }
        public bool posxSpecified
        {
            get { return posxHasVal; }
        }

        [ProtoMember(3, IsRequired = true)]
        public float posz
        {
            get { return _posz; }
            set { _posz = value; poszHasVal = true; }
        }
        public bool poszSpecified
        {
            get { return poszHasVal; }
        }

        /// <summary>
        /// curx and curz are separate members from posx and posz. Assigning one pair leaves the
        /// other pair's flags false.
        /// </summary>
        [ProtoMember(4, IsRequired = true)]
        public float curx
        {
            get { return _curx; }
            set { _curx = value; curxHasVal = true; }
        }
        public bool curxSpecified
        {
            get { return curxHasVal; }
        }

        [ProtoMember(5, IsRequired = true)]
        public float curz
        {
            get { return _curz; }
            set { _curz = value; curzHasVal = true; }
        }
        public bool curzSpecified
        {
            get { return curzHasVal; }
        }

        [ProtoMember(6, IsRequired = true)]
        public float stoprange
        {
            get { return _stoprange; }
            set { _stoprange = value; stoprangeHasVal = true; }
        }
        public bool stoprangeSpecified
        {
            get { return stoprangeHasVal; }
        }
    }

    /// <summary>
    /// Identifies the object by objId rather than serverId. needChangeFaceto is an int, not a bool.
    /// animaId, angle and resetCamera are optional, and on a new instance an unassigned one reports
    /// Specified false and reads as 0, 0f or false.
    /// </summary>
    [global::MessageAttribute(25)]
    [ProtoContract]
    public class GC_TELEMOVE
    {
        private bool objIdHasVal;
        public int _objId;
        private bool targetPosXHasVal;
        public float _targetPosX;
        private bool targetPosZHasVal;
        public float _targetPosZ;
        private bool needChangeFacetoHasVal;
        public int _needChangeFaceto;
        private bool animaIdHasVal;
        public int _animaId;
        private bool angleHasVal;
        public float _angle;
        private bool resetCameraHasVal;
        public bool _resetCamera;

        [ProtoMember(1, IsRequired = true)]
        public int objId
        {
            get { return _objId; }
            set { _objId = value; objIdHasVal = true; }
        }
        public bool objIdSpecified
        {
            get { return objIdHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public float targetPosX
        {
            get { return _targetPosX; }
            set { _targetPosX = value; targetPosXHasVal = true; }
        }
        public bool targetPosXSpecified
        {
            get { return targetPosXHasVal; }
        }

        [ProtoMember(3, IsRequired = true)]
        public float targetPosZ
        {
            get { return _targetPosZ; }
            set { _targetPosZ = value; targetPosZHasVal = true; }
        }
        public bool targetPosZSpecified
        {
            get { return targetPosZHasVal; }
        }

        [ProtoMember(4, IsRequired = true)]
        public int needChangeFaceto
        {
            get { return _needChangeFaceto; }
            set { _needChangeFaceto = value; needChangeFacetoHasVal = true; }
        }
        public bool needChangeFacetoSpecified
        {
            get { return needChangeFacetoHasVal; }
        }

        /// <summary>
        /// animaId is the first optional member here. Code reading a decoded message should check
        /// animaIdSpecified before using the value, since an absent member reads the same as 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false)]
        public int animaId
        {
            get { return _animaId; }
            set { _animaId = value; animaIdHasVal = true; }
        }
        public bool animaIdSpecified
        {
            get { return animaIdHasVal; }
        }

        [ProtoMember(6, IsRequired = false)]
        public float angle
        {
            get { return _angle; }
            set { _angle = value; angleHasVal = true; }
        }
        public bool angleSpecified
        {
            get { return angleHasVal; }
        }

        /// <summary>
        /// resetCamera is an optional bool. Only resetCameraSpecified separates an explicit false
        /// from an absent member.
        /// </summary>
        [ProtoMember(7, IsRequired = false)]
        public bool resetCamera
        {
            get { return _resetCamera; }
            set { _resetCamera = value; resetCameraHasVal = true; }
        }
        public bool resetCameraSpecified
        {
            get { return resetCameraHasVal; }
        }
    }

    /// <summary>
    /// Sends a position as posX, posZ, posY at tags 2 to 4 and three face components as faceX,
    /// faceZ, faceY at tags 5 to 7, both in X, Z, Y order, plus targetY at tag 8. isFly at tag 1
    /// and the optional isDownStop at tag 9 are bools.
    /// </summary>
    [global::MessageAttribute(26)]
    [ProtoContract]
    public class CG_FLYSTATE
    {
        private bool isFlyHasVal;
        public bool _isFly;
        private bool posXHasVal;
        public float _posX;
        private bool posZHasVal;
        public float _posZ;
        private bool posYHasVal;
        public float _posY;
        private bool faceXHasVal;
        public float _faceX;
        private bool faceZHasVal;
        public float _faceZ;
        private bool faceYHasVal;
        public float _faceY;
        private bool targetYHasVal;
        public float _targetY;
        private bool isDownStopHasVal;
        public bool _isDownStop;

        /// <summary>
        /// isFly is required. As with every bool here, false is also the default, so isFlySpecified
        /// is the only way to see whether it was assigned.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public bool isFly
        {
            get { return _isFly; }
            set { _isFly = value; isFlyHasVal = true; }
        }
        public bool isFlySpecified
        {
            get { return isFlyHasVal; }
        }

        [ProtoMember(2, IsRequired = true)]
        public float posX
        {
            get { return _posX; }
            set { _posX = value; posXHasVal = true; }
        }
        public bool posXSpecified
        {
            get { return posXHasVal; }
        }

        [ProtoMember(3, IsRequired = true)]
        public float posZ
        {
            get { return _posZ; }
            set { _posZ = value; posZHasVal = true; }
        }
        public bool posZSpecified
        {
            get { return posZHasVal; }
        }

        [ProtoMember(4, IsRequired = true)]
        public float posY
        {
            get { return _posY; }
            set { _posY = value; posYHasVal = true; }
        }
        public bool posYSpecified
        {
            get { return posYHasVal; }
        }

        /// <summary>
        /// The three face components are independent floats. Nothing here normalises them or checks
        /// that they are not all zero.
        /// </summary>
        [ProtoMember(5, IsRequired = true)]
        public float faceX
        {
            get { return _faceX; }
            set { _faceX = value; faceXHasVal = true; }
        }
        public bool faceXSpecified
        {
            get { return faceXHasVal; }
        }

        [ProtoMember(6, IsRequired = true)]
        public float faceZ
        {
            get { return _faceZ; }
            set { _faceZ = value; faceZHasVal = true; }
        }
        public bool faceZSpecified
        {
            get { return faceZHasVal; }
        }

        [ProtoMember(7, IsRequired = true)]
        public float faceY
        {
            get { return _faceY; }
            set { _faceY = value; faceYHasVal = true; }
        }
        public bool faceYSpecified
        {
            get { return faceYHasVal; }
        }

        /// <summary>
        /// targetY is a single float, separate from posY. Both must be assigned through their
        /// properties to be counted as present.
        /// </summary>
        [ProtoMember(8, IsRequired = true)]
        public float targetY
        {
            get { return _targetY; }
            set { _targetY = value; targetYHasVal = true; }
        }
        public bool targetYSpecified
        {
            get { return targetYHasVal; }
        }

        /// <summary>
        /// isDownStop is the only optional member in this class. When it is absent,
        /// isDownStopSpecified is false and the field reads false.
        /// </summary>
        [ProtoMember(9, IsRequired = false)]
        public bool isDownStop
        {
            get { return _isDownStop; }
            set { _isDownStop = value; isDownStopHasVal = true; }
        }
        public bool isDownStopSpecified
        {
            get { return isDownStopHasVal; }
        }
    }
}
