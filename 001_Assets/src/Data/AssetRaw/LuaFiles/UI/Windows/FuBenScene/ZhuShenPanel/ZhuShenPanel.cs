/*
 * Drives a panel for one god weapon. The panel shows three cost-item slots, a cost description and
 * a combat value, and it hosts an unlock child panel and a level-up child panel. InitPanel looks
 * up the weapon's base row and fills the slots from backpack counts. It picks the selected slot,
 * then shows exactly one child and passes itself in. The child reads NQuaityID and NSpeed from it
 * and calls back into UpdateSelectCostItem and ChangeSelectItem. SelectItem and NQuaityID are
 * shared selection state that must stay in step. Awake has to run before InitPanel, because it
 * binds every object that InitPanel touches.
 */
using System.Collections.Generic;
using FlatBuffers;
using Shark;
using UnityEngine;
using States;
using Games.Item;

public class ZhuShenPanelLogic : ComponentBase
{
    #region const field and other

    //神兵碎片
    private int nCurID = -1;
    //道具品质Index
    private int nQuaityID = -1;
    //经验条播放速度
    private float nSpeed = 200.0f;
    public int NQuaityID
    {
        get
        {
            return nQuaityID;
        }

        set
        {
            nQuaityID = value;
        }
    }

    public float NSpeed
    {
        get
        {
            return nSpeed;
        }

        set
        {
            nSpeed = value;
        }
    }

    //消耗道具列表
    private List<ShengBingCostItem> m_ItemList = null;

    private Shark.FB_GodWeaponBase nCurData;

    //当前使用位数
    private int m_BitNum;
    private UILabel m_ItemCostDesc = null;
    private UILabel m_Desc = null;
    private ZhuShenLevelUpPanel m_LevelUpPanel = null;
    private ZhuShenUnLockPanel m_UnLockPanel = null;

    /// <summary>
    /// Public because the unlock panel moves it and toggles it.
    /// </summary>
    public GameObject m_ItemDesc;
    private GameObject m_CombatRoot;
    private CombatShow m_CombatShow;

    /// <summary>
    /// Highlight effect that is moved onto the selected slot. PlayCostItemEffect replays it by
    /// toggling it off and on.
    /// </summary>
    private GameObject m_ItemEffectParent;
    #endregion

    #region method
    /// <summary>
    /// InitInspector must come first, because m_CombatRoot is only assigned there and CombatShow is
    /// added to its first child.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(15501);
        m_CombatShow = CheckAndAddComp<CombatShow>(m_CombatRoot.transform.GetChild(0).gameObject);
        m_Use = StrDictionary.GetClientDictionaryString(2002339);
        OnEnable();
    }
    /// <summary>
    /// Hides the effect and both child panels, so the next InitPanel starts with none of them
    /// visible. OnDestroy reuses this method.
    /// </summary>
    public override void OnDisable()
    {
        OnHide();
        m_UnLockPanel.SetRootObjActive(false);
        m_LevelUpPanel.SetRootObjActive(false);
    }

    public void OnHide()
    {
        m_ItemEffectParent.SetActive(false);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }

    private GameObject m_unlockDesc;
    private GameObject m_levelUpPanelbtns;
    private GameObject m_levelUpPanelSlider;
    /// <summary>
    /// Binds objects by fixed index 0 to 13 of the attribute list, so the order of that list has to
    /// match these indices.
    /// </summary>
    private void InitInspector()
    {
        AttributeList a = GetAttrList();
        m_UnLockPanel = CheckAndAddComp<ZhuShenUnLockPanel>(a.m_lstGameObj[0], false);
        m_LevelUpPanel = CheckAndAddComp<ZhuShenLevelUpPanel>(a.m_lstGameObj[1], false);

        m_ItemList = new List<ShengBingCostItem>();
        m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(a.m_lstGameObj[2]));
        m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(a.m_lstGameObj[3]));
        m_ItemList.Add(CheckAndAddComp<ShengBingCostItem>(a.m_lstGameObj[4]));
        m_ItemCostDesc = a.m_lstGameObj[5].GetComponent<UILabel>();
        m_ItemDesc = a.m_lstGameObj[6];
        m_Desc = a.m_lstGameObj[7].GetComponent<UILabel>();
        m_CombatRoot = a.m_lstGameObj[8];
        m_ItemEffectParent = a.m_lstGameObj[9];
        // Instantiates the effect prefab under its parent. The parent is kept hidden until a
        // selection change plays it.
        NGUITools.AddChild(m_ItemEffectParent, a.m_lstGameObj[10]);
        m_ItemEffectParent.SetActive(false);
        m_unlockDesc = a.m_lstGameObj[11];
        m_levelUpPanelbtns = a.m_lstGameObj[12];
        m_levelUpPanelSlider = a.m_lstGameObj[13]; ;
    }

    string m_Use;

    /// <summary>
    /// InitPanel sets this to true so that the first PlayCostItemEffect only hides the effect. The
    /// unlock panel clears it before it sends a request, so later refreshes replay the effect.
    /// </summary>
    public bool isInit = false;

    /// <summary>
    /// isShowUnlockDesc switches between showing the description alone and showing the buttons,
    /// slider and cost label. A panelState of 0 opens the unlock child, and any other value opens
    /// the level-up child. If the base row is missing, the method returns after the visibility
    /// toggles and leaves everything else as it was.
    /// </summary>
    public void InitPanel(int artifactID, bool isShowUnlockDesc ,int panelState = 0)
    {
        if (isShowUnlockDesc)
        {
            m_unlockDesc.SetActive(true);
            m_levelUpPanelbtns.SetActive(false);
            m_levelUpPanelSlider.SetActive(false);
            m_ItemCostDesc.gameObject.SetActive(false) ;
        }
        else
        {
            m_unlockDesc.SetActive(false);
            m_levelUpPanelbtns.SetActive(true);
            m_levelUpPanelSlider.SetActive(true);
            m_ItemCostDesc.gameObject.SetActive(true);
        }
        OnHide();
        isInit = true;
        nCurID = artifactID;
        nCurData = FB_GodWeaponBaseProvider.Instance.GetDataById(artifactID);
        if (nCurData == null) return;
        UIManager.SetLabel(m_Desc, StrDictionary.GetClientDictionaryString(2002338, nCurData.Name));
        InitCostItem();
        UpdateUseItemLabel();
        // Both children are hidden first, so only the one chosen below ends up active.
        m_UnLockPanel.SetRootObjActive(false);
        m_LevelUpPanel.SetRootObjActive(false);
        if (panelState == 0)
        {
            InitUnLockPanel(artifactID);
        }
        else
        {
            InitLevelUpPanel(artifactID);
        }
        UpdateCombat();
    }

    /// <summary>
    /// ProcessInit runs before InitPanel on the child, for both children.
    /// </summary>
    private void InitLevelUpPanel(int artifactID)
    {
        m_LevelUpPanel.SetRootObjActive(true);
        m_LevelUpPanel.ProcessInit(null);
        m_LevelUpPanel.InitPanel(nCurID, this);
    }

    private void InitUnLockPanel(int artifactID)
    {
        m_UnLockPanel.SetRootObjActive(true);
        m_UnLockPanel.ProcessInit(null);
        m_UnLockPanel.InitPanel(nCurID, this);
    }

    private ShengBingCostItem SelectItem = null;

    /// <summary>
    /// Refreshes every slot and returns the index of the last slot that has stock, or 0 when no
    /// slot has any. With counts 3,0,5 it returns 2; with 3,0,0 it returns 0; with 0,0,0 it returns
    /// 0. It also clears every slot's selection mark, so the caller has to reselect one.
    /// </summary>
    int UpdateCostItem()
    {
        int shareIndex = 0;
        for (int i = 0; i < m_ItemList.Count; i++)
        {
            //刷数据
            CItem tmpItem = new CItem();
            ShengBingCostItem tmpUnLockItem = m_ItemList[i];
            int itemId = nCurData.GetItemIDList(i);
            int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
            //记录最后一个有数量的item的index
            if (itemCount > 0)
            {
                shareIndex = i;
            }
            tmpItem.ItemId = itemId;
            tmpItem.ItemCount = itemCount;
            tmpUnLockItem.m_Item.ChangeItem(tmpItem, m_BitNum);
            //刷数字
            string str = string.Empty;
            // The count label gets one NGUI color tag when the count is zero and another tag
            // otherwise, followed by the number.
            if (itemCount == 0)
            {
                str = "[ff5d6b]";
            }
            else
            {
                str = "[FBFFFF]";
            }
            str = string.Format("{0}{1}", str, itemCount);
            tmpUnLockItem.m_Item.SetCountLabel(str);
            tmpUnLockItem.SetSelect(false);
            // Clicks on every slot's item view are routed to OnSelectItemOnClick.
            UIEventListener.Get(tmpUnLockItem.m_Item.gameObject).onClick = OnSelectItemOnClick;
            tmpUnLockItem.m_Item.ClearButtonClick();
        }
        return shareIndex;
    }

    /// <summary>
    /// Deactivating and then activating the effect re-enables it on each call after the first.
    /// </summary>
    void PlayCostItemEffect()
    {
        if (isInit)
        {
            m_ItemEffectParent.SetActive(false);
            isInit = false;
        }
        else
        {
            m_ItemEffectParent.SetActive(false);
            m_ItemEffectParent.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes only the selected slot at NQuaityID, colouring it the same way as UpdateCostItem.
    /// It does nothing when no slot is selected. The unlock panel calls it with the effect after an
    /// update event and without the effect when it runs out of items.
    /// </summary>
    public void UpdateSelectCostItem(bool bPlayEffect = true)
    {
        if (SelectItem != null)
        {
            int itemId = nCurData.GetItemIDList(NQuaityID);
            int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
            CItem tmpItem = new CItem();
            tmpItem.ItemId = itemId;
            tmpItem.ItemCount = itemCount;

            SelectItem.m_Item.ChangeItem(tmpItem, m_BitNum);
            string str = string.Empty;
            if (itemCount == 0)
            {
                str = "[ff5d6b]";
            }
            else
            {
                str = "[FBFFFF]";
            }
            str = string.Format("{0}{1}", str, itemCount);
            SelectItem.m_Item.SetCountLabel(str);
            if (bPlayEffect)
            {
                PlayCostItemEffect();
            }
        }
    }
    /// <summary>
    /// The default selection is the last slot with stock. A pending index in
    /// CurGodEngineryItemQuality overrides it once and is then reset to -1, so it affects only one
    /// InitPanel. For example, with a default of 2 and a pending value of 0, slot 0 is selected.
    /// </summary>
    void InitCostItem()
    {
        NQuaityID = UpdateCostItem();
        int gotoIndex = GameManager.gameManager.PlayerDataPool.CurGodEngineryItemQuality;
        if (gotoIndex != -1)
        {
            NQuaityID = gotoIndex;
            GameManager.gameManager.PlayerDataPool.CurGodEngineryItemQuality = -1;
        }
        SelectItem = m_ItemList[NQuaityID];
        m_ItemEffectParent.transform.localPosition = SelectItem.transform.localPosition;

        GameManager.gameManager.PlayerDataPool.ItemCtrl = SelectItem.m_Item;
        SelectItem.SetSelect(true);
    }

    /// <summary>
    /// Goes through the click handler, so selection, speed, label and sound all update along one
    /// path.
    /// </summary>
    public void ChangeSelectItem(int nQuilty)
    {
        ShengBingCostItem selectComponent = m_ItemList[nQuilty];
        OnSelectItemOnClick(selectComponent.m_Item.gameObject);
    }

    /// <summary>
    /// The clicked object is the item view, and its parent holds the slot component. Clicking the
    /// slot that is already selected calls BtnOnClickNoneBtn and keeps the selection. Any other
    /// slot moves the highlight, recomputes NQuaityID, picks a bar speed and rewrites the cost
    /// label.
    /// </summary>
    void OnSelectItemOnClick(GameObject child)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        GameObject selectGo = child.transform.parent.gameObject;
        if (selectGo == null)
        {
            return;
        }
        //改为对应caompent
        ShengBingCostItem selectComponent = ComponentFactory.Inst.GetComponent<ShengBingCostItem>(selectGo);
        // Casting both sides to object makes this a reference comparison of the two instances.
        if ((object)selectComponent == (object)SelectItem)
        {
            SelectItem.m_Item.BtnOnClickNoneBtn();
            return;
        }
        else
        {
            if (SelectItem != null)
            {
                SelectItem.SetSelect(false);
            }
        }
        SelectItem = selectComponent;
        //处理选中效果
        SelectItem.SetSelect(true);
        m_ItemEffectParent.transform.localPosition = SelectItem.transform.localPosition;
        //找到对应index
        for (int i = 0; i < nCurData.ItemIDListLength; i++)
        {
            if (nCurData.GetItemIDList(i) == SelectItem.m_Item.Item.ItemId)
            {
                NQuaityID = i;
                break;
            }
        }

        //变速
        switch (NQuaityID)
        {
            case 0:
                {
                    NSpeed = 200.0f;
                }
                break;
            case 1:
                {
                    NSpeed = 500.0f;
                }
                break;
            case 2:
                {
                    NSpeed = 1000.0f;
                }
                break;
        }
        UpdateUseItemLabel();
    }
    /// <summary>
    /// The label is m_Use, then the quality color prefix, then the item name.
    /// </summary>
    private void UpdateUseItemLabel()
    {
        string tmpStr = Utils.GetFellowNameColor(SelectItem.m_Item.Item.GetQuality());
        UIManager.SetLabel(m_ItemCostDesc, string.Format("{0}{1}{2}", m_Use, tmpStr, SelectItem.m_Item.Item.GetCommonItemTab.Name));
    }

    //战斗力
    public void UpdateCombat()
    {
        int tmpLevel = GameManager.gameManager.PlayerDataPool.GodEngineryLvl[nCurData.Order];
        tmpLevel = Mathf.Max(1, tmpLevel);
        float tmpCombat = 0;
        FB_GodWeaponLevel tmpData = FB_GodWeaponLevelProvider.Instance.GetDataById(nCurID * 10000 + tmpLevel);
        if (tmpData == null)
        {
            return;
        }
        for (int i = 0; i < tmpData.AttrValueListLength; i++)
        {
            if (i >= tmpData.AttrIDListLength)
            {
                break;
            }
            int tmpValue = tmpData.GetAttrValueList(i);
            int tmpType = tmpData.GetAttrIDList(i);
            if (FB_AttrPowerBaseProvider.Instance.GetDataById(tmpType) != null)
            {
                tmpCombat += tmpValue * FB_AttrPowerBaseProvider.Instance.GetDataById(tmpType).Ratio;
            }
        }

        m_CombatShow.SetCombat((long)tmpCombat);
    }
    #endregion
}
