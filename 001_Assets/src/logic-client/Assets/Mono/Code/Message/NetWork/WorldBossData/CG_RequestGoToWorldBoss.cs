/*
 * Client-to-server message carrying one required int, BossId, at protobuf tag 1, with an
 * assigned-flag that the setter raises.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    /// <summary>
    /// 通知世界Boss服务器，请求
    /// </summary>
    [MessageAttribute((UInt16)671)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_RequestGoToWorldBoss
    {
        public CG_RequestGoToWorldBoss() {}
        
        /// <summary>
        /// False on a new instance and raised only by the BossId setter, never by writing _BossId.
        /// </summary>
        private bool BossIdHasVal = false;
        public int _BossId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int BossId
        {
            get { return _BossId; }
            set {
                  _BossId = value;
                  BossIdHasVal = true;
            }
        }
        
        public bool BossIdSpecified
        {
            get { var dummy = BossId; return BossIdHasVal; }
        }
    }
}
