/*
 * Base panel for treasure draws. InitData loads the treasure table row for m_TreasureType and
 * resets draw state, and OnEnable subscribes to three events. A draw starts in
 * SendCheckLevel2PwdMsg, which stores the draw type. A free draw is sent directly; any other first
 * asks the server for a second password, and its reply runs TreasureCheck, which either sends the
 * request or asks the player to confirm paying for the missing items. The server's item list
 * arrives in SelectItem, which starts the highlight roll; the roll stops on the first returned
 * item, opens UI 251, and UpdateShowPanel fires the result event. Update refreshes the free-draw
 * countdown. Subclasses supply the widgets through the virtual hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Games.Item;
using Games.UI;
using Shark;
using UnityEngine;
using Random = System.Random;

/// <summary>
/// 通用寻宝界面
/// </summary>
public class CommonTreasure : ComponentBase
{
    protected string FXGROUPNAME;
    protected ETreasureType m_TreasureType;

    /// <summary>
    /// 寻宝祝福/幸运值
    /// </summary>
    protected int m_TreasureValueInt;

    /// <summary>
    /// 寻宝表
    /// </summary>
    protected FB_Treasure m_TreasureData;
    /// <summary>
    /// The subclass fills both label lists with exactly three labels each; the cost loops read
    /// indices 0 to 2.
    /// </summary>
    protected List<UILabel> m_YuanBaoCostLbList;
    protected List<UILabel> m_TreasureAssetCostLbList;

    /// <summary>
    /// The show-table row picked by type and player level in InitTreasureItemList. It stays null if
    /// no row matches, and RateDescBtnOnClick reads it.
    /// </summary>
    private FB_TreasureShow m_CurrentTbData;

    /// <summary>
    /// Set by UpdateFreeTime when the cooldown has passed; SelectItem clears it once a draw result
    /// arrives.
    /// </summary>
    protected bool m_IsFreeTimeOnce;
    /// <summary>
    /// The seconds value last shown; the countdown label is rewritten only when ts.Seconds changes.
    /// </summary>
    private int m_FreeTimeCDSecond;
    protected int m_CostYuanBaoDicId;

    /// <summary>
    /// Slots in the order they were filled from the root's children; slot 0 carries the special
    /// effect.
    /// </summary>
    protected List<ChaoFanTreasureItemLogic> m_TreasureItemList;

    /// <summary>
    /// 存储随机过的索引
    /// </summary>
    protected List<int> m_ItemIndexOrderList;
    protected virtual long TreasureFreeTime { get; set; }
    private List<CItem> m_OnceGetCItemList;

    /// <summary>
    /// The id of the first returned item; the roll stops on the slot holding this id.
    /// </summary>
    private int nEndItemId;
    /// <summary>
    /// The roll's current position, as an index into m_ItemIndexOrderList.
    /// </summary>
    private int nNowSeat;
    /// <summary>
    /// The lap threshold; SelectItem sets it to 3.
    /// </summary>
    private int nNum;
    private Random mRandom;
    /// <summary>
    /// The last seat found holding nEndItemId during the fast phase; it drives the slowdown near
    /// the end.
    /// </summary>
    private int nEndSeat;
    /// <summary>
    /// Set by OnMaskClick; the running roll breaks on its next pass.
    /// </summary>
    private bool IsStop;
    /// <summary>
    /// The draw type of the pending request. It is kept across the password round-trip, and SendMsg
    /// and UpdateShowPanel both read it.
    /// </summary>
    private ETreasureCountType m_OptCountType;

    public override void Awake()
    {
        InitData();
        OnEnable();
    }

    protected virtual void InitData()
    {
        // The table row is keyed by the treasure type, so subclasses set m_TreasureType before
        // calling this.
        m_TreasureData = FB_TreasureProvider.Instance.GetDataById((int) m_TreasureType);
        m_TreasureAssetCostLbList = new List<UILabel>();
        m_YuanBaoCostLbList = new List<UILabel>();
        m_TreasureItemList = new List<ChaoFanTreasureItemLogic>();
        m_ItemIndexOrderList = new List<int>();

        m_CurrentTbData = null;

        nEndSeat = 0;
        m_FreeTimeCDSecond = 0;
        IsStop = false;
        m_IsFreeTimeOnce = false;
        m_OnceGetCItemList = new List<CItem>();
        mRandom = new Random();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void Update()
    {
        UpdateFreeTime();
    }

    protected virtual void SetOnceMaskActive(bool isShow)
    {
    }
    protected virtual void UpdateOnceBtnRedPoint()
    {
    }
    protected virtual void SwitchFreeOnce()
    {
    }
    protected virtual void SetFreeTime(string timeStr)
    {
        
    }
    protected virtual void SetAssetValue(int count)
    {
    }
    protected virtual void UpdateTreasureBlessValue()
    {
    }

    /// <summary>
    /// The order list becomes 0 to Count-1, so the roll visits slots in child order. An empty item
    /// list leaves the previous order untouched.
    /// </summary>
    protected virtual void SetItemSelectOrder()
    {
        if (m_TreasureItemList.Count <= 0)
        {
            return;
        }
        
        m_ItemIndexOrderList.Clear();
        for (int i = 0; i < m_TreasureItemList.Count; i++)
        {
            m_ItemIndexOrderList.Add(i);
        }
    }

    /// <summary>
    /// The first show row that matches the type and has LevelMin &lt;= level &lt;= LevelMax is
    /// used. Ids &lt;= 0 are skipped, but the count is read with the same index as the id. For
    /// example, ids [101, 0, 102] give slot 0 item 101 with ItemNum(0) and slot 1 item 102 with
    /// ItemNum(2). If there are more ids than children, filling stops with a log.
    /// </summary>
    protected void InitTreasureItemList(Transform root)
    {
        var showList = FB_TreasureShowProvider.Instance.ListData;
        if (showList == null || showList.Count == 0)
        {
            return;
        }
        
        int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        for (int i = 0; i < showList.Count; i++)
        {
            var item = showList[i];
            if (item.TreasureType == (int) m_TreasureType && level >= item.LevelMin && level <= item.LevelMax)
            {
                m_CurrentTbData = item;
                break;
            }
        }
        // With no matching row, the item list is left as it was and m_CurrentTbData stays null.
        if (m_CurrentTbData == null)
        {
            LogModule.DebugLog("FB_TreasureShow表沒找到滿足條件的");
            return;
        }
        m_TreasureItemList.Clear();
        int treasureItemIndex = 0;
        int totalChildCount = root.childCount;
        for (int i = 0; i < m_CurrentTbData.ShowItemIDListLength; i++)
        {
            int itemId = m_CurrentTbData.GetShowItemIDList(i);
            if (itemId <= 0)
            {
                continue;
            }
            
            if (treasureItemIndex >= totalChildCount)
            {
                LogModule.DebugLog("請檢查UI: ChaoFanTreasurePanel");
                break;
            }
            
            GameObject itemObj = root.GetChild(treasureItemIndex).gameObject;
            ChaoFanTreasureItemLogic item = this.CheckAndAddComp<ChaoFanTreasureItemLogic>(itemObj);
            item.InitItem(itemId, m_CurrentTbData.GetItemNumList(i));
            if (treasureItemIndex == 0)
            {
                // Only the first filled slot gets the special effect.
                item.SetSpecialItemFx();
            }
            
            m_TreasureItemList.Add(item);
            treasureItemIndex++;
        }

        SetItemSelectOrder();
        // The coroutine starts after the order list is built, because it walks that list.
        AddAndProcessCoroutine(InitItemSelect());
    }

    /// <summary>
    /// Turns each slot's highlight off and then on, in order, with 0.01 s between slots.
    /// </summary>
    private System.Collections.IEnumerator InitItemSelect()
    {
        for (int i = 0; i < m_ItemIndexOrderList.Count; i++)
        {
            int orderList = m_ItemIndexOrderList[i];
            SetItemSelect(orderList, false);
            SetItemSelect(orderList, true);
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// A pending free draw is used up here. The next free time becomes now plus FreeCd × 1000 ms;
    /// for example, FreeCd 3600 gives one hour. ItemList must be non-empty, because its first item
    /// is the roll's target.
    /// </summary>
    public void SelectItem(List<CItem> ItemList)
    {
        if (m_IsFreeTimeOnce)
        {
            m_IsFreeTimeOnce = false;
            TreasureFreeTime = ServerTimeHelper.CurServerTime + m_TreasureData.FreeCd * 1000;
        }

        IsStop = false;
        nNowSeat = 0;
        // Next(0, 1) excludes its upper bound and so returns 0, which makes nNum 3.
        nNum = mRandom.Next(0, 1);
        nNum += 3;

        m_OnceGetCItemList = ItemList;
        nEndItemId = m_OnceGetCItemList[0].ItemId;

        AddAndProcessCoroutine(TreasureItemEff());
    }

    /// <summary>
    /// i grows each time the seat is 0, so it counts laps. While nNum - i &gt;= 1, the fast phase
    /// steps every 0.05 s and records nEndSeat whenever the next seat holds the target id. With
    /// nNum 3 that is two fast laps; on the third lap, the slow phase steps every 0.1 s until a
    /// seat holds the target, lights it and opens the result. If no seat matches, the loop ends
    /// after the slow lap without a result. The mask is hidden in every case after the loop.
    /// </summary>
    private IEnumerator TreasureItemEff()
    {
        SetOnceMaskActive(true);
        int itemCount = m_ItemIndexOrderList.Count;
        int i = 0;
        while (i <= nNum)
        {
            if (IsStop)
            {
                // On a mask click the current highlight is cleared and the roll exits; OnMaskClick
                // has already opened the result.
                SetItemSelect(m_ItemIndexOrderList[nNowSeat], false);
                break;
            }
            if (nNowSeat == 0)
            {
                i++;
            }
            if (nNum - i >= 1)
            {
                yield return new WaitForSeconds(0.05f);
                SetItemSelect(m_ItemIndexOrderList[nNowSeat], true);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                nNowSeat++;
                // The seat wraps to 0 at the end of the list, and that wrap is what advances the
                // lap count i.
                nNowSeat %= itemCount;
                if (nNowSeat >= 0 && nNowSeat < itemCount)
                {
                    if (nEndItemId == m_TreasureItemList[m_ItemIndexOrderList[nNowSeat]].ItemId)
                    {
                        nEndSeat = nNowSeat;
                    }
                }
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                int endIndex = nEndSeat;
                // An end seat below 4 is shifted by 16 before the distance is taken.
                if (endIndex < 4)
                {
                    endIndex += 16;
                }
                // Within four seats of the end, each step waits longer: 0.1 + (4 - d) × 0.05 s.
                // For example, end 10 and now 8 gives d = 2 and an extra 0.2 s.
                if (endIndex - nNowSeat <= 4)
                {
                    yield return new WaitForSeconds(0.1f + (4 - (endIndex - nNowSeat)) * 0.05f);
                }
                if (nEndItemId == m_TreasureItemList[m_ItemIndexOrderList[nNowSeat]].ItemId)
                {
                    SetItemSelect(m_ItemIndexOrderList[nNowSeat], true);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                    AddAndProcessCoroutine(ShowTreasureShowUI());
                    break;
                }
                SetItemSelect(m_ItemIndexOrderList[nNowSeat], true);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                nNowSeat++;
                nNowSeat %= itemCount;
            }
        }
        SetOnceMaskActive(false);
    }

    /// <summary>
    /// Waits 0.7 s after the final highlight, then opens UI 251 with UpdateShowPanel as its
    /// callback.
    /// </summary>
    private IEnumerator ShowTreasureShowUI()
    {
        yield return new WaitForSeconds(0.7f);
        UIManager.ShowUI(251, UpdateShowPanel);
    }

    /// <summary>
    /// Shows how many of the cost item the backpack holds.
    /// </summary>
    private void UpdateCountShow()
    {
        if (m_TreasureData == null)
        {
            return;
        }
        int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_TreasureData.CostItemID);
        SetAssetValue(count);
    }

    /// <summary>
    /// Each of the three cost labels is coloured ItemQualityColor[0] when the backpack covers that
    /// cost, else [5]. For example, holding 8 with costs 1, 10 and 50 colours only the first with
    /// [0].
    /// </summary>
    private void UpdateMoneyCost()
    {
        if (m_TreasureData == null)
        {
            return;
        }
        var item = FB_CommonItemProvider.Instance.GetDataById(m_TreasureData.CostItemID);
        if (item == null)
        {
            return;
        }
        int count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_TreasureData.CostItemID);
        for (int i = 0; i < 3; i++)
        {
            UILabel lb = m_TreasureAssetCostLbList[i];
            int costCount = m_TreasureData.GetCostNumList(i);
            if (count >= costCount)
            {
                UIManager.SetLabel(lb, ChatTool.SetTextColor(ColorManager.ItemQualityColor[0], costCount.ToString()));
            }
            else
            {
                UIManager.SetLabel(lb, ChatTool.SetTextColor(ColorManager.ItemQualityColor[5], costCount.ToString()));
            }
        }
    }

    /// <summary>
    /// The price shown is the full item cost times ItemPrice, for example 10 × 20 = 200, whatever
    /// the backpack holds.
    /// </summary>
    protected void InitYuanBaoCost()
    {
        if (m_TreasureData == null)
        {
            return;
        }
        for (int i = 0; i < 3; i++)
        {
            UILabel lb = m_YuanBaoCostLbList[i];
            int costValue = m_TreasureData.GetCostNumList(i) * m_TreasureData.ItemPrice;
            UIManager.SetLabel(lb, costValue.ToString());
        }
    }

    protected string SetCoinSpr()
    {
        if (m_TreasureData == null)
        {
            return null;
        }
        // Returns the cost item's icon name, or null when there is no table row or no item entry.
        var tempItem = FB_CommonItemProvider.Instance.GetDataById(m_TreasureData.CostItemID);
        if (tempItem != null)
        {
            return tempItem.Icon;
        }
        return null;
    }

    /// <summary>
    /// Returns immediately while a free draw is pending. A stamp &lt;= 0 or already passed marks
    /// the draw as free and switches the view. Otherwise the millisecond stamps are turned into
    /// DateTime ticks. Hours and minutes are shown as two digits, using text 5460 when hours &gt; 0
    /// and 5461 otherwise, both wrapped in 30200009; 90 minutes left gives "01" and "30".
    /// </summary>
    protected void UpdateFreeTime()
    {
        if (m_IsFreeTimeOnce)
        {
            return;
        }
        long freeTimeStamp = TreasureFreeTime;
        if (freeTimeStamp <= 0 || freeTimeStamp <= ServerTimeHelper.CurServerTime)
        {
            UpdateOnceBtnRedPoint();
            m_IsFreeTimeOnce = true;
            SwitchFreeOnce();
            return;
        }
        DateTime nowDateTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime endTimeDateTime = new DateTime(freeTimeStamp * TimeSpan.TicksPerMillisecond);
        TimeSpan ts = endTimeDateTime - nowDateTime;
        if (m_FreeTimeCDSecond != ts.Seconds)
        {
            m_FreeTimeCDSecond = ts.Seconds;
            string countDownStr;
            if (ts.Hours > 0)
            {
                //{0}后
                countDownStr = StrDictionary.GetClientDictionaryString(30200009,
                    StrDictionary.GetClientDictionaryString(5460, ts.Hours.ToString("00") , ts.Minutes.ToString("00")));
            }
            else
            {
                //{0}后
                countDownStr = StrDictionary.GetClientDictionaryString(30200009,
                    StrDictionary.GetClientDictionaryString(5461, ts.Hours.ToString("00") , ts.Minutes.ToString("00")));
            }
            SetFreeTime(countDownStr);
        }
    }

    /// <summary>
    /// Refreshes the panel, then fires the result event with the returned items, an index list
    /// holding only -1, the current bless value, and a score that is 0 for free draws.
    /// </summary>
    private void UpdateShowPanel(bool bSuccess, object[] param)
    {
        UpdateTreasureInfo();
        List<int> indexList = MyListPool<int>.Get();
        indexList.Add(-1);
        int score = 0;
        if (m_OptCountType != ETreasureCountType.Free)
        {
            score = m_TreasureData.Score;
        }
        CEventManager.Instance.FireEvent(EEventType.Event_InitTreasureShowPanel, m_OnceGetCItemList, indexList, score, 0, m_TreasureValueInt, 0);
    }

    protected void UpdateTreasureInfo()
    {
        UpdateTreasureBlessValue();
        UpdateCountShow();
        UpdateMoneyCost();
        UpdateOnceBtnRedPoint();
        SwitchFreeOnce();
    }
    #region ***** Event Handles *****

    /// <summary>
    /// Clears the highlight on every slot in the order list; the null check covers a call before
    /// InitData has run.
    /// </summary>
    private void HideAllItemSelectFx()
    {
        if (m_ItemIndexOrderList == null)
        {
            return;
        }
        for (int i = 0; i < m_ItemIndexOrderList.Count; i++)
        {
            SetItemSelect(m_ItemIndexOrderList[i], false);
        }
    }

    /// <summary>
    /// An index past the item list is ignored, so the order list may hold stale indices.
    /// </summary>
    private void SetItemSelect(int index, bool isShow)
    {
        if (index >= m_TreasureItemList.Count)
        {
            return;
        }
        m_TreasureItemList[index].SetItemSelect(isShow);
    }
    #endregion

    #region ***** PartMember *****
    /// <summary>
    /// Records this treasure type on the player data, sets HunJiangXunBaoPage to -1, and registers
    /// three handlers. OnDisable removes the same three, and OnDestroy calls OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        HideAllItemSelectFx();
        GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = -1;
        GameManager.gameManager.PlayerDataPool.ChaoFanTreasureId = (int) m_TreasureType;
        CEventManager.Instance.RegisterEvent<List<CItem>>(EEventType.Event_ChaoFanTreasureSelectItem, SelectItem);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateChaoFanTreasureInfo, UpdateTreasureInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_TreasureCheckLevel2Pwd, CheckLevel2pwdRet);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<List<CItem>>(EEventType.Event_ChaoFanTreasureSelectItem, SelectItem);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateChaoFanTreasureInfo, UpdateTreasureInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_TreasureCheckLevel2Pwd, CheckLevel2pwdRet);
    }

    public override void OnDestroy()
    {
        EffectManager.Instance.RemoveByGroupName(FXGROUPNAME);
        OnDisable();
    }

    /// <summary>
    /// Cost index (int)nTimes - 2 must land on 0 to 2, the three cost entries. Free returns without
    /// sending. If the backpack covers the cost, the request is sent at once; otherwise a confirm
    /// box asks to pay for the shortfall.
    /// </summary>
    protected void TreasureCheck(ETreasureCountType nTimes)
    {
        if (nTimes == ETreasureCountType.Free)
        {
            return;
        }
        int needCostValue = m_TreasureData.GetCostNumList((int) nTimes - 2);
        int curCostValue = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_TreasureData.CostItemID);
        if (curCostValue >= needCostValue)
        {
            SendMsg(null);
            return;
        }
        // For example, needing 10 and holding 4 prices 6 × ItemPrice; the message gets that price
        // and the count 6. OK calls SendMsg.
        int offsetCostValue = (needCostValue - curCostValue) * m_TreasureData.ItemPrice;
        GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(m_TreasureData.ItemPriceMoney);
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(m_CostYuanBaoDicId, offsetCostValue, needCostValue - curCostValue), null, SendMsg, null, (int)nTimes,
            null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
    }

    /// <summary>
    /// Requires m_CurrentTbData, so it works only after a show row has matched the player's level.
    /// </summary>
    protected void RateDescBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        var titleStr = StrDictionary.GetClientDictionaryString(m_CurrentTbData.RateShowTitle);
        // 用于替换StrDictionary.txt中\\n为\n
        var descStr = StrDictionary.GetClientDictionaryString(m_CurrentTbData.RateShowDesc).Replace("\\n", "\n");
        HelpTipsUI.OpenWaitBox(descStr, titleStr, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// nTimes must be a boxed ETreasureCountType. Free is sent directly; any other type asks the
    /// server to show the second-password check, and Event_TreasureCheckLevel2Pwd later leads to
    /// TreasureCheck.
    /// </summary>
    protected void SendCheckLevel2PwdMsg(object nTimes)
    {
        m_OptCountType = (ETreasureCountType)nTimes;
        if (m_OptCountType == ETreasureCountType.Free)
        {
            SendMsg(null);
            return;
        }        
        CG_Level2PwdShow cs = new CG_Level2PwdShow();
        cs.type = (int)Level2pwdType.Level2pwdType_Treasure;
        NetworkSystem.Instance.SendMessage(cs);
    }

    private void CheckLevel2pwdRet()
    {
        TreasureCheck(m_OptCountType);
    }

    /// <summary>
    /// The parameter is ignored; the draw type always comes from m_OptCountType.
    /// </summary>
    protected void SendMsg(object param)
    {
        CG_NewTreasure_Ask cs = new CG_NewTreasure_Ask();
        cs.TreasureType = (int) m_TreasureType;
        cs.DrawType = (int) m_OptCountType;
        NetworkSystem.Instance.SendMessage(cs);
    }

    /// <summary>
    /// Skips the roll: IsStop makes the running animation break on its next pass, the result view
    /// opens now, and the mask is hidden.
    /// </summary>
    protected void OnMaskClick()
    {
        IsStop = true;
        UIManager.ShowUI(251, UpdateShowPanel);
        SetOnceMaskActive(false);
    }
    #endregion
}
