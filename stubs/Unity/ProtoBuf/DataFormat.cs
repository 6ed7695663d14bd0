// Stand-in for protobuf-net's DataFormat, in the form of the fork the messages were written for:
// the fork adds TrueFalse for bools, which encodes as the plain varint the real package writes by default.
namespace ProtoBuf
{
    public enum DataFormat
    {
        Default,
        ZigZag,
        TwosComplement,
        FixedSize,
        TrueFalse,
    }
}
