// Stand-in for the namespace Analytics, which files import and never use.
namespace Analytics
{
	public static class AnalyticsNamespace
	{
	}
}
