/*
 * A protobuf-net message tagged 1048, carrying one required int, Value.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1048)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateMarrySceneValue
    {
        private bool ValueHasVal;
        public int _Value =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Value
        {
      get { return _Value; }
      set {
        _Value = value;
        ValueHasVal=true;
      }
        }
        /// <summary>
        /// Value = 0 and an untouched Value both read 0; only ValueSpecified, which is true in the
        /// first case, tells them apart.
        /// </summary>
        public bool ValueSpecified
        {
            get
            {
                int Value= this.Value;
                return this.ValueHasVal;
            }
        }
    }
}
