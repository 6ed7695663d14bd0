// Stand-in for the namespace Rangers, which files import and never use.
namespace Rangers
{
	public static class RangersNamespace
	{
	}
}
