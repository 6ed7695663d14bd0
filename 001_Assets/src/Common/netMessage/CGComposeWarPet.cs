/*
 * Client request to compose a war pet, holding one optional int TabId. Assigning TabId, including
 * 0, sets TabIdHasVal, which TabIdSpecified reports; writing _TabId directly leaves it unset.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //CG端合成战宠
    [global::MessageAttribute((ushort)1445)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ComposeWarPet
    {
        private bool TabIdHasVal = false;
        public int _TabId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public int TabId
        {
            get { return _TabId; }
            set { _TabId = value; TabIdHasVal = true; }
        }
        public bool TabIdSpecified
        {
            get { var val = TabId; return TabIdHasVal; }
        }
    }
}
