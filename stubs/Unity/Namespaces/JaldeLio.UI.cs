// Stand-in for the namespace JaldeLio.UI, which files import and never use.
namespace JaldeLio.UI
{
	public static class UINamespace
	{
	}
}
