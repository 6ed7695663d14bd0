/*
 * Drives the ZhuanJing upgrade panel. It picks one of four prefab roots by the player's MenPai,
 * binds table rows to child items on two sub-panels by Position, and shows name, level, unlock
 * limits, effects and cost for the selected item. Awake wires widgets from an AttributeList and
 * then runs OnEnable, which subscribes to CEventManager events and builds the panel; OnDisable
 * removes the same subscriptions. SetSelectZhuanJingItem stores the chosen row in m_Data and
 * refreshes every detail widget, and later handlers such as UpdateCost and LevelUpBtnOnClick read
 * that stored row. The two tab buttons switch sub-panels and auto-select an item, honoring a
 * one-shot target ID kept in PlayerDataPool.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 传晶界面逻辑
/// </summary>
public class ZhuanJingLogic : ComponentBase
{

    /// <summary>
    /// The two tab sprites trade the same pair of sprite names when the tabs switch, so the active
    /// tab's look comes only from which handler ran last.
    /// </summary>
    private UISprite m_LastBtn;
    //上一个职业
    private UISprite m_NextBtn;
    //下一个职业
    private UISprite m_ZhuanJingIcon;

    /// <summary>
    /// Detail labels for the selected item, rewritten on every selection by SetSelectZhuanJingItem
    /// and its helpers.
    /// </summary>
    private UILabel m_ZhuanJingName;
    //传晶名称
    private UILabel m_ZhuanJingLevel;
    //传晶LV
    private UILabel m_ZhuanJingLimit;
    //传晶前置条件描述

    private UIScrollView m_MaxScrollView;
    //最大等级加成效果滚动条
    private UILabel m_MaxLvlLabel;
    //最大等级加成效果描述
    private UILabel m_MaxLvlLabTitlt;
    //最大等级加成效果/无加成效果 标题

    private UIScrollView m_NextScrollView;
    //下级等级加成效果滚动条
    private UILabel m_NextLvlLabel;
    //下级等级加成效果描述

    private UILabel m_CostLabel;
    //升级所需传晶点数
    private GameObject m_LevelUpBtn;
    //传晶升级按钮
    private GameObject m_FullLevelObj;
    //传晶满级标志

    private GameObject m_FenJieRedPoint;
    //分解红点
    private GameObject m_LevelUpRedPoint;
    //升级红点

    private GameObject m_FullLvlLabel;
    //已达到最大等级标志

    private GameObject m_LastPanel;
    /// <summary>
    /// Both sub-panel objects stay null until InitZhuanJingPanel runs; afterwards their activeSelf
    /// flags decide which item lists the refresh handlers walk.
    /// </summary>
    private GameObject m_NextPanel;

    private GameObject m_LastRoot;
    //上一个职业传晶面板根节点
    private GameObject m_NextRoot;
    //下一个职业传晶面板根节点

    private GameObject m_DownRedPoint;
    //底部页签提示

    private FB_XingHunZhuanJingBase m_Data = null;
    //选中传晶数据

    private bool m_bIsEnough = false;
    //是否传晶点数足够
    private bool m_bIsDowmRedPoint = false;
    //底部页签提示
    private void InitInspector()
    {
        // Every widget comes from fixed indexes in the AttributeList lists, so the prefab's list
        // order must match these indexes exactly; a missing or reordered entry throws or binds the
        // wrong widget.
        AttributeList mAttributeList = transform.GetComponent<AttributeList>();

        //界面物体
        var goList = mAttributeList.m_lstGameObj;
        // Entries 0 to 3 are the four per-MenPai roots; InitZhuanJingPanel indexes this list with
        // MenPai / 10 - 1.
        m_ZhuanJingRoot.Add(goList[0]);
        m_ZhuanJingRoot.Add(goList[1]);
        m_ZhuanJingRoot.Add(goList[2]);
        m_ZhuanJingRoot.Add(goList[3]);
        m_MaxScrollView = goList[4].GetComponent<UIScrollView>();
        m_NextScrollView = goList[5].GetComponent<UIScrollView>();
        m_LevelUpBtn = goList[6];
        m_FullLevelObj = goList[7];
        m_FenJieRedPoint = goList[8];
        m_LevelUpRedPoint = goList[9];
        m_FullLvlLabel = goList[10];
        m_DownRedPoint = goList[11];
        //Label
        var lblList = mAttributeList.m_lstLabel;
        m_ZhuanJingName = lblList[0];
        m_ZhuanJingLevel = lblList[1];
        m_ZhuanJingLimit = lblList[2];
        m_MaxLvlLabel = lblList[3];
        m_NextLvlLabel = lblList[4];
        m_CostLabel = lblList[5];
        m_MaxLvlLabTitlt = lblList[6];
        //Sprite
        var spList = mAttributeList.m_lstSprite;
        m_LastBtn = spList[0];
        m_NextBtn = spList[1];
        m_ZhuanJingIcon = spList[2];
        //按钮
        var uibtnList = mAttributeList.m_lstUIButton;
        // Button slots 0 to 4 map to previous tab, next tab, full-level tip, level up and
        // decompose.
        uibtnList[0].onClick.Add(new EventDelegate(LastBtnOnClick));
        uibtnList[1].onClick.Add(new EventDelegate(NextBtnOnClick));
        uibtnList[2].onClick.Add(new EventDelegate(FullLvlBtnOnClick));
        uibtnList[3].onClick.Add(new EventDelegate(LevelUpBtnOnClick));
        uibtnList[4].onClick.Add(new EventDelegate(FenJieBtnOnClick));
    }

    /// <summary>
    /// Widgets must be bound before OnEnable runs, because OnEnable immediately builds the panel
    /// and sets red points on these fields.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        OnEnable();
    }

    /// <summary>
    /// OnDisable is called here so the event subscriptions are removed when the object is
    /// destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    /// <summary>
    /// Each of the seven registrations here has a matching UnRegisterEvent in OnDisable with the
    /// same handler, so the two lists must be edited together.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_SetSelectAllFalse, SetSelectAllFalse);
        //更新单个传晶信息
        CEventManager.Instance.RegisterEvent<SMDZhuanJingUnitData>(EEventType.Event_UpdateZhuanJingItem, UpdateZhuanJingItem);
        //重排传晶列表
        CEventManager.Instance.RegisterEvent(EEventType.Event_ResetZhuanJingList, ResetZhuanJingList);
        //选中一个传晶
        CEventManager.Instance.RegisterEvent<FB_XingHunZhuanJingBase>(EEventType.Event_SetSelectZhuanJingItem, SetSelectZhuanJingItem);
        //传晶升级
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateZhuanJingCost, UpdateCost);
        //洗点
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnItemZhuanJingResetClick, ResetBtnOnClick);
        //传晶底部页签红点
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateZhuanJingDownRedPoint, UpdateDownRedPoint);
        // Building the panel ends by clicking a tab, which selects an item and fills the detail
        // labels.
        InitZhuanJingPanel();
        UpdateFenJieRedPoint();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetSelectAllFalse, SetSelectAllFalse);
        CEventManager.Instance.UnRegisterEvent<SMDZhuanJingUnitData>(EEventType.Event_UpdateZhuanJingItem, UpdateZhuanJingItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ResetZhuanJingList, ResetZhuanJingList);
        CEventManager.Instance.UnRegisterEvent<FB_XingHunZhuanJingBase>(EEventType.Event_SetSelectZhuanJingItem, SetSelectZhuanJingItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateZhuanJingCost, UpdateCost);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnItemZhuanJingResetClick, ResetBtnOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateZhuanJingDownRedPoint, UpdateDownRedPoint);
    }

    //重置传晶列表
    private void ResetZhuanJingList()
    {
        InitZhuanJingPanel();
    }

    //更新某个传晶项
    private void UpdateZhuanJingItem(SMDZhuanJingUnitData vData)
    {
        // Only visible sub-panels are walked. The item whose ID matches the server data is
        // refreshed, plays its effect and is re-clicked so the detail area shows its new level;
        // every other item only reruns UpdateAdd.
        if (m_LastPanel.activeSelf)
        {
            Transform transLast = m_LastRoot.transform;
            for (int i = 0; i < transLast.childCount; i++)
            {
                ZhuanJingItem last = this.CheckAndAddComp<ZhuanJingItem>(transLast.GetChild(i).gameObject);
                if (last.ID == vData.Id)
                {
                    last.UpdateZhuanJing();
                    last.PlayerEffect();
                    last.UpdateAdd();
                    last.ItemBtnOnClick();
                }
                else
                {
                    last.UpdateAdd();
                }
            }
        }
        if (m_NextPanel.activeSelf)
        {
            Transform transNext = m_NextRoot.transform;
            for (int j = 0; j < transNext.childCount; j++)
            {
                ZhuanJingItem next = this.CheckAndAddComp<ZhuanJingItem>(transNext.GetChild(j).gameObject);
                if (next.ID == vData.Id)
                {
                    next.UpdateZhuanJing();
                    next.PlayerEffect();
                    next.UpdateAdd();
                    next.ItemBtnOnClick();
                }
                else
                {
                    next.UpdateAdd();
                }
            }
        }
        //分解返点红点
        UpdateFenJieRedPoint();
    }

    /// <summary>
    /// Rebinds all items for the player's MenPai and then opens a tab. Example: MenPai 30 gives 30
    /// / 10 - 1 = 2, the third root; a MenPai below 10 or above 49 gives an index outside the four
    /// roots and the list indexer throws.
    /// </summary>
    private void InitZhuanJingPanel()
    {
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        int index = menpai / 10 - 1;
        // Only the player's root is activated here; the other roots are left as they are.
        m_ZhuanJingRoot[index].SetActive(true);
        //上一个职业
        m_LastPanel = m_ZhuanJingRoot[index].transform.Find("ZhuanJing_1").gameObject;
        m_LastRoot = m_ZhuanJingRoot[index].transform.Find("ZhuanJing_1/List").gameObject;
        //下一个职业
        m_NextPanel = m_ZhuanJingRoot[index].transform.Find("ZhuanJing_2").gameObject;
        m_NextRoot = m_ZhuanJingRoot[index].transform.Find("ZhuanJing_2/List").gameObject;
        //刷新所有传晶点
        var zhuanjingDataList = FB_XingHunZhuanJingBaseProvider.Instance.ListData;
        Transform lastRoot = m_LastRoot.transform;
        Transform nextRoot = m_NextRoot.transform;
        // Rows with MenPai 0 or below are shared by every MenPai, and the others apply only to the
        // matching one. A row binds to the child named after its Position under the first panel's
        // List, otherwise under the second panel's List, and a row with neither child is skipped.
        for (int i = 0; i < zhuanjingDataList.Count; i++)
        {
            if (zhuanjingDataList[i].MenPai <= 0 || zhuanjingDataList[i].MenPai == menpai)
            {
                Transform lastItem = lastRoot.Find(zhuanjingDataList[i].Position.ToString());
                Transform nextItem = nextRoot.Find(zhuanjingDataList[i].Position.ToString());
                if (lastItem != null)
                {
                    ZhuanJingItem last = this.CheckAndAddComp<ZhuanJingItem>(lastItem.gameObject);
                    last.InitItem(zhuanjingDataList[i]);
                }
                else if (nextItem != null)
                {
                    ZhuanJingItem next = this.CheckAndAddComp<ZhuanJingItem>(nextItem.gameObject);
                    next.InitItem(zhuanjingDataList[i]);
                }
            }
        }
        UpdateDownRedPoint();
        // A pending target ID picks the tab by its last two digits: an ID ending in 07 gives 7 and
        // opens the first tab, an ID ending in 16 opens the second, and -1 (no target) opens the
        // first.
        if (GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId == -1 ||
            GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId % 100 <= 15)
        {
            LastBtnOnClick();
        }
        else
        {
            NextBtnOnClick();
        }
    }

    //设置所有传晶为未选中状态
    private void SetSelectAllFalse()
    {
        // The roots are null before InitZhuanJingPanel has run, so an early deselect event does
        // nothing.
        if (m_LastRoot != null && m_NextRoot != null)
        {
            if (m_LastPanel.activeSelf)
            {
                Transform transLast = m_LastRoot.transform;
                for (int i = 0; i < transLast.childCount; i++)
                {
                    ZhuanJingItem last = this.CheckAndAddComp<ZhuanJingItem>(transLast.GetChild(i).gameObject);
                    last.SetSelect(false);
                }
            }
            if (m_NextPanel.activeSelf)
            {
                Transform transNext = m_NextRoot.transform;
                for (int i = 0; i < transNext.childCount; i++)
                {
                    ZhuanJingItem next = this.CheckAndAddComp<ZhuanJingItem>(transNext.GetChild(i).gameObject);
                    next.SetSelect(false);
                }
            }
        }
    }

    //选中一个传晶
    public void SetSelectZhuanJingItem(FB_XingHunZhuanJingBase vData)
    {
        // The row is kept in m_Data so that later event-driven refreshes (UpdateCost, the level-up
        // button) act on the same selection.
        m_Data = vData;
        //传晶名称
        m_ZhuanJingName.text = m_Data.Name;
        //传晶图标
        m_ZhuanJingIcon.spriteName = m_Data.Icon;
        //传晶等级
        int curlevel = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingLvl(m_Data.ID);
        // The player's level for this row comes from XingHunData by ID and is shown as current
        // over MaxLevel, for example 3/10.
        m_ZhuanJingLevel.text = curlevel + "/" + m_Data.MaxLevel;
        //传晶限制
        UpdateZhuanJingLimit();
        //更新最大等级加成效果
        UpdateMaxLvl();
        //更新下级等级加成效果
        UpdateNextLvl();
        //升级花费
        UpdateCost();
        //更新升级红点
        UpdateLevelUpRedPoint();
        //更新隔壁职业红点
        UpdateDownRedPoint();
    }

    //更新传晶限制
    private void UpdateZhuanJingLimit()
    {
        string msg = string.Empty;
        // Each unlock entry holds a Position in the ID list and a required level in the value list
        // at the same index. Example: required 5 with the player at 3 gives the second color tag
        // and the text Name3/5; a missing unit counts as level 0.
        for (int i = 0; i < m_Data.UnLockIdListLength; i++)
        {
            int id = m_Data.GetUnLockIdList(i);
            // Negative positions and positions with no row for this MenPai add no line.
            if (id >= 0)
            {
                FB_XingHunZhuanJingBase data = GetZhuanJingDataByPosition(id);
                if (data != null)
                {
                    int curLvl = m_Data.GetUnLockValueList(i);
                    SMDZhuanJingUnitData unit = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingUnitByPosition(id);
                    int level = unit != null ? unit.Level : 0;
                    bool condition = level >= curLvl;
                    // With UnLockType 1, every line after the first is prefixed with the
                    // dictionary string 1662491; other types join plain lines.
                    if (m_Data.UnLockType == 1)
                    {
                        if (i != 0)
                        {
                            msg += (condition ? "[399ff6]" : "[ff0000]") + StrDictionary.GetClientDictionaryString(1662491) + data.Name + level + "/" + curLvl;
                        }
                        else
                        {
                            msg += (condition ? "[399ff6]" : "[ff0000]") + data.Name + level + "/" + curLvl;
                        }
                    }
                    else
                    {
                        msg += (condition ? "[399ff6]" : "[ff0000]") + data.Name + level + "/" + curLvl;
                    }
                    msg += "\n";
                }
            }
        }
        // The limit block is hidden when no entry produced a line, which keeps an empty frame from
        // showing.
        if (string.IsNullOrEmpty(msg))
        {
            m_ZhuanJingLimit.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            m_ZhuanJingLimit.transform.parent.gameObject.SetActive(true);
            m_ZhuanJingLimit.text = msg;
        }
    }

    //更新最大等级加成效果
    private void UpdateMaxLvl()
    {
        // At level 0 or at max level the values are scaled by MaxLevel; otherwise they use the
        // current level. Example: a param of 1.5 with MaxLevel 10 shows 15 at level 0 and 6 at
        // level 4. Only the title differs between level 0 and the other cases.
        int LvL = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingLvl(m_Data.ID);
        List<float> maxvalues = new List<float>();
        if (LvL <= 0 || LvL == m_Data.MaxLevel)
        {
            if (LvL <= 0)
            {
                m_MaxLvlLabTitlt.text = StrDictionary.GetClientDictionaryString(4336);
            }
            else
            {
                m_MaxLvlLabTitlt.text = StrDictionary.GetClientDictionaryString(4334);
            }
            // Only positive params are kept, so the collected values fill the format arguments in
            // param order, skipping zero or negative slots.
            for (int i = 0; i < m_Data.DescParamListLength; i++)
            {
                float value = m_Data.GetDescParamList(i);
                if (value > 0)
                {
                    maxvalues.Add(m_Data.MaxLevel * value);
                }
            }
        }
        else
        {
            m_MaxLvlLabTitlt.text = StrDictionary.GetClientDictionaryString(4334);
            for (int i = 0; i < m_Data.DescParamListLength; i++)
            {
                float value = m_Data.GetDescParamList(i);
                if (value > 0)
                {
                    maxvalues.Add(LvL * value);
                }
            }
        }
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        // The description string ID is picked per MenPai from StrDescIdList with the same index
        // rule as the root selection.
        int index = menpai / 10 - 1;
        // The format call matches the number of collected values, from zero up to four arguments.
        if (maxvalues.Count == 0)
        {
            m_MaxLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index));
        }
        else if (maxvalues.Count == 1)
        {
            m_MaxLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0]);
        }
        else if (maxvalues.Count == 2)
        {
            m_MaxLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0], maxvalues[1]);
        }
        else if (maxvalues.Count == 3)
        {
            m_MaxLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0], maxvalues[1], maxvalues[2]);
        }
        else if (maxvalues.Count == 4)
        {
            m_MaxLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0], maxvalues[1], maxvalues[2], maxvalues[3]);
        }
        // The scroll view is reset so that a longer or shorter description starts at the top.
        m_MaxScrollView.ResetPosition();
    }

    //更新下级等级加成效果
    private void UpdateNextLvl()
    {
        int LvL = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingLvl(m_Data.ID);
        // At or above MaxLevel there is no next level, so the label is emptied and the full-level
        // marker is shown instead.
        if (LvL >= m_Data.MaxLevel)
        {
            m_NextLvlLabel.text = string.Empty;//下一级信息为空
            m_FullLvlLabel.SetActive(true);//显示满级状态
        }
        else
        {
            m_FullLvlLabel.SetActive(false);
            List<float> maxvalues = new List<float>();
            for (int i = 0; i < m_Data.DescParamListLength; i++)
            {
                float value = m_Data.GetDescParamList(i);
                if (value > 0)
                {
                    // The next level scales each positive param by level + 1. Example: level 4 and
                    // a param of 1.5 give 5 * 1.5 = 7.5.
                    maxvalues.Add((LvL + 1) * value);
                }
            }
            int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
            int index = menpai / 10 - 1;
            if (maxvalues.Count == 0)
            {
                m_NextLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index));
            }
            else if (maxvalues.Count == 1)
            {
                m_NextLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0]);
            }
            else if (maxvalues.Count == 2)
            {
                m_NextLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0], maxvalues[1]);
            }
            else if (maxvalues.Count == 3)
            {
                m_NextLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0], maxvalues[1], maxvalues[2]);
            }
            else if (maxvalues.Count == 4)
            {
                m_NextLvlLabel.text = StrDictionary.GetClientDictionaryString(m_Data.GetStrDescIdList(index), maxvalues[0], maxvalues[1], maxvalues[2], maxvalues[3]);
            }
        }
        m_NextScrollView.ResetPosition();
    }

    //更新升级花费
    private void UpdateCost()
    {
        // The cost row is keyed by the total level summed over all items, not by this item's
        // level, so every upgrade raises the price of the next one on any item.
        int totalLvl = GameManager.gameManager.PlayerDataPool.XingHunData.GetTotalZhuanJingLevel();
        FB_XingHunZhuanJingLevelUp levelupdata = FB_XingHunZhuanJingLevelUpProvider.Instance.GetDataById(totalLvl);
        // With no cost row the method returns before touching the labels, m_bIsEnough or the
        // decompose red point, so all three keep their previous state.
        if (levelupdata == null) return;
        // At max level only the current point total is shown and the level-up button is hidden, so
        // m_bIsEnough is not updated here.
        if (GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingLvl(m_Data.ID) >= m_Data.MaxLevel)
        {
            m_FullLevelObj.SetActive(true);
            m_LevelUpBtn.SetActive(false);
            m_CostLabel.text = "[399ff6]" + GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingPoint;
        }
        else
        {
            m_FullLevelObj.SetActive(false);
            m_LevelUpBtn.SetActive(true);
            // m_bIsEnough is the gate LevelUpBtnOnClick checks. Example: 80 points against a cost
            // of 100 gives false and shows 80 in the second color tag followed by /100.
            if (levelupdata.MoneyCost <= GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingPoint)
            {
                m_bIsEnough = true;
                m_CostLabel.text = "[399ff6]" + GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingPoint + "/" + levelupdata.MoneyCost;
            }
            else
            {
                m_bIsEnough = false;
                m_CostLabel.text = "[ff0000]" + GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingPoint + "[399ff6]/" + levelupdata.MoneyCost;
            }
        }
        //分解返点红点
        UpdateFenJieRedPoint();
    }

    //更新分解红点
    public void UpdateFenJieRedPoint()
    {
        bool isHaveRedPoint = GameManager.gameManager.PlayerDataPool.XingHunData.CheckZhuanJingFenJieRedPoint();
        m_FenJieRedPoint.SetActive(isHaveRedPoint);
    }

    //更新升级红点
    public void UpdateLevelUpRedPoint()
    {
        // The red point needs both the global level-up check and the selected row's prerequisite
        // check; it reads m_Data, so a selection must exist.
        bool isHaveRedPoint = GameManager.gameManager.PlayerDataPool.XingHunData.CheckZhuanJingLevelUpRedPoint();//处理传晶点是否够

        bool last = XingHunData.CheckLastSkillLimit(m_Data);
        m_LevelUpRedPoint.SetActive(isHaveRedPoint && last);//处理升级材料是否合格
    }

    //更新周围页签上的红点
    private void UpdateDownRedPoint()
    {
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        var zhuanjingDataList = FB_XingHunZhuanJingBaseProvider.Instance.ListData;
        int countLeft = 0;
        int countRight = 0;
        // Positions below 16 count for the first tab when the item is not maxed. Later positions
        // count for the second tab only when a cost row exists, the prerequisite passes, the item
        // is not maxed and the points are strictly greater than the cost.
        for (int i = 0; i < zhuanjingDataList.Count; i++)
        {
            if (zhuanjingDataList[i].MenPai <= 0 || zhuanjingDataList[i].MenPai == menpai)
            {
                int curLvl = GameManager.gameManager.PlayerDataPool.XingHunData.GetZhuanJingLvl(zhuanjingDataList[i].ID);
                if (zhuanjingDataList[i].Position < 16)
                {
                    if (curLvl < zhuanjingDataList[i].MaxLevel)
                    {
                        countLeft++;//前15个是左边页签的，最后4个是右边页签的
                    }
                }
                else
                {
                    int totalLvl = GameManager.gameManager.PlayerDataPool.XingHunData.GetTotalZhuanJingLevel();
                    FB_XingHunZhuanJingLevelUp levelupdata = FB_XingHunZhuanJingLevelUpProvider.Instance.GetDataById(totalLvl);
                    if (levelupdata != null && XingHunData.CheckLastSkillLimit(zhuanjingDataList[i]) && curLvl < zhuanjingDataList[i].MaxLevel && GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingPoint > levelupdata.MoneyCost)
                    {
                        countRight++;
                    }
                }
            }
        }
        // Example: zero upgradable items on the first tab and two on the second turn the marker
        // on; any upgradable item on the first tab turns it off.
        if (countLeft == 0 && countRight > 0)
        {
            m_bIsDowmRedPoint = true;//在右边页签时左边页签没有可升级项，就亮红点
        }
        else
        {
            m_bIsDowmRedPoint = false;
        }
        m_DownRedPoint.SetActive(m_bIsDowmRedPoint);
    }

    public void LastBtnOnClick()
    {
        // Each call swaps both tab sprites, including normalSprite so the UIButton keeps the look
        // after hover or press states.
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.SYS_BTN_CLICK);
        m_LastBtn.spriteName = "StarSoul_30";
        m_LastBtn.GetComponent<UIButton>().normalSprite = "StarSoul_30";
        m_NextBtn.spriteName = "StarSoul_29";
        m_NextBtn.GetComponent<UIButton>().normalSprite = "StarSoul_29";
        // m_LastRoot is null until InitZhuanJingPanel has run, so a click before then only changes
        // the tab sprites.
        if (m_LastRoot != null)
        {
            m_LastPanel.SetActive(true);
            Transform transLast = m_LastRoot.transform;
            // A pending target ID selects the matching item by clicking it. The ID is then reset
            // to -1, so the jump happens only once even if no item matched.
            if (GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId != -1)
            {
                var skilldata = FB_XingHunZhuanJingBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId);
                for (int i = 0; i < transLast.childCount; i++)
                {
                    ZhuanJingItem last = this.CheckAndAddComp<ZhuanJingItem>(transLast.GetChild(i).gameObject);
                    if (last.ID != -1 && last.ID == GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId)//通过ID找到每个item的ID
                    {
                        last.ItemBtnOnClick();
                        break;
                    }
                }
                GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId = -1;
            }
            else
            {
                // With no target the first child is selected, which expects the list to have at
                // least one child.
                ZhuanJingItem last = this.CheckAndAddComp<ZhuanJingItem>(transLast.GetChild(0).gameObject);
                last.ItemBtnOnClick();
            }
        }
        if (m_NextRoot != null)
        {
            m_NextPanel.SetActive(false);
        }
    }

    public void NextBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.SYS_BTN_CLICK);
        m_LastBtn.spriteName = "StarSoul_29";
        m_LastBtn.GetComponent<UIButton>().normalSprite = "StarSoul_29";
        m_NextBtn.spriteName = "StarSoul_30";
        m_NextBtn.GetComponent<UIButton>().normalSprite = "StarSoul_30";
        if (m_LastRoot != null)
        {
            m_LastPanel.SetActive(false);
        }
        if (m_NextRoot != null)
        {
            m_NextPanel.SetActive(true);
            Transform transNext = m_NextRoot.transform;
            // Same one-shot target handling as LastBtnOnClick, applied to the second panel's
            // items.
            if (GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId != -1)
            {
                var skilldata = FB_XingHunZhuanJingBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId);
                for (int i = 0; i < transNext.childCount; i++)
                {
                    ZhuanJingItem next = this.CheckAndAddComp<ZhuanJingItem>(transNext.GetChild(i).gameObject);
                    if (next.ID != -1 && next.ID == GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId)//通过ID找到每个item的ID
                    {
                        next.ItemBtnOnClick();
                        break;
                    }
                }
                GameManager.gameManager.PlayerDataPool.ShowXingHunZhuanJingId = -1;
            }
            else
            {
                ZhuanJingItem next = this.CheckAndAddComp<ZhuanJingItem>(transNext.GetChild(0).gameObject);
                next.ItemBtnOnClick();
            }
        }
    }
    //传晶洗点
    public void ResetBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.SYS_BTN_CLICK);
        // With no levels spent there is nothing to reset, so only a tip is shown.
        if (GameManager.gameManager.PlayerDataPool.XingHunData.GetTotalZhuanJingLevel() == 0)
        {
            MessageTipManager.ShowTips(1662495);
            return;
        }
        // If the backpack holds item 103053010, the separate reset tips UI opens and no price
        // dialog is shown.
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(103053010) > 0)
        {
            UIManager.ShowUI(UIInfo.ZhuanJingResetTipsUI);
            return;
        }
        // Otherwise the shop price of one such item fills the confirmation text, and confirming
        // sends the reset through ResetZhuanJingRequest.
        int price = ShopHelper.GetItemMoneyCost(103053010, 1);
        string msg = StrDictionary.GetClientDictionaryString(1662496);
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(1662497, price), msg, ResetZhuanJingRequest);
    }

    //重置传晶
    private void ResetZhuanJingRequest()
    {
        // The reset request goes through XingHunData; the panel updates only when the list or item
        // events later fire.
        GameManager.gameManager.PlayerDataPool.XingHunData.ResetZhuaning();
    }

    //分解
    public void FenJieBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.SYS_BTN_CLICK);
        UIManager.ShowUI(UIInfo.ZhuanJingFenJie);
    }

    //传晶升级
    public void LevelUpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.SYS_BTN_CLICK);
        // Checks run in order: a selection exists, the prerequisite passes, then m_bIsEnough as
        // last set by UpdateCost. Each failure shows its own tip and stops.
        if (m_Data == null) return;
        if (!XingHunData.CheckLastSkillLimit(m_Data))
        {
            MessageTipManager.ShowTips(1662494);
            return;
        }
        if (!m_bIsEnough)
        {
            MessageTipManager.ShowTips(1662484);
            return;
        }
        // The request goes through XingHunData, and the tab red point is refreshed at once; item
        // and cost labels update when the related events fire.
        GameManager.gameManager.PlayerDataPool.XingHunData.ZhuanJingLevelUp(m_Data.ID);
        UpdateDownRedPoint();
    }

    //规则
    public void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.SYS_BTN_CLICK);
        string Description = StrDictionary.GetClientDictionaryString(1662492);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(1662493), Description, NGUIText.Alignment.Left, HELPCENTER.XINGHUN);
    }

    //当前等级已经达到上限
    public void FullLvlBtnOnClick()
    {
        MessageTipManager.ShowTips(4321);
    }

    //通过position找传晶数据
    private FB_XingHunZhuanJingBase GetZhuanJingDataByPosition(int nPosition)
    {
        // The whole table is scanned without stopping, so when several rows for this MenPai share
        // a Position the last one wins; null means no row matched.
        FB_XingHunZhuanJingBase zhuanjingdata = null;
        int menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        var zhuanjingDataList = FB_XingHunZhuanJingBaseProvider.Instance.ListData;
        for (int i = 0; i < zhuanjingDataList.Count; i++)
        {
            if (zhuanjingDataList[i].MenPai <= 0 || zhuanjingDataList[i].MenPai == menpai)
            {
                if (zhuanjingDataList[i].Position == nPosition)
                {
                    zhuanjingdata = zhuanjingDataList[i];
                }
            }
        }
        return zhuanjingdata;
    }

    /// <summary>
    /// Holds the four MenPai roots in prefab order, filled by InitInspector from AttributeList
    /// entries 0 to 3.
    /// </summary>
    private List<GameObject> m_ZhuanJingRoot = new List<GameObject>(4);
}
