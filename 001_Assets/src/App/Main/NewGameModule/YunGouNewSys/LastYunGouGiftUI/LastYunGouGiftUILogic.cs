/*
 * Fills the panel that shows the previous round's results: a refresh countdown label and a grid of
 * prize rows for the special prize, two lower prize tiers and the rush-buy list. Awake resolves
 * the inspector references first, then UpdatePanelShow runs on enable and whenever
 * Event_UpdateLastYunGouOnLastPanel fires. InitPriceShow must run before InitLastYunGou, because
 * it fills the price strings and reward item ids that the rows display. The prize config row is
 * chosen from the number of days since the configured start date, and the winners come from
 * PlayerDataPool.CacheLastYunGouData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.Item;


public class LastYunGouGiftUILogic : ComponentBase
{
    private UILabel m_refreshTimeLabel;
    /// <summary>
    /// Price strings copied from the chosen config row by InitPriceShow; they keep their previous
    /// values when no row is found.
    /// </summary>
    private String m_lastRewardShowSpecPrice;
    private String m_lastRewardShowFirstPrice;
    private String m_lastRewardShowSecPrice;

    private GameObject m_specialRewardGo;
    private GameObject m_firstRewardGo;
    private GameObject m_secondRewardGo;
    private UIGrid m_grid;

    /// <summary>
    /// Flags from Utils.GetBitNumOfItemShowTypeList, computed once in Awake and passed to every
    /// UIItemCtrl.ChangeItem call on this panel.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Reward item ids for the special, first and second tiers, picked for the player's job by
    /// InitPriceShow.
    /// </summary>
    private int nFirstItemId;
    private int nSecItemId;
    private int nThirdItemId;

    /// <summary>
    /// Ten sprite names that repeat five colors, indexed by an egg number modulo 10, so egg 17 maps
    /// to index 7, "ball_golden".
    /// </summary>
    private string[] m_colorArray = { "ball_purple", "ball_red", "ball_golden", "ball_blue", "ball_green", "ball_purple", "ball_red", "ball_golden", "ball_blue", "ball_green", };

    /// <summary>
    /// Empty node created under this object; its children are destroyed on disable, and it is
    /// passed to HideChildren together with the grid.
    /// </summary>
    private GameObject itemRoot01;

    /// <summary>
    /// The attribute lists must be ordered as first-tier prefab, second-tier prefab, special
    /// prefab, grid holder, with the refresh label first among the labels.
    /// </summary>
    void InitInspector()
    {
        var attrList = GetAttrList();
        var GameObjList = attrList.m_lstGameObj;
        m_firstRewardGo = GameObjList[0];
        m_secondRewardGo = GameObjList[1];
        m_specialRewardGo = GameObjList[2];
        m_grid = GameObjList[3].GetComponent<UIGrid>();

        var LabelList = attrList.m_lstLabel;
        m_refreshTimeLabel = LabelList[0];

        // The null check keeps a repeated call from creating a second root.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    /// <summary>
    /// InitInspector must run before OnEnable, because UpdatePanelShow reads m_grid and the label;
    /// the event stays registered until OnDestroy.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6703);
        HandlerOnEnable();
        OnEnable();
    }

    public override void OnEnable()
    {
        UpdatePanelShow();
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLastYunGouOnLastPanel, UpdatePanelShow);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        NGUITools.DestroyChildren(itemRoot01.transform);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removes the same delegate that Awake registered, so the event manager keeps no reference
        // to a destroyed component.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLastYunGouOnLastPanel, UpdatePanelShow);
    }

    void UpdatePanelShow()
    {
        InitPriceShow();
        InitLastYunGou();
    }

    /// <summary>
    /// If GetBaoDiYunGouGift finds no row, the prices and item ids stay as they were.
    /// </summary>
    void InitPriceShow()
    {
        FB_YunGou YunGouData = GetBaoDiYunGouGift();
        if (YunGouData != null)
        {
            m_lastRewardShowSpecPrice = YunGouData.Price;
            m_lastRewardShowFirstPrice = YunGouData.FirstPrice;
            m_lastRewardShowSecPrice = YunGouData.SecPrice;

            // Maps the job id to a list index: ChangeJobId 20 gives 20 / 10 - 1 = 1 and 11 gives
            // 0, so each group of ten ids shares one entry.
            var jobIndex = GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 - 1;
            nFirstItemId = YunGouData.GetRewardByJobList(jobIndex);
            nSecItemId = YunGouData.GetFirstRewardByJobList(jobIndex);
            nThirdItemId = YunGouData.GetSecRewardByJobList(jobIndex);
        }
    }

    /// <summary>
    /// Returns without touching the label or the grid when no cached result exists.
    /// </summary>
    void InitLastYunGou()
    {
        var dataPool = GameManager.gameManager.PlayerDataPool;
        var CacheLastYunGouData = dataPool.CacheLastYunGouData;
        if (CacheLastYunGouData == null)
        {
            return;
        }
        var tRefreshTime = CacheLastYunGouData.LastYunGouRefreshTime;
        var tempStr1 = StrDictionary.GetClientDictionaryString(1662041);
        var tempStr2 = StrDictionary.GetClientDictionaryString(1663083);
        // The refresh time packs days, hours, minutes and seconds as decimal digit pairs,
        // DDHHMMSS: 2153045 yields day 2, hour 15, minute 30, second 45.
        var dayNum = tRefreshTime / 1000000;
        var hourNum = tRefreshTime % 1000000 / 10000;
        var minuteNum = tRefreshTime % 10000 / 100;
        var secondNum = tRefreshTime % 100;

        var sb = MyStrBuilder.Get();
        sb.Append(dayNum);
        sb.Append(tempStr1);
        sb.Append(hourNum);
        sb.Append(tempStr2);
        sb.Append(minuteNum);
        sb.Append(":");
        // Only the seconds are padded to two digits, so 5 seconds is shown as "05".
        if (secondNum < 10)
        {
            sb.Append("0");
        }
        sb.Append(secondNum);
        var temp = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_refreshTimeLabel.text = temp;

        List<SMDYunGouPlayerData> playerData = CacheLastYunGouData.BigGiftWinners;
        List<SMDYunGouPlayerData> qiangGouList = CacheLastYunGouData.LastBuySuperList;

        List<SMDYunGouPlayerData> ballWinnerDataList = new List<SMDYunGouPlayerData>();
        List<SMDYunGouPlayerData> ballWinnerDataList01 = new List<SMDYunGouPlayerData>();
        List<SMDYunGouPlayerData> ballWinnerDataList02 = new List<SMDYunGouPlayerData>();

        List<int> winnerColorEggList = CacheLastYunGouData.WinColorEggList;

        // Special-prize winners are added once each, while lower-tier winners are added once per
        // unit of CurItemCount, so a player holding two first-tier prizes fills both first-tier
        // slots. CurItemId and CurItemCount are read at indices 0 to 2.
        for (int i = 0; i < playerData.Count; i++)
        {
            SMDYunGouPlayerData curPlayerData = playerData[i];
            if (curPlayerData.CurItemId[0] > 0)
            {
                ballWinnerDataList.Add(curPlayerData);
            }
            if (curPlayerData.CurItemId[1] > 0)
            {
                for(int j = 0; j < curPlayerData.CurItemCount[1]; j++)
                {
                    ballWinnerDataList01.Add(curPlayerData);
                }
            }
            if (curPlayerData.CurItemId[2] > 0)
            {
                for (int s = 0; s < curPlayerData.CurItemCount[2]; s++)
                {
                    ballWinnerDataList02.Add(curPlayerData);
                }
            }
        }

        // The three InitRewardObj calls below must keep this order. A grid child is appended only
        // when the target index reaches childCount, so the special row becomes child 0, the
        // rush-buy rows come next, then the first-tier and second-tier rows. The third argument,
        // 0, 1 or 3, is both the color-egg offset and the tier selector.
        NGUITools.HideChildren(m_grid, itemRoot01);
        // 大奖
        InitRewardObj(ballWinnerDataList, winnerColorEggList, 0, m_specialRewardGo, nFirstItemId, m_lastRewardShowSpecPrice, qiangGouList);
        // 小奖1
        InitRewardObj(ballWinnerDataList01, winnerColorEggList, 1, m_firstRewardGo, nSecItemId, m_lastRewardShowFirstPrice, qiangGouList);
        // 小奖2
        InitRewardObj(ballWinnerDataList02, winnerColorEggList, 3, m_secondRewardGo, nThirdItemId, m_lastRewardShowSecPrice, qiangGouList);

        // Lays the grid out again after rows were added or reused.
        m_grid.Reposition();
    }

    /// <summary>
    /// Fills the rows of one tier, reusing grid children where they exist and cloning m_prefab
    /// otherwise; for the special tier it also fills one row per rush-buy entry. Slots beyond
    /// winnerList show a dictionary placeholder instead of a winner's name.
    /// </summary>
    void InitRewardObj(List<SMDYunGouPlayerData> winnerList, List<int> colorList, int colorIrderStartIndex, GameObject m_prefab, int rewardItemID, string priceStr, List<SMDYunGouPlayerData> qiangGouList)
    {
        // 先确定好当前3个奖项的遍历索引开始位置
        int WinColorEggStartIndex = 0;
        // Grid position of the tier: the special tier starts at child 0, and the other tiers are
        // shifted past the rush-buy rows that follow it. With 2 rush-buy entries the first tier
        // uses children 3 and 4 and the second tier uses children 5 to 7.
        if (colorIrderStartIndex == 0)
        {
            WinColorEggStartIndex = colorIrderStartIndex;
        }
        else
        {
            WinColorEggStartIndex = colorIrderStartIndex + qiangGouList.Count;
        }

        // 再确定好当前3个奖项的遍历次数
        int iterativeCount = 0;
        // Rows per tier are 1, 2 and 3, so colorList is read at index 0, at 1 and 2, and at 3 to
        // 5, and needs six entries; any other start index draws no rows.
        switch (colorIrderStartIndex)
        {
            case 0:
                iterativeCount = 1;
                break;
            case 1:
                iterativeCount = 2;
                break;
            case 3:
                iterativeCount = 3;
                break;
            default:
                break;
        }

        // 先显示3个奖项和中奖彩蛋
        for (int i = 0; i < iterativeCount; i++)
        {
            GameObject rewardItemGo;
            // A new row is cloned only when the grid has no child at the target index; an existing
            // child is reused whatever prefab it was cloned from.
            if (i + WinColorEggStartIndex >= m_grid.transform.childCount)
            {
                rewardItemGo = NGUITools.AddChild(m_grid.gameObject, m_prefab, false);
            }
            else
            {
                rewardItemGo = m_grid.transform.GetChild(i + WinColorEggStartIndex).gameObject;
            }

            // 中奖人 相关信息 无其他需要细化内容
            Transform item01 = rewardItemGo.transform.Find("BallRoot/Ball");
            if (item01)
            {
                Transform rewardTransTemp = item01.Find("Order");
                // The egg number is shown as text and also picks the ball sprite through modulo
                // 10.
                int colorCount = colorList[colorIrderStartIndex + i];
                if (rewardTransTemp)
                {
                    rewardTransTemp.GetComponent<UILabel>().text = colorCount.ToString();
                }
                rewardTransTemp = item01.Find("Icon");
                if (rewardTransTemp)
                {
                    rewardTransTemp.GetComponent<UISprite>().spriteName = m_colorArray[colorCount % 10];
                }
                rewardTransTemp = item01.Find("PlayerName");
                if (rewardTransTemp)
                {
                    if (i < winnerList.Count)
                    {
                        rewardTransTemp.GetComponent<UILabel>().text = winnerList[i].UserName;
                    }
                    else
                    {
                        rewardTransTemp.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662510);
                    }
                }
            }

            // 设置价格
            Transform rewardPrice = rewardItemGo.transform.Find("Desc/Label/Price");
            if (rewardPrice)
            {
                rewardPrice.GetComponent<UILabel>().text = priceStr;
            }

            // 设置显示的道具列表
            Transform item = rewardItemGo.transform.Find("GameObject/SquareItemBig");
            if (item)
            {
                // The item slot gets a new CItem holding only the tier's reward id, shown with
                // m_BitNum.
                var script = this.CheckAndAddComp<UIItemCtrl>(item.gameObject);
                if (script != null)
                {
                    var itemData = new CItem();
                    itemData.ItemId = rewardItemID;
                    script.ChangeItem(itemData, m_BitNum);
                    script.SetBtnOnClickNoneBtnAndNoneGetPath();
                }
            }
        }

        // 再显示抢购列表中的内容
        if (colorIrderStartIndex == 0 && qiangGouList != null)
        {
            for (int i = 0; i < qiangGouList.Count; i++)
            {
                GameObject rewardItemGo;
                if (i + 1 >= m_grid.transform.childCount)
                {
                    rewardItemGo = NGUITools.AddChild(m_grid.gameObject, m_prefab, false);
                }
                else
                {
                    rewardItemGo = m_grid.transform.GetChild(i + 1).gameObject;
                }

                // 中奖人 相关信息 无其他需要细化内容
                Transform item01 = rewardItemGo.transform.Find("BallRoot/Ball");
                if (item01)
                {
                    Transform rewardTransTemp = item01.Find("Order");
                    if (rewardTransTemp)
                    {
                        rewardTransTemp.GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(13120);
                    }
                    rewardTransTemp = item01.Find("Icon");
                    if (rewardTransTemp)
                    {
                        rewardTransTemp.GetComponent<UISprite>().spriteName = m_colorArray[i % 10];
                    }
                    rewardTransTemp = item01.Find("PlayerName");
                    if (rewardTransTemp)
                    {
                        rewardTransTemp.GetComponent<UILabel>().text = qiangGouList[i].UserName;
                    }
                }

                // 设置价格
                Transform rewardPrice = rewardItemGo.transform.Find("Desc/Label/Price");
                if (rewardPrice)
                {
                    rewardPrice.GetComponent<UILabel>().text = priceStr;
                }

                // 设置显示的道具列表
                Transform item = rewardItemGo.transform.Find("GameObject/SquareItemBig");
                if (item)
                {
                    var script = this.CheckAndAddComp<UIItemCtrl>(item.gameObject);
                    if (script != null)
                    {
                        var itemData = new CItem();
                        itemData.ItemId = rewardItemID;
                        script.ChangeItem(itemData, m_BitNum);
                        script.SetBtnOnClickNoneBtnAndNoneGetPath();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the config row id from the whole days between the start date and the current server
    /// date, with Duration keeping the difference non-negative. It adds one in periods 2 and 3, or
    /// in period 1 when CheckTime holds, then adds YunGouType when that is not negative. Example:
    /// start on the 3rd, today the 5th, period 2 and type 100 give 2 + 1 + 100 = 103.
    /// </summary>
    FB_YunGou GetBaoDiYunGouGift()
    {
        ServerConfig ServerCfg = GameManager.gameManager.ServerCfg;
        // CurServerTime is treated as milliseconds; multiplying by 10000 converts it to the
        // 100-nanosecond ticks that DateTime counts.
        System.DateTime curDataTime = new System.DateTime(ServerTimeHelper.CurServerTime * 10000L);

        // Both dates drop the time of day, so only calendar days are counted.
        System.DateTime curDay = new System.DateTime(curDataTime.Year, curDataTime.Month, curDataTime.Day);
        System.DateTime serverStartDay = new System.DateTime(ServerCfg.YunGouStartTime.Year, ServerCfg.YunGouStartTime.Month, ServerCfg.YunGouStartTime.Day);

        System.TimeSpan ts1 = new System.TimeSpan(serverStartDay.Ticks);
        System.TimeSpan ts2 = new System.TimeSpan(curDay.Ticks);
        System.TimeSpan ts3 = ts2.Subtract(ts1).Duration();
        int bEven = ts3.Days;
        if (GameManager.gameManager.PlayerDataPool.CurYunGouPeriod == 2
            || GameManager.gameManager.PlayerDataPool.CurYunGouPeriod == 3
            || (GameManager.gameManager.PlayerDataPool.CurYunGouPeriod == 1 && CheckTime()))
        {
            ++bEven;
        }

        if (ServerCfg.YunGouType >= 0)
        {
            bEven = ServerCfg.YunGouType + bEven;
        }

        return FB_YunGouProvider.Instance.GetDataById(bEven);
    }
    
    /// <summary>
    /// Returns true only when the daily begin-time trigger has fired and the ETT_YunGouTime trigger
    /// has not.
    /// </summary>
    bool CheckTime()
    {
        bool bRet = false;
        if (TimeCheckHelp.Instance.IsTrigger_BeginTime(ETimeType.EEveryDay, 2100))
        {
            bRet = true;
            if (TimeCheckHelp.IsTrigger(ETriggerType.ETT_YunGouTime, 0))
            {
                bRet = false;
            }
        }
        else
        {
            bRet = false;
        }

        return bRet;
    }
}
