// Stand-in for the namespace ProtoBuf.Meta, which message files import and never use.
namespace ProtoBuf.Meta
{
    public static class MetaNamespace
    {
    }
}
