// Stand-in for the namespace ResData, which files import and never use.
namespace ResData
{
	public static class ResDataNamespace
	{
	}
}
