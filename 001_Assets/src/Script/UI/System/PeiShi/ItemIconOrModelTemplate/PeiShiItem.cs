/*
 * Shows one accessory entry in a list. InitItem binds the prefab slots, stores the data row and
 * whether the item is owned, and fills the icon, name, lock mark and equipped mark. A click fires
 * one event that clears every entry's selection, selects this entry, then fires a second event
 * carrying its data row. InitItem must run before the other methods, because the slots are only
 * bound there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Games.Item;
using Shark;

public class PeiShiItem : ComponentBase
{
    private GameObject m_LockObj;
    private GameObject m_Select;
    private UIItemCtrl m_ItemCtrl; //图标
    private GameObject m_ItemCtrlGo; //图标的obj

    private UILabel m_PeiShiName; //名字

    private UILabel m_AvatarExp;

    /// <summary>
    /// Returns -1 while no data row has been set.
    /// </summary>
    public int ID
    {
        get
        {
            if (m_Data != null)
                return m_Data.ID;
            return -1;
        }
    }
    private FB_PeiShiCompoundBase m_Data;
    public FB_PeiShiCompoundBase Data
    {
        get { return m_Data; }
    }

    private bool m_bIsHave;

    private GameObject m_Equiped;

    private int m_BitNum = 0;

    private void InitInspector()
    {
        AttributeList lstAttr = GetAttrList();

        List<GameObject> goList = lstAttr.m_lstGameObj;

        m_LockObj = goList[0];
        m_Select = goList[1];

        m_ItemCtrlGo = goList[2];
        CheckAndAddComp<UIItemCtrl>(m_ItemCtrlGo);
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(m_ItemCtrlGo);

        m_PeiShiName = goList[3].GetComponent<UILabel>();
        m_AvatarExp = goList[4].GetComponent<UILabel>();
        m_Equiped = goList[5];

        UIButton vTempBtn = lstAttr.m_lstUIButton[0];

        // Clearing the list first keeps repeated InitItem calls from stacking click handlers.
        vTempBtn.onClick.Clear();
        vTempBtn.onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    /// <summary>
    /// 初始化道具
    /// </summary>
    public void InitItem(FB_PeiShiCompoundBase vData, bool bIsHave)
    {
        InitInspector();

        m_BitNum = Utils.GetBitNumOfItemShowTypeList(4301);

        m_Data = vData;
        m_bIsHave = bIsHave;

        // Each entry starts unselected, and the lock mark shows only when the item is not owned.
        SetSelectFalse();
        if (m_bIsHave)
        {
            m_LockObj.SetActive(false);
        }
        else
        {
            m_LockObj.SetActive(true);
        }

        CItem vItem = new CItem();
        vItem.ItemId = vData.ID;
        vItem.ItemShowGetPath = true;

        m_ItemCtrl.ChangeItem(vItem, m_BitNum);
        m_ItemCtrl.SetBtnOnClickNoneBtn();

        m_PeiShiName.text = vData.Name;
        m_AvatarExp.text = vData.AvatarExp.ToString();
        UpdateEquiped();
    }

    /// <summary>
    /// 更新配饰的装备显示
    /// </summary>
    public void UpdateEquiped()
    {
        m_Equiped.SetActive(false);
        if (m_Data != null)
        {
            // Type divided by 100 picks the slot: 1 compares against the current head accessory
            // id, 2 against the current chat accessory id. For example, Type 205 checks the chat
            // id, and any other group leaves the mark hidden.
            switch (m_Data.Type / 100)
            {
                case 1://显示装备的按钮
                    if (GameManager.gameManager.PlayerDataPool.PeiShiData.CurHeadPeiShiID == m_Data.ID)
                    {
                        m_Equiped.SetActive(true);
                    }
                    break;
                case 2://显示装备的按钮
                    if (GameManager.gameManager.PlayerDataPool.PeiShiData.CurChatPeiShiID == m_Data.ID)
                    {
                        m_Equiped.SetActive(true);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    public void SetSelectFalse()
    {
        if(m_Select != null)
            m_Select.SetActive(false);
    }

    public void SetSelectTrue()
    {
        if (m_Select != null)
            m_Select.SetActive(true);
    }

    public void ItemBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_Data == null)
            return;

        // Every entry clears its selection first, so only this entry stays selected.
        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectAllFalse);
        SetSelectTrue();

        CEventManager.Instance.FireEvent(EEventType.Event_SetSelectPeiShi, m_Data);
    }
}
