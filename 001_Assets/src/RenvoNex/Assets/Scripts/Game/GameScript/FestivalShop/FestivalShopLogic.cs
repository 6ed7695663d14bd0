/*
 * Hosts the festival shop list for an activity type, mission id and time window supplied by the
 * caller. Awake binds the widgets, subscribes UpdateShopInfo to the all-people activity update
 * event and creates an update timer; Update then redraws the countdown. InitShop stores the end
 * time, sets the theme icon, description and date range, and fills the grid with one
 * FestivalShopItem per info entry. UpdateShopInfo later asks each grid child to recompute its
 * counts. OnDestroy removes the event subscription.
 */
using Shark;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class FestivalShopLogic : ComponentBase
{
    private UIGrid m_ShopGrid;
    private UIScrollView m_ShopScrollView;
    private GameObject m_ShopObj;
    private GameObject itemRoot01;
    private UILabel m_DayInfo;
    private UILabel m_Dic;
    private UILabel m_TimeLable;
    private UISprite m_Icon;
    public FB_SYHXianYuShengHuiAward vInfo;
    private ETriggerActivityype m_Type;
    private EMissionDataId m_MissionDataId;
    /// <summary>
    /// Set only by InitShop. Until then it holds the default DateTime, so CountDown falls into its
    /// ended branch and shows the dictionary fallback text.
    /// </summary>
    private DateTime m_EndTime;

    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }

    private int Index = -1;
    /// <summary>
    /// Seconds part of the last countdown drawn; it starts at -1 so the first tick always draws.
    /// </summary>
    private int nTime1 = -1;

    public override void Update()
    {
        CountDown();
    }

    /// <summary>
    /// Reads widgets by index from this object's AttributeList. The icon and day-label slots may
    /// hold null, which leaves those fields unset; InitShop checks for that. The empty node is
    /// created only once and is passed to HideChildren and GetChild when rows are rebuilt.
    /// </summary>
    private void InitInspector()
    {
        AttributeList list = transform.GetComponent<AttributeList>();
        List<GameObject> goList = list.m_lstGameObj;
        m_ShopGrid = goList[0].GetComponent<UIGrid>();
        m_ShopScrollView = goList[1].GetComponent<UIScrollView>();

        m_ShopObj = goList[2];

        List<UISprite> listSpr = list.m_lstSprite;
        if (listSpr[0] != null)
        {
            m_Icon = listSpr[0];
        }
        List<UILabel> labelList = list.m_lstLabel;
        if (labelList[0] != null)
        {
            m_DayInfo = labelList[0];
        }
        m_Dic = labelList[1];
        m_TimeLable = labelList[2];
        List<UIButton> btnList = list.m_lstUIButton;
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
    }

    public void UpdateShopInfo()
    {
        // Re-evaluates every row currently under the grid, so rows built by InitShop pick up new
        // counts and balances.
        for (int i = 0; i < m_ShopGrid.GetChildList().Count; i++)
        {
            this.CheckAndAddComp<FestivalShopItem>(m_ShopGrid.GetChildList()[i].gameObject, true).OnEcharge();
        }
    }

    public void CountDown()
    {
        DateTime end = this.m_EndTime; ;
        // Scales server time by 10000 into DateTime ticks of 100 ns each, the conversion for a
        // millisecond value; for example, 1500 becomes 15,000,000 ticks.
        DateTime now = new DateTime(ServerTimeHelper.CurServerTime * 10000);

        if (now < end)
        {
            TimeSpan temp = end - now;
            // Rebuilds the text only when the seconds component changes, although the text itself
            // shows nothing finer than minutes.
            if (nTime1 != temp.Seconds)
            {
                nTime1 = temp.Seconds;
                StringBuilder sb = MyStrBuilder.Get();
                // Shows the two largest nonzero units: days and hours, else hours and minutes,
                // else minutes alone. For example, 1 day 3 h shows days and hours, while 0 days 0
                // h 45 min shows minutes only.
                if (temp.Days != 0)
                {
                    sb.Append(temp.Days);
                    sb.Append(Utils.Day);

                    sb.Append(temp.Hours);
                    sb.Append(Utils.Hour);
                }
                else if (temp.Hours != 0)
                {
                    sb.Append(temp.Hours);
                    sb.Append(Utils.Hour);

                    sb.Append(temp.Minutes);
                    sb.Append(Utils.Minute);
                }
                else
                {
                    sb.Append(temp.Minutes);
                    sb.Append(Utils.Minute);
                }
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_TimeLable.text = str;
            }
        }
        else
        {
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    public override void Awake()
    {
        InitInspector();
        HandlerOnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public void OnClickEchange()
    {
    }

    public void SetLingQu()
    {
    }

    /// <summary>
    /// Type, mission id and end time are stored before any early return, so the countdown still
    /// works when the base config for Type is missing.
    /// </summary>
    public void InitShop(ETriggerActivityype Type, EMissionDataId MissionDataId, DateTime StartTime, DateTime EndTime, List<FestivalShopItemInfo> ShopInfo)
    {
        m_Type = Type;
        m_MissionDataId = MissionDataId;
        m_EndTime = EndTime;
        if (m_Icon != null)
        {
            ServerConfig config = GameManager.gameManager.ServerCfg; // 服务器配置信息
            FB_SYHFestivalDic activityRes = FB_SYHFestivalDicProvider.Instance.GetDataById(config.ActivityIdExchange); // 获取活动图标的预设对象
            if (activityRes == null)
            {
                m_Icon.gameObject.SetActive(false);
            }
            else if (activityRes.ActivityIcon != null)
            {
                m_Icon.spriteName = activityRes.ActivityIcon; // 设置活动图标的名称
                m_Icon.gameObject.SetActive(true);
                // An icon name that is empty or "Nil" keeps the sprite visible but skips the
                // highlight effect.
                if (!string.IsNullOrEmpty(activityRes.ActivityIcon) && !activityRes.ActivityIcon.Equals("Nil"))
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_JCHD_01", m_Icon.gameObject, 0, "ActivityIconEffect");
                }
            }
            else
            {
                m_Icon.gameObject.SetActive(false);
            }
        }
        List<FestivalShopItemInfo> curInfo = ShopInfo;
        FB_SYHXianYuShengHuiBase aData = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById((int)Type);
        if (aData == null)
        {
            return;
        }
        m_Dic.text = StrDictionary.GetClientDictionaryString(aData.DicId);
        if (m_DayInfo)
        {
            // CountDown treats EndTime as exclusive (now < end), so the last day shown is one day
            // earlier; for example, an end of the 8th at midnight displays the 7th.
            EndTime = EndTime.AddDays(-1);
            m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041,
                StartTime.Month, StartTime.Day, EndTime.Month, EndTime.Day);   
        }
        // Hides the current rows, requests one row per entry through GetChild, and then re-lays
        // out the grid and resets the scroll.
        NGUITools.HideChildren(m_ShopGrid, itemRoot01);
        for (int i = 0; i < curInfo.Count; i++)
        {
            GameObject go = NGUITools.GetChild(m_ShopGrid.gameObject, itemRoot01, m_ShopObj);
            FestivalShopItem item = this.CheckAndAddComp<FestivalShopItem>(go, true);
            item.InitItem(curInfo[i], m_Type, m_MissionDataId);
        }
        m_ShopGrid.Reposition();
        m_ShopScrollView.ResetPosition();
    }
}
