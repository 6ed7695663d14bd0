/*
 * Protobuf contract tagged as message 1661, holding three required integers: Type, TableId and
 * TableId2 at tags 1 to 3. Each property setter raises a private flag, and the matching Specified
 * property reports that flag. This lets an assigned zero be told apart from a field that was never
 * set.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute(1661)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_Dreamland_Ask
    {

        /// <summary>
        /// Only the Type setter raises this flag. Writing _Type directly leaves TypeSpecified false
        /// while Type still reads the written value.
        /// </summary>
        private bool TypeHasVal = false;
        public int _Type;

        private bool TableIdHasVal = false;
        public int _TableId;

        private bool TableId2HasVal = false;
        public int _TableId2;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { TypeHasVal = true; _Type = value; }
        }
        public bool TypeSpecified { get { int val = Type; return TypeHasVal; } }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"TableId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TableId
        {
            get { return _TableId; }
            set { TableIdHasVal = true; _TableId = value; }
        }
        public bool TableIdSpecified { get { int val = TableId; return TableIdHasVal; } }
        /// <summary>
        /// TwosComplement writes a negative int as a sign-extended varint, so -1 takes ten bytes on
        /// the wire while 1 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"TableId2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int TableId2
        {
            get { return _TableId2; }
            set { TableId2HasVal = true; _TableId2 = value; }
        }
        public bool TableId2Specified { get { int val = TableId2; return TableId2HasVal; } }
    }

}
