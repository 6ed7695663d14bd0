// Stand-in for the namespace Common.ManagedCode, which files import and never use.
namespace Common.ManagedCode
{
	public static class ManagedCodeNamespace
	{
	}
}
