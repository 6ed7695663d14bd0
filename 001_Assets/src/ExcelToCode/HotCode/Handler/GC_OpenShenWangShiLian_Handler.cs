/*
 * Handles the ShenWangShiLian reply by Ret_Type. Type 1 shows tip 3241 and refreshes the
 * ShenWangLiLian view and the FuLi red point. Type 2 sets artifact 205 as both the new and the
 * shown artifact, closes the FanLi action window and, if open, the ShenWangLiLian window, then
 * opens the new-artifact window. Other values do nothing.
 */
using UnityEngine;
using Shark;
using Games.GlobeDefine;

public class GC_OpenShenWangShiLian_Handler
{
    public static void Execute(object msg)
    {
        GC_OpenShenWangShiLian data = msg as GC_OpenShenWangShiLian;
        if (data == null)
        {
            return;
        }
        switch (data.Ret_Type)
        {
            case 1:
                MessageTipManager.ShowTips(3241);
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenWangLiLian);
                CEventManager.Instance.FireEvent(EEventType.EventCheckFuLiRedPoint);
                break;
            case 2:
                GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewArtifactId = 205;
                GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = 205;
                UIManager.CloseUI((int)EaseWindow.EW_Action_FanLi);
                if (UIManager.GetUIByUIInfo((int)EaseWindow.EW_ShenWangLiLian) != null)
                {
                    UIManager.CloseUI((int)EaseWindow.EW_ShenWangLiLian);
                }
                UIManager.ShowUI((int)EaseWindow.EW_ArtifactNew);
                break;
        }
    }
}
