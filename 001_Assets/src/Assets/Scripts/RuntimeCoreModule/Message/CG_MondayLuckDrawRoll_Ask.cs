/*
 * Holds a single required int Type as protobuf field 1, with a private flag that only the Type
 * setter raises and TypeSpecified reads.
 */
namespace Shark
{
    using System;
    using ProtoBuf;

    [global::MessageAttribute((ushort) 0x4c8)]
    [ProtoContract]
    public class CG_MondayLuckDrawRoll_Ask
    {
        private bool TypeHasVal;
        public int _Type;

        [ProtoMember(1, IsRequired=true)]
        public int Type
        {
            get => 
                this._Type;
            set
            {
                this._Type = value;
                this.TypeHasVal = true;
            }
        }

        public bool TypeSpecified =>
            this.TypeHasVal;
    }
}
