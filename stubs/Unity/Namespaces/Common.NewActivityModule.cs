// Stand-in for the namespace Common.NewActivityModule, which files import and never use.
namespace Common.NewActivityModule
{
	public static class NewActivityModuleNamespace
	{
	}
}
