/*
 * Handles the guild horn reply. Type 1 shows tip 3344 and closes window EW_050001. Type 2 closes
 * the same window and opens the recharge panel. Any other type does nothing.
 */
using UnityEngine;
using Games.GlobeDefine;
using Shark;

public class GC_GuildHorn_Ret_Handler
{
    public static void Execute(object msg)
    {
        GC_GuildHorn_Ret data = msg as GC_GuildHorn_Ret;
        if (null == data)
        {
            return;
        }
        if (data.Ret_Type == 1)
        {
            MessageTipManager.ShowTips(3344);
            UIManager.CloseUI((int)EaseWindow.EW_050001);
        }
        if (data.Ret_Type == 2)
        {
            UIManager.CloseUI((int)EaseWindow.EW_050001);
            UIManager.ShowUI((int)EaseWindow.EW_RechargePanel_Index);      //打开充值界面
        }
    }
}
