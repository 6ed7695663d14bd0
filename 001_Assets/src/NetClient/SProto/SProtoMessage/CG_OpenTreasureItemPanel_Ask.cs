/*
 * A protobuf-net message with one required int, Type. TypeSpecified becomes true only after the
 * Type setter has been called.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)722)]
  [ProtoContract]
  public class CG_OpenTreasureItemPanel_Ask 
  {
        private bool TypeHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        { 
            get{ return _Type; }
            set{   _Type = value;
                TypeHasVal = true; 
            } 
        }
        public bool TypeSpecified { get { _ = Type; return TypeHasVal; } }
        public int _Type;
  }
}
