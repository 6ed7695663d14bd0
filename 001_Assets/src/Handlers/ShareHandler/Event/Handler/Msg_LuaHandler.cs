/*
 * Takes an incoming message and casts it to Msg_Lua, with no further action.
 */
namespace Shark
{
    public class Msg_LuaHandler
    {
        public static void Execute(object msg)
        {
            Msg_Lua data = msg as Msg_Lua;
        }
    }
}
