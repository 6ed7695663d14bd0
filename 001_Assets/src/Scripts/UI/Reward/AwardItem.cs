/*
 * Shows one reward item by id in the attached item control, skipping ids with no common item
 * config and turning off the acquisition path display.
 */
using UnityEngine;
using Shark;

public class AwardItem : ComponentBase
{
    public UIItemCtrl m_AwardItem;
    
    //刷新翻牌奖励物品信息
    public void InitItem(int vItemId)
    {       
        Games.Item.CItem vCItem = new Games.Item.CItem();
        vCItem.ItemId = vItemId;
        if (FB_CommonItemProvider.Instance.GetDataById(vItemId) == null)
        {
            return;
        }
        m_AwardItem.ChangeItem(vCItem);
        m_AwardItem.m_ShowGetPath = false;
       
    }
}
