/*
 * Drives the ShenYu main panel: the camp ranking on the left, today's stats, and the weekly salary
 * popup. OnEnable sends a data request and subscribes to two events. Event_UpdateShenYuPanel
 * delivers a GC_ShenYuDataRet, and UpdataPanel then redraws the ranking, today's data and the
 * salary info, reading the shared ShenYuData in PlayerDataPool. Salary state combines the
 * refresh-time check with the local bGetOnClick flag, since a claim sends its request and updates
 * the view without waiting for a reply. Most buttons play a sound, then open another UI or send a
 * message.
 */
using System.Collections.Generic;
using Games.LogicObj;
using Shark;
using UnityEngine;

public class ShenYuMainPanel : ComponentBase
{
    private UIGrid m_LeftGrid;
    private GameObject m_LeftItem;

    private GameObject m_SalaryPanel;
    private UIGrid m_SalaryRewardList;
    private GameObject m_SuqItem;
    private GameObject m_SalaryNoRewardTips;
    private GameObject m_HasGot;

    private UILabel m_TodayZhanGong;
    private UILabel m_DuoQiCount;
    private UILabel m_CurrentXunXian;
    private UILabel m_TodayKillCount; 
    private UILabel m_XunXianLabel;
    private UILabel m_ResultLabel;

    private UIButton m_PointsStoreBtn;
    private UIButton m_SalaryBtn;
    private UIButton m_ZhouBangBtn;
    private UIButton m_RankBtn;
    private UIButton m_EnterBtn;
    private UIButton m_GetRewardBtn;
    private UIButton m_HelpBtn;
    private UIButton m_CloseSalaryBtn;

    private const string TextColor = "[f9d50f]";
    private const string ColorEnd = "[-]";

    private const int CampCount = 3; //神域所有的阵营的数量 红蓝黄 3个

    //战旗数量上限
    private const int MaxFlagCount = 6;

    //当前积分
    private int CurrentPoint = 0;
    /// <summary>
    /// Computed once in Awake from Utils for 13300 and passed to every reward item's ChangeItem.
    /// </summary>
    private int m_BitNum;

    //俸禄领取按钮红点
    private GameObject m_FengLuRedPoint;
    //领取按钮红点
    private GameObject m_FengluGetRedPoint;
    
    /// <summary>
    /// Reads through to the shared player data on each access, so the panel keeps no copy; sorting
    /// in UpdateCampRank reorders the shared camp list itself.
    /// </summary>
    private ShenYuData m_ShenYuData { get { return GameManager.gameManager.PlayerDataPool.ShenYuData; } }

    /// <summary>
    /// Created once in Awake and passed to HideChildren and GetChild for both grids.
    /// </summary>
    private GameObject itemRoot;

    private bool bHasGot = false; //俸禄是否领取过
    /// <summary>
    /// Set only by GetRewardOnClick and never cleared in this class, so after one click the panel
    /// keeps treating the salary as taken.
    /// </summary>
    private bool bGetOnClick = false;//是否手动点击了领取按钮 用于临时计算

    /// <summary>
    /// InitAttribute must bind the controls before UpdateSalaryInfo uses them; OnEnable is called
    /// directly at the end, so the first request and the event subscriptions happen from here.
    /// </summary>
    public override void Awake()
    {
        if (itemRoot == null)
        {
            itemRoot = UIManager.CreateEmptyNode(this.gameObject);
        }
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(13300);
        InitAttribute();
        UpdateSalaryInfo();
        OnEnable();
    }

    public override void OnEnable()
    {
        ShenYuDataAsk();

        CEventManager.Instance.RegisterEvent<GC_ShenYuDataRet>(EEventType.Event_UpdateShenYuPanel, UpdataPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenYuRedPoint, UpdateSalaryRedPoint);
    }

    public override void OnDisable()
    {
        // Must unregister exactly the handlers OnEnable registered; OnDestroy also routes here.
        CEventManager.Instance.UnRegisterEvent<GC_ShenYuDataRet>(EEventType.Event_UpdateShenYuPanel, UpdataPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenYuRedPoint, UpdateSalaryRedPoint);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    //初始化控件
    private void InitAttribute()
    {
        // Slots are read by fixed index from the prefab's attribute list, and button slot 1 is not
        // used; the Find calls below need m_SalaryPanel, m_SalaryBtn and m_GetRewardBtn already
        // assigned.
        var lst = GetAttrList();
        m_LeftGrid = lst.m_lstGameObj[0].GetComponent<UIGrid>();
        m_LeftItem = lst.m_lstGameObj[1];

        m_SalaryPanel = lst.m_lstGameObj[2];
        m_SalaryRewardList = lst.m_lstGameObj[3].GetComponent<UIGrid>();
        m_SuqItem = lst.m_lstGameObj[4];
        m_TodayZhanGong = lst.m_lstLabel[0];
        m_DuoQiCount = lst.m_lstLabel[1];
        m_CurrentXunXian = lst.m_lstLabel[2];
        m_TodayKillCount = lst.m_lstLabel[3];
        m_XunXianLabel = lst.m_lstLabel[4];
        m_ResultLabel = lst.m_lstLabel[5];
        
        m_PointsStoreBtn = lst.m_lstUIButton[0];
        m_SalaryBtn = lst.m_lstUIButton[2];
        m_ZhouBangBtn = lst.m_lstUIButton[3];
        m_RankBtn = lst.m_lstUIButton[4];
        m_EnterBtn = lst.m_lstUIButton[5];
        m_GetRewardBtn = lst.m_lstUIButton[6];
        m_HelpBtn = lst.m_lstUIButton[7];
        m_CloseSalaryBtn = lst.m_lstUIButton[8];

        //俸禄界面无物品提示
        m_SalaryNoRewardTips = m_SalaryPanel.transform.Find("Content/NoRewardYips").gameObject;
        //俸禄已领取提示
        m_HasGot = m_SalaryPanel.transform.Find("Content/YiLingQu").gameObject;
        //俸禄红点 改为跟随按钮控制
        m_FengLuRedPoint = m_SalaryBtn.transform.Find("RedPoint").gameObject;
        //俸禄领取按钮红点
        m_FengluGetRedPoint = m_GetRewardBtn.transform.Find("RedPoint").gameObject;

        // Click handlers are attached here, which runs once from Awake.
        m_PointsStoreBtn.onClick.Add(new EventDelegate(PointsStoreBtnOnClick));
        m_SalaryBtn.onClick.Add(new EventDelegate(SalaryBtnOnClick));
        m_ZhouBangBtn.onClick.Add(new EventDelegate(ZhouBangBtnOnClick));
        m_RankBtn.onClick.Add(new EventDelegate(RankBtnOnClick));
        m_EnterBtn.onClick.Add(new EventDelegate(EnterBtnOnClick));
        m_GetRewardBtn.onClick.Add(new EventDelegate(GetRewardOnClick));
        m_HelpBtn.onClick.Add(new EventDelegate(HelpBtnOnClick));
        m_CloseSalaryBtn.onClick.Add(new EventDelegate(CloseSalaryPanel));
    }

    //更新阵营排行榜列表
    private void UpdateCampRank()
    {       
        // Hides the previous rows, sorts the shared camp list in place, and then takes one row per
        // camp from GetChild using m_LeftItem as the template.
        NGUITools.HideChildren(m_LeftGrid, itemRoot);

        //排序一次
        SortFenJieItem(m_ShenYuData.vCampList);

        for (int i = 0; i < m_ShenYuData.vCampList.Count; i++)
        {
            GameObject rank = NGUITools.GetChild(m_LeftGrid.gameObject, itemRoot, m_LeftItem);
            TopLeftItem item = null;
            item = this.CheckAndAddComp<TopLeftItem>(rank, true, null);
            // Rows are named after their sorted position, and i is also passed as the rank so the
            // rank sprite follows the sorted order.
            rank.name = i.ToString();
            var CampType = m_ShenYuData.vCampList[i].Index;
            item.InitLeftItem((ESceneCamp)CampType, CampType == m_ShenYuData.Camp,
                m_ShenYuData.vCampList[i].point, m_ShenYuData.vCampList[i].flagCount, i);
        }

        m_LeftGrid.Reposition();
    }

    //战旗排序
    public void SortFenJieItem(System.Collections.Generic.List<CampData> vList)
    {
        // Public, and sorts the caller's list in place using SortCamp.
        vList.Sort(
         (CampData x, CampData y) =>
         {
             return SortCamp(x, y);
         });
    }

    /// <summary>
    /// Orders by points descending, then flag count descending, then Index ascending: A(50 points,
    /// 2 flags, index 1) and B(50, 3, index 2) give B before A; with equal points and flags, index
    /// 1 comes before index 2.
    /// </summary>
    private int SortCamp(CampData FB_1, CampData FB_2)
    {
        if (FB_1.point != FB_2.point)
        {
            return (FB_2.point - FB_1.point);
        }
        if (FB_1.flagCount != FB_2.flagCount)
        {
            return (FB_2.flagCount - FB_1.flagCount);
        }
        return (FB_1.Index - FB_2.Index);
    }

    /// <summary>
    /// Ranking, today's data and salary are redrawn in that order on every data event.
    /// </summary>
    private void UpdataPanel(GC_ShenYuDataRet vMsg)
    {
        UpdateCampRank();
        UpdateTodayData(vMsg);
        UpdateSalaryInfo(); 
    }

    //更新今日数据
    private void UpdateTodayData(GC_ShenYuDataRet vMsg)
    {
        if (vMsg == null)
        {
            return;
        }
        //今日战功
        int DailyGetPoint = vMsg.DailyGetPoint;
        //战旗数量
        int FlagNum = vMsg.CaptureFlagCount;

        // Caps the shown value: 1200 with MaxDayCount 1000 shows as 1000/1000, the first number
        // wrapped in the NGUI colour tags; FlagNum is capped at MaxFlagCount (6) the same way.
        if (vMsg.DailyGetPoint >= vMsg.MaxDayCount)
        {
            DailyGetPoint = vMsg.MaxDayCount;
        }
        UIManager.SetLabel(m_TodayZhanGong, TextColor + DailyGetPoint + ColorEnd + "/" + vMsg.MaxDayCount);
        if (FlagNum >= MaxFlagCount)
        {
            FlagNum = MaxFlagCount;
        }
        UIManager.SetLabel(m_DuoQiCount, StrDictionary.GetClientDictionaryString(99545, TextColor + FlagNum + ColorEnd));
        // CurrentPoint is stored before the lookup; if no rank row exists the method returns and
        // the rank and kill count labels keep their old text.
        int Id = m_ShenYuData.GetShenYuFengHaoId(vMsg.ShenYuPoint);
        CurrentPoint = vMsg.ShenYuPoint;
        FB_ShenYuFengHaoBase data = FB_ShenYuFengHaoBaseProvider.Instance.GetDataById(Id);
        if (data == null)
        {
            return;
        }
        // The next rank is taken as Id + 1: with thresholds 0, 100 and 300, 150 points shows rank
        // 2's name with 150/300, and the top rank shows only the points.
        FB_ShenYuFengHaoBase nextdata = FB_ShenYuFengHaoBaseProvider.Instance.GetDataById(Id + 1);
        if (nextdata != null)
        {
            UIManager.SetLabel(m_CurrentXunXian, data.Name + TextColor + vMsg.ShenYuPoint + ColorEnd + "/" + nextdata.Point);;
        }
        else
        {

            UIManager.SetLabel(m_CurrentXunXian, data.Name + TextColor + vMsg.ShenYuPoint + ColorEnd);
        }

        UIManager.SetLabel(m_TodayKillCount, vMsg.KillCount.ToString());
    }

    //用于主界面的请求战旗信息
    public void ShenYuDataAsk()
    {
        // The reply is handled through Event_UpdateShenYuPanel.
        CG_ShenYuDataAsk vMsg = new CG_ShenYuDataAsk();
        NetworkSystem.Instance.SendMessage(vMsg);
    }

    private void UpdateSalaryInfo()
    {
        //判断当前是否已经领取过 先判断时间是否已过刷新时间 再判断数据是否在时间内
        int ShenYuTime = Shark.TimeCheckHelp.GetShenYuRefreshTime();
        int ShenYuGet = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.ESpecialDataJoinShenYu);
        // An equal refresh time and stored join value means the salary was claimed this period.
        bHasGot = ShenYuTime == ShenYuGet; //已经领取

        //物品列表
        List<Games.Item.CItem> itemList = new List<Games.Item.CItem>();

        // The salary rank is based on last week's points, not the current ones.
        int Id = m_ShenYuData.GetShenYuFengHaoId(m_ShenYuData.LastWeekPoint);
        FB_ShenYuFengHaoBase data = FB_ShenYuFengHaoBaseProvider.Instance.GetDataById(Id);
        // The reward grid shows only for a real rank above id 1 with a positive threshold; the
        // no-reward tip uses the same condition, negated.
        m_SalaryRewardList.gameObject.SetActive(!(data == null || data.Point <= 0 || (Id == 1)));
        m_SalaryNoRewardTips.gameObject.SetActive((data == null || data.Point <= 0 || (Id == 1)));

        // The claim button hides once the salary counts as claimed or after a local click.
        m_GetRewardBtn.gameObject.SetActive(!bHasGot && !bGetOnClick);

        if (data != null)
        {
            UIManager.SetLabel(m_XunXianLabel, StrDictionary.GetClientDictionaryString(99225, new object[] { data.Name }));
            string resultString = "";
            // LastWeekResult 1, 2 and 3 pick the win, second and lose item columns; any other
            // value leaves the result text empty and adds no items, and entries with -1 id or
            // count are skipped.
            if (m_ShenYuData.LastWeekResult == 1)
            {
                resultString = StrDictionary.GetClientDictionaryString(99231);
                for (int i = 0; i < data.WinItemIdListLength; i++)
                {
                    if (data.GetWinItemIdList(i) != -1 && data.GetWinItemCountList(i) != -1)
                    {
                        Games.Item.CItem pItem = new Games.Item.CItem();
                        pItem.ItemId = data.GetWinItemIdList(i);
                        pItem.ItemCount = data.GetWinItemCountList(i);
                        itemList.Add(pItem);
                    }
                }
            }
            else if (m_ShenYuData.LastWeekResult == 2)
            {
                resultString = StrDictionary.GetClientDictionaryString(99228);
                for (int i = 0; i < data.SecondItemIdListLength; i++)
                {
                    if (data.GetSecondItemIdList(i) != -1 && data.GetSecondItemCountList(i) != -1)
                    {
                        Games.Item.CItem pItem = new Games.Item.CItem();
                        pItem.ItemId = data.GetSecondItemIdList(i);
                        pItem.ItemCount = data.GetSecondItemCountList(i);
                        itemList.Add(pItem);
                    }
                }
            }
            else if (m_ShenYuData.LastWeekResult == 3)
            {
                resultString = StrDictionary.GetClientDictionaryString(99232);
                for (int i = 0; i < data.LoseItemIdListLength; i++)
                {
                    if (data.GetLoseItemIdList(i) != -1 && data.GetLoseItemCountList(i) != -1)
                    {
                        Games.Item.CItem pItem = new Games.Item.CItem();
                        pItem.ItemId = data.GetLoseItemIdList(i);
                        pItem.ItemCount = data.GetLoseItemCountList(i);
                        itemList.Add(pItem);
                    }
                }
            }  

            UIManager.SetLabel(m_ResultLabel, StrDictionary.GetClientDictionaryString(99227, resultString));

            //初级战王封号时按钮不可点击
            if (Id == 1)
            {
                // Rank 1 can never claim: the button is disabled and the claimed mark shows only
                // after a local click.
                m_GetRewardBtn.isEnabled = false;
                m_HasGot.gameObject.SetActive(bGetOnClick);
            }
            else
            {
                m_HasGot.gameObject.SetActive(bHasGot || bGetOnClick);
                m_GetRewardBtn.isEnabled = true;
            }
        }

        // Reads isEnabled as set in the branch above; when data is null it keeps its earlier
        // value.
        m_FengluGetRedPoint.gameObject.SetActive(!bHasGot && m_GetRewardBtn.isEnabled);

        // Rebuilds the reward grid from itemList, one pooled item per reward.
        NGUITools.HideChildren(m_SalaryRewardList, itemRoot);
        for (int i = 0; i < itemList.Count; i++)
        {
            GameObject s = NGUITools.GetChild(m_SalaryRewardList.gameObject, itemRoot, m_SuqItem);
            UIItemCtrl UI = this.CheckAndAddComp<UIItemCtrl>(s, true, null);
            UI.ChangeItem(itemList[i], m_BitNum);
            UI.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        m_SalaryRewardList.Reposition();

        // Refreshes the salary button's red point after the popup state is settled.
        UpdateSalaryRedPoint();
    }

    private void UpdateSalaryRedPoint()
    {
        // Also runs through Event_UpdateShenYuRedPoint; a local claim hides the red point even
        // while CanShowSalaryRedPoint still returns true.
        bool bShowRedPoint = m_ShenYuData.CanShowSalaryRedPoint();
        //俸禄红点
        m_FengLuRedPoint.SetActive(bShowRedPoint && !bGetOnClick);
    }

    #region 按钮回调

    //积分商店按钮
    private void PointsStoreBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        // Sets the shop flag and caches UI 628 before opening UI 18; once ShowUI calls back,
        // Event_ExShopOpenTab fires with 2 and 105 without checking bSucc.
        GameManager.gameManager.PlayerDataPool.IsShenYuGoToShop = true;
        UIManager.AddCacheUIInfoToUI(628, 0);
        UIManager.ShowUI(18, (bSucc, param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ExShopOpenTab, 2, 105);
        });
    }

    //神域俸禄封号
    private void SalaryBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        m_SalaryPanel.SetActive(true);
    }

    //积分周榜
    private void ZhouBangBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
    }

    //排行榜
    private void RankBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        UIManager.ShowUI(629, null);
    }

    //进入神域
    private void EnterBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);

        // Inside the ShenYu scene only a tip is shown and no request is sent.
        if (Utils.IsInShenYu(GameManager.gameManager.RunningScene))
        {
            MessageTipManager.ShowTips(99245);
            return;
        }

        var vMessage = new CG_GoToWanMoDao();
        // Type 0 and BossId 1351 are sent as fixed values.
        vMessage.Type = 0;
        vMessage.BossId = 1351;
        NetworkSystem.Instance.SendMessage(vMessage);
    }

    //俸禄封号关闭按钮
    private void CloseSalaryPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1);
        m_SalaryPanel.SetActive(false);
        // Closing the popup re-checks the salary red point.
        UpdateSalaryRedPoint();
    }

    //领取按钮
    private void GetRewardOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
        // The request is sent first, then the local click flag drives the view.
        CG_RequestShenYuFengLuReward vMessage = new CG_RequestShenYuFengLuReward();
        NetworkSystem.Instance.SendMessage(vMessage);
        bGetOnClick = true;

        // 由于没有服务端的信息返回 只能在这做逻辑 处理界面表现
        m_ShenYuData.bGetSalary = bGetOnClick;
        // While this panel is registered, this event also reaches its own UpdateSalaryRedPoint.
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateShenYuRedPoint);

        // Redrawing with bGetOnClick set hides the claim button and shows the claimed mark, except
        // on rank 1 where the button stays disabled.
        UpdateSalaryInfo();
        UpdateSalaryRedPoint();
    }

    //帮助按钮
    private void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1);
        string StrMessage = StrDictionary.GetClientDictionaryString(99223);
        // The dictionary text holds literal backslash-n pairs, which are turned into real line
        // breaks before display.
        string StrMessage1 = StrMessage.Replace("\\n", "\n");
        HelpTipsUI.OpenWaitBox(StrMessage1, StrDictionary.GetClientDictionaryString(99222), NGUIText.Alignment.Left);
    }
}
#endregion
