/*
 * Builds and refreshes the ShenWangZhanLing reward panel from the Type 1 rows of the
 * FB_ZhanLingLibao table and the player's ShenWangZhanLingData. Awake first binds the controls
 * from the attribute list. It then subscribes to the WuShuang and ShenWang update events. Last, it
 * fills the grid, the daily slot and the right-hand item, and sets the buttons. Each update event
 * reruns the matching refresh on every ShenWangZhanLingItem it reaches, then recomputes the button
 * state and scrolls the list to the first unfinished reward. InitInspector must run before
 * anything else, because every later method uses the fields it assigns.
 */
using System;
using Games;
using Shark;
using UnityEngine;
using Games.Config;

/// <summary>
/// 神王战令
/// </summary>
internal class ShenWangZhanLingLogic : ComponentBase
{
    #region 控件对象
    // 根节点ScrollView
    private UIScrollView m_ScrollView;
    // 主Grid的布局
    private UIGrid m_Grid;
    private Transform m_GridTr;
    // 左侧Item预设
    private GameObject m_ItemInfo;
    // 当日奖励预设放置的位置
    private GameObject m_DailyItemParent;
    // 右侧显示的阵营Item的父节点
    private GameObject m_RightItemParent;
    // 右侧显示的阵营Item的预设
    private GameObject m_RightItem;
    // 激活Btn对象
    private GameObject m_JiHuoBtn;
    // 已激活Btn对象
    private GameObject m_AlreadyJiHuoBtn;
    // 激活一阶段消耗元宝Lab
    private UILabel m_MoneyCostLab1;
    // 激活二阶段消耗元宝Lab
    private UILabel m_MoneyCostLab2;
    #endregion
    // 神王战令数据
    private ShenWangZhanLingData ShenWangZhanLingData { get { return GameManager.gameManager.PlayerDataPool.ShenWangZhanLingData; } }

    #region 生命周期

    public override void Awake()
    {
        InitInspector();
        OnEnable();
        OnInitData();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_WuShuangZhanLingUpdate, UpdateWuShuangZhanLingList);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShenWangZhanLingUpdate, UpdateShenWangZhanLingList);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WuShuangZhanLingUpdate, UpdateWuShuangZhanLingList);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShenWangZhanLingUpdate, UpdateShenWangZhanLingList);
    }

    public override void OnDestroy()
    {
        // Calls the unsubscribe path, so the handlers are also removed when the component is
        // destroyed.
        OnDisable();
    }
    #endregion

    #region 初始化
    private void InitInspector()
    {
        var attrList = GetAttrList();
        var goList = attrList.m_lstGameObj;
        // The indices into the attribute lists are positional, so the GameObject, label and button
        // lists must keep this order in the prefab setup.
        m_ScrollView = goList[0].GetComponent<UIScrollView>();
        m_Grid = goList[1].GetComponent<UIGrid>();
        m_GridTr = m_Grid.transform;
        m_DailyItemParent = goList[2];
        m_RightItemParent = goList[3];
        m_ItemInfo = goList[4];
        m_AlreadyJiHuoBtn = goList[5];
        m_RightItem = goList[6];


        var labelList = attrList.m_lstLabel;
        m_MoneyCostLab1 = labelList[0];
        m_MoneyCostLab2 = labelList[1];

        var btnList = attrList.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(OnCloseBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnHelpBtnClick));
        btnList[2].onClick.Add(new EventDelegate(OnBuyBtnClick));
        // The activation button is the buy button's own object, and UdpateShowButtons shows or
        // hides it.
        m_JiHuoBtn = btnList[2].gameObject;
    }

    // 加载数据
    private void OnInitData()
    {
        // Only the first opening sets IsOpenUI and asks for a red-point recheck; later openings
        // skip both.
        if (!ShenWangZhanLingData.IsOpenUI)
        {
            ShenWangZhanLingData.IsOpenUI = true;
            CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
        }
        InitAwardItemList();
        UdpateShowButtons();
    }

    // 初始化左右两侧的奖励Item列表
    private void InitAwardItemList()
    {
        // Walks the Type 1 rows in table order. A row whose Days equals the current day also fills
        // the daily slot. The last Type 1 row goes only to the right-hand item. Every other row
        // takes grid slots 0, 1, 2 and so on in turn.
        int dayNum = ShenWangZhanLingData.GetWuShuangCurDays();
        var costConfig = GetLastDayTab();
        InitRightItem(costConfig);
        int i = 0;
        foreach (var pair in FB_ZhanLingLibaoProvider.Instance.GetData())
        {
            var value = pair.Value;
            if (value.Type != 1)
            {
                continue;
            }

            // Runs for each Type 1 row met while no grid slot has been filled yet, and each such
            // call overwrites the price labels.
            if (i == 0) 
                InitCostMoneyLabel(value);
            if (value.Days == dayNum)
                InitDailyItem(value);
            // This skip comes after the daily check, so the last row can still fill the daily
            // slot.
            if (costConfig != null && pair.Key == costConfig.ID)
                continue;

            var item = UITool.GetOrCreateGo(i, m_GridTr, m_ItemInfo);
            this.CheckAndAddComp<ShenWangZhanLingItem>(item).OnInitData(value);
            i++;
        }
        // Lays out the grid and resets the scroll view before CheckScrollViewPosition moves it to
        // the target column.
        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
        CheckScrollViewPosition();
    }

    // 激活按钮价格数据初始化
    private void InitCostMoneyLabel(FB_ZhanLingLibao config)
    {
        // The first label takes this row's ConsumeYuanBao. The second follows row 2001's
        // ConsumeMoney into FB_RMBProvider and shows Price / 100 with integer division, so both
        // 3000 and 3050 show 30. A missing row at any step leaves that label unchanged.
        if (config == null) return;
        UIManager.SetLabel(m_MoneyCostLab1, config.ConsumeYuanBao.ToString());
        var rmbConfig = FB_ZhanLingLibaoProvider.Instance.GetDataById(2001);
        if (rmbConfig == null) return;
        var config2 = FB_RMBProvider.Instance.GetDataById(rmbConfig.ConsumeMoney);
        if (config2 == null) return;
        UIManager.SetLabel(m_MoneyCostLab2, StrDictionary.GetClientDictionaryString(40002004, config2.Price / 100));
    }

    // 当日神王奖励初始化
    private void InitDailyItem(FB_ZhanLingLibao config)
    {
        if (config == null) return;
        // The daily slot always uses index 0 under its parent.
        var go = UITool.GetOrCreateGo(0, m_DailyItemParent.transform, m_ItemInfo);
        this.CheckAndAddComp<ShenWangZhanLingItem>(go).OnInitData(config, false, true);
    }

    // 右侧神王战令item初始化
    private void InitRightItem(FB_ZhanLingLibao config)
    {
        if (config == null) return;
        this.CheckAndAddComp<ShenWangZhanLingItem>(m_RightItem).OnInitData(config, true);
    }

    // 获取价格标配
    private FB_ZhanLingLibao GetLastDayTab()
    {
        // Returns the last Type 1 row in iteration order, or null when there is none. In the null
        // case InitAwardItemList fills no right-hand item and keeps every row in the grid.
        FB_ZhanLingLibao item = null;
        var configs = FB_ZhanLingLibaoProvider.Instance.GetData();
        foreach (var pair in configs)
        {
            if (pair.Value.Type != 1)
            {
                continue;
            }
            item = pair.Value;
        }
        return item;
    }
    #endregion

    #region 数据刷新
    /// <summary>
    /// 刷新武双奖励列表
    /// </summary>
    private void UpdateWuShuangZhanLingList()
    {
        // 左侧奖励列表
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            // Returning here also skips the daily, right-hand, button and scroll refreshes below.
            var tran = m_GridTr.GetChild(i);
            if (tran == null)
            {
                return;
            }
            this.CheckAndAddComp<ShenWangZhanLingItem>(tran.gameObject).WuShuangAwardUpdate();
        }

        // 当日奖励
        if (m_DailyItemParent.transform.childCount > 0)
        {
            var item = m_DailyItemParent.transform.GetChild(0);
            this.CheckAndAddComp<ShenWangZhanLingItem>(item.gameObject).WuShuangDailyUpdate();
        }

        // 右侧奖励
        if (m_RightItem != null)
        {
            this.CheckAndAddComp<ShenWangZhanLingItem>(m_RightItem).WuShuangAwardUpdate();
        }

        // Button and scroll state depend on the unlock flags and the state lists, so both are
        // recomputed after each event.
        UdpateShowButtons();
        CheckScrollViewPosition();
    }

    /// <summary>
    /// 刷新神王奖励列表
    /// </summary>
    private void UpdateShenWangZhanLingList()
    {
        // 左侧奖励列表
        for (int i = 0; i < m_GridTr.childCount; i++)
        {
            var tran = m_GridTr.GetChild(i);
            if (tran == null)
            {
                return;
            }
            // Same pass as the WuShuang refresh, but it calls the ShenWang update methods.
            this.CheckAndAddComp<ShenWangZhanLingItem>(tran.gameObject).ShenWangAwardUpdate();
        }

        // 当日奖励
        if (m_DailyItemParent.transform.childCount > 0)
        {
            var item = m_DailyItemParent.transform.GetChild(0);
            this.CheckAndAddComp<ShenWangZhanLingItem>(item.gameObject).ShenWangDailyUpdate();
        }

        // 右侧奖励
        if (m_RightItem != null)
        {
            this.CheckAndAddComp<ShenWangZhanLingItem>(m_RightItem).ShenWangAwardUpdate();
        }

        UdpateShowButtons();
        CheckScrollViewPosition();
    }

    /// <summary>
    /// 按钮显示更新
    /// </summary>
    private void UdpateShowButtons()
    {
        // The activated marker replaces the activation button only when both WuShuang and ShenWang
        // are unlocked. With one or neither unlocked, the button stays.
        bool isAllActive = ShenWangZhanLingData.IsUnLockWuShuangZhanLing() && ShenWangZhanLingData.IsUnLockShenWangZhanLing();
        m_JiHuoBtn.SetActive(!isAllActive);
        m_AlreadyJiHuoBtn.SetActive(isAllActive);
    }

    // 检测ScrollView的位置
    private void CheckScrollViewPosition()
    {
        // Each unlocked track scans its state list for the first value below 2. A locked track, or
        // one with no such value, yields 0. The smaller index picks the column, which is clamped
        // to cellWidth * (childCount - 4) + 64. For example, cellWidth 200, 10 grid children and
        // index 8 give currentX 1600 against a maxX of 1264, so 1264 is used.
        int wsIndex = 0;
        if (ShenWangZhanLingData.IsUnLockWuShuangZhanLing())
        {
            for (int i = 0; i < ShenWangZhanLingData.WuShuangStateList.Count; i++)
            {
                if (ShenWangZhanLingData.WuShuangStateList[i] < 2)
                {
                    wsIndex = i;
                    break;
                }
            }
        }

        int swIndex = 0;
        if (ShenWangZhanLingData.IsUnLockShenWangZhanLing())
        {
            for (int i = 0; i < ShenWangZhanLingData.ShenWangStateList.Count; i++)
            {
                if (ShenWangZhanLingData.ShenWangStateList[i] < 2)
                {
                    swIndex = i;
                    break;
                }
            }
        }

        wsIndex = Mathf.Min(wsIndex, swIndex);
        int currentX = (int)(wsIndex * m_Grid.cellWidth);
        int maxX = (int)m_Grid.cellWidth * (m_GridTr.childCount - 4) + 64;//ScrollViw向左滚动的最大值 当前配置下为64
        if (currentX > maxX)
            currentX = maxX;

        // Panel position and clipOffset move by the same amount in opposite directions, which
        // scrolls the content while the visible clip area stays in place.
        m_ScrollView.transform.localPosition = new Vector2(-currentX, 0);
        m_ScrollView.transform.GetComponent<UIPanel>().clipOffset = new Vector2(currentX, 0);
    }
    #endregion

    #region 按钮事件
    /// <summary>
    /// 跳转到神王战令充值界面
    /// </summary>
    private void OnBuyBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.ShowUI(632, null);
    }

    private void OnHelpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);

        var title = StrDictionary.GetClientDictionaryString(16000000);
        // Replaces each literal backslash-n sequence in the text with a real line break.
        var content = StrDictionary.GetClientDictionaryString(16000001).Replace("\\n", "\n");
        HelpTipsUI.OpenWaitBox(content, title, NGUIText.Alignment.Left, 0);
    }

    /// <summary>
    /// 点击右上角的X按钮退出
    /// </summary>
    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.CloseUI(631);
    }
    #endregion
}
