// Stand-in for the namespace OpenResource.UI, which files import and never use.
namespace OpenResource.UI
{
	public static class UINamespace
	{
	}
}
