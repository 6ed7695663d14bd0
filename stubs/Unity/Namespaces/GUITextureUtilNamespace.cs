// Stand-in for the namespace GUITextureUtilNamespace, which files import and never use.
namespace GUITextureUtilNamespace
{
	public static class GUITextureUtilNamespaceNamespace
	{
	}
}
