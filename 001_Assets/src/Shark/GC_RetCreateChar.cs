/*
 * A protobuf-net contract tagged with MessageAttribute 9 that pairs a required integer
 * CreateResult with a required CharListUnit, CharData. Each is tracked by a HasVal flag that the
 * setter raises and a Specified property that reports it.
 */
using UnityEngine;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)9)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_RetCreateChar
    {
        private bool CreateResultHasVal;
        public int _CreateResult;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int CreateResult
        {
            get { return _CreateResult; }
            set { _CreateResult = value; CreateResultHasVal = true; }
        }
        public bool CreateResultSpecified { get { var ___hasVal = CreateResult; return CreateResultHasVal; } }

        private bool CharDataHasVal;
        /// <summary>
        /// Starts as null, so CharData is unspecified until it is assigned.
        /// </summary>
        public CharListUnit _CharData = default(CharListUnit);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public CharListUnit CharData
        {
            get { return _CharData; }
            set { _CharData = value; CharDataHasVal = true; }
        }
        /// <summary>
        /// CharDataSpecified is false whenever CharData is null, even if that null was assigned
        /// through the setter.
        /// </summary>
        public bool CharDataSpecified { get { return CharData != null && CharDataHasVal; } }
    }
}
