// Stand-in for the namespace Snapshot, which files import and never use.
namespace Snapshot
{
	public static class SnapshotNamespace
	{
	}
}
