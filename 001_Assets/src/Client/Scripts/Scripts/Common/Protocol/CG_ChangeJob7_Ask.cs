/*
 * Request message with two int fields, Type and Id. Each is paired with a flag that its setter
 * raises, so a zero that was explicitly set can be told apart from a field that was never set.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [Message(1610)]
    [ProtoContract]
    public class CG_ChangeJob7_Ask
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
        private bool IdHasVal = false;
        public int _Id;
        /// <summary>
        /// Id is optional, and IdSpecified stays false until this setter runs.
        /// </summary>
        [ProtoMember(2, IsRequired = false)]
        public int Id
        {
            get { return _Id; }
            set { IdHasVal=true; _Id = value; }
        }
        public bool IdSpecified
        {
            get { int obj_Id = Id; return IdHasVal; }
        }
    }
}
