/*
 * A protobuf-net message with a single required int, Type. Its setter raises TypeHasVal, which
 * TypeSpecified returns.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)735)]
  [ProtoContract]
  public class GC_DemountSpecialRune_Ret 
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
