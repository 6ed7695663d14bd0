// Stand-in for the namespace Common.ExtensionMethod, which files import and never use.
namespace Common.ExtensionMethod
{
	public static class ExtensionMethodNamespace
	{
	}
}
