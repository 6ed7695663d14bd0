/*
 * Hands the current fortune value from the message to AddFortuneByItem in the XingYun data; no
 * event is fired here.
 */
using Shark;
using UnityEngine;
using Spine;

//使用物品增加星运福荫值
public class GC_UseItemAddXingYunFortuneValue_RetHandler
{
    public static void Execute(object msg)
    {
        GC_UseItemAddXingYunFortuneValue_Ret data = msg as GC_UseItemAddXingYunFortuneValue_Ret;
        if (data == null) return;

        GameManager.gameManager.PlayerDataPool.XingyunData.AddFortuneByItem(data.XingYunCurFortuneValue);
    }
}
