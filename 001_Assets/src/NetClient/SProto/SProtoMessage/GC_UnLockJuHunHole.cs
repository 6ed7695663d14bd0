/*
 * A protobuf-net message with two optional fields, an int Normal (tag 1) and a bool Core (tag 2).
 * Each has its own flag that only its setter raises.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)750)]
  [ProtoContract]
  public class GC_UnLockJuHunHole 
  {
        private bool NormalHasVal = false;
        [ProtoMember(1, IsRequired = false)]
        public int Normal
        { 
            get{ return _Normal; }
            set{   _Normal = value;
                NormalHasVal = true; 
            } 
        }
        public bool NormalSpecified { get { _ = Normal; return NormalHasVal; } }
        public int _Normal;

        /// <summary>
        /// Because Core is optional, CoreSpecified is what separates an unassigned Core from one
        /// explicitly set to false.
        /// </summary>
        private bool CoreHasVal = false;
        [ProtoMember(2, IsRequired = false)]
        public bool Core
        { 
            get{ return _Core; }
            set{   _Core = value;
                CoreHasVal = true; 
            } 
        }
        public bool CoreSpecified { get { _ = Core; return CoreHasVal; } }
        public bool _Core;
  }
}
