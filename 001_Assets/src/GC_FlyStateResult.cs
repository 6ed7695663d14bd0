/*
 * Message 575 with two required bools, Result and IsFlying. Each is set through a setter that
 * raises a HasVal flag returned by its Specified property.
 */
using ProtoBuf;

namespace Shark
{
    [global::Message(575)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_FlyStateResult
    {
        public bool _Result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Result
        {
            get { return _Result; }
            set 
            {
                _Result = value;
                ResultHasVal = true;
            }
        }
        public bool ResultSpecified
        {
            get { var value = Result; return ResultHasVal; }
        }
        /// <summary>
        /// ResultHasVal is internal while IsFlyingHasVal is private, so only the first can be reset
        /// from elsewhere in the assembly.
        /// </summary>
        internal bool ResultHasVal;
        public bool _IsFlying;
        /// <summary>
        /// IsRequired asks protobuf-net to write the field even when false, so a false IsFlying
        /// still appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsFlying", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsFlying
        {
            get { return _IsFlying; }
            set 
            {
                _IsFlying = value;
                IsFlyingHasVal = true;
            }
        }
        public bool IsFlyingSpecified
        {
            get { var value = IsFlying; return IsFlyingHasVal; }
        }

        bool IsFlyingHasVal;

    }
}
