// Stand-in for the namespace LuaInterface, which files import and never use.
namespace LuaInterface
{
	public static class LuaInterfaceNamespace
	{
	}
}
