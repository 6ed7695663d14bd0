/*
 * Server reply to releasing a war pet, carrying its long Guid and a long CurrIntegral.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端释放战宠
    [global::MessageAttribute((ushort)1452)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetRelease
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
        /// <summary>
        /// CurrIntegral has its own flag, so a reply may carry the Guid alone;
        /// CurrIntegralSpecified tells an absent value from a real 0, since both read 0 through the
        /// property.
        /// </summary>
        private bool CurrIntegralHasVal = false;
        public long _CurrIntegral = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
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
