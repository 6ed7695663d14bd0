/*
 * Protobuf contract tagged as message 1671, carrying a required integer IdData at tag 1 and a
 * required bool isTakeAdd at tag 2, each with its own setter-raised flag.
 */
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1671)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ZhanLingLibao_Ask
    {

        private bool IdDataHasVal = false;
        public int _IdData;

        /// <summary>
        /// isTakeAdd defaults to false, so isTakeAddSpecified is what separates an explicit false
        /// from a field never assigned.
        /// </summary>
        private bool isTakeAddHasVal = false;
        public bool _isTakeAdd;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"IdData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IdData
        {
            get { return _IdData; }
            set { IdDataHasVal = true; _IdData = value; }
        }
        public bool IdDataSpecified { get { int val = IdData; return IdDataHasVal; } }
        /// <summary>
        /// DataFormat.Default encodes this bool as a varint of 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isTakeAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isTakeAdd
        {
            get { return _isTakeAdd; }
            set { isTakeAddHasVal = true; _isTakeAdd = value; }
        }
        public bool isTakeAddSpecified { get { bool val = isTakeAdd; return isTakeAddHasVal; } }
    }

}
