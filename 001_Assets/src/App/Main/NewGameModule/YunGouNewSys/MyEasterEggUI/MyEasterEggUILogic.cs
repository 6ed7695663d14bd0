/*
 * Shows the player's own color eggs in a recycled scroll list with five balls per row, plus a
 * purchase count. Awake wires a UIWrapContentHelper so that each visible row is drawn by
 * OnRenderWrapContentMyEasterEgg, which reads the egg list straight from PlayerDataPool. InitPanel
 * runs on enable and on Event_UpdateEasterEggPanel, but does nothing while isCanRefresh is false,
 * that is, between OnDisable and the next OnEnable.
 */
using System;
using System.Collections.Generic;
using Shark;
using UnityEngine;
using Games.Item;

public class MyEasterEggUILogic : ComponentBase
{
    private UILabel m_buyCount;
    private UICustomWrapContent m_myEasterEggWarpContent;
    private UIWrapContentHelper m_myEasterEggWrapContentHelp;
    private bool isCanRefresh;
    /// <summary>
    /// A fixed 300 slots at 5 per row gives 60 rows however many eggs exist; slots beyond the list
    /// are hidden.
    /// </summary>
    private int totalCount = 300;
    private int LineCount = 5;
    /// <summary>
    /// Reads and writes the PlayerDataPool cache directly, so rendering always uses the current
    /// list.
    /// </summary>
    private List<int> m_myEasterEggsList { get { return GameManager.gameManager.PlayerDataPool.CacheYunGouMyEasterEggsList; } set { GameManager.gameManager.PlayerDataPool.CacheYunGouMyEasterEggsList = value; } }

    string[] m_colorArray = { "ball_purple", "ball_red", "ball_golden", "ball_blue", "ball_green", "ball_purple", "ball_red", "ball_golden", "ball_blue", "ball_green", };

    void InitInspector()
    {
        var attrList = GetAttrList();
        var gameObjList = attrList.m_lstGameObj;
        m_myEasterEggWarpContent = gameObjList[0].GetComponent<UICustomWrapContent>();

        var labelList = attrList.m_lstLabel;
        m_buyCount = labelList[0];
    }

    public override void Awake()
    {
        InitInspector();
        HandlerOnEnable();
        // The helper must exist before the OnEnable call below, because InitPanel resets and
        // refreshes it.
        m_myEasterEggWrapContentHelp = UIWrapContentHelper.Create(m_myEasterEggWarpContent);
        m_myEasterEggWrapContentHelp.OnRenderEvent = OnRenderWrapContentMyEasterEgg;
        OnEnable();
    }

    void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEasterEggPanel, UpdateBuyYunGou);
    }

    public override void OnEnable()
    {
        isCanRefresh = true;
        InitPanel();
    }

    public override void OnDisable()
    {
        isCanRefresh = false;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEasterEggPanel, UpdateBuyYunGou);
    }

    /// <summary>
    /// The mission value packs a refresh stamp and a count: 123456007 gives stamp 123456 and count
    /// 7. If CheckRefreshTime reports a different stamp, the stored count is out of date and 0 is
    /// shown.
    /// </summary>
    void InitBuyCount()
    {
        var buyCount = 0;
        var tTime = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.eMDI_YunGouLastBuyCount);
        var refreshTime = TimeCheckHelp.CheckRefreshTime(tTime / 1000, ERefreshType.YunGouColorEggDailyCount);
        if (tTime / 1000 != refreshTime)
        {
            buyCount = 0;
        }
        else
        {
            buyCount = tTime % 1000;
        }
        m_buyCount.text = "" + buyCount;
    }

    void InitPanel()
    {
        if (isCanRefresh)
        {
            InitBuyCount();
            m_myEasterEggWrapContentHelp.ResetScroll();
            m_myEasterEggWrapContentHelp.Refresh(totalCount / LineCount);
        }
    }

    void UpdateBuyYunGou()
    {
        InitPanel();
    }

    void OnRenderWrapContentMyEasterEgg(GameObject vObj, int nIndex)
    {
        // Each row covers LineCount consecutive list entries, so row 2 starts at index 10.
        int childIndex = nIndex * LineCount;
        for (int i = 0; i < LineCount; i++)
        {
            SetItemShow(vObj, childIndex, i);
        }
    }

    void SetItemShow(GameObject vObj, int childIndex, int i)
    {
        Transform BallsRoot = vObj.transform.Find("Balls");

        // 应用数据
        if (childIndex + i < m_myEasterEggsList.Count)
        {
            int colorcount = m_myEasterEggsList[childIndex + i];
            Transform colorcount_label = BallsRoot.GetChild(i).Find("Order");
            if (colorcount_label)
            {
                colorcount_label.GetComponent<UILabel>().text = colorcount.ToString();
            }
            colorcount_label = BallsRoot.GetChild(i).Find("Icon");
            if (colorcount_label)
            {
                colorcount_label.GetComponent<UISprite>().spriteName = m_colorArray[colorcount % 10];
            }

            BallsRoot.GetChild(i).gameObject.SetActive(true);
        }
        else
        {
            BallsRoot.GetChild(i).gameObject.SetActive(false);
        }
    }
}
