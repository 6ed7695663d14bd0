// Stand-in for the namespace SM, which files import and never use.
namespace SM
{
	public static class SMNamespace
	{
	}
}
