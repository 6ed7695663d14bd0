// Stand-in for the namespace soe, which files import and never use.
namespace soe
{
	public static class soeNamespace
	{
	}
}
