// Stand-in for the namespace ETSerialize, which files import and never use.
namespace ETSerialize
{
	public static class ETSerializeNamespace
	{
	}
}
