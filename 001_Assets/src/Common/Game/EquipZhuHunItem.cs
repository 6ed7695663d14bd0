/*
 * Shows one equipment entry in a list. InitItem binds the item's icon, name and one of three
 * status texts. A click plays a sound, fires a clear-all selection event and then shows this
 * entry's select icon. It then fires Event_UpdateZhuHun with the bound item. Selection lives only
 * in the active state of the select icon.
 */
using System.Collections.Generic;
using Games.Item;
using UnityEngine;

public class EquipZhuHunItem: ComponentBase
{
    private UIItemCtrl m_EquipItem;
    private UILabel m_EquipName;
    private UILabel m_ParamLabel;
    private GameObject m_SelectIcon;
    private CItem m_Item;

    /// <summary>
    /// Returns -1 when no item has been bound by InitItem yet.
    /// </summary>
    public long EquipGuid
    {
        get
        {
            if (m_Item != null)
            {
                return m_Item.ItemGuid;
            }
            return -1;
        }
    }
    
    private void InitInspector()
    {
        // The attribute list is read by position: object 0 is the item icon, 1 the name label, 2
        // the status label, 3 the select icon, and button 0 is the click target, so reordering the
        // prefab list breaks this mapping.
        var RseultMap = GetAttrList();
        List<GameObject> ResultList = RseultMap.m_lstGameObj;
        m_EquipItem = CheckAndAddComp<UIItemCtrl>(ResultList[0]);
        m_EquipName = ResultList[1].GetComponent<UILabel>();
        m_ParamLabel = ResultList[2].GetComponent<UILabel>();
        m_SelectIcon = ResultList[3];
        RseultMap.m_lstUIButton[0].onClick.Add(new EventDelegate(ItemBtnOnClick));
    }

    public void InitItem(CItem vEquip)
    {
        // Widget references are resolved here, before any text is written.
        InitInspector();
        m_Item = vEquip;
        m_EquipItem.ChangeItem(vEquip);
        m_EquipName.text = vEquip.GetName();
        // Equipment with JieLvl below 7 gets the first text; from 7 up, the text depends on
        // whether ShenBingLevel and BaoShiLevel are both exactly 15, e.g. JieLvl 8 with levels 15
        // and 14 takes the third text.
        if (vEquip.GetEquipAttrTab.JieLvl < 7)
        {
            m_ParamLabel.text = StrDictionary.GetClientDictionaryString(1662442);
        }
        else
        {
            if (vEquip.ShenBingLevel == 15 && vEquip.BaoShiLevel == 15)
            {
                m_ParamLabel.text = StrDictionary.GetClientDictionaryString(1662443);
            }
            else
            {
                m_ParamLabel.text = StrDictionary.GetClientDictionaryString(1662444);
            }
        }
    }

    public void SetSelectTrue()
    {
        m_SelectIcon.SetActive(true);
    }

    public void SetSelectFalse()
    {
        m_SelectIcon.SetActive(false);
    }

    public void ItemBtnOnClick()
    {
        
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        
        // With no item bound, the click only plays the sound.
        if (m_Item != null)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetSelectAllFalse);
            SetSelectTrue();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateZhuHun, m_Item); 
        }
    }
}
