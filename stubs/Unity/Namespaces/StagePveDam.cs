// Stand-in for the namespace StagePveDam, which files import and never use.
namespace StagePveDam
{
	public static class StagePveDamNamespace
	{
	}
}
