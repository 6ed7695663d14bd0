// Stand-in for the namespace notBase, which files import and never use.
namespace notBase
{
	public static class notBaseNamespace
	{
	}
}
