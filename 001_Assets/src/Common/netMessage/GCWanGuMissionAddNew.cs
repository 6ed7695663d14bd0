/*
 * Server message for the WanGu mission with two optional ints, nMissionRewardId and nProgress,
 * each with its own setter-raised presence flag read by its Specified property.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //彩蛋 万古任务相关
    [global::MessageAttribute((ushort)1470)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WanGuMissionAddNew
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
        /// <summary>
        /// nProgress is flagged on its own, so a message may report progress without a reward id or
        /// the reverse; a progress of 0 set through the property still counts as present.
        /// </summary>
        private bool nProgressHasVal = false;
        public int _nProgress = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int nProgress
        {
            get { return _nProgress; }
            set { _nProgress = value; nProgressHasVal = true; }
        }
        public bool nProgressSpecified
        {
            get { var val = nProgress; return nProgressHasVal; }
        }
    }
}
