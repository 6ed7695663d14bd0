/*
 * A protobuf-net message with one required int, TreasureValue. TreasureValueSpecified is true only
 * once the setter has been called, even if the value assigned was zero.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)723)]
  [ProtoContract]
  public class GC_OpenTreasureItemPanel_Ret 
  {
        private bool TreasureValueHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int TreasureValue
        { 
            get{ return _TreasureValue; }
            set{   _TreasureValue = value;
                TreasureValueHasVal = true; 
            } 
        }
        public bool TreasureValueSpecified { get { _ = TreasureValue; return TreasureValueHasVal; } }
        public int _TreasureValue;
  }
}
