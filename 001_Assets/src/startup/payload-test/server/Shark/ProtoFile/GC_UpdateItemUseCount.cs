/*
 * A protobuf-net message tagged 1060, declared as GC_UpdateItemUseCount_Ret. It carries a required
 * long ItemGuid and a required int ItemUseCount, each with a flag raised by its setter and a
 * Specified property.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1060)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UpdateItemUseCount_Ret
    {
        private bool ItemGuidHasVal;
        public long _ItemGuid =default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long ItemGuid
        {
      get { return _ItemGuid; }
      set {
        _ItemGuid = value;
        ItemGuidHasVal=true;
      }
        }
        public bool ItemGuidSpecified
        {
            get
            {
                long ItemGuid= this.ItemGuid;
                return this.ItemGuidHasVal;
            }
        }
        /// <summary>
        /// ItemUseCount has its own flag, so ItemUseCount = 0 reads as specified while an untouched
        /// one does not, regardless of ItemGuid.
        /// </summary>
        private bool ItemUseCountHasVal;
        public int _ItemUseCount =default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int ItemUseCount
        {
      get { return _ItemUseCount; }
      set {
        _ItemUseCount = value;
        ItemUseCountHasVal=true;
      }
        }
        public bool ItemUseCountSpecified
        {
            get
            {
                int ItemUseCount= this.ItemUseCount;
                return this.ItemUseCountHasVal;
            }
        }
    }
}
