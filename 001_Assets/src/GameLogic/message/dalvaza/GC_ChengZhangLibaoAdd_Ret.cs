/*
 * Protobuf contract tagged as message 1667, carrying one required bool, isTake, at tag 1.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1667)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ChengZhangLibaoAdd_Ret
    {

        private bool isTakeHasVal = false;
        public bool _isTake;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isTake", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isTake
        {
            get { return _isTake; }
            set { isTakeHasVal = true; _isTake = value; }
        }
        /// <summary>
        /// A false isTake is ambiguous on its own. isTakeSpecified says whether it was actually
        /// assigned.
        /// </summary>
        public bool isTakeSpecified { get { bool val = isTake; return isTakeHasVal; } }
    }

}
