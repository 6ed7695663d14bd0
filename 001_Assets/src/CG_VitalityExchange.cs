/*
 * Message 571 with a required Type and two optional ints, VitalityConsumed and Param. Each setter
 * records presence in a private HasVal flag, and the Specified properties return those flags. This
 * lets a reader tell an unsent optional value from one explicitly set to 0.
 */
using System;
using ProtoBuf;

namespace Shark
{
    /// <summary>
    /// 使用体力兑换他物
    /// </summary>
    [global::Message(571)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_VitalityExchange
    {
        public int _Type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set 
            {
                _Type = value;
                TypeHasVal = true;
            }
        }
        public bool TypeSpecified
        {
            get { var value = Type; return TypeHasVal; }
        }

        bool TypeHasVal;
        public int _VitalityConsumed;
        /// <summary>
        /// Optional field 2, so protobuf-net may omit it. A fresh instance reports
        /// VitalityConsumedSpecified as false until the setter runs, for example when decoded data
        /// holds field 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"VitalityConsumed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int VitalityConsumed
        {
            get { return _VitalityConsumed; }
            set 
            {
                _VitalityConsumed = value;
                VitalityConsumedHasVal = true;
            }
        }
        public bool VitalityConsumedSpecified
        {
            get { var value = VitalityConsumed; return VitalityConsumedHasVal; }
        }

        bool VitalityConsumedHasVal;
        public int _Param;
        /// <summary>
        /// Param works the same way as field 3. Both an absent Param and a sent 0 read as 0, and
        /// only ParamSpecified separates them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Param
        {
            get { return _Param; }
            set 
            {
                _Param = value;
                ParamHasVal = true;
            }
        }
        public bool ParamSpecified
        {
            get { var value = Param; return ParamHasVal; }
        }

        bool ParamHasVal;

    }
}
