// Stand-in for the namespace Common.Value, which files import and never use.
namespace Common.Value
{
	public static class ValueNamespace
	{
	}
}
