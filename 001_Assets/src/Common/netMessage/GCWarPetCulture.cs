/*
 * Server reply to the war pet level-up, carrying the pet's long Guid, an int Level and a long
 * CurrIntegral. Each field has its own flag, raised by its setter and returned by its Specified
 * property.
 */
using System;
using Lidgren.Network;
using ProtoBuf;
namespace Shark
{
    //GC端战宠升级
    [global::MessageAttribute((ushort)1450)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_WarPetCulture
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
        /// Level is an int while Guid and CurrIntegral are longs; setting Level to 0 still marks it
        /// present.
        /// </summary>
        private bool LevelHasVal = false;
        public int _Level = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false)]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; LevelHasVal = true; }
        }
        public bool LevelSpecified
        {
            get { var val = Level; return LevelHasVal; }
        }
        /// <summary>
        /// CurrIntegral is also sent as field 1 of the decompose reply and as field 2 of the
        /// release reply, each time as an optional long.
        /// </summary>
        private bool CurrIntegralHasVal = false;
        public long _CurrIntegral = default(long);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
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
