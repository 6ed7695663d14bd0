/*
 * Reply message holding a single required int Type; TypeSpecified reports whether the Type setter
 * has run, so an assigned 0 still counts.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(1609)]
    [ProtoContract]
    public class GC_ChangeJob7_Ret
    {
        private bool TypeHasVal = false;
        public int _Type;
        [ProtoMember(1, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { TypeHasVal=true; _Type = value; }
        }
        public bool TypeSpecified
        {
            get { int obj_Type = Type; return TypeHasVal; }
        }
    }
}
