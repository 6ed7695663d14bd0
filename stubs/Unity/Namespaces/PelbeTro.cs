// Stand-in for the namespace PelbeTro, which files import and never use.
namespace PelbeTro
{
	public static class PelbeTroNamespace
	{
	}
}
