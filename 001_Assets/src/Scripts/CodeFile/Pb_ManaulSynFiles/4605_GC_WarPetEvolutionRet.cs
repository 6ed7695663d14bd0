/*
 * Adds the evolved war pet to the player data and refreshes the evolve panel. It opens UI 335,
 * whose callback shows the new model and its star level, then fires the add-pet event and closes
 * UI 591 if it is open.
 */
using System;
using Shark;

public class GC_WarPetEvolutionRetHandler
{
    public static void Execute(object msg)
    {
        GC_WarPetEvolutionRet vMsg = msg as GC_WarPetEvolutionRet;
        if (vMsg == null)
        {
            return;
        }
        
        GameManager.gameManager.PlayerDataPool.WarPetData.AddWarPetData(vMsg.WarPetData);

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_UpdateEvolvePanel, true);
        // The callback reads vMsg from the enclosing method, so it uses this message's pet guid
        // and star level whenever it runs.
        UIManager.ShowUI(335, delegate (bool b, object[] param) {
            CEventManager.Instance.FireEvent<int, Games.GlobeDefine.GetNewModelType, GetNewModelUILogic.VoidDel>(EEventType.Event_ShowGetNewModelUI, (int)vMsg.WarPetData.Guid,
                 Games.GlobeDefine.GetNewModelType.NewModel_WarPet, null);
            CEventManager.Instance.FireEvent(EEventType.Event_GetWarPetModelShowStarCount, vMsg.WarPetData.warPetStarLevel);
        });

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_AddWarPet, true);
        if (UIManager.GetUIByUIInfo(591)!=null)
        {
            UIManager.CloseUI(591,true);
        }
    }
}
