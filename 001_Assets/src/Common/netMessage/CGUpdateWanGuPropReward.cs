/*
 * Client request to claim a WanGu prop tier reward, carrying nType and nLevelRewardId as ints,
 * each with a presence flag that only its setter raises.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端领取炼星支线阶层奖励
    [global::MessageAttribute((ushort)1473)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UpdateWanGuPropReward
    {
        private bool nTypeHasVal = false;
        public int _nType = default(int);
        /// <summary>
        /// Field 1 is marked required in the contract, unlike nLevelRewardId; set nType through its
        /// property so that nTypeSpecified turns true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int nType
        {
            get { return _nType; }
            set { _nType = value; nTypeHasVal = true; }
        }
        public bool nTypeSpecified
        {
            get { var val = nType; return nTypeHasVal; }
        }
        private bool nLevelRewardIdHasVal = false;
        public int _nLevelRewardId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int nLevelRewardId
        {
            get { return _nLevelRewardId; }
            set { _nLevelRewardId = value; nLevelRewardIdHasVal = true; }
        }
        public bool nLevelRewardIdSpecified
        {
            get { var val = nLevelRewardId; return nLevelRewardIdHasVal; }
        }
    }
}
