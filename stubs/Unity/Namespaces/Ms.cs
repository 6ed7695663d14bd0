// Stand-in for the namespace Ms, which files import and never use.
namespace Ms
{
	public static class MsNamespace
	{
	}
}
