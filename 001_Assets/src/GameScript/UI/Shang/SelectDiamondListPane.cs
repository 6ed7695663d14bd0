/*
 * Pane that lists the backpack diamonds matching one set type and lets the player either click a
 * row to inlay that diamond into an equipment slot or take off the diamond already in the slot.
 * Init must run first, because it stores the equipment, slot index and current diamond id that
 * both actions read, then rebuilds the grid rows. It also enables the take-off button only for ids
 * other than -1. Each action checks its inputs locally, sends a request message over NetworkSystem
 * and then closes the pane through CloseBtnOnClick.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using LitJson;
using DataTable;
using Games.GlobeDefine;
using Games;
using FAnimation;
using Games.ExploreLevel;
using Shark;
using Games.Item;
using Games.LevelSystem;
using FB.PB;

public class SelectDiamondListPane : ComponentBase
{
    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    public UIButton m_takeOffBtn;
    public UILabel m_tipsLabel;
    public GameObject m_prfbDiamondTableItem;
    private InlayPanel m_parentPanel;
    private InlayData m_inlayData;
    private CItemContainer m_backPack;
    /// <summary>
    /// Created once by the null check in SetAttributes as an empty node under this object; Init
    /// passes it with the grid to NGUITools.HideChildren and GetChild when rebuilding rows.
    /// </summary>
    private GameObject itemRoot01 = null;

    public CItem m_equipInfo;
    public int SlotIndex { get; set; }
    public int DiamondId { get; set; }

    public override void Awake()
    {
        SetAttributes();

    }

    /// <summary>
    /// Attribute list slots are read by fixed position: 0 scroll view, 1 grid, 2 take-off button, 3
    /// tips label, 4 row prefab, 5 close button; a prefab with a different order binds the wrong
    /// objects.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_scrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_takeOffBtn = attrList.m_lstGameObj[2].GetComponent<UIButton>();
        m_tipsLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_prfbDiamondTableItem = attrList.m_lstGameObj[4];

        // The close button is wired only here and is not kept in a field.
        attrList.m_lstGameObj[5].GetComponent<UIButton>().onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_takeOffBtn.onClick.Add(new EventDelegate(TakeOffBtnOnClick));

        if (null == itemRoot01)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        UIManager.CloseUI(482);
    }
    private void OnCloseFinished()
    {
        this.gameObject.SetActive(false);
    }
    public void TakeOffBtnOnClick()
    {
        // Stops with a tip when the backpack reports zero or less free capacity, so nothing is
        // sent in that case.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(1617);
            return;
        }
        CG_DiamondTakeOff_Ask msg = new CG_DiamondTakeOff_Ask();

        // The equip point is the equipment's Component value plus its ring index from the equip
        // pack, the same formula the row click uses; for example, Component 8 with ring index 1
        // gives point 9.
        int EquipRingIdx = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipRingIdx(m_equipInfo);
        msg.equipPoint = m_equipInfo.GetEquipAttrTab.Component + EquipRingIdx;

        msg.slotIndex = SlotIndex;
        msg.diamondId = DiamondId;

        NetworkSystem.Instance.SendMessage(msg);
        // The pane closes right after the send, without waiting for any reply.
        CloseBtnOnClick();
    }
    public void Init(int nDiamondSetType, int nDiamondId, CItem vEquip, int nSlotIndex)
    {
        m_tipsLabel.text = StrDictionary.GetClientDictionaryString(1638);
        m_backPack = GameManager.gameManager.PlayerDataPool.BackPack;
        m_inlayData = GameManager.gameManager.PlayerDataPool.InlayData;
        DiamondId = nDiamondId;
        m_equipInfo = vEquip;
        SlotIndex = nSlotIndex;

        Dictionary<int, int> Cache1 = new Dictionary<int, int>();
        List<CItem> cachedItems = new List<CItem>(); // 缓存的item
        // An item qualifies only if it is a diamond, has an FB_DiamondBase row, and that row's
        // SetType equals nDiamondSetType. Every qualifying stack is kept separately, so two stacks
        // of the same diamond give two rows.
        for (int i = 0; i < m_backPack.ItemList.Count; i++)
        {
            if (m_backPack.ItemList[i].IsDiamond())
            {
                FB_DiamondBase fBDiamondBase = FB_DiamondBaseProvider.Instance.GetDataById(m_backPack.ItemList[i].ItemId);
                if (fBDiamondBase != null)
                {
                    if (fBDiamondBase.SetType == nDiamondSetType)
                    {
                        cachedItems.Add(m_backPack.ItemList[i]); // 将钻石物品添加到缓存列表中
                        if (!Cache1.ContainsKey(m_backPack.ItemList[i].ItemId))
                        {
                            Cache1.Add(m_backPack.ItemList[i].ItemId, m_backPack.ItemList[i].ItemCount);
                        }
                        else
                        {
                            Cache1[m_backPack.ItemList[i].ItemId] += m_backPack.ItemList[i].ItemCount;
                        }
                    }
                }
            }
        }
        List<KeyValuePair<int, int>> Cache2 = Cache1.OrderByDescending(item => item.Key).ToList();
        NGUITools.HideChildren(m_grid, itemRoot01, 0);

        // 根据物品类型和强化等级对缓存的item进行排序
        cachedItems.Sort((x, y) => SortByCuiLianCount(x, y));

        FB_DiamondBase diamond = FB_DiamondBaseProvider.Instance.GetDataById(nDiamondId);
        int itemCount = Cache2.Count;

        // Each row keeps its CItem in item_diamond, which the click handler later reads for the
        // GUID, and receives the equipment and slot index so that the handler can rebuild the
        // equip point.
        for (int i = 0; i < cachedItems.Count; i++)
        {
            CItem item = cachedItems[i];
            // 生成物品UI并进行相关的初始化操作
            GameObject childNode = NGUITools.GetChild(m_grid.gameObject, itemRoot01, m_prfbDiamondTableItem);
            DiamondTableItem controller = CheckAndAddComp<DiamondTableItem>(childNode, true);
            if (controller != null)
            {
                controller.item_diamond = item;
                UIEventListener.Get(childNode).onClick = DiamondTableItemOnClick;
                controller.Init(item.ItemId, item.ItemCount, false, vEquip, nSlotIndex, item.CuiLianLevel);
            }
        }

        // Layout is reset only after all rows exist, so it covers the full new list.
        m_grid.Reposition();
        m_scrollView.ResetPosition();
        Cache2.Clear(); Cache2 = null;

        // An id of -1 turns off the button, its scale effect and its Enable child and shows the
        // Disable child; any other id reverses all four.
        if (nDiamondId == -1)
        {
            m_takeOffBtn.enabled = false;
            m_takeOffBtn.gameObject.GetComponent<UIButtonScale>().enabled = false;
            m_takeOffBtn.transform.Find("Enable").gameObject.SetActive(false);
            m_takeOffBtn.transform.Find("Disable").gameObject.SetActive(true);
        }
        else
        {
            m_takeOffBtn.enabled = true;
            m_takeOffBtn.gameObject.GetComponent<UIButtonScale>().enabled = true;
            m_takeOffBtn.transform.Find("Enable").gameObject.SetActive(true);
            m_takeOffBtn.transform.Find("Disable").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Sorts by descending ItemId, then by descending CuiLianLevel; for example, stacks (id 5,
    /// level 1), (7, 0) and (5, 3) come out as (7, 0), (5, 3), (5, 1).
    /// </summary>
    private int SortByCuiLianCount(CItem citem1, CItem citem2)
    {
        // 按物品类型进行排序
        if (citem1.ItemId != citem2.ItemId)
        {
            return citem2.ItemId - citem1.ItemId;
        }
        // 按淬炼等级进行排序
        return citem2.CuiLianLevel - citem1.CuiLianLevel;
    }

    /// <summary>
    /// For rows without the arrow, a chain of checks runs, and each failing check shows its own tip
    /// and returns before any inlay request is sent.
    /// </summary>
    private void DiamondTableItemOnClick(GameObject vGo)
    {
        if (null == vGo)
        {
            return;
        }
        DiamondTableItem diamondTableItem = CheckAndAddComp<DiamondTableItem>(vGo, true);
        if (null == diamondTableItem)
        {
            return;
        }
        //如果点击的是当前在装备的钻石，则跳转到进阶界面
        if (diamondTableItem.m_arrow.activeSelf)
        {
            if (m_parentPanel != null)
            {
                UIAnimationUtil.AddPopUIAnimation(1, m_parentPanel.m_diamondLevelUpPanel.gameObject);
                CheckAndAddComp<DiamondLevelUpPanel>(m_parentPanel.m_diamondLevelUpPanel, true).Init(diamondTableItem.m_equipInfo, diamondTableItem.m_equipInfo.GetEquipAttrTab.Component, diamondTableItem.SlotIndex, diamondTableItem.DiamondId);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
            }
        }
        else
        {
            FB_DiamondSet diamondSetData = FB_DiamondSetProvider.Instance.GetDataById(diamondTableItem.m_equipInfo.GetEquipAttrTab.Component);
            if (!InlayData.IsSlotUnLock(diamondTableItem.m_equipInfo, diamondTableItem.m_equipInfo.GetEquipAttrTab.Component, diamondTableItem.SlotIndex))
            {
                MessageTipManager.ShowTips(1611);
                return;
            }
            int EquipRingIdx = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipRingIdx(diamondTableItem.m_equipInfo);
            int equipPoint = diamondTableItem.m_equipInfo.GetEquipAttrTab.Component + EquipRingIdx;

            // The equip point must lie in 0 to 15 before it indexes m_inlayData.m_Data, and only
            // then is the slot index checked against that point's SlotArray length.
            if (equipPoint <= -1 || equipPoint >= 16)
            {
                MessageTipManager.ShowTips(1614);
                return;
            }

            if (diamondTableItem.SlotIndex < 0 || diamondTableItem.SlotIndex >= m_inlayData.m_Data[equipPoint].SlotArray.Count)
            {
                MessageTipManager.ShowTips(1615);
                return;
            }

            // Equip point 10 is refused with its own tip even though it is in range.
            if (equipPoint == 10)
            {
                MessageTipManager.ShowTips(1613);
                return;
            }

            if (!m_backPack.IsHaveItem(diamondTableItem.DiamondId))
            {
                MessageTipManager.ShowTips(1618);
                return;
            }

            // A nonzero slot value makes the request a replacement, which also needs backpack
            // capacity; for example, a zero SlotArray entry skips the capacity check and sends
            // isReplace false.
            if (m_inlayData.m_Data[equipPoint].SlotArray[diamondTableItem.SlotIndex] != 0)
            {
                if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0)
                {
                    MessageTipManager.ShowTips(1617);
                    return;
                }
            }


            CG_DiamondInlay_Ask msg = new CG_DiamondInlay_Ask();
            msg.equipPoint = equipPoint;
            msg.slotIndex = diamondTableItem.SlotIndex;
            msg.diamondId = diamondTableItem.DiamondId;
            msg.isReplace = m_inlayData.m_Data[equipPoint].SlotArray[diamondTableItem.SlotIndex] != 0;//设置为替换装备
            msg.diamondGuid = diamondTableItem.item_diamond.ItemGuid;//钻石的GUID
            NetworkSystem.Instance.SendMessage(msg);
        }
        // Reached on every path except the early returns, including the arrow branch when
        // m_parentPanel is null.
        CloseBtnOnClick();
    }

}
