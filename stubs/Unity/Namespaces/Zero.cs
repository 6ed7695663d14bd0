// Stand-in for the namespace Zero, which files import and never use.
namespace Zero
{
	public static class ZeroNamespace
	{
	}
}
