/*
 * Request message with one required long Guid at member 1; GuidSpecified turns true only once the
 * Guid setter runs, even when the value assigned is 0.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(1593)]
    [ProtoContract]
    public class CG_EquipStepUpChaiJie_Ask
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
    }
}
