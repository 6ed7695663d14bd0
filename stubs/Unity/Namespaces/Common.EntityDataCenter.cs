// Stand-in for the namespace Common.EntityDataCenter, which files import and never use.
namespace Common.EntityDataCenter
{
	public static class EntityDataCenterNamespace
	{
	}
}
