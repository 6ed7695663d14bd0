/*
 * Server message that adds a war pet, wrapping one SMDWarPetData. WarPetDataSpecified needs both a
 * non-null value and an earlier assignment, so setting it to null leaves it unspecified.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端增加战宠
    [global::MessageAttribute((ushort)1446)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_AddWarPet
    {
        private bool WarPetDataHasVal = false;
        public SMDWarPetData _WarPetData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public SMDWarPetData WarPetData
        {
            get { return _WarPetData; }
            set { _WarPetData = value; WarPetDataHasVal = true; }
        }
        public bool WarPetDataSpecified
        {
            get { return this.WarPetData != null && WarPetDataHasVal; }
        }
    }
}
