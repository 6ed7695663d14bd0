// Stand-in for the namespace Snapshot.SnapshotCheckersV5, which files import and never use.
namespace Snapshot.SnapshotCheckersV5
{
	public static class SnapshotCheckersV5Namespace
	{
	}
}
