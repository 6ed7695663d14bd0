// Stand-in for the namespace ProtoTable, which files import and never use.
namespace ProtoTable
{
	public static class ProtoTableNamespace
	{
	}
}
