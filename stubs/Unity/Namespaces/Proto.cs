// Stand-in for the namespace Proto, which files import and never use.
namespace Proto
{
	public static class ProtoNamespace
	{
	}
}
