// Stand-in for the namespace Phantom, which files import and never use.
namespace Phantom
{
	public static class PhantomNamespace
	{
	}
}
