// Stand-in for the namespace ShiXuePo, which files import and never use.
namespace ShiXuePo
{
	public static class ShiXuePoNamespace
	{
	}
}
