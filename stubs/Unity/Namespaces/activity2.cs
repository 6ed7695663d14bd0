// Stand-in for the namespace activity2, which files import and never use.
namespace activity2
{
	public static class activity2Namespace
	{
	}
}
