/*
 * Passes the item Id list from the HunJiangRongLian reply to StarSoulData.AddHunJiangRongLianData;
 * no event is fired.
 */
using System.Collections.Generic;
using Games.GlobeDefine;

public class GC_HuNGC_HunJiangRongLian_Handler
{
	public static void Execute(object msg)
	{
		Shark.GC_HunJiangRongLian_Ret vMsg = msg as Shark.GC_HunJiangRongLian_Ret;
        Dictionary<int, int> showDic = new Dictionary<int, int>();
        int tmpCount = 0;
        for (int i = 0; i < vMsg.ItemIdList.Count; i++)
        {
            if (showDic.ContainsKey(vMsg.ItemIdList[i]) && showDic.TryGetValue(vMsg.ItemIdList[i],out tmpCount))
            {
                showDic[vMsg.ItemIdList[i]] = tmpCount + 1;
            }
            else
            {
                showDic.Add(vMsg.ItemIdList[i], 1);
            }
        }
		GameManager.gameManager.PlayerDataPool.StarSoulData.AddHunJiangRongLianData(vMsg.ItemIdList);
    }
}
