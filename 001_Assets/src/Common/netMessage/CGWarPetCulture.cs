/*
 * Client request to level up the war pet identified by the long Guid. GuidSpecified reports
 * whether Guid was assigned through its property, so a fresh instance reports false.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端战宠升级
    [global::MessageAttribute((ushort)1449)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_WarPetCulture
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
