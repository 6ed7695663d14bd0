/*
 * Server reply for the WanGu mission reward, with nRetType as a required int in field 1 and
 * nMissionRewardId as an optional int in field 2. Both use presence flags raised only by their
 * setters.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //彩蛋 万古任务相关
    [global::MessageAttribute((ushort)1469)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WanGuMissionDataReward
    {
        /// <summary>
        /// nRetType is the one member marked required here; it stays 0 with nRetTypeSpecified false
        /// until it is assigned through the property.
        /// </summary>
        private bool nRetTypeHasVal = false;
        public int _nRetType = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int nRetType
        {
            get { return _nRetType; }
            set { _nRetType = value; nRetTypeHasVal = true; }
        }
        public bool nRetTypeSpecified
        {
            get { var val = nRetType; return nRetTypeHasVal; }
        }
        private bool nMissionRewardIdHasVal = false;
        public int _nMissionRewardId = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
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
