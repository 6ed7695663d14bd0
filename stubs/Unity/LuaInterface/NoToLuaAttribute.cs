// Stand-in for tolua's NoToLuaAttribute (marks members not exported to Lua; no effect here). The files use it
// without importing LuaInterface, so it is declared in the global namespace.
using System;

[AttributeUsage(AttributeTargets.All)]
public class NoToLuaAttribute : Attribute
{
}
