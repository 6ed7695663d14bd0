// Stand-in for the namespace ProtoObject, which files import and never use.
namespace ProtoObject
{
	public static class ProtoObjectNamespace
	{
	}
}
