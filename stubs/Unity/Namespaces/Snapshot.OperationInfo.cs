// Stand-in for the namespace Snapshot.OperationInfo, which files import and never use.
namespace Snapshot.OperationInfo
{
	public static class OperationInfoNamespace
	{
	}
}
