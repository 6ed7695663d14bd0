/*
 * Drives the war pet equipment compound screen. Material slots hold a chosen equipment piece, a
 * selection panel lists the bag pieces that may be placed, and list entries show those pieces.
 * Picking an entry calls SetSate on the slot with the Item state. That fills the slot and
 * recomputes the compound target preview as the next-quality piece of the same component. Next the
 * parent panel's UpdateRate and SyncAllBreathing run, and the selection UI 482 is closed. Taking a
 * piece out reverses this, so the target preview falls back to the parent's default target item.
 */
using System.Collections.Generic;
using Common.ClientConfig;
using GameResource;
using Games.Item;
using Shark;
using Shared;
using UnityEngine;

public class WarPetEquipItemInfo : ComponentBase
{
    /// <summary>
    /// Each state shows exactly one of the empty placeholder, the lock cover or the item control.
    /// </summary>
    public enum EState
    {
        Empty = 0,
        Lock,
        Item,
    };

    public CombatPetItemCtrl m_itemCtrl;
    public GameObject m_emptyItem;
    public GameObject m_lockObj;
    public GameObject m_takeOffBtn;
    EState m_state = EState.Empty;
    public SMDWarPetEquipData m_CItem = null;
    public WarPetEquipCompoundPanel m_parentPanel;
    public override void Awake()
    {
        AttributeList tAttr = GetAttrList();
        // Object indexes 0 to 4 must be the item control, the empty placeholder, the lock cover,
        // the take-off button and the parent panel.
        m_itemCtrl = CheckAndAddComp<CombatPetItemCtrl>(tAttr.m_lstGameObj[0]);
        m_emptyItem = tAttr.m_lstGameObj[1];
        m_lockObj = tAttr.m_lstGameObj[2];
        m_takeOffBtn = tAttr.m_lstGameObj[3];
        m_parentPanel = CheckAndAddComp<WarPetEquipCompoundPanel>(tAttr.m_lstGameObj[4]);
        UIEventListener.Get(m_takeOffBtn).onClick = TakeOffBtnOnClick;
    }

    /// <summary>
    /// Clearing the slot through SetSate with no item also resets the parent's target preview; the
    /// rate and the breathing animation are refreshed afterwards.
    /// </summary>
    public void TakeOffBtnOnClick(GameObject go)
    {
        m_itemCtrl.gameObject.SetActive(false);
        m_emptyItem.SetActive(true);
        SetSate(EState.Empty);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
    }

    /// <summary>
    /// The Item state does not touch the take-off button itself; the button is shown only when a
    /// piece is passed in.
    /// </summary>
    public void SetSate(EState eState, SMDWarPetEquipData vCItem = null)
    {
        m_state = eState;
        switch (eState)
        {
            case EState.Empty:
                m_emptyItem.SetActive(true);
                m_lockObj.SetActive(false);
                m_itemCtrl.gameObject.SetActive(false);
                m_takeOffBtn.SetActive(false);
                break;
            case EState.Lock:
                m_emptyItem.SetActive(false);
                m_lockObj.SetActive(true);
                m_itemCtrl.gameObject.SetActive(false);
                m_takeOffBtn.SetActive(false);
                break;
            case EState.Item:
                m_emptyItem.SetActive(false);
                m_lockObj.SetActive(false);
                m_itemCtrl.gameObject.SetActive(true);
                break;
        }

        // m_CItem is overwritten in every state, so Empty or Lock calls without a piece clear it.
        m_CItem = vCItem;
        if (vCItem != null)
        {
            m_itemCtrl.SetItem(vCItem);
            m_takeOffBtn.SetActive(true);
            //设置为下级装备
            SMDWarPetEquipData tNextItem = new SMDWarPetEquipData();
            tNextItem.Component = vCItem.Component;
            tNextItem.TabId = vCItem.TabId;
            tNextItem.StrengthenLevel = m_parentPanel.GetPutInEquipStrengthenAllLevel();
            tNextItem.Guid = vCItem.Guid;
            tNextItem.SkilledExp = vCItem.SkilledExp;
            tNextItem.StarLevel = 0;
            var tDatas = FB_WarPetEquipProvider.Instance.ListData;
            FB_WarPetEquip tEquip = FB_WarPetEquipProvider.Instance.GetDataById(vCItem.TabId);
            // The first table row with the same Component and a quality one higher becomes the
            // target. For example, a quality 2 piece previews the first quality 3 piece of its
            // component. If no row matches, the target preview is left unchanged.
            for (int i = 0; i < tDatas.Count; ++i)
            {
                if (tDatas[i].Component == tNextItem.Component && tDatas[i].Quality == tEquip.Quality + 1)
                {
                    tNextItem.TabId = tDatas[i].ID;
                    m_parentPanel.m_tgtItemCtrl.SetItem(tNextItem, -1, -1, null, true);
                    m_parentPanel.m_tgtItemCtrl.SetItemOnClick(tDatas[i].ID);
                    return;
                }
            }
        }
        else
        {
            // With no piece in the slot, the target shows the parent's default target item.
            m_parentPanel.m_tgtItemCtrl.SetItem(m_parentPanel.m_targetCommonItem.ID, true);
            m_parentPanel.m_tgtItemCtrl.SetItemOnClick(m_parentPanel.m_targetCommonItem.ID);
        }
    }

    public EState GetState()
    {
        return m_state;
    }

    /// <summary>
    /// Only empty slots restart their placeholder's alpha tween from the beginning, so calling this
    /// on every slot puts their pulsing back in step.
    /// </summary>
    public void SyncBreathing()
    {
        if (GetState() == EState.Empty)
        {
            TweenAlpha tTween = m_emptyItem.transform.Find("Sprite").GetComponent<TweenAlpha>();
            tTween.ResetToBeginning();
            tTween.PlayForward();
        }
    }
}

/// <summary>
/// One entry in the equipment selection list; pressing it highlights the entry and releasing it
/// removes the highlight.
/// </summary>
public class WarPetEquipTableItem : ComponentBase
{
    public GameObject m_unSelectedBg;
    public GameObject m_selectedBg;
    public CombatPetItemCtrl m_itemCtrl;
    public UILabel m_nameLabel;
    public SMDWarPetEquipData m_equipInfo;

    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList tAttr = GetAttrList();
        m_unSelectedBg = tAttr.m_lstGameObj[0];
        m_selectedBg = tAttr.m_lstGameObj[1];
        m_itemCtrl = CheckAndAddComp<CombatPetItemCtrl>(tAttr.m_lstGameObj[2]);
        m_nameLabel = tAttr.m_lstGameObj[3].GetComponent<UILabel>();
        UIEventTrigger trigger = gameObject.GetComponent<UIEventTrigger>();
        trigger.onPress.Add(new EventDelegate(OnPetEquipTableItemPress));
        trigger.onRelease.Add(new EventDelegate(OnPetEquipTableItemRelease));
    }

    /// <summary>
    /// Reads the selected background's active state; setting it toggles both backgrounds as a pair.
    /// </summary>
    public bool Selected
    {
        get { return m_selectedBg.gameObject.activeSelf; }
        set
        {
            m_selectedBg.gameObject.SetActive(value);
            m_unSelectedBg.gameObject.SetActive(!value);
        }
    }

    public void OnPetEquipTableItemPress()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        Selected = true;
    }

    public void OnPetEquipTableItemRelease()
    {
        Selected = false;
    }

    /// <summary>
    /// The name label is updated only when the table row exists; otherwise it keeps its previous
    /// text.
    /// </summary>
    public void Init(SMDWarPetEquipData vCItem)
    {
        m_equipInfo = vCItem;

        m_itemCtrl.SetItem(vCItem);
        FB_WarPetEquip tEquip = FB_WarPetEquipProvider.Instance.GetDataById(vCItem.TabId);
        if (tEquip != null)
        {
            m_nameLabel.text = tEquip.Name;
        }
    }
}

/// <summary>
/// Popup that lists bag pieces that fit the parent's compound type and puts the clicked piece into
/// the slot that opened it.
/// </summary>
public class WarPetSelectEquipListPanel : ComponentBase
{
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public GameObject m_prfbTableItem;
    private CItemContainer m_backPack;

    //大背景
    UISprite m_BG;

    GameObject itemRoot01;

    //标题文字
    UILabel m_TittleLab;
    public CItem m_equipInfo;
    private WarPetEquipItemInfo m_equipItemInfo;
    private WarPetEquipCompoundPanel m_parentPanel;
    private WarPetEquipTableItem m_currentTableItem;
    public override void Awake()
    {
        SetAttributes();
    }

    private void SetAttributes()
    {
        AttributeList tAttr = GetAttrList();
        m_scrollView = tAttr.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = tAttr.m_lstGameObj[1].GetComponent<UIGrid>();
        // Indexes must match the prefab: 0 is the scroll view, 1 the grid, 5 the close button, 9
        // the entry template, and 6 is hidden. The background height is fixed at 390.
        m_prfbTableItem = tAttr.m_lstGameObj[9];

        m_BG = tAttr.m_lstSprite[0];

        tAttr.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        CheckAndAddComp<WarPetEquipTableItem>(m_prfbTableItem);
        tAttr.m_lstGameObj[6].SetActive(false);
        m_BG.height = 390;

        m_TittleLab = tAttr.m_lstLabel[0];
        m_TittleLab.text = StrDictionary.GetClientDictionaryString(2003073);

        // A container node made once and reused by HideChildren and GetChild, so entries are
        // recycled when the list is reopened.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
    }

    private static WarPetData WarPetData
    {
        get { return GameManager.gameManager.PlayerDataPool.WarPetData; }
    }

    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        UIManager.CloseUI(482);
    }

    /// <summary>
    /// Compound types 1101 to 1105 take bag pieces of quality 1 to 5 in turn, and any other type
    /// returns an empty list. Null entries, pieces without a table row and pieces already in a slot
    /// are skipped. The result is sorted by TabId, highest first.
    /// </summary>
    public static List<SMDWarPetEquipData> GetEquipList(WarPetEquipCompoundPanel vCompoundPanel, bool bExlusiveBindEquip)
    {
        List<SMDWarPetEquipData> lstcItems = new List<SMDWarPetEquipData>();

        FB_ItemCompoundType tItemCompoundType =
            vCompoundPanel.GetEquipCompoundType();
        for (int i = 0; i < WarPetData.BagEquipList.Count; i++)
        {
            if (WarPetData.BagEquipList[i] == null) continue;
            FB_WarPetEquip tEquip = FB_WarPetEquipProvider.Instance.GetDataById(WarPetData.BagEquipList[i].TabId);
            if (tEquip == null)
                continue;

            switch (tItemCompoundType.ID)
            {
                case 1101:
                    if (tEquip.Quality == 1)
                    {
                        CheckAddEquip(lstcItems, vCompoundPanel, WarPetData.BagEquipList[i], bExlusiveBindEquip);
                    }

                    break;
                case 1102:
                    if (tEquip.Quality == 2)
                    {
                        CheckAddEquip(lstcItems, vCompoundPanel, WarPetData.BagEquipList[i], bExlusiveBindEquip);
                    }

                    break;
                case 1103:
                    if (tEquip.Quality == 3)
                    {
                        CheckAddEquip(lstcItems, vCompoundPanel, WarPetData.BagEquipList[i], bExlusiveBindEquip);
                    }

                    break;
                case 1104:
                    if (tEquip.Quality == 4)
                    {
                        CheckAddEquip(lstcItems, vCompoundPanel, WarPetData.BagEquipList[i], bExlusiveBindEquip);
                    }

                    break;
                case 1105:
                    if (tEquip.Quality == 5)
                    {
                        CheckAddEquip(lstcItems, vCompoundPanel, WarPetData.BagEquipList[i], bExlusiveBindEquip);
                    }

                    break;
            }
        }


        //按照Tab表Id进行排序
        lstcItems.Sort((SMDWarPetEquipData x, SMDWarPetEquipData y) => { return y.TabId - x.TabId; });
        return lstcItems;
    }

    static private void CheckAddEquip(List<SMDWarPetEquipData> lst, WarPetEquipCompoundPanel vParent, SMDWarPetEquipData vCItem, bool bExlusiveBindEquip)
    {
        if (vParent.IsThisEquipInSlot(vCItem) == false)
        {
            lst.Add(vCItem);
        }
    }

    public void Init(WarPetEquipCompoundPanel vParent, WarPetEquipItemInfo vEquipItemInfo)
    {
        m_parentPanel = vParent;
        m_equipItemInfo = vEquipItemInfo;
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        List<SMDWarPetEquipData> tLstCItem = GetEquipList(vParent, false);
        // Old entries are hidden first, and one is reactivated or created for each piece, so
        // leftover entries from a longer list stay hidden.
        NGUITools.HideChildren(m_grid, itemRoot01);
        for (int i = 0; i < tLstCItem.Count; ++i)
        {
            GameObject tTableItem = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbTableItem);
            tTableItem.SetActive(true);
            WarPetEquipTableItem tWarPetEquipTableitem = CheckAndAddComp<WarPetEquipTableItem>(tTableItem);
            if (tWarPetEquipTableitem == null)
                continue;
            tWarPetEquipTableitem.Selected = false;
            // The click handler is assigned rather than added, so reused entries never collect
            // duplicate handlers.
            UIEventListener.Get(tTableItem).onClick = TableItemOnClick;
            tWarPetEquipTableitem.Init(tLstCItem[i]);
        }

        m_grid.Reposition();
        m_scrollView.ResetPosition();
        // The empty-list tip appears after layout, and the panel stays open with no entries.
        if (tLstCItem.Count == 0)
        {
            MessageTipManager.ShowTips(30010038);
        }

        tLstCItem.Clear();
        tLstCItem = null;
    }

    /// <summary>
    /// A click records the entry and confirms at once; there is no separate confirm step.
    /// </summary>
    private void TableItemOnClick(GameObject vGo)
    {
        if (vGo == null)
        {
            return;
        }

        var tTable = CheckAndAddComp<WarPetEquipTableItem>(vGo);
        if (tTable == null)
        {
            return;
        }

        m_currentTableItem = tTable;
        ConfirmPutIn();
    }

    /// <summary>
    /// The slot is filled before the rate and the breathing are refreshed, so both see the new
    /// piece. The popup closes last.
    /// </summary>
    private void ConfirmPutIn()
    {
        m_equipItemInfo.SetSate(WarPetEquipItemInfo.EState.Item, m_currentTableItem.m_equipInfo);
        m_parentPanel.UpdateRate();
        m_parentPanel.SyncAllBreathing();
        CloseBtnOnClick();
    }

    private void CanelPutIn()
    {
        CloseBtnOnClick();
    }
}
