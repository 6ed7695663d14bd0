/*
 * Seeds LingGang level and step level from the server when the system is reported open; it fires
 * no events and checks no red points.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 灵纲系统已经开启Handler
/// </summary>
public class GC_LingGangSystemOpenHandler
{
    public static void Execute(object msg)
    {
        Shark.GC_LingGangSystemOpen mc = msg as Shark.GC_LingGangSystemOpen;
        if (mc == null)
            return;

        LingGangData data = GameManager.gameManager.PlayerDataPool.LingGangData;
        data.LingGangLevel = mc.LingGangLevel;
        data.LingGangStepLevel = mc.LingGangStepLevel;
    }
}
