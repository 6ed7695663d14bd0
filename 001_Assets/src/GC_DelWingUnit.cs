/*
 * Message 574 with one required WingId int. The setter raises an internal HasVal flag that
 * WingIdSpecified returns.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 删除翅膀
    /// </summary>
    [global::Message(574)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DelWingUnit
    {
        public int _WingId;
        /// <summary>
        /// TwosComplement encodes WingId as a varint, so a negative id costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"WingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int WingId
        {
            get { return _WingId; }
            set 
            {
                _WingId = value;
                WingIdHasVal = true;
            }
        }
        public bool WingIdSpecified
        {
            get { var value = WingId; return WingIdHasVal; }
        }
        internal bool WingIdHasVal;

    }
}
