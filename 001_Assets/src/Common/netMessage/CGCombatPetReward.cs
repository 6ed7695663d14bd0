/*
 * Client-to-server request to claim a reward in the combat pet scene, carrying two optional ints,
 * Type and RewardParam. Each setter raises a private flag and the matching Specified property
 * returns that flag, so a field counts as present only once it has been assigned through its
 * property, even when the value is 0.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端战斗宠物场景领取奖励
    [global::MessageAttribute((ushort)1465)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_CombatPetReward
    {
        private bool TypeHasVal = false;
        public int _Type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; TypeHasVal = true; }
        }
        public bool TypeSpecified
        {
            get { var val = Type; return TypeHasVal; }
        }
        private bool RewardParamHasVal = false;
        public int _RewardParam = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int RewardParam
        {
            get { return _RewardParam; }
            set { _RewardParam = value; RewardParamHasVal = true; }
        }
        public bool RewardParamSpecified
        {
            get { var val = RewardParam; return RewardParamHasVal; }
        }
    }
}
