// Stand-in for the namespace Kit, which files import and never use.
namespace Kit
{
	public static class KitNamespace
	{
	}
}
