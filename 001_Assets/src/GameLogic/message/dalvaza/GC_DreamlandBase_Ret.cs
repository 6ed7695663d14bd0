/*
 * Protobuf contract tagged as message 1662, pairing an integer Type with a nested SMDDreamlandBase
 * Data and two more integers, Opt1 and Opt2, at tags 1 to 4. Every setter raises its own private
 * flag, which the matching Specified property reports. For the three integers the flag alone
 * decides; for Data, a null reference also counts as unspecified.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1662)]
    [global::ProtoBuf.ProtoContract()]
    public class GC_DreamlandBase_Ret
    {

        private bool TypeHasVal = false;
        public int _Type;
        private bool DataHasVal = false;
        public SMDDreamlandBase _Data;

        private bool Opt1HasVal = false;
        public int _Opt1;

        private bool Opt2HasVal = false;
        public int _Opt2;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { TypeHasVal = true; _Type = value; }
        }
        public bool TypeSpecified { get { int val = Type; return TypeHasVal; } }
        /// <summary>
        /// With DataFormat.Default, the nested contract is written as a length-prefixed embedded
        /// message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SMDDreamlandBase Data
        {
            get { return _Data; }
            set { DataHasVal = true; _Data = value; }
        }
        /// <summary>
        /// Example: Data = null raises DataHasVal, but DataSpecified still returns false because
        /// the null check fails first.
        /// </summary>
        public bool DataSpecified { get { return Data != null && DataHasVal; } }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Opt1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Opt1
        {
            get { return _Opt1; }
            set { Opt1HasVal = true; _Opt1 = value; }
        }
        public bool Opt1Specified { get { int val = Opt1; return Opt1HasVal; } }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Opt2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Opt2
        {
            get { return _Opt2; }
            set { Opt2HasVal = true; _Opt2 = value; }
        }
        public bool Opt2Specified { get { int val = Opt2; return Opt2HasVal; } }
    }

}
