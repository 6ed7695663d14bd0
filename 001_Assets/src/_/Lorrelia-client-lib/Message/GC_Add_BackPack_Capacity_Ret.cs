/*
 * Protobuf-net contract, marked with MessageAttribute 63, with two optional ints, YBUnlocked at
 * tag 1 and WarehouseSizeUnlocked at tag 2, each tracked by a flag its setter raises.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(63)]
    [ProtoBuf.ProtoContract()]
    public class GC_Add_BackPack_Capacity_Ret {
        private bool YBUnlockedHasVal = false;
        public int _YBUnlocked = default(int);
        [ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int YBUnlocked
        {
            get { return _YBUnlocked; }
            set {
                _YBUnlocked = value;
                YBUnlockedHasVal = true;
            }
        }
        /// <summary>
        /// On a message built in code, an unset YBUnlocked reads 0 with this false. An assigned 0
        /// also reads 0, but with this true.
        /// </summary>
        public bool YBUnlockedSpecified { get { { var _ = YBUnlocked; } return YBUnlockedHasVal;} }
        private bool WarehouseSizeUnlockedHasVal = false;
        public int _WarehouseSizeUnlocked = default(int);
        [ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int WarehouseSizeUnlocked
        {
            get { return _WarehouseSizeUnlocked; }
            set {
                _WarehouseSizeUnlocked = value;
                WarehouseSizeUnlockedHasVal = true;
            }
        }
        public bool WarehouseSizeUnlockedSpecified { get { { var _ = WarehouseSizeUnlocked; } return WarehouseSizeUnlockedHasVal;} }
    }
}
