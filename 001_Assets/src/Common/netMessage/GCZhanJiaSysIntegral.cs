/*
 * Server message with ZhanJia practice points: two optional longs, CurrIntegral and
 * PracticeIntegral, each with a presence flag raised by its setter.
 */
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端战甲试炼积分
    [global::MessageAttribute((ushort)1443)]
    [global::ProtoBuf.ProtoContract]
    public class GC_ZhanJiaSysIntegral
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
        /// <summary>
        /// PracticeIntegral is flagged apart from CurrIntegral, so a message may update one value
        /// alone; check PracticeIntegralSpecified before treating a 0 as sent.
        /// </summary>
        private bool PracticeIntegralHasVal = false;
        public long _PracticeIntegral = default(long);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public long PracticeIntegral
        {
            get { return _PracticeIntegral; }
            set { _PracticeIntegral = value; PracticeIntegralHasVal = true; }
        }
        public bool PracticeIntegralSpecified
        {
            get { var val = PracticeIntegral; return PracticeIntegralHasVal; }
        }
    }
}
