// Stand-in for the namespace Common.ExtendComponent, which files import and never use.
namespace Common.ExtendComponent
{
	public static class ExtendComponentNamespace
	{
	}
}
