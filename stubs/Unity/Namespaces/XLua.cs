// Stand-in for the namespace XLua, which files import and never use.
namespace XLua
{
	public static class XLuaNamespace
	{
	}
}
