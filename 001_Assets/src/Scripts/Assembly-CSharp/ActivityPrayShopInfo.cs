/*
 * Drives one row of the activity prayer exchange shop. The list owner calls OnInitData with the
 * row's column index into the shop config. The row then shows the exchangeable item, its point
 * cost and how many exchanges remain, using the exchanged counts kept in ActivityPrayData.
 * Clicking the exchange button sends an action 3 request with that index. The list calls
 * UpdateRemindCount again when the shop update event fires.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;

public class ActivityPrayShopInfo : ComponentBase
{
    private GameObject m_ChangeBtn;

    private GrayUISprite m_NoChangeBtn;

    private UIItemCtrl m_ItemCtrl;
    private UILabel m_PointValue;

    UILabel m_RemindCount;

    private FB_ActivityPrayShop m_ShopConfig;
    private int m_ShopIndex;

    public override void Awake()
    {
        this.InitInspector();
        this.OnEnable();

    }

    private void InitInspector()
    {
        // Widget order in the AttributeList is fixed: objects 0 to 2 are the exchange button, the
        // disabled button and the item slot; labels 0 and 1 are the cost and the remaining count.
        AttributeList attr = GetComponent<AttributeList>();

        List<GameObject> _GameObjects = attr.m_lstGameObj;
        m_ChangeBtn = _GameObjects[0];
        m_NoChangeBtn = _GameObjects[1].GetComponent<GrayUISprite>();
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(_GameObjects[2], true);

        List<UILabel> _UILabels = attr.m_lstLabel;
        m_PointValue = _UILabels[0];
        m_RemindCount = _UILabels[1];

        UIEventListener.Get(m_ChangeBtn).onClick = OnChangeBtnClick;
    }
    public void OnInitData(int index, FB_ActivityPrayShop vConfig)
    {
        m_ShopIndex = index;
        m_ShopConfig = vConfig;
        if (m_ShopConfig == null) { return; }
        // The same index selects item, cost and limit from parallel config lists, so it must stay
        // in range for all three.
        int itemId = vConfig.GetChangeItemList(m_ShopIndex);
        CItem cItem = new CItem();
        cItem.ItemId = itemId;
        cItem.ItemCount = 1;
        m_ItemCtrl.ChangeItem(cItem);
        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        UIManager.SetLabel(m_PointValue, m_ShopConfig.GetCostNumList(m_ShopIndex).ToString());
        UpdateRemindCount();
    }
    public void UpdateRemindCount()
    {
        int alreadyCount = GameManager.gameManager.PlayerDataPool.ActivityPrayData.GetGoodCountByItemId(m_ShopConfig.GetChangeItemList(m_ShopIndex));
        // Example: a limit of 5 with 2 already exchanged leaves 3 and uses text 1663056; with 5
        // exchanged the result is 0 and text 1663055 is used instead.
        int remindCount = m_ShopConfig.GetLimitList(m_ShopIndex) - alreadyCount;
        if (remindCount > 0)
        {
            UIManager.SetLabel(m_RemindCount, StrDictionary.GetClientDictionaryString(1663056, remindCount));
        }
        else
        {
            UIManager.SetLabel(m_RemindCount, StrDictionary.GetClientDictionaryString(1663055, remindCount));
        }
    }



    public void OnChangeBtnClick(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        CG_ActivityPray_Ask msg = new CG_ActivityPray_Ask();
        msg.Action = 3;
        msg.ActivityId = GameManager.gameManager.ServerCfg.ActivityPrayActivityId;
        // Param carries the row's config index, not the item id.
        msg.Param = m_ShopIndex;
        NetworkSystem.Instance.SendMessage(msg);
    }
}
