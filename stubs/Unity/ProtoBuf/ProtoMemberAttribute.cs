// Stand-in for protobuf-net's ProtoMemberAttribute, in the form of the fork the messages were written for
// (TypeName = "Shark.int" names the member's type for the fork's registry; the real package does not need it).
using System;

namespace ProtoBuf
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class ProtoMemberAttribute : Attribute
    {
        public ProtoMemberAttribute(int tag)
        {
            Tag = tag;
        }

        public int Tag { get; }
        public string Name { get; set; }
        public bool IsRequired { get; set; }
        public DataFormat DataFormat { get; set; }
        public string TypeName { get; set; }
    }
}
