/*
 * A protobuf-net contract tagged with MessageAttribute 10 that holds six integers: nIdString and
 * BossRoleBaseId are required, and nIdBoss, ChannalType, Capital and Dividend are optional. Each
 * has a private HasVal flag, set only by its property setter and read back through a matching
 * Specified property, which protobuf-net checks to decide whether to write the member. Fields
 * decoded from the wire also pass through the setters, so Specified shows which ones the sender
 * included.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)10)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_BossTip
    {
        /// <summary>
        /// nIdBoss is optional and declared before the required fields. Declaration order does not
        /// matter here; only the tag numbers do.
        /// </summary>
        private bool nIdBossHasVal;
        /// <summary>
        /// Writing _nIdBoss directly bypasses the flag, so nIdBossSpecified stays false.
        /// </summary>
        public  int _nIdBoss;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false)]
        public  int nIdBoss
        {
            get { return _nIdBoss; }
            set { _nIdBoss = value; nIdBossHasVal = true; }
        }
        public bool nIdBossSpecified { get { var ___hasVal = nIdBoss; return nIdBossHasVal; } }
        private bool nIdStringHasVal;
        public  int _nIdString;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public  int nIdString
        {
            get { return _nIdString; }
            set { _nIdString = value; nIdStringHasVal = true; }
        }
        public bool nIdStringSpecified { get { var ___hasVal = nIdString; return nIdStringHasVal; } }
        private bool ChannalTypeHasVal;
        public  int _ChannalType;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false)]
        public  int ChannalType
        {
            get { return _ChannalType; }
            set { _ChannalType = value; ChannalTypeHasVal = true; }
        }
        public bool ChannalTypeSpecified { get { var ___hasVal = ChannalType; return ChannalTypeHasVal; } }
        private bool CapitalHasVal;
        public  int _Capital;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false)]
        public  int Capital
        {
            get { return _Capital; }
            set { _Capital = value; CapitalHasVal = true; }
        }
        public bool CapitalSpecified { get { var ___hasVal = Capital; return CapitalHasVal; } }
        /// <summary>
        /// Capital and Dividend are independent optional ints. Check each Specified flag rather
        /// than treating 0 as missing.
        /// </summary>
        private bool DividendHasVal;
        public  int _Dividend;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false)]
        public  int Dividend
        {
            get { return _Dividend; }
            set { _Dividend = value; DividendHasVal = true; }
        }
        public bool DividendSpecified { get { var ___hasVal = Dividend; return DividendHasVal; } }
        private bool BossRoleBaseIdHasVal;
        public  int _BossRoleBaseId;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true)]
        public  int BossRoleBaseId
        {
            get { return _BossRoleBaseId; }
            set { _BossRoleBaseId = value; BossRoleBaseIdHasVal = true; }
        }
        public bool BossRoleBaseIdSpecified { get { var ___hasVal = BossRoleBaseId; return BossRoleBaseIdHasVal; } }
    }
}
