// Stand-in for the namespace Common.ExtraComponent, which files import and never use.
namespace Common.ExtraComponent
{
	public static class ExtraComponentNamespace
	{
	}
}
