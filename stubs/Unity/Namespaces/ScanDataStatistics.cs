// Stand-in for the namespace ScanDataStatistics, which files import and never use.
namespace ScanDataStatistics
{
	public static class ScanDataStatisticsNamespace
	{
	}
}
