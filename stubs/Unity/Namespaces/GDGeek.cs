// Stand-in for the namespace GDGeek, which files import and never use.
namespace GDGeek
{
	public static class GDGeekNamespace
	{
	}
}
