// Stand-in for the namespace ZhuXian, which files import and never use.
namespace ZhuXian
{
	public static class ZhuXianNamespace
	{
	}
}
