/*
 * Passes the ChangeShenTongInfo carried by the server message to the player data pool for
 * reinitialisation; nothing else is updated here.
 */
using Shark;

public class GC_ChangeActiveChangeShenTongHandler
{
    public static void Execute(object msg)
    {
        GC_ChangeActiveChangeShenTong data = msg as GC_ChangeActiveChangeShenTong;
        if (null == data)
        {
            return;
        }

        GameManager.gameManager.PlayerDataPool.InitChangeShenTongInfo(data.ChangeShenTongInfo);
    }
}
