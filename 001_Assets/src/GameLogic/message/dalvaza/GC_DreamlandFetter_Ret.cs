/*
 * Protobuf contract tagged as message 1663, carrying an integer Type at tag 1 and a nested
 * SMDDreamlandFetter Data at tag 2, each with a flag raised by its setter.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1663)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DreamlandFetter_Ret
    {

        private bool TypeHasVal = false;
        public int _Type;
        private bool DataHasVal = false;
        public SMDDreamlandFetter _Data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { TypeHasVal = true; _Type = value; }
        }
        public bool TypeSpecified { get { int val = Type; return TypeHasVal; } }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDDreamlandFetter Data
        {
            get { return _Data; }
            set { DataHasVal = true; _Data = value; }
        }
        /// <summary>
        /// DataSpecified needs both a non-null Data and a prior assignment, so a fresh instance
        /// reports false.
        /// </summary>
        public bool DataSpecified { get { return Data != null && DataHasVal; } }
    }

}
