/*
 * Defines a protobuf-net message carrying a single required int, TargetId. Its setter raises a
 * private flag that TargetIdSpecified returns, which separates "assigned" from "still default".
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)757)]
  [ProtoContract]
  public class CG_ComposeJuHun_Ask 
  {
        private bool TargetIdHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int TargetId
        { 
            get{ return _TargetId; }
            set{   _TargetId = value;
                TargetIdHasVal = true; 
            } 
        }
        public bool TargetIdSpecified { get { _ = TargetId; return TargetIdHasVal; } }
        public int _TargetId;
  }
}
