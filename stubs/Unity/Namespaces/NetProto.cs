// Stand-in for the namespace NetProto, which files import and never use.
namespace NetProto
{
	public static class NetProtoNamespace
	{
	}
}
