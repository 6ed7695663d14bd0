// Stand-in for protobuf-net's ProtoContractAttribute, in the form of the fork the messages were written for.
// It only marks a class; ProtoNetSerialize reads it and hands the encoding to the real protobuf-net package.
using System;

namespace ProtoBuf
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public sealed class ProtoContractAttribute : Attribute
    {
        public string Name { get; set; }
    }
}
