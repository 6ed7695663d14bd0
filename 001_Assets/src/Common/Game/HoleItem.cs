/*
 * Shows one gem hole of an equipment set-stone slot. InitHole chooses a locked, empty (add icon)
 * or filled state, then fills the hole name and its bonus text from the slot configuration. It
 * also raises a red point when the backpack holds enough materials for the next level. A click
 * goes through ItemBtnSound, stores the hole index on EquipSetStoneManager and fires a clear-all
 * selection event. It then selects this hole and fires a stone-effect event carrying the hole
 * data.
 */
using System;
using System.Text;
using Games.Item;
using NGui.Common.UIViewHelper;
using Shark;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using CProtocol;
using Games.Chat;
using Games.Global;
using ProtocolBuffer;
using UnityEngine.Serialization;
using GroupType = Games.Global.GroupType;

public class HoleItem : ComponentBase
{
    public UIItemCtrl m_HoleCtrl;
    public UILabel m_ItemTip;
    public UILabel m_AttrLabel;
    public UILabel m_LockLabel;
    public UILabel m_ItemName;
    public GameObject m_SelectObj;
    public GameObject m_AddObj;
    public GameObject m_WarnIcon;
    public GameObject m_LockObj;
    
    /// <summary>
    /// Hole position within the slot; it feeds the config lookups and the red-point rule, where
    /// index 0 skips the player-level check.
    /// </summary>
    private int m_Index;
    private bool m_IsSelect;
    private EquipSetStone m_HoleData;
    /// <summary>
    /// Set by InitHole: true only when materials suffice for the next level and the hole is not
    /// locked.
    /// </summary>
    public bool IsRedPoint;

    public EquipSetStone HoleData
    {
        get { return m_HoleData; }
    }

    public bool IsSelect
    {
        get { return m_IsSelect; }
    }

    public override void Awake()
    {
        // Widgets are assigned from the attribute list only while m_SelectObj is unset, so the
        // repeated call from InitHole does not add the click handler a second time.
        if (m_SelectObj == null)
        {
             var atts = GetAttrList();
             m_HoleCtrl = CheckAndAddComp<UIItemCtrl>(atts.m_lstGameObj[0]);
             m_SelectObj = atts.m_lstGameObj[1];
             m_AddObj = atts.m_lstGameObj[2];
             
             m_WarnIcon = atts.m_lstGameObj[3];
             
             m_LockObj = atts.m_lstGameObj[4];
             
             m_ItemTip = atts.m_lstLabel[0];
             m_AttrLabel = atts.m_lstLabel[1];
             m_LockLabel = atts.m_lstLabel[2];
             m_ItemName = atts.m_lstLabel[3];
             gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(ItemBtnSound));
        }

    }

    public void InitHole(EquipSetStone vHole, int nIndex, bool locked, int nComponent)
    {
        // Makes sure widget references exist before they are used, in case InitHole runs first.
        Awake();
        m_HoleCtrl.ClearQualityEffect();
        m_HoleData = vHole;
        m_Index = nIndex;
        // A null hole counts as locked; the next two lines read vHole.Level only when the lock
        // object is inactive, which means vHole is not null there.
        m_LockObj.SetActive(vHole == null || locked);
        m_HoleCtrl.gameObject.SetActive(!m_LockObj.activeSelf && vHole.Level>0);
        m_AddObj.SetActive(!m_LockObj.activeSelf && vHole.Level == 0);
        // Must come after m_HoleData and m_Index are assigned, because CheckRedPoint reads both.
        IsRedPoint = CheckRedPoint() && !locked;
        // Maps nComponent to the group type passed to GetNameOfGroup, e.g. nComponent 4 gives
        // arrType[4] = 2; nComponent outside 0 to 11 throws IndexOutOfRangeException.
        int[] arrType = new int[]{1,2,3,1,2,2,2,2,3,3,0,0};
        m_ItemName.text = EquipSetStoneManager.GetNameOfGroup(nIndex,arrType[nComponent]);
        if (vHole == null)
        {
            m_HoleCtrl.gameObject.SetActive(false);
            return;
        }
        m_WarnIcon.SetActive(IsRedPoint);
        // An empty hole (Level 0) looks up the level-1 configuration, so it still has attributes
        // to preview.
        FB_EquipSetStone config = GameManager.gameManager.EquipSetStoneManager.GetEquipSlotSetAttrData(nComponent, nIndex, vHole.Level==0?1:vHole.Level);
        // The colour is keyed by Level + 1, so an empty hole uses the level-1 colour.
        string quality = GameManager.gameManager.EquipSetStoneManager.GetQualityColor(vHole.Level+1);
        if (config != null)
        {
            StringBuilder buil = MyStrBuilder.Get();
            m_AttrLabel.text = "";
            for (int j = 0; j < config.AttrIDListLength; j++)
            {
                // Entries with a negative attribute ID are skipped.
                if (config.GetAttrIDList(j) >= 0)
                {
                    // The icon is rebuilt from the config's first upgrade item with guid -1 on
                    // each kept attribute; every pass sets the same item.
                    CItem nItem = new CItem();
                    nItem.ItemId = config.GetLevelUpItemIdList(0);
                    nItem.ItemGuid = -1;
                    m_HoleCtrl.ChangeItem(nItem);
                    m_ItemTip.text =  StrDictionary.GetClientDictionaryString(2070020) + m_HoleData.Level;
                    string attrStr = StrDictionary.GetClientDictionaryString(config.GetAttrIDList(j));
                    if (j > 0)
                    {
                        buil.Append("\n");
                    }
                    buil.Append(quality);
                    buil.Append(attrStr);
                    buil.Append("+");
                    buil.Append(UIManager.GetAttrValueTxt(config.GetAttrValueList(j), (EPropertyType)config.GetAttrIDList(j)));
                }
            }
            if (config.AttrAdd > 0)
            {
                buil.Append("\n");
                buil.Append(quality);
                buil.Append(StrDictionary.GetClientDictionaryString(2070001));
                buil.Append("+");
                // The stored value is divided by 100 and shown as a percentage with trailing zeros
                // trimmed, e.g. 250 becomes "2.50", then "2.5%", and 300 becomes "3.00", then
                // "3.", then "3%".
                buil.Append((config.AttrAdd/100f).ToString("f2").TrimEnd('0').TrimEnd('.'));
                buil.Append("%");
            }
            string calStr = buil.ToString();
            // The builder goes back to the pool only after ToString has taken its text.
            MyStrBuilder.Recycle(buil);
            m_AttrLabel.text = calStr;
        }
    }

    private bool CheckRedPoint()
    {
        if (m_HoleData != null)
        {
            // Uses the next level's config (Level + 1), whose upgrade lists give two material item
            // IDs and their required counts.
            FB_EquipSetStone config = GameManager.gameManager.EquipSetStoneManager.GetEquipSlotSetAttrData(m_HoleData.EquipComponent, m_Index,m_HoleData.Level + 1);
            if (config != null)
            {
                int nDataId = config.GetLevelUpItemIdList(0);

                int nNextId = config.GetLevelUpItemIdList(1);

                int needCount = config.GetLevelUpItemCountList(0);

                int needNextCount = config.GetLevelUpItemCountList(1);
                int totalCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nDataId);
                int totalNextCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nNextId);
                // Hole 0 shows the red point whenever both materials suffice; other holes also
                // need player level 300 or more, e.g. hole 1 with enough materials at level 299
                // returns false.
                if (m_Index == 0)
                {
                    if (totalCount >= needCount && totalNextCount >= needNextCount)
                    {
                        return true;
                    }
                }
                else
                {
                    if (GameManager.gameManager.PlayerDataPool.AttrData.Level >= 300)
                    {
                        if (totalCount >= needCount && totalNextCount >= needNextCount)
                        {
                            return true;
                        }   
                    }
                }
            }
        }
        return false;
    }

    public void SetSelectFalse()
    {
        m_IsSelect = false;
        if (m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(false);
        }
    }

    public void SetSelectTrue()
    {
        m_IsSelect = true;
        if (!m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(true);
        }

    }

    /// <summary>
    /// The selection cache and clear-all event come before this hole marks itself. The stone-effect
    /// event fires only when hole data exists, with true when the hole's Id is 0.
    /// </summary>
    public void ItemBtnOnClcik()
    {
        GameManager.gameManager.EquipSetStoneManager.CacheSelectHoleIndex = m_Index;
        CEventManager.Instance.FireEvent(EEventType.Event_SetHoleSelectAllFasle);
        m_IsSelect = true;
        if (!m_SelectObj.activeSelf)
        {
            m_SelectObj.SetActive(true);
        }
        if (m_HoleData == null)
        {
            return;
        }
        if (m_HoleData.Id == 0)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStoneEffect, m_HoleData, true);
        }
        else
        {
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateStoneEffect, m_HoleData, false);
        }
    }
    
    /// <summary>
    /// Registered as the button handler in Awake; it plays the click sound, then runs the selection
    /// logic.
    /// </summary>
    private void ItemBtnSound()
    {
       GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ItemBtnOnClcik();
    }
    
}
