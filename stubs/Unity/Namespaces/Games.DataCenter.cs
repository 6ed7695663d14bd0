// Stand-in for the namespace Games.DataCenter, which files import and never use.
namespace Games.DataCenter
{
	public static class DataCenterNamespace
	{
	}
}
