/*
 * Fills the equipment list for one hero and shows its slot count. UpdateView stores the hero ID,
 * then rebuilds the rows with activated equipment first and the rest of the hero's equipment
 * after. It reuses ShenWangEquipItem components and stacks the rows vertically by each row's
 * Height. The slot limit and the unlocked and worn counts come from the shared ShenWangDianData,
 * and events refresh the slot label or rebuild the list for the current hero.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神位殿装备逻辑
/// </summary>
public class ShenWangEquipLogic : ComponentBase
{
    /// <summary>
    /// Hero whose equipment is listed. UpdateView sets it, and the event handlers and add button
    /// reuse it, so UpdateView must run before them.
    /// </summary>
    private int m_ShenWangHeroId;
    private ShenWangDianData m_ShenWangDianData;

    private List<ShenWangEquipItem> m_ShenWangEquipItemList;
    private UIScrollView m_Scroll_EquipList;

    public override void Awake()
    {
        InitAttributes();
        InitData();
        BindEvents();
        OnEnable();
        Start();
    }

    private void InitData()
    {
        m_ShenWangDianData = GameManager.Instance.PlayerDataPool.ShenWangDianData;
        m_ShenWangEquipItemList = new List<ShenWangEquipItem>();
        m_Scroll_EquipList = m_Panel_EquipScroll.GetComponent<UIScrollView>();
    }

    private void Start()
    {

    }

    public void UpdateView(int heroId)
    {
        m_ShenWangHeroId = heroId;
        UpdateEquipList();
        UpdateEquipSlotInfo();
    }

    /// <summary>
    /// 更新左侧列表
    /// <para>已激活的优先，再显示未激活的</para>
    /// </summary>
    private void UpdateEquipList()
    {
        // Activated records come first. Their table IDs are kept in a pooled list so that the full
        // table list below skips them and no equipment appears twice.
        List<Shark.SMDDreamlandLockEquip> activeList = m_ShenWangDianData.GetShenWangHeroActiveEquipList(m_ShenWangHeroId);
        List<int> tmpActiveList = MyListPool<int>.Get();
        int showCount = 0;
        if (activeList != null)
        {
            for (int i = 0; i < activeList.Count; i++)
            {
                GetOneEquipItem(showCount).UpdateItem(activeList[i]);
                tmpActiveList.Add(activeList[i].TabId);
                showCount++;
            }
        }

        List<Shark.FB_HuanJingEquip> equipList = m_ShenWangDianData.GetEquipDataList(m_ShenWangHeroId);
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                if (!tmpActiveList.Contains(equipList[i].ID))
                {
                    GetOneEquipItem(showCount).UpdateItem(equipList[i]);
                    showCount++;
                }
            }
        }

        // Returns the pooled list, then hides rows beyond showCount, lays out the shown rows and
        // resets the scroll view to its start.
        MyListPool<int>.Recycle(tmpActiveList);
        ShenWangDianManager.HideNoUseItem(m_Panel_EquipGrid.transform, showCount);
        UpdateEquipListPosition(showCount);
        m_Scroll_EquipList.ResetPosition();
    }

    /// <summary>
    /// Reuses rows in the same order as the hero entries in ShenWangEquipItem: cached component,
    /// then existing grid child, then a clone of the template. Indexes must be requested from 0
    /// upward.
    /// </summary>
    private ShenWangEquipItem GetOneEquipItem(int index)
    {
        ShenWangEquipItem equipItem;
        if (index < m_ShenWangEquipItemList.Count)
        {
            equipItem = m_ShenWangEquipItemList[index];
            UIChecker.SetActive(equipItem.gameObject, true);
            return equipItem;
        }

        GameObject itemObj;
        if (index < m_Panel_EquipGrid.transform.childCount)
        {
            itemObj = m_Panel_EquipGrid.transform.GetChild(index).gameObject;
        }
        else
        {
            itemObj = NGUITools.AddChild(m_Panel_EquipGrid, m_Item_ShenWangEquipItem, false);
        }
        UIChecker.SetActive(itemObj, true);
        equipItem = this.CheckAndAddComp<ShenWangEquipItem>(itemObj, true, null);
        m_ShenWangEquipItemList.Add(equipItem);
        return equipItem;
    }

    /// <summary>
    /// 列表布局
    /// </summary>
    /// <param name="count">显示的数量</param>
    private void UpdateEquipListPosition(int count)
    {
        int totalHeight = 0;
        for (int i = 0; i < count && i < m_ShenWangEquipItemList.Count; i++)
        {
            totalHeight += m_ShenWangEquipItemList[i].Height;
            m_ShenWangEquipItemList[i].transform.localPosition = new Vector3(0f, -totalHeight);
            totalHeight += 10;
        }
    }

    /// <summary>
    /// The add button shows only while unlocked slots are below the limit. The label reads worn
    /// over unlocked, for example 2/3.
    /// </summary>
    private void UpdateEquipSlotInfo()
    {
        int slotLimitCount = m_ShenWangDianData.GetHeroEquipSlotTotalCount(m_ShenWangHeroId);
        int unlockCount = m_ShenWangDianData.GetGroupHeroBaseSlotCount(m_ShenWangHeroId);
        int equipedCount = m_ShenWangDianData.GetShenWangHeroEquipedEquipCount(m_ShenWangHeroId);
        UIChecker.SetActive(m_Btn_Add.gameObject, unlockCount < slotLimitCount);
        UIManager.SetLabel(m_Lb_Count, equipedCount + "/" + unlockCount);
    }

    /// <summary>
    /// OnDisable here removes both event listeners registered from Awake.
    /// </summary>
    public override void OnDestroy()
    {
        PartMemberDispose();
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenWangEquipSlot, UpdateEquipSlotInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenWangEquipActive, UpdateEquipList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenWangEquipSlot, UpdateEquipSlotInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenWangEquipActive, UpdateEquipList);
    }

    /// <summary>
    /// Shows a tip when the hero is not active, then makes the same slot-limit check as
    /// ShenWangEquipItem.ToUnlockSlot before opening UI 639 for the unlock operation.
    /// </summary>
    private void Btn_Add_OnClick()
    {
        if (!m_ShenWangDianData.CheckShenWangHeroIsActive(m_ShenWangHeroId))
        {
            MessageTipManager.ShowTips(30300031);
            return;
        }

        int maxSlot = m_ShenWangDianData.GetHeroEquipSlotTotalCount(m_ShenWangHeroId);
        int slotCount = m_ShenWangDianData.GetGroupHeroBaseSlotCount(m_ShenWangHeroId);
        if (slotCount >= maxSlot)
        {
            MessageTipManager.ShowTips(2003099);
            return;
        }

        UIManager.ShowUI(639, (vSync, param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowShenWangEquipOptTips, Shark.DreamLandOpt.DreamLandOpt_Unlock, m_ShenWangHeroId);
        });
    }

    #region 控件操作部分
    #region 初始化
    /// <summary>
    /// Control indexes must match the order of the AttributeList lists on this object.
    /// </summary>
    private void InitAttributes()
    {
        AttributeList attr = this.transform.GetComponent<AttributeList>();
        m_Item_ShenWangEquipItem = attr.m_lstGameObj[0];
        m_Panel_EquipScroll = attr.m_lstGameObj[1];
        m_Panel_EquipGrid = attr.m_lstGameObj[2];

        m_Lb_Count = attr.m_lstLabel[0];

        m_Btn_Add = attr.m_lstUIButton[0];
    }

    private void BindEvents()
    {
        m_Btn_Add.onClick.Add(new EventDelegate(Btn_Add_OnClick));
    }
    #endregion

    #region 变量
    private GameObject m_Item_ShenWangEquipItem;
    private GameObject m_Panel_EquipScroll;
    private GameObject m_Panel_EquipGrid;

    private UILabel m_Lb_Count;

    private UIButton m_Btn_Add;
    #endregion
    #endregion

    #region 销毁数据
    private void PartMemberDispose()
    {
        m_Item_ShenWangEquipItem = null;
        m_Panel_EquipScroll = null;
        m_Panel_EquipGrid = null;
        m_Lb_Count = null;
        m_Btn_Add = null;
    }
    #endregion
}
