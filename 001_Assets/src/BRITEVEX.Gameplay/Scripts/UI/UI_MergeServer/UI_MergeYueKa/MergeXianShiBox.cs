/*
 * Runs a limited-time purchase panel. From the player's level it picks one FB_SYHXianShiBox row
 * and builds one tab for each non-negative cost in that row. For the selected tab it shows the
 * cost sprites, the reward items, and a countdown to the end time set in ServerCfg. The selected
 * index nIndex ties these parts together. It picks the cost and award entries, the bit in the
 * Mission_MergeXianShiGou mask that marks the tab as bought, and the value sent with the buy
 * request. The buy button state is refreshed both by the purchase event and by the countdown
 * reaching zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using hotfix.FB;
using FB.PB;
using Games.Item;
using Shark;
using UnityEngine;

public class MergeXianShiBox : ComponentBase
{
    private UILabel m_MoneyLabel2;
    private UISprite m_MoneyLabel1;
    private UISprite m_SprItemWorth;
    private GameObject m_ItemCtrl;
    private UIGrid m_ItemGrid;
    private UIScrollView m_TagScrollView;
    private UIGrid m_TagGird;
    private GameObject m_TagObj;
    private UILabel m_TimeLabel;
    private GameObject m_CanOpen;
    private GameObject m_NoOpen;
    /// <summary>
    /// Empty nodes passed to HideChildren and GetChild together with the tag grid (01) or the item
    /// grid (02) each time those grids are rebuilt.
    /// </summary>
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    /// <summary>
    /// Selected tab: an index into the row's cost and award lists, and -1 while no row is loaded.
    /// </summary>
    private int nIndex;
    private FB_SYHXianShiBox vTab;
    private int m_BitNum = 0;
    /// <summary>
    /// Seconds part of the last rendered countdown; the initial -1 forces the first render.
    /// </summary>
    private int m_lastSecond = -1;
    
    private void InitAttr()
    {
        // Sprites, objects and labels are read by fixed position, so the prefab's attribute lists
        // must keep this order.
        var attr = gameObject.GetComponent<AttributeList>();
        m_MoneyLabel1 = attr.m_lstSprite[0];
        m_SprItemWorth = attr.m_lstSprite[1];
        m_ItemCtrl = attr.m_lstGameObj[0];
        m_ItemGrid = attr.m_lstGameObj[1].GetComponent<UIGrid>();
        m_TagScrollView = attr.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_TagGird = attr.m_lstGameObj[3].GetComponent<UIGrid>();
        m_TagObj = attr.m_lstGameObj[4];
        m_CanOpen = attr.m_lstGameObj[5];
        m_NoOpen = attr.m_lstGameObj[6];
        m_MoneyLabel2 = attr.m_lstLabel[0];
        m_TimeLabel = attr.m_lstLabel[1];

        m_CanOpen.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBuy));
    }

    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(9001);
        InitAttr();
        
        // The two nodes are created only once, even if Awake logic runs again.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);

        if (itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);

        // The purchase event is registered here once and removed in OnDestroy.
        HandlerOnEnable();
        // OnEnable is called directly so the tabs are built at creation.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }
    
    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_MergeXianShiBoxBuy, UpdateLimitNum);
    }

    public override void OnEnable()
    {
        UpdateTagList();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_MergeXianShiBoxBuy, UpdateLimitNum);
    }
    
    public override void Update()
    {
        UpdateLabTIme();
    }

    void UpdateLabTIme()
    {
        // Remaining time until the configured end; server milliseconds times 10000 give DateTime
        // ticks.
        TimeSpan span = GameManager.gameManager.ServerCfg.MergeXianShiQiangGouEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // The label is rebuilt only when the seconds part changes, so the per-frame Update builds
        // a string at most about once a second.
        if (m_lastSecond != span.Seconds)
        {
            StringBuilder sb = MyStrBuilder.Get();
            // The countdown shows from the largest non-zero unit down. For example, 1 day 2 h 3
            // min 4 s gives 1, Day, 2, Hour, 3, Minute, 4, Second, and 0 days 0 h 5 min 0 s gives
            // 5, Minute, 0, Second.
            if (span.Days > 0)
            {
                sb.Append(span.Days);
                sb.Append(Utils.Day);
                sb.Append(span.Hours);
                sb.Append(Utils.Hour);
                sb.Append(span.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(span.Seconds);
                sb.Append(Utils.Second);
            }
            else if (span.Hours > 0)
            {
                sb.Append(span.Hours);
                sb.Append(Utils.Hour);
                sb.Append(span.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(span.Seconds);
                sb.Append(Utils.Second);
            }
            else if (span.Minutes > 0)
            {
                sb.Append(span.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(span.Seconds);
                sb.Append(Utils.Second);
            }
            else if (span.Seconds > 0)
            {
                sb.Append(span.Seconds);
                sb.Append(Utils.Second);
            }
            else
            {
                // At or past the end, when no part is positive, string 1671001 is shown and the
                // bought state is refreshed.
                sb.Append(StrDictionary.GetClientDictionaryString(1671001));
                UpdateLimitNum();
            }

            string str = sb.ToString();
            // The builder goes back to the pool only after its text has been taken.
            MyStrBuilder.Recycle(sb);

            m_TimeLabel.text = str;
            m_lastSecond = span.Seconds;
        }
    }

    void UpdateLimitNum()
    {
        int missionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Mission_MergeXianShiGou);
        // Bit nIndex set means this tab was already bought, so the buy button is swapped for the
        // NoOpen object.
        if (BitOperator.GetBitFlag(missionData,nIndex))
        {
            m_CanOpen.gameObject.SetActive(false);
            m_NoOpen.gameObject.SetActive(true);
        }
        else
        {
            m_CanOpen.gameObject.SetActive(true);
            m_NoOpen.gameObject.SetActive(false);
        }
    }

    void UpdateTagList()
    {
        // nIndex stays -1 if no row fits the level; OnClickBuy checks for this.
        nIndex = -1;
        NGUITools.HideChildren(m_TagGird, itemRoot01);
        vTab = GetFB_SYHXianShiBoxInfo();
        if (vTab != null)
        {
            for (int i = 0; i < vTab.ItemCostNumListLength; i++)
            {
                // A negative cost entry gets no tab.
                if (vTab.GetItemCostNumList(i) >= 0)
                {
                    GameObject curObj = NGUITools.GetChild(m_TagGird.gameObject, itemRoot01, m_TagObj);
                    // Tab text is string 170501 plus the list index.
                    curObj.transform.Find("Active/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(170501 + i);
                    curObj.transform.Find("UnActive/Label").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(170501 + i);
                    // The object name holds the list index; OnClickTag parses it back into nIndex.
                    curObj.name = i.ToString();
                    // Only the UnActive half takes clicks, so clicking the selected tab does
                    // nothing.
                    UIEventListener.Get(curObj.transform.Find("UnActive").gameObject).onClick = OnClickTag;
                    curObj.SetActive(true);
                }
            }
            // The first tab is selected after each rebuild.
            nIndex = 0;
            m_TagGird.Reposition();
            SwitchTag();
        }
    }

    FB_SYHXianShiBox GetFB_SYHXianShiBoxInfo()
    {
        int level = GameManager.gameManager.MissionManager.
        Missions.GetMissionDataById(EMissionDataId.Mission_Level);
        List<FB_SYHXianShiBox> SYHXianShiBoxList = FB_SYHXianShiBoxProvider.Instance.ListData;
        // Scans backwards and returns the last row, in list order, whose LevelLimit is at most the
        // player's level, or null if there is none. For example, rows with limits 10, 30 and 50
        // and level 40 return the 30 row.
        for (int i = SYHXianShiBoxList.Count - 1; i >= 0; i--)
        {
            FB_SYHXianShiBox tempTab = SYHXianShiBoxList[i];
            if (tempTab != null && tempTab.LevelLimit <= level)
            {
                return tempTab;
            }
        }
        return null;
    }

    /// <summary>
    /// Number of reward items shown for the current tab; UpdatePanel resets it and OnClickBuy uses
    /// it as the number of bag slots needed.
    /// </summary>
    int AwItemCount;
    void UpdateItem(List<int> vItemId, List<int> vItemNum)
    {
        NGUITools.HideChildren(m_ItemGrid, itemRoot02);
        for (int i = 0; i < vItemId.Count; i++)
        {
            // Id -1 marks an unused slot; vItemNum is read at the same index.
            if (vItemId[i] != -1)
            {
                CItem tCItem = new CItem();
                tCItem.ItemId = vItemId[i];
                tCItem.ItemCount = vItemNum[i];
                GameObject curObj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot02, m_ItemCtrl);
                UIItemCtrl tComp = CheckAndAddComp<UIItemCtrl>(curObj);
                
                tComp.ChangeItem(tCItem, m_BitNum);
                tComp.SetBtnOnClickNoneBtnAndNoneGetPath();
                curObj.SetActive(true);

                AwItemCount  += 1;
            }
        }
        m_ItemGrid.Reposition();
    }

    private void UpdatePanel()
    {
        AwItemCount = 0;

        if (vTab == null)
            return;

        var sb = MyStrBuilder.Get();
        // Both sprite names end in the cost; for example, cost 300 gives merge_xianshibox_300 and
        // merge_xianshiboxworth_300.
        sb.Append("merge_xianshibox_");
        sb.Append(vTab.GetItemCostNumList(nIndex));
        var sprName = sb.ToString();
        MyStrBuilder.Recycle(sb);

        m_MoneyLabel1.spriteName = sprName;
        
        var sb1 = MyStrBuilder.Get();
        sb1.Append("merge_xianshiboxworth_");
        sb1.Append(vTab.GetItemCostNumList(nIndex));
        sprName = sb1.ToString();
        MyStrBuilder.Recycle(sb1);
        
        m_SprItemWorth.spriteName = sprName;
        m_MoneyLabel2.text = vTab.GetItemCostNumList(nIndex).ToString();

        // An award index of -1 or a missing bonus row shows no items, so AwItemCount stays 0 and
        // OnClickBuy refuses the purchase.
        int index = vTab.GetAwardIdexList(nIndex);
        if (index != -1)
        {
            FB_SYHBonusByStage bsbsTab = FB_SYHBonusByStageProvider.Instance.GetDataById(index);
            if (bsbsTab != null)
            {
                UpdateItem(
                    FBTools.GetListInt(bsbsTab.GetItemIDList, bsbsTab.ItemIDListLength), 
                    FBTools.GetListInt(bsbsTab.GetItemNumList, bsbsTab.ItemNumListLength));
            }
        }
        // The button state and the countdown are refreshed for the newly selected tab.
        UpdateLimitNum();
        UpdateLabTIme();
    }

    void SwitchTag()
    {
        Transform itemRoot = m_TagGird.transform;
        for (int i = 0; i < itemRoot.childCount; i++)
        {
            Transform current = itemRoot.GetChild(i);
            // The highlight compares nIndex with each child's position under the grid.
            if (nIndex == i)
            {
                current.Find("Active").gameObject.SetActive(true);
                current.Find("UnActive").gameObject.SetActive(false);
            }
            else
            {
                current.Find("Active").gameObject.SetActive(false);
                current.Find("UnActive").gameObject.SetActive(true);
            }
        }
        UpdatePanel();
    }

    void SwitchTagSound()
    {
        // 按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SwitchTag();
    }

    void OnClickTag(GameObject vObj)
    {
        // The parent is the tab object that UpdateTagList named with its list index.
        nIndex = int.Parse(vObj.transform.parent.name);
        SwitchTagSound();
    }

    void OnClickBuy()
    {
        // 按钮音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        //背包剩余可用格子数
        int itemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize();

        // Checks run in this order, and each one stops the purchase: no rewards or too few free
        // bag slots shows tip 11636, too little YuanBao opens the shop, and a set
        // Flag_InCrease_YuanBao_Tip opens the exchange tip.
        if (AwItemCount == 0 || itemNum < AwItemCount)
        {
            MessageTipManager.ShowTips(11636);
            return;
        }

        //我的元宝数量
        if (vTab != null &&
            GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < vTab.GetItemCostNumList(nIndex))
        {
            UIManager.ShowUI(UIInfo.ShangCheng);
            return;
        }

        bool bCondition = GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(
            EMissionFlagId.Flag_InCrease_YuanBao_Tip);
        if (bCondition)
        {
            //提示是否可以继续兑换
            UIManager.ShowUI(UIInfo.YuanBaoExChangeTip);
            return;
        }
        if (nIndex == -1) return;
        // Sends the selected tab index as the purchase request.
        CG_BuyMergeGiftBox_RetHandler.Execute(nIndex);
    }
}
