// Stand-in for the namespace Data, which files import and never use.
namespace Data
{
	public static class DataNamespace
	{
	}
}
