/*
 * A protobuf-net message carrying one required int, TreasureMoney. Only the setter raises
 * TreasureMoneyHasVal, and TreasureMoneySpecified returns that flag.
 */
using ProtoBuf;

namespace Shark
{
  [global::MessageAttribute((ushort)725)]
  [ProtoContract]
  public class GC_OpenTreasureShopPanel_Ret 
  {
        private bool TreasureMoneyHasVal = false;
        [ProtoMember(1, IsRequired = true)]
        public int TreasureMoney
        { 
            get{ return _TreasureMoney; }
            set{   _TreasureMoney = value;
                TreasureMoneyHasVal = true; 
            } 
        }
        public bool TreasureMoneySpecified { get { _ = TreasureMoney; return TreasureMoneyHasVal; } }
        public int _TreasureMoney;
  }
}
