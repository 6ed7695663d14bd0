// Stand-in for the namespace Shark.FB_Table, which files import and never use.
namespace Shark.FB_Table
{
	public static class FB_TableNamespace
	{
	}
}
