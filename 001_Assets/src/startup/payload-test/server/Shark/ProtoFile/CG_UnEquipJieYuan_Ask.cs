/*
 * A message tagged 1072 with the same shape as the 1070 message, CG_EquipJieYuan_Ask: one required
 * long Guid whose setter raises the flag that GuidSpecified reports.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1072)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_UnEquipJieYuan_Ask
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
