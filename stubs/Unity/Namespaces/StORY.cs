// Stand-in for the namespace StORY, which files import and never use.
namespace StORY
{
	public static class StORYNamespace
	{
	}
}
