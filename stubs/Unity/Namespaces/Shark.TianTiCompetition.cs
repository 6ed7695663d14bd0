// Stand-in for the namespace Shark.TianTiCompetition, which files import and never use.
namespace Shark.TianTiCompetition
{
	public static class TianTiCompetitionNamespace
	{
	}
}
