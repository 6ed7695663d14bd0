/*
 * A protobuf-net message tagged 1083, carrying one required SMDShengLingUnit, Unit.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1083)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShengLingUnLock
    {
        private bool UnitHasVal;
        public SMDShengLingUnit _Unit =default(SMDShengLingUnit);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public SMDShengLingUnit Unit
        {
      get { return _Unit; }
      set {
        _Unit = value;
        UnitHasVal=true;
      }
        }
        /// <summary>
        /// False while Unit is null, whether or not it was assigned. True after a non-null Unit is
        /// set through the property.
        /// </summary>
        public bool UnitSpecified
        {
            get
            {
                SMDShengLingUnit Unit= this.Unit;
                return Unit == null? false : this.UnitHasVal;
            }
        }
    }
}
