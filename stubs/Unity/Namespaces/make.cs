// Stand-in for the namespace make, which files import and never use.
namespace make
{
	public static class makeNamespace
	{
	}
}
