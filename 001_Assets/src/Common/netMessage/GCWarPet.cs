/*
 * Server message carrying war pet base data as one SMDWarPetBaseData. WarPetBaseDataSpecified is
 * true only when the reference is non-null and was assigned through the setter, not through
 * _WarPetBaseData.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端战宠
    [global::MessageAttribute((ushort)1444)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPet
    {
        private bool WarPetBaseDataHasVal = false;
        public SMDWarPetBaseData _WarPetBaseData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDWarPetBaseData WarPetBaseData
        {
            get { return _WarPetBaseData; }
            set { _WarPetBaseData = value; WarPetBaseDataHasVal = true; }
        }
        public bool WarPetBaseDataSpecified
        {
            get { return this.WarPetBaseData != null && WarPetBaseDataHasVal; }
        }
    }
}
