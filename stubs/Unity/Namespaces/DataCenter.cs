// Stand-in for the namespace DataCenter, which files import and never use.
namespace DataCenter
{
	public static class DataCenterNamespace
	{
	}
}
