/*
 * Client message for the WanGu mission reward, holding one optional int nMissionRewardId. The
 * value counts as present only after the property setter runs; assigning _nMissionRewardId
 * directly leaves nMissionRewardIdSpecified false.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //彩蛋 万古任务相关
    [global::MessageAttribute((ushort)1468)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WanGuMissionDataReward
    {
        private bool nMissionRewardIdHasVal = false;
        public int _nMissionRewardId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int nMissionRewardId
        {
            get { return _nMissionRewardId; }
            set { _nMissionRewardId = value; nMissionRewardIdHasVal = true; }
        }
        public bool nMissionRewardIdSpecified
        {
            get { var val = nMissionRewardId; return nMissionRewardIdHasVal; }
        }
    }
}
