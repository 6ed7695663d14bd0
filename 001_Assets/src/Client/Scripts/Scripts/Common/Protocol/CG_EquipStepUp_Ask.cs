/*
 * Request message pairing a long Guid with an int TargetId, members 1 and 2, both marked required.
 * Each property setter raises its own flag, and the matching ...Specified property returns that
 * flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(1592)]
    [ProtoContract]
    public class CG_EquipStepUp_Ask
    {
        private bool GuidHasVal = false;
        public long _Guid;
        [ProtoMember(1, IsRequired = true)]
        public long Guid
        {
            get { return _Guid; }
            set { GuidHasVal=true; _Guid = value; }
        }
        public bool GuidSpecified
        {
            get { long obj_Guid = Guid; return GuidHasVal; }
        }
        private bool TargetIdHasVal = false;
        /// <summary>
        /// Backing field; setting it directly bypasses TargetIdHasVal.
        /// </summary>
        public int _TargetId;
        [ProtoMember(2, IsRequired = true)]
        public int TargetId
        {
            get { return _TargetId; }
            set { TargetIdHasVal=true; _TargetId = value; }
        }
        public bool TargetIdSpecified
        {
            get { int obj_TargetId = TargetId; return TargetIdHasVal; }
        }
    }
}
