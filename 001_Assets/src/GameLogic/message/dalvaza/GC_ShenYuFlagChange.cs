/*
 * Protobuf contract tagged as message 1649, carrying an integer Index at tag 1 and a nested
 * SMDShenYuFlagData FlagData at tag 2, each with a setter-raised flag.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1649)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_ShenYuFlagChange
    {

        private bool IndexHasVal = false;
        public int _Index;
        private bool FlagDataHasVal = false;
        public SMDShenYuFlagData _FlagData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Index
        {
            get { return _Index; }
            set { IndexHasVal = true; _Index = value; }
        }
        public bool IndexSpecified { get { int val = Index; return IndexHasVal; } }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"FlagData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDShenYuFlagData FlagData
        {
            get { return _FlagData; }
            set { FlagDataHasVal = true; _FlagData = value; }
        }
        /// <summary>
        /// FlagDataSpecified is false on a fresh instance and for a null FlagData even after
        /// assignment. Index has no null case, so an assigned 0 counts as specified.
        /// </summary>
        public bool FlagDataSpecified { get { return FlagData != null && FlagDataHasVal; } }
    }

}
