// Stand-in for the namespace FB.CA171, which files import and never use.
namespace FB.CA171
{
	public static class CA171Namespace
	{
	}
}
