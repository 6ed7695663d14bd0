// Stand-in for the namespace UILibrary_LuaCallCs, which files import and never use.
namespace UILibrary_LuaCallCs
{
	public static class UILibrary_LuaCallCsNamespace
	{
	}
}
