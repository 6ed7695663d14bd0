// Stand-in for the fork's ProtoMemberAttribute in the global namespace (files write `[global::ProtoMember(...)]`):
// the same attribute as ProtoBuf.ProtoMemberAttribute, so the encoder reads both alike.
public sealed class ProtoMemberAttribute : ProtoBuf.ProtoMemberAttribute
{
    public ProtoMemberAttribute(int tag)
        : base(tag)
    {
    }
}
