/*
 * Lets the player pick one backpack item to hand in for a mission. Two events fill the list: one
 * matches an exact item id, the other an equipment class and subclass. Each rebuilds the grid
 * slots from the item template, fills them with UIItemCtrl components, and stores the first filled
 * control in PlayerDataPool.ItemCtrl as the selection. The submit button sends that item's GUID
 * with the stored MissionUnit. PlayerDataPool.IsAuctionTip is set while the form is live and
 * cleared on disable, which OnDestroy also runs.
 */
using UnityEngine;
using Shark;
using System.Collections.Generic;
using System.Text;
using Games.Mission;
using Games.Asset;
using GameUI = Games.UI;
using Games.Item;

public class ItemMissionLogic : ComponentBase
{
    private GameObject itemContainer;
    private Transform itemContainerTr;
    private GameObject submitButton;
    private GameObject closeButton;
    private GameObject item;

    private GameObject itemRoot01;
    private MissionUnit m_MissionUnit; 
    private int m_BitNum;
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6901);
        // Child paths are fixed. Transform.Find returns null for a missing path, so .gameObject
        // throws here if the prefab layout differs.
        this.itemContainer = transform.Find("Scroll View/Table").gameObject;
        itemContainerTr = itemContainer.transform;
        this.submitButton = transform.Find("SubmitButton").gameObject;
        this.closeButton = transform.Find("Close").gameObject;

        AttributeList attributeList = GetAttrList();
        item = attributeList.m_lstGameObj[0];
        // itemRoot01 is an empty node under the panel. InitItemsByCount passes it with the
        // container to NGUITools.GetChild and HideChildren.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        UIEventListener.Get(submitButton).onClick = OnSubmitClick;
        UIEventListener.Get(closeButton.gameObject).onClick = OnCloseClick;
        // OnEnable and Start are run directly from Awake, so the handlers are registered and the
        // auction flag is set during Awake.
        OnEnable();
        Start();
    }

    void Start()
    {
        GameManager.gameManager.PlayerDataPool.IsAuctionTip = true;
        CameraEffectManager.instance.HideBoxBlur();
    }

    public override void OnEnable()
    {
        // Every enable closes open tip and pop-up windows before the handlers are registered.
        UIManager.CloseAllTipUI();
        UIManager.Instance().CloseAllPopUI();
        CEventManager.Instance.RegisterEvent<MissionUnit, int, int>(EEventType.Event_InitItemMissionByClass, InitItemMissionByClass);        
        CEventManager.Instance.RegisterEvent<MissionUnit, int>(EEventType.Event_InitItemMissionById, InitItemMissionById);
	}

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<MissionUnit, int, int>(EEventType.Event_InitItemMissionByClass, InitItemMissionByClass);        
        CEventManager.Instance.UnRegisterEvent<MissionUnit, int>(EEventType.Event_InitItemMissionById, InitItemMissionById);        
        GameManager.gameManager.PlayerDataPool.IsAuctionTip = false;
	}
    public override void OnDestroy()
    {
        // Runs OnDisable on destroy too, so the handlers are removed and IsAuctionTip is cleared.
        OnDisable();
    }
    public void InitItemMissionById(MissionUnit unit, int nItemId)
    {
        m_MissionUnit = unit;
        // Collects every non-null backpack entry whose item id equals nItemId. Three matching
        // entries give three slots.
        List<CItem> lstItem = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> vitemCountablelist = new List<CItem>();
        for (int j = 0; j < lstItem.Count; j++)
        {
            CItem item = lstItem[j];
            if (item != null)
            {
                if (item.ItemId == nItemId)
                {
                   vitemCountablelist.Add(item);
                }
            }
        }
        // Here item is the GameObject template field. The CItem locals named item inside the loops
        // only hide it within their own blocks.
        InitItemsByCount(itemContainer, item, vitemCountablelist.Count, "item");
        
        // Cleared first so that the first filled slot becomes the selection. If nothing matches,
        // ItemCtrl stays null and submit does nothing.
        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
        for (int i = 0; i < vitemCountablelist.Count; i++)
        {
            CItem item = vitemCountablelist[i];
            if (item != null)
            {
                GameObject itemObj = itemContainerTr.GetChild(i).gameObject;
                itemObj.SetActive(true);
                UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemObj, true, null);
                itemCtrl.ChangeItem(item, m_BitNum);
                if (GameManager.gameManager.PlayerDataPool.ItemCtrl == null)
                {
                    GameManager.gameManager.PlayerDataPool.ItemCtrl = itemCtrl;
                    GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(true);
                }
            }
        }
    }
    public void InitItemMissionByClass(MissionUnit unit, int nClassId, int nSubClassId)
    {
        m_MissionUnit = unit;
        List<CItem> lstItem = GameManager.gameManager.PlayerDataPool.BackPack.GetList();
        List<CItem> itemequiplist = new List<CItem>();    //没穿戴装备
        for (int j = 0; j < lstItem.Count; j++)
        {
            CItem item = lstItem[j];
            if (item != null)
            {
                // Only equipment the player is not wearing qualifies. Items whose equipment row
                // has Component 2, 8, 9 or 10 are skipped.
                if (item.IsEquipMent() && !item.IsPlayerEquiped())
                {
                    Shark.FB_EquipAttr data = FB_EquipAttrProvider.Instance.GetDataById(item.ItemId);
                    if (data != null && data.Component == 8 || data != null && data.Component == 9 || data != null && data.Component == 10 || data != null && data.Component == 2)
                        continue;
                    // The subclass is read as two digits: the tens must be at least nClassId and
                    // the units must equal nSubClassId. For example, subclass 53 passes for class
                    // 4 with subclass 3, but not with subclass 2.
                    if (item.GetSubClass() / 10 >= nClassId && item.GetSubClass() % 10 == nSubClassId)
                    {
                        itemequiplist.Add(item);
                    }
                }
            }
        }
        InitItemsByCount(itemContainer, item, itemequiplist.Count, "item");

        GameManager.gameManager.PlayerDataPool.ItemCtrl = null;
        for (int i = 0; i < itemequiplist.Count; i++)
        {
            CItem item = itemequiplist[i];
            // An item with no common-item row leaves its slot unfilled, although it was still
            // counted when the slot total was set.
            if (item != null && FB_CommonItemProvider.Instance.GetDataById(item.ItemId) != null)
            {
                GameObject itemObj = itemContainerTr.GetChild(i).gameObject;
                itemObj.SetActive(true);
                UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(itemObj, true, null);
                itemCtrl.ChangeItem(item,m_BitNum);
                // Unlike the by-id list, each control here is set up with
                // SetOnlySetSelectTrueOnClick.
                itemCtrl.SetOnlySetSelectTrueOnClick();                
                if (GameManager.gameManager.PlayerDataPool.ItemCtrl == null)
                {
                    GameManager.gameManager.PlayerDataPool.ItemCtrl = itemCtrl;
                    GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(true);
                }
            }
        }
    }
    void InitItemsByCount(GameObject container, GameObject child, int count, string name, UIEventListener.VoidDelegate clickDelegate = null)
    {
        // Adds slots only while the container has fewer than count children. The loop can only end
        // because each GetChild call adds a child, so existing slots are reused and never removed.
        while (container.transform.childCount < count)
        {

            GameObject itemObj = NGUITools.GetChild(container, itemRoot01, child);

            StringBuilder sb = MyStrBuilder.Get();
            sb.Append(name);
            sb.Append("_");
            // childCount - 1 is the index of the child just added, so the first clone in an empty
            // container is named item_0.
            sb.Append(container.transform.childCount - 1);
            string strName = sb.ToString();
            MyStrBuilder.Recycle(sb);
            itemObj.gameObject.name = strName;
            UIEventListener.Get(itemObj).onClick = clickDelegate;
        }
        // HideChildren gets count together with itemRoot01. The grid is repositioned after the
        // slot set changes.
        NGUITools.HideChildren(container, itemRoot01, count);
        container.GetComponent<UIGrid>().Reposition();
    }
    void OnSubmitClick(GameObject go)
    {
        // Submits only when a mission is stored and a slot is selected. The item's GUID is sent,
        // not its item id.
        if (m_MissionUnit != null && GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
        {
            long nItemId = GameManager.gameManager.PlayerDataPool.ItemCtrl.Item.ItemGuid;
            GameManager.gameManager.MissionManager.Mission_Submit(m_MissionUnit.MissionId, null, nItemId, false, 1);
            // Closes UI 85, and also UI 208 when GetUIByUIInfo finds it open.
            UIManager.CloseUI(85);
            if (UIManager.GetUIByUIInfo(208))
            {
                UIManager.CloseUI(208);
            }
        }
    }
    void OnCloseClick(GameObject o)
    {
        UIManager.CloseUI(85);     
    }
}
