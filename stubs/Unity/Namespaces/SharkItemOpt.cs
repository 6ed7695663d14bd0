// Stand-in for the namespace SharkItemOpt, which files import and never use.
namespace SharkItemOpt
{
	public static class SharkItemOptNamespace
	{
	}
}
