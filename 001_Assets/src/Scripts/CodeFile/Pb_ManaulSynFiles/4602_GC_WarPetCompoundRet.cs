/*
 * Handles a war pet compound result by passing the returned item id list to the war pet data and
 * firing the compound-success event.
 */
using System.Collections.Generic;
using Shark;

public class GC_WarPetCompoundRetHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetCompoundRet GC_WarPetCompoundRet = msg as GC_WarPetCompoundRet;
        if (GC_WarPetCompoundRet == null) 
        {
            return;
        }

        Dictionary<int, int> temp = new Dictionary<int, int>();
        int count = 0;
        for (int i = 0; i < GC_WarPetCompoundRet.ItemIdList.Count; i++)
        {
            if (temp.ContainsKey(GC_WarPetCompoundRet.ItemIdList[i]) &&
                    temp.TryGetValue(GC_WarPetCompoundRet.ItemIdList[i], out count))
            {
                temp[GC_WarPetCompoundRet.ItemIdList[i]] = count + 1;
            }
            else
            {
                temp.Add(GC_WarPetCompoundRet.ItemIdList[i], 1);
            }
        }

        // The whole ItemIdList is passed as received, including any repeated ids.
        GameManager.gameManager.PlayerDataPool.WarPetData.AddWarPetLianData(GC_WarPetCompoundRet.ItemIdList);
        CEventManager.Instance.FireEvent(EEventType.Event_WarPetCompoundSuccess);
    }
}
