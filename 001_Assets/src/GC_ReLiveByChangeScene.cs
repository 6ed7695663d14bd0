/*
 * Message 566 with one optional bool. The setter raises a private flag that IsReLiveSpecified
 * returns.
 */
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 切换场景是否重生
    /// </summary>
    [global::Message(566)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ReLiveByChangeScene
    {
        public bool _IsReLive;
        /// <summary>
        /// If the sender omits this field, IsReLive reads false and IsReLiveSpecified is false,
        /// which separates absence from a sent false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"IsReLive", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsReLive
        {
            get { return _IsReLive; }
            set 
            {
                _IsReLive = value;
                IsReLiveHasVal = true;
            }
        }
        public bool IsReLiveSpecified
        {
            get { var value = IsReLive; return IsReLiveHasVal; }
        }

        bool IsReLiveHasVal;

    }
}
