// Stand-in for the namespace ETSerialize.ETDatabase, which files import and never use.
namespace ETSerialize.ETDatabase
{
	public static class ETDatabaseNamespace
	{
	}
}
