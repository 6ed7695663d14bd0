/*
 * A protobuf-net message carrying one required long, Guid. GuidSpecified is true only once the
 * Guid setter has run.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)753)]
  [ProtoContract]
  public class CG_UnEquipJuHun_Ask 
  {
        private bool GuidHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public long Guid
        { 
            get{ return _Guid; }
            set{   _Guid = value;
                GuidHasVal = true; 
            } 
        }
        public bool GuidSpecified { get { _ = Guid; return GuidHasVal; } }
        public long _Guid;
  }
}
