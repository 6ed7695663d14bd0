// Stand-in for the namespace Excel2Json, which files import and never use.
namespace Excel2Json
{
	public static class Excel2JsonNamespace
	{
	}
}
