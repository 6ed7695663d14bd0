// Stand-in for the namespace Common.Data, which files import and never use.
namespace Common.Data
{
	public static class DataNamespace
	{
	}
}
