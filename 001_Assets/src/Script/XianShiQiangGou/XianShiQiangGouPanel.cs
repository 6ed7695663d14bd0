/*
 * Drives a timed flash-sale panel: it picks the sale row named by mission data, builds one tag per
 * non-negative RMB entry, selects the first tag and asks the server for that tag's items. The
 * server's reply comes back through the Event_XianShiQiangGouItem event and fills the item grid in
 * UpdateItem. Every frame, Update redraws the countdown when its seconds value changes and
 * recomputes the purchases left from per-index mission counters. The recharge event raises the
 * counter of a matching item. vTab (the current row) and nIndex (the selected tag) are shared by
 * all refresh methods, and nIndex travels through tag object names as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Games.Item;
using Shark;
using UnityEngine;

/// <summary>
/// 限时抢购.
/// </summary>
public class XianShiQiangGouPanel : ComponentBase
{
    UILabel m_MoneyLabel2;
    UISprite m_MoneyLabel1;
    GameObject m_ItemCtrl;
    UIGrid m_ItemGrid;
    UIScrollView m_TagScrollView;
    UIGrid m_TagGird;
    GameObject m_TagObj;
    UILabel m_TimeLabel;
    UILabel m_LimitLabel;
    GameObject m_CanOpen;
    GameObject m_NoOpen;
    GameObject itemRoot01;
    GameObject itemRoot02;

    /// <summary>
    /// Reads widgets by fixed index from this object's AttributeList, so the order of those lists
    /// in the prefab must match these indices.
    /// </summary>
    private void InitAttr()
    {
        var attrlist = gameObject.GetComponent<AttributeList>();
        m_MoneyLabel1 = attrlist.m_lstSprite[0];
        m_ItemCtrl = attrlist.m_lstGameObj[0];
        m_ItemGrid = attrlist.m_lstGameObj[1].GetComponent<UIGrid>();
        m_TagScrollView = attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_TagGird = attrlist.m_lstGameObj[3].GetComponent<UIGrid>();
        m_TagObj = attrlist.m_lstGameObj[4];

        m_CanOpen = attrlist.m_lstGameObj[5];
        m_NoOpen = attrlist.m_lstGameObj[6];
        m_MoneyLabel2 = attrlist.m_lstLabel[0];
        m_TimeLabel = attrlist.m_lstLabel[1];
        m_LimitLabel = attrlist.m_lstLabel[2];


        m_CanOpen.GetComponent<UIButton>().onClick.Add(new EventDelegate(OnClickBuy));
    }

    /// <summary>
    /// Seconds value of the last countdown drawn; starting at -1 makes the first Update always
    /// draw.
    /// </summary>
    int m_lastSecond = -1;

    /// <summary>
    /// Selected tag; it indexes vTab's lists and is added to EMDID_XianShiQiangGouItem01Limit to
    /// pick that tag's purchase counter.
    /// </summary>
    private int nIndex;

    /// <summary>
    /// Stays null until UpdateTagList finds a row; UpdateBtn, UpdateLimitNum and UpdatePanel return
    /// early while it is null.
    /// </summary>
    FB_SYHXianShiQiangGou vTab;

    /// <summary>
    /// 道具显示几位.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// InitAttr and both roots must exist before OnEnable runs, because UpdateTagList uses
    /// m_TagGird and itemRoot01. Events are registered here once and removed in OnDestroy.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(9001);

        InitAttr();

        // itemRoot01 goes with the tag grid and itemRoot02 with the item grid, as the second
        // argument of NGUITools.HideChildren and GetChild.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }


        HandlerOnEnable();

        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// 对OnEnable中需要做的事抽离出方法.
    /// </summary>
    private void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, List<int>, List<int>>(EEventType.Event_XianShiQiangGouItem,UpdateItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateBtn);
    }
    
    public override void OnEnable()
    {
        UpdateTagList();

    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent<int,List<int>,List<int>>(EEventType.Event_XianShiQiangGouItem,UpdateItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateRechargeFirstBuyFlag, UpdateBtn);
    }

    /// <summary>
    /// 限时抢购倒计时
    /// </summary>
    public override void Update()
    {
        // Server time is in milliseconds, and multiplying by TicksPerMillisecond turns it into
        // DateTime ticks; for example, 1500 ms becomes 15,000,000 ticks.
        TimeSpan vTime = GameManager.gameManager.ServerCfg.XianShiQiangGouEndTime
            - new System.DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);

        // Shows only the two largest units, e.g. 1 day 3 h 20 min shows days and hours. Once the
        // span is zero or negative, no branch above else matches and the dictionary text is shown.
        if (m_lastSecond != vTime.Seconds)
        {
            StringBuilder sb = MyStrBuilder.Get();
            if (vTime.Days > 0)
            {
                sb.Append(vTime.Days);
                sb.Append(Utils.Day);
                sb.Append(vTime.Hours);
                sb.Append(Utils.Hour);
            }
            else if (vTime.Hours > 0)
            {
                sb.Append(vTime.Hours);
                sb.Append(Utils.Hour);
                sb.Append(vTime.Minutes);
                sb.Append(Utils.Minute);
            }
            else if (vTime.Minutes > 0)
            {
                sb.Append(vTime.Minutes);
                sb.Append(Utils.Minute);
                sb.Append(vTime.Seconds);
                sb.Append(Utils.Second);
            }
            else if (vTime.Seconds > 0)
            {
                sb.Append(vTime.Seconds);
                sb.Append(Utils.Second);
            }
            else
            {
                sb.Append(StrDictionary.GetClientDictionaryString(1671001));
            }
            string vStr = sb.ToString();
            MyStrBuilder.Recycle(sb);

            m_TimeLabel.text = vStr;

            m_lastSecond = vTime.Seconds;
        }

        // Runs every frame outside the seconds check, so a counter change shows at once.
        UpdateLimitNum();
    }

    /// <summary>
    /// 刷新购买按钮状态.
    /// </summary>
    void UpdateBtn(int nItemId)
    {
        if (vTab == null)
        {
            return;
        }

        // Item position i maps to counter EMDID_XianShiQiangGouItem01Limit + i; the first match
        // adds one and stops, and an unknown id changes nothing.
        for (int i = 0; i < vTab.ItemIdListLength; ++i)
        {
            if (nItemId == vTab.GetItemIdList(i))
            {
                GameManager.gameManager.MissionManager.Missions.SetMissionDataById((EMissionDataId)(EMissionDataId.EMDID_XianShiQiangGouItem01Limit + i), GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(EMissionDataId.EMDID_XianShiQiangGouItem01Limit + i)) + 1);
                return;
            }
        }
    }

    /// <summary>
    /// 限时抢购数值检查
    /// </summary>
    public void UpdateLimitNum()
    {
        if (vTab == null)
        {
            return;
        }

        // Limit minus bought count; e.g. a limit of 3 with 1 bought gives 2 and shows the buy
        // button, while 0 or less is clamped to 0 and shows the closed state.
        int buyInt = vTab.GetLimitNumList(nIndex) - GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)(EMissionDataId.EMDID_XianShiQiangGouItem01Limit + nIndex));

        if (buyInt <= 0)
        {
            buyInt = 0;
            m_CanOpen.gameObject.SetActive(false);
            m_NoOpen.gameObject.SetActive(true);
            m_LimitLabel.text = StrDictionary.GetClientDictionaryString(2003164) + buyInt.ToString();
        }
        else
        {
            m_CanOpen.gameObject.SetActive(true);
            m_NoOpen.gameObject.SetActive(false);
            m_LimitLabel.text = StrDictionary.GetClientDictionaryString(2003165) + buyInt.ToString();
        }
    }


    /// <summary>
    /// 刷新每日抢购菜单.
    /// </summary>
    public void UpdateTagList()
    {
        // Hides the old tags before the rebuild, so tags from a previous row do not stay visible.
        NGUITools.HideChildren(m_TagGird, itemRoot01);

        vTab = FB_SYHXianShiQiangGouProvider.Instance.GetDataById(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_XianShiQiangGouType));

        if (vTab == null)
        {
            return;
        }

        for (int i = 0; i < vTab.RMBListLength; i++)
        {
            // Negative RMB ids get no tag.
            if (vTab.GetRMBList(i) >= 0)
            {
                GameObject obj = NGUITools.GetChild(m_TagGird.gameObject, itemRoot01, m_TagObj);

                // Integer division by 100, e.g. a Price of 650 shows 6.
                obj.transform.Find("Active/Label").GetComponent<UILabel>().text
                    = StrDictionary.GetClientDictionaryString(2003166, FB_RMBProvider.Instance.GetDataById(vTab.GetRMBList(i)).Price / 100);
                obj.transform.Find("UnActive/Label").GetComponent<UILabel>().text
                    = StrDictionary.GetClientDictionaryString(2003166, FB_RMBProvider.Instance.GetDataById(vTab.GetRMBList(i)).Price / 100);

                // OnClickTag parses this name back into nIndex, so it must stay the list index.
                obj.name = i.ToString();

                // Only the UnActive child gets a handler, so clicking the tag that is already
                // selected does nothing.
                UIEventListener.Get(obj.transform.Find("UnActive").gameObject).onClick = OnClickTag;

                obj.SetActive(true);
            }
        }
        m_TagGird.Reposition();

        // Every rebuild resets the selection to the first tag and sends a new request through
        // SwitchTag.
        nIndex = 0;
        SwitchTag();
    }


    /// <summary>
    /// 刷新道具信息.
    /// </summary>
    public void UpdateItem(int index, List<int> vItemId, List<int> vItemNum)
    {
        // vItemId and vItemNum are paired by position, so vItemNum needs at least as many entries
        // as vItemId.
        NGUITools.HideChildren(m_ItemGrid, itemRoot02);

        for (int i = 0; i < vItemId.Count; i++)
        {
            CItem item = new CItem();
            item.ItemId = vItemId[i];
            item.ItemCount = vItemNum[i];

            GameObject itemobj = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot02, m_ItemCtrl);

            UIItemCtrl itemctrl = CheckAndAddComp<UIItemCtrl>(itemobj);

            itemctrl.ChangeItem(item, m_BitNum);
            itemctrl.SetBtnOnClickNoneBtnAndNoneGetPath();

            itemobj.SetActive(true);
        }


        m_ItemGrid.Reposition();
    }

    /// <summary>
    /// 刷新其他相关内容
    /// </summary>
    public void UpdatePanel()
    {
        if (vTab == null)
        {
            return;
        }

        // The sprite name is the price number itself, so the atlas needs a sprite named after each
        // price used.
        m_MoneyLabel1.spriteName = (FB_RMBProvider.Instance.GetDataById(vTab.GetRMBList(nIndex)).Price / 100).ToString();
        m_MoneyLabel2.text = (FB_RMBProvider.Instance.GetDataById(vTab.GetRMBList(nIndex)).Price / 100).ToString();
    }

    /// <summary>
    /// 切换标签.
    /// </summary>
    public void SwitchTag()
    {
        Transform tran = m_TagGird.transform;

        // Matches grid child order against nIndex: the selected child shows Active and every other
        // child shows UnActive.
        for (int i = 0; i < tran.childCount; i++)
        {
            Transform child = tran.GetChild(i);

            if (nIndex == i)
            {
                child.Find("Active").gameObject.SetActive(true);
                child.Find("UnActive").gameObject.SetActive(false);
            }
            else
            {
                child.Find("Active").gameObject.SetActive(false);
                child.Find("UnActive").gameObject.SetActive(true);
            }
        }

        // The reply arrives as Event_XianShiQiangGouItem and fills the item grid through
        // UpdateItem.
        Shark.CG_XianShiQiangGou_Ask vMsg = new Shark.CG_XianShiQiangGou_Ask();
        vMsg.Index = nIndex;
        Shark.NetworkSystem.Instance.SendMessage(vMsg);

        // Updates the price labels at once, without waiting for the server reply.
        UpdatePanel();
    }
    /// <summary>
    /// 播放标签选中音效
    /// </summary>
    public void SwitchTagSound()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003,1f);
        SwitchTag();
    }

    /// <summary>
    /// 点击标签.
    /// </summary>
    public void OnClickTag(GameObject vObj)
    {
        // vObj is the UnActive child, so its parent is the tag object named in UpdateTagList.
        nIndex = int.Parse(vObj.transform.parent.name);

        SwitchTagSound();
    }

    public void OnClickBuy()
    {

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        var player = GameManager.gameManager.PlayerDataPool;
        var login = GameManager.gameManager.LoginInfo;
        CG_BuyTianYuGift_Ask msg = new CG_BuyTianYuGift_Ask();
        // Buys the RMB entry of the selected tag; the purchase counter changes only when
        // Event_UpdateRechargeFirstBuyFlag reaches UpdateBtn.
        msg.id = vTab.GetRMBList(nIndex);
        NetworkSystem.Instance.SendMessage(msg);
    }
}
