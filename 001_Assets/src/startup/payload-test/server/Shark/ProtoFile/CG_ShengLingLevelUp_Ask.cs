/*
 * A protobuf-net message tagged 1084 with two required int fields, Id and Type, numbered 1 and 2.
 * Each setter raises its own private flag, so the two Specified properties report independently.
 */
using System;
using ProtoBuf;

namespace Shark
{
    [global::MessageAttribute((ushort)1084)]
    [global::ProtoBuf.ProtoContract()]
    public class CG_ShengLingLevelUp_Ask
    {
        private bool IdHasVal;
        public int _Id =default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = true)]
        public int Id
        {
      get { return _Id; }
      set {
        _Id = value;
        IdHasVal=true;
      }
        }
        public bool IdSpecified
        {
            get
            {
                int Id= this.Id;
                return this.IdHasVal;
            }
        }
        private bool TypeHasVal;
        public int _Type =default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = true)]
        public int Type
        {
      get { return _Type; }
      set {
        _Type = value;
        TypeHasVal=true;
      }
        }
        /// <summary>
        /// Setting Id alone leaves TypeSpecified false, while Type reads its default 0.
        /// </summary>
        public bool TypeSpecified
        {
            get
            {
                int Type= this.Type;
                return this.TypeHasVal;
            }
        }
    }
}
