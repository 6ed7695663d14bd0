// Stand-in for the namespace Numerics, which files import and never use.
namespace Numerics
{
	public static class NumericsNamespace
	{
	}
}
