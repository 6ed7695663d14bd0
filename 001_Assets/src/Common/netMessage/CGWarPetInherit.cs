/*
 * Client request for inheritance between two war pets, OwnGuid as field 1 and OtherGuid as field
 * 2, both longs. Each has its own presence flag, so a message can carry either one, both or
 * neither, depending on which setters ran.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端战宠继承
    [global::MessageAttribute((ushort)1461)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetInherit
    {
        private bool OwnGuidHasVal = false;
        public long _OwnGuid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long OwnGuid
        {
            get { return _OwnGuid; }
            set { _OwnGuid = value; OwnGuidHasVal = true; }
        }
        public bool OwnGuidSpecified
        {
            get { var val = OwnGuid; return OwnGuidHasVal; }
        }
        /// <summary>
        /// This flag is kept apart from OwnGuid's, so setting OwnGuid never marks OtherGuid
        /// present.
        /// </summary>
        private bool OtherGuidHasVal = false;
        public long _OtherGuid = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long OtherGuid
        {
            get { return _OtherGuid; }
            set { _OtherGuid = value; OtherGuidHasVal = true; }
        }
        public bool OtherGuidSpecified
        {
            get { var val = OtherGuid; return OtherGuidHasVal; }
        }
    }
}
