/*
 * A protobuf-net message tagged 1073, carrying one required long Guid.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1073)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_UnEquipJieYuan_Ret
    {
        private bool GuidHasVal;
        public long _Guid =default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public long Guid
        {
      get { return _Guid; }
      set {
        _Guid = value;
        GuidHasVal=true;
      }
        }
        /// <summary>
        /// Reports whether the Guid setter has run, so a Guid of 0 set through the property counts
        /// as specified.
        /// </summary>
        public bool GuidSpecified
        {
            get
            {
                long Guid= this.Guid;
                return this.GuidHasVal;
            }
        }
    }
}
