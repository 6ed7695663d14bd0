/*
 * Server reply to the go-to-war request, carrying the long Guid of the pet. GuidSpecified is false
 * until Guid is assigned through its property, whatever value is given.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端战宠上阵
    [global::MessageAttribute((ushort)1454)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetGoToWar
    {
        private bool GuidHasVal = false;
        public long _Guid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long Guid
        {
            get { return _Guid; }
            set { _Guid = value; GuidHasVal = true; }
        }
        public bool GuidSpecified
        {
            get { var val = Guid; return GuidHasVal; }
        }
    }
}
