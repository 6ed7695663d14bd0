/*
 * A protobuf-net message tagged 1055, carrying one required bool, Value.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1055)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateMarryBaiTang
    {
        private bool ValueHasVal;
        public bool _Value =default(bool);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public bool Value
        {
      get { return _Value; }
      set {
        _Value = value;
        ValueHasVal=true;
      }
        }
        /// <summary>
        /// Lets a false assigned through Value be told apart from a Value never set, since both
        /// read false.
        /// </summary>
        public bool ValueSpecified
        {
            get
            {
                bool Value= this.Value;
                return this.ValueHasVal;
            }
        }
    }
}
