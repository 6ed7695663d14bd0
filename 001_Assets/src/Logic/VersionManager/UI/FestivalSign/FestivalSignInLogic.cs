/*
 * Drives a festival sign-in panel. Awake binds the widgets and sets up the icon, builds the reward
 * list only while server time is inside the sign-in window, registers for the activity update
 * event and starts a timer. Each reward row is a FestivalSignInItem given a 1-based index. The
 * first index that IsLingQu finds claimable decides how far the list scrolls. Update redraws the
 * remaining-time label, and the update event only refreshes row states through SetLingQu.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Shark;
using Games;
using UnityEngine;

public class FestivalSignInLogic : ComponentBase
{
	/// <summary>
	/// Caches the seconds component last drawn. The initial -1 makes the first CountDown call draw.
	/// </summary>
	private int nTime1 = -1;

	// widgets
	//----------左侧列表控件-------
	private UIScrollView m_RewardList;
	private UIGrid m_RewardGrid;
	private GameObject m_RewardObj;

	//------------变量------------
	private GameObject itemRoot01;
    private UILabel m_DayInfo;
    private UILabel m_Dic;
    private UILabel m_TimeInfo;
    private UILabel m_TimeLable;

    private UISprite m_Icon;

	/// <summary>
	/// InitInspector must run first because it fills the widget fields that InitPanel and CountDown
	/// use. The event registered here is removed in OnDestroy.
	/// </summary>
	public override void Awake()
	{
		InitInspector();
        InitPanel();
        HandlerOnEnable();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

	private void InitInspector()
	{
        AttributeList attrList = transform.GetComponent<AttributeList>(); 

		m_RewardList = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();							//奖励列表类
		m_RewardGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();								    //奖励列表类
		m_RewardObj = attrList.m_lstGameObj[2];															//组件预制

        m_Icon = attrList.m_lstSprite[0];     //图片
        m_DayInfo = attrList.m_lstLabel[0];     //文字
        m_Dic = attrList.m_lstLabel[1];     //文字
        m_TimeInfo = attrList.m_lstLabel[2];     //文字
        m_TimeLable = attrList.m_lstLabel[3];     //文字

        List<UIButton> mButtonList = attrList.m_lstUIButton;


		// itemRoot01 is created once under this object, and InitRightPanel passes it to both
		// HideChildren and GetChild.
		if(itemRoot01 == null )
		{
			itemRoot01 = UIManager.CreateEmptyNode(gameObject);
		}
	}

	public void HandlerOnEnable()
	{
        CEventManager.Instance.RegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }

	public override void OnDestroy()
	{
		base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ActivityAllPeopleUpdate, UpdateShopInfo);
    }

    public override void Update()
	{
		CountDown();
	}

    public void CountDown()
	{
        DateTime srvTime = GameManager.gameManager.ServerCfg.FestivalSignInEnd;
        // 10000 is the number of DateTime ticks per millisecond, so CurServerTime is read as
        // milliseconds from DateTime's origin.
        DateTime dt = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (dt < srvTime)
		{
			TimeSpan ts = srvTime - dt;
			// Text is built only when the seconds component changes. The text itself shows no
			// seconds.
			if( nTime1 != ts.Seconds )
			{
				nTime1 = (int)ts.Seconds;
				StringBuilder sb = MyStrBuilder.Get();
                // Shows the two largest units. Example: 1 day 2 h 30 min gives "1", Utils.Day,
                // "2", Utils.Hour. Example: 0 days 0 h 45 min gives "45", Utils.Minute.
                if (ts.Days != 0)
                {
                    sb.Append(ts.Days);
                    sb.Append(Utils.Day);
                    sb.Append(ts.Hours);
                    sb.Append(Utils.Hour);
                }
                else if (ts.Hours != 0)
                {
                    sb.Append(ts.Hours);
                    sb.Append(Utils.Hour);
                    sb.Append(ts.Minutes);
                    sb.Append(Utils.Minute);
                }
                else
                {
                    sb.Append(ts.Minutes);
                    sb.Append(Utils.Minute);
                }
                    
				string timeText = sb.ToString();
				MyStrBuilder.Recycle(sb);
                m_TimeLable.text = timeText;
			}
		}
		else
		{
            // At or past the end time, dictionary string 1671001 replaces the countdown on every
            // call.
            m_TimeLable.text = StrDictionary.GetClientDictionaryString(1671001);
        }
    }

    public bool IsOpenActivitySignIn()
    {
        var vCfg = GameManager.gameManager.ServerCfg;
        DateTime srvTime = new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // Half-open window: the start is inclusive and the end is exclusive.
        if (srvTime >= vCfg.FestivalSignInStart && srvTime < vCfg.FestivalSignInEnd)
        {
            return true;
        }
        return false;
    }

    public void InitPanel()
    {
        var vCfg = GameManager.gameManager.ServerCfg;
        var cfgBase = FB_SYHFestivalDicProvider.Instance.GetDataById(vCfg.ActivityIdSign);
        // The icon shows whenever the entry exists with a non-null name. The effect also needs the
        // name to be non-empty and not "Nil", so an empty name shows the icon without an effect.
        if (cfgBase != null && cfgBase.ActivityIcon != null)
        {
            m_Icon.spriteName = cfgBase.ActivityIcon;
            m_Icon.gameObject.SetActive(true);
            if (!string.IsNullOrEmpty(cfgBase.ActivityIcon) && !cfgBase.ActivityIcon.Equals("Nil"))
            {
                // 特效
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_JCHD_01", m_Icon.gameObject, 0, "ActivityIconEffect");
            }
        }
        else
        {
            m_Icon.gameObject.SetActive(false);
        }
        // Outside the window only the icon is set up. The description, dates and reward list stay
        // as they were.
        if (IsOpenActivitySignIn() == false)
        {
            return;
        }
        InitRightPanel();
    }

    public void InitRightPanel()
    {
        // Base entry 5 supplies the description and the StartId..EndId award range.
        var cfgBase = FB_SYHXianYuShengHuiBaseProvider.Instance.GetDataById(5);
        if (cfgBase == null)
        {
            return;
        }
        m_Dic.text = StrDictionary.GetClientDictionaryString(cfgBase.DicId);

        //活动时间
        DateTime vEndTime = GameManager.gameManager.ServerCfg.FestivalSignInEnd.AddDays(-1);
        DateTime beginTime = GameManager.gameManager.ServerCfg.FestivalSignInStart;
        m_DayInfo.text = StrDictionary.GetClientDictionaryString(170041, beginTime.Month, beginTime.Day, vEndTime.Month, vEndTime.Day);

        int nowIndex = cfgBase.StartId;
        int isProgressIndex = -1;

        NGUITools.HideChildren(m_RewardGrid, itemRoot01);
        // Award ids StartId+1..EndId become indices 1..EndId-StartId. Example: StartId 100 and
        // EndId 107 give 1..7. A missing id adds no row, but later rows keep their own index.
        for (int i = cfgBase.StartId + 1; i <= cfgBase.EndId; i++)
        {
            var cfg = FB_SYHXianYuShengHuiAwardProvider.Instance.GetDataById(i);
            if (cfg == null)
            {
                continue;
            }
            var rewardObj = NGUITools.GetChild(m_RewardGrid.gameObject, itemRoot01, m_RewardObj);
            var itemModel = CheckAndAddComp<FestivalSignInItem>(rewardObj, true, null);
            int index = i - nowIndex;
            itemModel.InitReward(cfg, index);

            // Keeps the first claimable index in ascending order.
            if (isProgressIndex == -1 && IsLingQu(index))
            {
                isProgressIndex = index;
            }
        }

        var offsetH = cfgBase.EndId - cfgBase.StartId;
        // Scrolls only when more than three rows are spanned and some row is claimable. Each row
        // counts as 90 units. The range is (count-3)*90 and the target is (isProgressIndex-1)*90,
        // clamped to the range. Example: count 7 and first claimable 6 give range 360 and target
        // 450, clamped to 360.
        if (offsetH > 3 && isProgressIndex != -1)
        {
            offsetH = (offsetH - 3) * 90;
            var clipOffset = (isProgressIndex - 1) * 90;
            if (clipOffset >= offsetH)
            {
                clipOffset = offsetH;
            }
            // The clip offset and the transform move by the same amount in opposite directions, so
            // the content appears scrolled by clipOffset.
            m_RewardList.GetComponent<UIPanel>().clipOffset = new Vector2(0, -clipOffset);
            m_RewardList.gameObject.transform.localPosition = new Vector3(0, clipOffset);
        }

        m_RewardGrid.Reposition();
    }

    /// <summary>
    /// Returns true only when Index is at most the progress mission value and GetTreasureRecord
    /// reports its bit clear.
    /// </summary>
    public bool IsLingQu(int Index)
    {
        int vReward = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SYHXianYuShengHui_Bonus_Progress);
        if (Index > vReward)
        {
            return false;
        }
        if (GetTreasureRecord(Index) == false)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Uses the same clear-bit test as GetTreasureRecord, on a different mission value.
    /// </summary>
    public bool GetTreasureRecord1(int Index)
    {
        int value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SpringFestivalActivity_DEFAULT);
        if ((value & (1 << Index)) == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Refreshes the state of every child the grid lists without rebuilding rows or icons.
    /// </summary>
    public void UpdateShopInfo()
    {
        for (int i = 0; i < m_RewardGrid.GetChildList().Count; i++)
        {
            var itemModel = CheckAndAddComp<FestivalSignInItem>(m_RewardGrid.GetChildList()[i].gameObject, true, null);
            itemModel.SetLingQu();
        }
    }

    /// <summary>
    /// Returns true when bit Index is clear. Example: value 5 (binary 101) gives true for Index 1
    /// and false for Index 0.
    /// </summary>
    public static bool GetTreasureRecord(int Index)
    {
        int value = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_SYHXianYuQmlh_Bonus);
        if ((value & (1 << Index)) == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Returns a new list that holds the provider's entries in order. The entries themselves are
    /// shared with ListData.
    /// </summary>
    public static List<FB_SYHXianYuQmlh> GetRewardList()
    {
        List<FB_SYHXianYuQmlh> mKeyList = new List<FB_SYHXianYuQmlh>();

        List<FB_SYHXianYuQmlh> vInfoList = FB_SYHXianYuQmlhProvider.Instance.ListData;
        for (int i = 0; i < vInfoList.Count; i++)
        {
            FB_SYHXianYuQmlh info = vInfoList[i];
            mKeyList.Add(info);
        }
        return mKeyList;
    }
}
