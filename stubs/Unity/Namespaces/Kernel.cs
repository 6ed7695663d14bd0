// Stand-in for the namespace Kernel, which files import and never use.
namespace Kernel
{
	public static class KernelNamespace
	{
	}
}
