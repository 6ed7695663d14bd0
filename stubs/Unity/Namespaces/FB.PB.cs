// Stand-in for the namespace FB.PB, which files import and never use.
namespace FB.PB
{
	public static class PBNamespace
	{
	}
}
