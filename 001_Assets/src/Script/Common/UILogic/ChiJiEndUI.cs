/*
 * Shows the end-of-match result screen for the current player: placement, player count, kills,
 * elapsed time, a rank text, the head icon and a stack of judge badges. Awake binds the inspector
 * lists, registers for Event_InitChiJiEndPingJiaInfo and hides the help tip; all content is filled
 * only when that event delivers its five values to ShowContent. ShowContent then starts a
 * 15-second countdown that ends by running the same exit path as the exit button. A flag set after
 * that automatic exit makes later exit clicks do nothing. Clicking a badge opens a shared help tip
 * whose text depends on the badge index.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ConfigData;
using Games.GlobeDefine;
using Games.LogicObj;
using UnityEngine;
using Shark;

public class ChiJiEndUI : ComponentBase
{
    private UILabel m_RankLabel;
    private UILabel m_PeopleCountLabel;
    private UILabel m_InfoLabel;
    private UILabel m_NameLabel;
    private UILabel m_KillLabel;
    private UILabel m_TimeLabel;
    private UILabel m_TipLabel;
    private UILabel m_CountDownLabel;
    private UISprite m_HeadIcon;
    private GameObject m_No1Sprite;
    /// <summary>
    /// Eight badge objects: slots 0-4 follow bits of the stage mask and slots 5-7 are the rank-band
    /// badges; SetJudge and OnJudgeBtnClick both rely on this layout.
    /// </summary>
    private GameObject[] m_Judge = new GameObject[8];
    private GameObject[] m_Labels = new GameObject[2];
    private GameObject m_HelpTipGo;
    /// <summary>
    /// Vertical step between stacked visible badges; each visible badge sits one step below the
    /// previous one.
    /// </summary>
    private float m_PositionDelta = -40;
    private int timerId;
    private int m_Counter;
    /// <summary>
    /// Set once the countdown has triggered the exit, so OnExitBtnClick returns early on every
    /// later call.
    /// </summary>
    private bool bCountDownEnd = false;

    private ChiJiData ChiJiData
    {
        get { return GameManager.gameManager.PlayerDataPool.ChiJiData; }
    }

    /// <summary>
    /// Binds widgets by fixed list index, so the prefab's lists must hold at least 8 labels, 1
    /// sprite, 12 game objects and 2 buttons in this order.
    /// </summary>
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        var gos = attrList.m_lstGameObj;
        var labels = attrList.m_lstLabel;
        var sprs = attrList.m_lstSprite;
        var texs = attrList.m_lstTexture;
        var btns = attrList.m_lstUIButton;
        m_RankLabel = labels[0];
        m_PeopleCountLabel = labels[1];
        m_InfoLabel = labels[2];
        m_NameLabel = labels[3];
        m_KillLabel = labels[4];
        m_TimeLabel = labels[5];
        m_TipLabel = labels[6];
        m_CountDownLabel = labels[7];
        m_HeadIcon = sprs[0];
        m_No1Sprite = gos[0];
        for (int i = 0; i < m_Judge.Length; i++)
        {
            m_Judge[i] = gos[1 + i];
            // Badges 1-8 of the game-object list share one click handler, which tells them apart
            // by parsing the object name as an index.
            UIEventListener.Get(gos[1 + i]).onClick = OnJudgeBtnClick;
        }
        m_HelpTipGo = gos[9];
        m_Labels[0] = gos[10];
        m_Labels[1] = gos[11];
        btns[0].onClick.Add(new EventDelegate(OnExitBtnClick));
        btns[1].onClick.Add(new EventDelegate(OnJudgeCloseClick));
    }

    public override void Awake()
    {
        InitInspector();
        // Registration and Init run from Awake itself, so the result event handler is in place and
        // the help tip hidden before any content arrives.
        OnEnable();
        Start();
    }

    private void Start()
    {
        Init();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, long, int, int, int>(EEventType.Event_InitChiJiEndPingJiaInfo, ShowContent);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, long, int, int, int>(EEventType.Event_InitChiJiEndPingJiaInfo, ShowContent);
    }

    public override void OnDestroy()
    {
        m_RankLabel = null;
        m_PeopleCountLabel = null;
        m_InfoLabel = null;
        m_NameLabel = null;
        m_KillLabel = null;
        m_TimeLabel = null;
        m_TipLabel = null;
        m_CountDownLabel = null;
        m_HeadIcon = null;
        m_No1Sprite = null;
        m_Judge = null;
        m_HelpTipGo = null;
        m_Labels = null;
        // Unregisters the event and removes the countdown timer so no callback reaches the nulled
        // widgets after destruction.
        OnDisable();
        CheckAndRemoveTimer(timerId);
    }

    private void Init()
    {
        m_HelpTipGo.SetActive(false);
    }

    /// <summary>
    /// Both time arguments are millisecond values; converting each with TicksPerMillisecond puts
    /// them on the same DateTime scale so their difference is the match duration.
    /// </summary>
    private void ShowContent(int nStage, long lGameStartTime, int KillNum, int AllPlayerCount, int RankId)
    {
        int nRank = RankId;
        // First place shows only the dedicated sprite; every other rank shows the number and both
        // companion labels.
        if (nRank == 1)
        {
            m_No1Sprite.SetActive(true);
            m_RankLabel.gameObject.SetActive(false);
            m_Labels[0].SetActive(false);
            m_Labels[1].SetActive(false);
        }
        else
        {
            m_No1Sprite.SetActive(false);
            m_RankLabel.gameObject.SetActive(true);
            m_RankLabel.text = nRank.ToString();
            m_Labels[0].SetActive(true);
            m_Labels[1].SetActive(true);
        }

        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * TimeSpan.TicksPerMillisecond);
        DateTime gameStartTime = new DateTime(lGameStartTime * TimeSpan.TicksPerMillisecond);
        TimeSpan useTime = curTime - gameStartTime;

        m_NameLabel.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        m_PeopleCountLabel.text = AllPlayerCount.ToString();
        m_KillLabel.text = KillNum.ToString();

        StringBuilder sb = MyStrBuilder.Get();
        // Only the Minutes and Seconds components are printed, each padded to two digits: a
        // 754-second match gives 12:34, while whole hours are not shown.
        if (useTime.Minutes < 10)
        {
            sb.Append("0");
        }
        sb.Append(useTime.Minutes);
        sb.Append(":");
        if (useTime.Seconds < 10)
        {
            sb.Append("0");
        }
        sb.Append(useTime.Seconds);
        string timeStr = sb.ToString();
        MyStrBuilder.Recycle(sb);
        m_TimeLabel.text = timeStr;
        SetRankInfo(RankId);
        SetHeadIcon();

        SetJudge(nStage, nRank);

        // The countdown starts only after all content is set, so the player always gets the full
        // 15 seconds to read the result.
        BeginCountDown(15);
    }

    private void BeginCountDown(int nTime)
    {
        m_Counter = nTime;
        m_CountDownLabel.text = string.Format("({0})", m_Counter);
        // Fires every second; UpdateTime stops the countdown by exiting the UI when the counter
        // reaches zero.
        timerId = CreateAndAddTimer(1f, 1f, -1, false, UpdateTime);
    }

    private void UpdateTime(object o)
    {
        m_Counter--;
        m_CountDownLabel.text = string.Format("({0})", m_Counter);
        if (m_Counter <= 0)
            EndCountDown();
    }

    private void EndCountDown()
    {
        // The flag is set after the call, because OnExitBtnClick returns immediately once the flag
        // is true.
        OnExitBtnClick();
        bCountDownEnd = true;
    }

    /// <summary>
    /// Takes the first reward row whose MinRank..MaxRank range contains the rank; if no row
    /// matches, the info label keeps its previous text.
    /// </summary>
    private void SetRankInfo(int nRank)
    {
        List<FB_ChiJiRewardBase> list = FB_ChiJiRewardBaseProvider.Instance.ListData;
        for (int i = 0; i < list.Count; i++)
        {
            FB_ChiJiRewardBase fb = list[i];
            if (nRank >= fb.MinRank && nRank <= fb.MaxRank)
            {
                m_InfoLabel.text = StrDictionary.GetClientDictionaryString(fb.Judge);
                break;
            }
        }
    }

    private void SetHeadIcon()
    {
        Obj_MainPlayer player = Singleton<ObjManager>.Instance.MainPlayer;
        GameManager.Instance.SetHeadIcon(m_HeadIcon, player.MenPai, player.Sex);
    }

    /// <summary>
    /// Hides every badge, then shows the stage badges for set bits 0-4 and at most one rank badge
    /// below them. Example: nStage 21 (bits 0, 2 and 4) with rank 7 places badges 0, 2 and 4 at y
    /// 0, -40 and -80, then badge 6 at -120.
    /// </summary>
    private void SetJudge(int nStage, int nRank)
    {
        for (int i = 0; i < m_Judge.Length; i++)
        {
            m_Judge[i].SetActive(false);
        }

        int count = 0;
        for (int i = 0; i < 5; i++)
        {
            if (BitOperator.GetBitFlag(nStage, i))
            {
                m_Judge[i].SetActive(true);
                m_Judge[i].transform.localPosition = new Vector3(0, count * m_PositionDelta, 0);
                count++;
            }
        }

        // Ranks 2-4, 5-10 and 11-30 each map to one badge; rank 1 and ranks above 30 add none.
        if (nRank >= 2 && nRank <= 4)
        {
            m_Judge[5].SetActive(true);
            m_Judge[5].transform.localPosition = new Vector3(0, count * m_PositionDelta, 0);
        }
        else if (nRank >= 5 && nRank <= 10)
        {
            m_Judge[6].SetActive(true);
            m_Judge[6].transform.localPosition = new Vector3(0, count * m_PositionDelta, 0);
        }
        else if (nRank >= 11 && nRank <= 30)
        {
            m_Judge[7].SetActive(true);
            m_Judge[7].transform.localPosition = new Vector3(0, count * m_PositionDelta, 0);
        }
    }

    private void OnExitBtnClick()
    {
        // Blocks a second exit request once the countdown has already closed the UI.
        if (bCountDownEnd == true) return;
        UIManager.CloseUI(UIInfo.ChiJiEndUI, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundName.UIEnter);
        CG_OptOnCSEnd csMsg = new CG_OptOnCSEnd();
        NetworkSystem.Instance.SendMessage(csMsg);
    }

    private void OnJudgeBtnClick(GameObject go)
    {
        int idx = -1;
        // Names that do not parse or are negative are ignored; a parsed index outside 0-7 still
        // opens the tip, but with empty text.
        if (int.TryParse(go.name, out idx) && idx >= 0)
        {
            string s = "";
            switch (idx)
            {
                case 0:
                    s = StrDictionary.GetClientDictionaryString(1663193);
                    break;
                case 1:
                    s = StrDictionary.GetClientDictionaryString(1663194);
                    break;
                case 2:
                    s = StrDictionary.GetClientDictionaryString(1663195);
                    break;
                case 3:
                    s = StrDictionary.GetClientDictionaryString(1663196);
                    break;
                case 4:
                    s = StrDictionary.GetClientDictionaryString(1663197);
                    break;
                case 5:
                    s = StrDictionary.GetClientDictionaryString(1663308);
                    break;
                case 6:
                    s = StrDictionary.GetClientDictionaryString(1663309);
                    break;
                case 7:
                    s = StrDictionary.GetClientDictionaryString(1663310);
                    break;
            }
            UIAnimationUtil.AddPopUIAnimation(2, m_HelpTipGo, false, null);
            m_TipLabel.text = s;
        }
    }

    public void OnJudgeCloseClick()
    {
        // The tip object is deactivated only in the close-animation callback, not immediately.
        UIAnimationUtil.CommonCloseUI(m_HelpTipGo, OnCloseFinished);
    }

    private void OnCloseFinished()
    {
        m_HelpTipGo.SetActive(false);
    }
}
