/*
 * Message with a required long Exp and a required int Type, each paired with a flag that its
 * setter raises.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(1608)]
    [ProtoContract]
    public class GC_YuanShenGetExp
    {
        private bool ExpHasVal = false;
        /// <summary>
        /// A long rather than an int, so values above 2147483647 fit.
        /// </summary>
        public long _Exp;
        [ProtoMember(1, IsRequired = true)]
        public long Exp
        {
            get { return _Exp; }
            set { ExpHasVal=true; _Exp = value; }
        }
        public bool ExpSpecified
        {
            get { long obj_Exp = Exp; return ExpHasVal; }
        }
        private bool TypeHasVal = false;
        public int _Type;
        [ProtoMember(2, IsRequired = true)]
        public int Type
        {
            get { return _Type; }
            set { TypeHasVal=true; _Type = value; }
        }
        public bool TypeSpecified
        {
            // Returns TypeHasVal only, so a Type = 0 set through the property still reads true.
            get { int obj_Type = Type; return TypeHasVal; }
        }
    }
}
