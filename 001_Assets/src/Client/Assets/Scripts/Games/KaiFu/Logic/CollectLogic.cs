/*
 * Lists the collect activity's rewards, one CollectShopItem per FB_CollectActivity row, and shows
 * the time left until the activity ends. Awake finds the nodes, builds the list once, registers
 * for Event_CollectShopEChange and starts the per-frame timer that drives CollectCountDown. When
 * the exchange event fires, every list item is told of the success and EventCheckFuLiRedPoint is
 * fired.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CollectLogic : ComponentBase
{
    /// <summary>
    /// 开服活动持续时间
    /// </summary>
    public const int ActivityOpenTime = 5;
    public UIGrid m_GiftGrid;
    public UIScrollView m_GiftScrollView;
    public GameObject m_GiftTypeObj;
    public UILabel m_CountLabel;

    GameObject itemRoot01;

    GameObject m_shopInItemRoot;
    public GameObject m_itemPrefab;
    /// <summary>
    /// Holds the minutes part of the last text written, so the label is rebuilt only when that part
    /// changes; -1 forces the first build.
    /// </summary>
    private int nTime1 = -1;
    /// <summary>
    /// Cleared once the end time has passed; after that, the countdown shows the ended text.
    /// </summary>
    public bool IsOpen = true;
    public override void Awake()
    {
        m_GiftGrid = transform.Find("TagList/ScrollView/Grid").GetComponent<UIGrid>();
        m_GiftScrollView = transform.Find("TagList/ScrollView").GetComponent<UIScrollView>();

        m_CountLabel = transform.Find("Tips/Time").GetComponent<UILabel>();
        m_GiftTypeObj = transform.Find("ShopInfo").gameObject;

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        InitCollectInfo();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    public override void Update()
    {
        CollectCountDown();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_CollectShopEChange, UpdateShopInfo);

        m_GiftGrid.Reposition();
        m_GiftScrollView.ResetPosition();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CollectShopEChange, UpdateShopInfo);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    public void UpdateShopInfo()
    {
        for (int i = 0; i < m_GiftGrid.GetChildList().Count; i++)
        {
            ComponentFactory.Inst.GetComponent<CollectShopItem>(m_GiftGrid.GetChildList()[i].gameObject).OnEChangeSuccess();
        }
        CEventManager.Instance.FireEvent(EEventType.EventCheckFuLiRedPoint);
    }

    void InitCollectInfo()
    {
        // Existing children are hidden first, then the list is rebuilt from the table.
        NGUITools.HideChildren(m_GiftGrid, itemRoot01);
        m_GiftScrollView.ResetPosition();


        var list = FB_CollectActivityProvider.Instance.ListData;
        List<FB_CollectActivity> tempList = new List<FB_CollectActivity>();
        for (int i = 0; i < list.Count; i++)
        {
            tempList.Add(list[i]);
        }

        if (tempList.Count > 0)
        {
            for (int i = 0; i < tempList.Count; i++)
            {
                GameObject Obj = NGUITools.GetChild(m_GiftGrid.gameObject, itemRoot01, m_GiftTypeObj);
                Obj.SetActive(true);
                // Each row is passed together with its own ID.
                this.CheckAndAddComp<CollectShopItem>(Obj, true, null).InitItem(tempList[i], tempList[i].ID);
                m_GiftGrid.Reposition();
            }
        }
        m_GiftGrid.Reposition();
        m_GiftScrollView.ResetPosition();
    }


    public void CollectCountDown()
    {
        long time = GameManager.gameManager.PlayerDataPool.CollectActivityEnd;
        // With no end time, or once the activity is marked closed, the ended text is written every
        // frame.
        if (time > 0 && IsOpen == true)
        {
            DateTime dt = new DateTime(time);
            DateTime now = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
            if (now < dt)
            {
                TimeSpan sp = dt - now;
                // Only the Minutes component is compared. With 1 day 2 hours 5 minutes left it
                // shows days, hours and minutes; with 2 hours 5 minutes it shows hours and
                // minutes; under one minute it shows a dictionary text.
                if (nTime1 != sp.Minutes)
                {
                    nTime1 = sp.Minutes;
                    StringBuilder time2 = MyStrBuilder.Get();
                    if (sp.Days >= 1)
                    {

                        time2.Append(sp.Days)
                            .Append(Utils.Day)
                            .Append(sp.Hours)
                            .Append(Utils.Hour)
                            .Append(sp.Minutes)
                            .Append(Utils.Minute);
                    }
                    else if (sp.TotalMinutes >= 1)
                    {
                        time2.Append(sp.Hours)
                            .Append(Utils.Hour)
                            .Append(sp.Minutes)
                            .Append(Utils.Minute);
                    }
                    else
                    {
                        time2.Append(StrDictionary.GetClientDictionaryString("#{1671000}"));
                    }
                    string aa = time2.ToString();
                    MyStrBuilder.Recycle(time2);
                    m_CountLabel.text = aa;
                    return;
                }
            }
            else
            {
                // IsOpen turns false here, so Event_IsOpenKaifu fires once and later frames take
                // the outer else branch.
                IsOpen = false;
                CEventManager.Instance.FireEvent(EEventType.Event_IsOpenKaifu);
                m_CountLabel.text = StrDictionary.GetClientDictionaryString("#{1671001}");
                return;
            }

        }
        else
        {
            m_CountLabel.text = StrDictionary.GetClientDictionaryString("#{1671001}");
        }
    }

    public bool RefreshOpenActivity()
    {
        // 配置动态刷新时间
        int tmpNowVal = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(
                                            EMissionDataId.EMDI_KaiFuHuoDongKaiQi_1012);

        // Checks the next 1 to ActivityOpenTime days; today itself (offset 0) is not checked.
        DateTime serverTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        for (int i = 1; i <= ActivityOpenTime; i++)
        {
            DateTime tmpCurDate = serverTime.AddDays(i);
            // Dates are packed as the two-digit year times 10000, plus month times 100, plus day,
            // so month 3 and day 5 give 305 below the year digits. A match at offset i shows i
            // days on the label.
            int tmpCurVal = (tmpCurDate.Year % 100) * 10000 + tmpCurDate.Month * 100 + tmpCurDate.Day;
            if (tmpNowVal == tmpCurVal)
            {
                m_CountLabel.text = i.ToString() + Utils.Day;
                return true;
            }
        }
        // No offset matched, so the ended text is shown and false is returned.
        m_CountLabel.text = StrDictionary.GetClientDictionaryString("#{1671001}");
        return false;
    }

    public void OnClickBtn()
    {
        UIManager.CloseUI(UIInfo.CollectUI);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }

}
