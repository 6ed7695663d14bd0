/*
 * Passes the version value from the server to the game manager's update check.
 */
using UnityEngine;
using Shark;
public class GC_RefreshVersionInfo_Handler
{
    public static void Execute(object msg)
    {
        GC_RefreshVersionInfo data = msg as GC_RefreshVersionInfo;
        if (null == data)
        {
            return;
        }

        GameManager.Instance.CheckUpdate(data.Version);
    }
}
