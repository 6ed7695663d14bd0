// Stand-in for the namespace Foundation, which files import and never use.
namespace Foundation
{
	public static class FoundationNamespace
	{
	}
}
