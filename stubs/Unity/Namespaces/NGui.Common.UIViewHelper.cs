// Stand-in for the namespace NGui.Common.UIViewHelper, which files import and never use.
namespace NGui.Common.UIViewHelper
{
	public static class UIViewHelperNamespace
	{
	}
}
