/*
 * A protobuf-net message with one required SMDJuHunDataUnit, Unit. UnitSpecified needs the setter
 * to have run and the value to be non-null.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)752)]
  [ProtoContract]
  public class GC_LevelUpJuHun_Ret 
  {
        private bool UnitHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public SMDJuHunDataUnit Unit
        { 
            get{ return _Unit; }
            set{   _Unit = value;
                UnitHasVal = true; 
            } 
        }
        public bool UnitSpecified { get { return Unit != null && UnitHasVal; } }
        public SMDJuHunDataUnit _Unit;
  }
}
