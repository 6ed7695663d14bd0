/*
 * Protobuf contract for one damage entry, used as the element type of GC_WorldBossDamageList.List
 * and also tagged with its own MessageAttribute value. It has a required int ObjId at tag 1, a
 * required long Damage at tag 2, an optional string UserName at tag 3 and a required bool
 * AwardState at tag 4. Each property's setter raises a private flag. UserNameSpecified also
 * requires a non-null name, while the other Specified properties return their flags alone.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 世界Boss，自己的伤害排名
    /// </summary>
    [MessageAttribute((UInt16)678)]
    [global::ProtoBuf.ProtoContract()]
    public class WorldBossDamageUnit
    {
        public WorldBossDamageUnit() {}
        
        /// <summary>
        /// Raised only by the ObjId setter; writing _ObjId directly leaves ObjIdSpecified false.
        /// </summary>
        private bool ObjIdHasVal = false;
        public int _ObjId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int ObjId
        {
            get { return _ObjId; }
            set {
                  _ObjId = value;
                  ObjIdHasVal = true;
            }
        }
        
        public bool ObjIdSpecified
        {
            get { var dummy = ObjId; return ObjIdHasVal; }
        }
        /// <summary>
        /// Damage is a long, so sums of many entries stay in long arithmetic.
        /// </summary>
        private bool DamageHasVal = false;
        public long _Damage = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public long Damage
        {
            get { return _Damage; }
            set {
                  _Damage = value;
                  DamageHasVal = true;
            }
        }
        
        public bool DamageSpecified
        {
            get { var dummy = Damage; return DamageHasVal; }
        }
        /// <summary>
        /// Optional at tag 3; _UserName starts as null.
        /// </summary>
        private bool UserNameHasVal = false;
        public string _UserName = default(string);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public string UserName
        {
            get { return _UserName; }
            set {
                  _UserName = value;
                  UserNameHasVal = true;
            }
        }
        
        public bool UserNameSpecified
        {
            // Requires both a setter call and a non-null value, so assigning null through UserName
            // leaves this false.
            get { return UserName != null && UserNameHasVal; }
        }
        /// <summary>
        /// AwardState defaults to false, so AwardStateSpecified is what tells a received false from
        /// an unset field.
        /// </summary>
        private bool AwardStateHasVal = false;
        public bool _AwardState = default(bool);
        [global::ProtoBuf.ProtoMember(4, IsRequired = true)]
        public bool AwardState
        {
            get { return _AwardState; }
            set {
                  _AwardState = value;
                  AwardStateHasVal = true;
            }
        }
        
        public bool AwardStateSpecified
        {
            get { var dummy = AwardState; return AwardStateHasVal; }
        }
    }
}
