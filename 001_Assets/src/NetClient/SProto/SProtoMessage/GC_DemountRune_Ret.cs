/*
 * A protobuf-net message with one required int, Pos. PosSpecified returns true only after the Pos
 * setter has run.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)737)]
  [ProtoContract]
  public class GC_DemountRune_Ret 
  {
        private bool PosHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int Pos
        { 
            get{ return _Pos; }
            set{   _Pos = value;
                PosHasVal = true; 
            } 
        }
        public bool PosSpecified { get { _ = Pos; return PosHasVal; } }
        public int _Pos;
  }
}
