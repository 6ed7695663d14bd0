/*
 * Protobuf contract tagged as message 1670, holding a required bool isTakeAdd at tag 1, a repeated
 * integer list rewardStatus at tag 2 and a required integer indexData at tag 3. Its fields and
 * tags match message 1669 exactly.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1670)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShenWangLibao_Ret
    {

        private bool isTakeAddHasVal = false;
        public bool _isTakeAdd;
        private bool indexDataHasVal = false;
        public int _indexData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isTakeAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]

        public bool isTakeAdd
        {
            get { return _isTakeAdd; }
            set { isTakeAddHasVal = true; _isTakeAdd = value; }
        }

        public bool isTakeAddSpecified { get { bool val = isTakeAdd; return isTakeAddHasVal; } }
        /// <summary>
        /// indexData is tag 3 even though it is declared before rewardStatus at tag 2; the tags,
        /// not member order, define the encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"indexData", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int indexData
        {
            get { return _indexData; }
            set { indexDataHasVal = true; _indexData = value; }
        }
        public bool indexDataSpecified { get { int val = indexData; return indexDataHasVal; } }
        /// <summary>
        /// Starts empty, not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"rewardStatus", TypeName = "Shark.int", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<int> rewardStatus = new List<int>();
    }
}
