// Stand-in for the namespace GUI, which files import and never use.
namespace GUI
{
	public static class GUINamespace
	{
	}
}
