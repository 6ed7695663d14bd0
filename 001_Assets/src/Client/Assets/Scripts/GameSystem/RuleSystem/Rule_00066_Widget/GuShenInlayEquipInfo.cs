/*
 * Shows one god item slot: its name labels, an item control, a red point and a grid of six gem
 * slots. Awake creates the six slots, all empty. InitData takes an SMDOldGodItemUnit, looks up its
 * config and stops unless GuShenData.IsEGuShenComponent accepts its Component. Otherwise it fills
 * the labels and calls UpdateDiamondList, which fetches the gem units for that god and component,
 * sorts them by Index and assigns them to the slots in order. SetClickState switches between the
 * selected and unselected backgrounds.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class GuShenInlayEquipInfo : ComponentBase
{
    private GameObject m_UnActiveBg;

    private GameObject m_ActiveBg;

    private GuShenItemCtrl m_ItemCtrl;

    private UIGrid m_DiamondGrid;

    private GameObject m_DiamondInfo;

    private GameObject m_RedPoint;

    private UILabel m_NameLabel_select;

    private UILabel m_NameLabel_unSelect;

    /// <summary>
    /// God id taken from the config in InitData; it is used together with the component to query
    /// gem and red point data.
    /// </summary>
    private int m_CurGuShenId;
    FB_OldGodItemBase m_BaseConfig;
    private List<SMDOldGodIndexUnit> m_DiamondUnitList;

    private SMDOldGodItemUnit m_Unit;

    public SMDOldGodItemUnit CurUnit
    {
        get
        {
            return m_Unit;
        }
    }

    /// <summary>
    /// Shortcut to the god data held in the shared player data pool.
    /// </summary>
    private GuShenData GuShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.GuShenData;
        }
    }

    public override void Awake()
    {
        m_DiamondUnitList = new List<SMDOldGodIndexUnit>();
        InitInspector();
        InitDiamondList();
    }

    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> gameObjList = attrList.m_lstGameObj;
        m_ActiveBg = gameObjList[0];
        m_UnActiveBg = gameObjList[1];
        m_ItemCtrl = CheckAndAddComp<GuShenItemCtrl>(gameObjList[2]);
        m_DiamondGrid = gameObjList[4].GetComponent<UIGrid>();
        m_DiamondInfo = gameObjList[5];
        m_RedPoint = gameObjList[6];
        List<UILabel> labelList = attrList.m_lstLabel;
        m_NameLabel_select = labelList[0];
        m_NameLabel_unSelect = labelList[1];
    }

    public void InitData(SMDOldGodItemUnit vUnit)
    {
        if (vUnit == null)
            return;
        m_Unit = vUnit;
        m_BaseConfig = FB_OldGodItemBaseProvider.Instance.GetDataById(vUnit.Id);
        if (m_BaseConfig == null)
            return;

        int component = m_BaseConfig.Component;

        // Items that fail the component check return here after m_Unit and m_BaseConfig have been
        // set, but the labels, gems and red point stay as they were.
        if (!GuShenData.IsEGuShenComponent(component)) return;
        m_CurGuShenId = m_BaseConfig.GodId;
        m_NameLabel_select.text = m_BaseConfig.Name;
        m_NameLabel_unSelect.text = m_BaseConfig.Name;
        m_ItemCtrl.ChangeItem(vUnit);
        m_ItemCtrl.SetNewTitle(false);
        m_ItemCtrl.IsShowBtn(false);

        UpdateDiamondList();

        SetRedPoint();
        // Renames the object to its component number.
        gameObject.name = m_BaseConfig.Component.ToString();
    }

    private void InitDiamondList()
    {
        // Creates six slots once; each starts empty, so its AddFace marker shows.
        for (int i = 0; i < 6; i++)
        {
            GameObject diamondObj = UITool.GetOrCreateGo(i, m_DiamondGrid.transform, m_DiamondInfo);
            diamondObj.name = i.ToString();
            UpdateDiamondUnitData(diamondObj, null);
        }
    }

    /// <summary>
    /// 更新宝石数据
    /// </summary>
    public void UpdateDiamondList()
    {
        if (m_BaseConfig == null)
            return;
        m_DiamondUnitList.Clear();
        m_DiamondUnitList.AddRange(GuShenData.GetDiamonIndexListByComponent(m_CurGuShenId, m_BaseConfig.Component));
        // After sorting, slot i gets the i-th unit; for example, units with Index 2 and 5 fill
        // slots 0 and 1, not 2 and 5.
        m_DiamondUnitList.Sort(CompareToByIndex);
        for (int i = 0; i < m_DiamondGrid.transform.childCount; i++)
        {
            Transform child = m_DiamondGrid.transform.GetChild(i);
            if (child == null)
            {
                continue;
            }
            if (i < m_DiamondUnitList.Count)
            {
                UpdateDiamondUnitData(child.gameObject, m_DiamondUnitList[i].Diamond);
            }
            else
            {
                // Slots beyond the unit count are cleared to the empty state.
                UpdateDiamondUnitData(child.gameObject, null);
            }
        }
    }
    /// <summary>
    /// Orders units by ascending Index.
    /// </summary>
    public int CompareToByIndex(SMDOldGodIndexUnit unit1,SMDOldGodIndexUnit unit2)
    {
        if (unit1.Index >= unit2.Index)
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// 根据位置获取对应的宝石数据
    /// </summary>
    private SMDOldGodDiamondUnit GetDiamondUnitByIndex(int index)
    {
        // Matches on the unit's Index rather than on its position in the list, and returns null
        // when no unit has that index.
        for (int i = 0; i < m_DiamondUnitList.Count; i++)
        {
            if (m_DiamondUnitList[i].Index == index)
            {
                return m_DiamondUnitList[i].Diamond;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据数据更新宝石界面信息
    /// </summary>
    private void UpdateDiamondUnitData(GameObject diamondObj, SMDOldGodDiamondUnit unit)
    {
        // The slot is always activated; the child named Item shows the gem (null clears it), and
        // AddFace shows only when the slot is empty. Children that are missing are skipped.
        diamondObj.SetActive(true);
        Transform item = diamondObj.transform.Find("Item");
        if (item != null)
        {
            GuShenDiamondItemCtrl itemCtrl = CheckAndAddComp<GuShenDiamondItemCtrl>(item.gameObject);
            itemCtrl.ChangeItem(unit);
            itemCtrl.IsShowTypeSpr( false);
            itemCtrl.IsShowBind(false);
        }
        item = diamondObj.transform.Find("AddFace");
        if (item != null)
            item.gameObject.SetActive(unit == null);
    }

    public void SetClickState(bool isActive)
    {
        m_ActiveBg.SetActive(isActive);
        m_UnActiveBg.SetActive(!isActive);
    }

    public void SetRedPoint()
    {
        // Reads m_BaseConfig.Component, so InitData must have set the config before this is
        // called.
        bool isShow = GuShenData.CheckInlayRedPointByComponent(m_CurGuShenId, m_BaseConfig.Component);
        m_RedPoint.SetActive(isShow);
    }
}
