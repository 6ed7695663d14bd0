/*
 * A protobuf-net message tagged 1049, carrying one required int, AwardIndex.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1049)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_DailyRechargeAward_Ask
    {
        private bool AwardIndexHasVal;
        public int _AwardIndex =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int AwardIndex
        {
      get { return _AwardIndex; }
      set {
        _AwardIndex = value;
        AwardIndexHasVal=true;
      }
        }
        /// <summary>
        /// The local read of AwardIndex has no effect on the result; only AwardIndexHasVal decides
        /// it.
        /// </summary>
        public bool AwardIndexSpecified
        {
            get
            {
                int AwardIndex= this.AwardIndex;
                return this.AwardIndexHasVal;
            }
        }
    }
}
