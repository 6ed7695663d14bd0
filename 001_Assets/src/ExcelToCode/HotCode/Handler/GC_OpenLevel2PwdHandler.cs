/*
 * Opens the level-2 password setup window on this server message; no message fields are read.
 */
using Shark;
using Games.GlobeDefine;

public class GC_OpenLevel2PwdHandler
{
    public static void Execute(object msg)
    {
        GC_OpenLevel2Pwd data = msg as GC_OpenLevel2Pwd;
        if (data == null)
        {
            return;
        }
        UIManager.ShowUI((int)EaseWindow.EW_Level2PwdSetWin);
    }
}
