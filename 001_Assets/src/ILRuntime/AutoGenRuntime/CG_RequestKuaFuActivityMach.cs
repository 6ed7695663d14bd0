/*
 * Carries one required int, KuaFuActivityId, as protobuf field 1 under MessageAttribute 1374. The
 * setter pairs the value with a presence flag.
 */
using ProtoBuf;

namespace Shark
{
    // 请求匹配跨服活动
    // 1374_请求匹配跨服活动
    [global::MessageAttribute(1374)]
    [ProtoContract()]
    public class CG_RequestKuaFuActivityMach
    {
        #region duang
        private bool KuaFuActivityIdHasVal;
        /// <summary>
        /// Marked IsRequired = true, which turns off protobuf-net's skipping of default values, so
        /// 0 is not dropped for being zero. A negative id in TwosComplement form costs ten varint
        /// bytes.
        /// </summary>
        public int _KuaFuActivityId;
        #endregion

        // properties
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"KuaFuActivityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int KuaFuActivityId
        {
            get { return _KuaFuActivityId; }
            set
            {
                _KuaFuActivityId = value;
                KuaFuActivityIdHasVal = true;
            }
        }
        public bool KuaFuActivityIdSpecified => (KuaFuActivityId != null) && KuaFuActivityIdHasVal;
    }
}
