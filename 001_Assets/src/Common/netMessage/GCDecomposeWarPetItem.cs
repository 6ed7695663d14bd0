/*
 * Server reply to decomposing war pet items, carrying one optional long CurrIntegral.
 * CurrIntegralSpecified is true once the property has been set, so a reported 0 is distinct from
 * an absent value.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端分解战宠物品
    [global::MessageAttribute((ushort)1448)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DecomposeWarPetItem
    {
        private bool CurrIntegralHasVal = false;
        public long _CurrIntegral = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public long CurrIntegral
        {
            get { return _CurrIntegral; }
            set { _CurrIntegral = value; CurrIntegralHasVal = true; }
        }
        public bool CurrIntegralSpecified
        {
            get { var val = CurrIntegral; return CurrIntegralHasVal; }
        }
    }
}
