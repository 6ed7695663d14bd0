/*
 * Passes the requester's name and marriage type from a GC_RequestMarry_Ask message to
 * MarryManager.RequestMarryConfirm, which handles the request.
 */
using Shark;

namespace Shark
{
    public class GC_RequestMarryHandler
    {
        public static void Execute(object msg)
        {
            GC_RequestMarry_Ask request = msg as GC_RequestMarry_Ask;
            if(request == null)
            {
                return;
            }
            GameManager.gameManager.MarryManager.RequestMarryConfirm(request.RequestUserName, request.RequestMarryType);
        }
    }
}
