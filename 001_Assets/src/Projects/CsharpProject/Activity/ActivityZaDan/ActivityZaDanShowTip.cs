/*
 * Fills a tip panel with the reward preview for the egg activity. Awake binds the grid, the item
 * template and the close button, then runs OnInitData. OnInitData picks the FB_SYHZaDanPingGuo row
 * that matches the egg type, the ServerCfg group and the world level. It then lays out the
 * first-row items from the show table that row points to, reusing or creating one grid child per
 * item.
 */
using System;
using UnityEngine;
using Shark;
using Games.Item;

public class ActivityZaDanShowTip : ComponentBase
{
    UIGrid m_ItemGrid;
    GameObject m_ItemInfo;

    private ActivityZaDanData ActivityZaDanData
    {
        get { return GameManager.gameManager.PlayerDataPool.ActivityZaDanData; }
    }

    private FB_SYHZaDanPingGuo m_CurConfig = null;
    public override void Awake()
    {
        InitInspector();
        OnEnable();
        OnInitData();
    }

    void InitInspector()
    {
        AttributeList attrList = GetAttrList();

        var go = attrList.m_lstGameObj;
        m_ItemGrid = go[0].GetComponent<UIGrid>();
        m_ItemInfo = go[1];

        var btn = attrList.m_lstUIButton;
        btn[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    void OnInitData()
    {
        var worldlevel = GameManager.gameManager.ServerCfg.ActivityEggWorldLevel;
        var allConfig = FB_SYHZaDanPingGuoProvider.Instance.GetData();

        // Only the first matching row in enumeration order is used, and the loop breaks as soon as
        // it is found.
        foreach (var data in allConfig)
        {
            if (data.Value.Type != ActivityZaDanData.EggType) continue;
            if (data.Value.Group != GameManager.gameManager.ServerCfg.ActivityEggParam) continue;
            // Both range bounds are inclusive: level 50 fits a row with min 50 and max 60.
            if (data.Value.WorldLvMin > worldlevel || worldlevel > data.Value.WorldLvMax) continue;

            m_CurConfig = data.Value;
            break;
        }

        // With no matching row or no show data, the grid is left untouched.
        if (m_CurConfig == null) return;

        var showData = FB_SYHZaDanPingGuoShowProvider.Instance.GetDataById(m_CurConfig.RewardShow);
        if (showData == null) return;

        int curIndex = 0;
        for (int i = 0; i < showData.FirstRowIDListLength; ++i)
        {
            int itemID = showData.GetFirstRowIDList(i);
            int itemNum = showData.GetFirstRowNumList(i);

            // Entries with a negative id or a non-positive count are skipped without taking a
            // slot, so curIndex counts only shown items. For example, ids 5, -1, 7 fill slots 0
            // and 1, and children from slot 2 on are hidden below.
            if (itemID < 0 || itemNum <= 0) continue;
            GameObject itemGO = UITool.GetOrCreateGo(curIndex, m_ItemGrid.transform, m_ItemInfo);
            CItem Item = new CItem();
            Item.ItemId = itemID;
            Item.ItemCount = itemNum;
            UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemGO);
            itemCtrl.ChangeItem(Item);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

            curIndex += 1;
        }
        // 隐藏多余的
        UITool.SetChildActiveFalse(curIndex, m_ItemGrid.transform);

        m_ItemGrid.Reposition();
    }

    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        UIManager.CloseUI(837);
    }
}
