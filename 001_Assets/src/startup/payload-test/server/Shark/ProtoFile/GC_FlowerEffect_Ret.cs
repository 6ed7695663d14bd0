/*
 * A protobuf-net message tagged 1065, carrying one required int, FlowerId.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1065)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_FlowerEffect_Ret
    {
        private bool FlowerIdHasVal;
        public int _FlowerId =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int FlowerId
        {
      get { return _FlowerId; }
      set {
        _FlowerId = value;
        FlowerIdHasVal=true;
      }
        }
        /// <summary>
        /// Returns the FlowerIdHasVal flag. The local copy of FlowerId read beforehand plays no
        /// part in the result.
        /// </summary>
        public bool FlowerIdSpecified
        {
            get
            {
                int FlowerId= this.FlowerId;
                return this.FlowerIdHasVal;
            }
        }
    }
}
