/*
 * A protobuf-net message tagged 1054, carrying one required long, Value.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1054)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateMarryXiTangTime
    {
        private bool ValueHasVal;
        public long _Value =default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Value
        {
      get { return _Value; }
      set {
        _Value = value;
        ValueHasVal=true;
      }
        }
        /// <summary>
        /// Reports the flag raised by the Value setter. Writing _Value directly leaves it false,
        /// even when the value changes.
        /// </summary>
        public bool ValueSpecified
        {
            get
            {
                long Value= this.Value;
                return this.ValueHasVal;
            }
        }
    }
}
