/*
 * Runs the client side of a timed ten-question quiz: it shows questions, takes answers, shows
 * results and shows a ranking. Awake wires the prefab widgets, registers three event handlers and
 * sends an opening request; the server reply reaches UpdateQuestionStage, which copies the
 * player's running totals and sets deadlines and flags. The per-frame Update reads those static
 * flags and server-time deadlines to move through three phases: the first-join countdown, the
 * per-question countdown, and the short wait before the next question. Answer clicks, timeouts and
 * early exits each send a CG_WitCompete message whose type field tells them apart (0 answer, 1
 * request state, 2 wrong or timeout). Ranking is fetched with CG_ActWitRank and drawn by ShowRank.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using System.Runtime.CompilerServices;
using hotfix.FB;

public class ZhiLiBiPinUILogic : ComponentBase
{
    private GameObject m_EndPanel;
    private UILabel m_EndMoney;
    private UILabel m_EndExp;
    private UILabel m_questionCountDown;
    private GameObject m_AnswerPanel;
    private GameObject m_QuestionPanel;
    private UILabel m_GainMoneyLabel;
    private UILabel m_GainExpLabel;
    private UILabel m_GainScoreLabel;
    private UILabel m_TitleLabel;
    private UILabel m_TitleNumLabel;
    private GameObject m_Answer1;
    private GameObject m_Answer2;
    private GameObject m_Answer3;
    private GameObject m_Answer4;
    private UILabel m_BottomLabel;
    private UISprite m_BackWardBlue;
    private UILabel m_BackWardLabel;
    private GameObject m_BackWardPanel;
    private UILabel m_percentCorrectLable;
    private UILabel m_endUIPercentCorrectLabel;
    private UILabel m_useTimeLabel;
    private UIScrollView AnswerView;
    private GameObject AnswerInfo;
    private UITable m_Table;
    private GameObject itemRoot01;
    private GameObject itemRoot02;
    private GameObject m_questionCountDownGo;
    private int NowQuestionNum;
    private int NowCurStage;
    private long BackWordTime;
    /// <summary>
    /// Zero-based position in m_allQuestionList, not a table id; the table row is always looked up
    /// as m_allQuestionList[QuestionId].
    /// </summary>
    private int QuestionId;
    private int myScore;
    /// <summary>
    /// Slot i holds the option button at display position i (0..3), in the same order as
    /// randomAnswerList, so an index can move between the two lists.
    /// </summary>
    private List<GameObject> m_answerGoList = new List<GameObject>(4);
    /// <summary>
    /// Question table ids for today, in order, replaced by the topic list of the INIT reply.
    /// </summary>
    private List<int> m_allQuestionList = new List<int>();
    /// <summary>
    /// Answer ids of the current question in on-screen order after shuffling; entry i is the text
    /// and value of button i.
    /// </summary>
    private List<int> randomAnswerList = new List<int>();
    /// <summary>
    /// Zero-based index of the local player in the last ranking list, or -1 when absent.
    /// </summary>
    private int MyRank = -1;
    private const int WaitToNextQuestTime = 3;

    /// <summary>
    /// Used in three ways: as the seconds of the first-join countdown, as the total question count
    /// (the "x/10" texts and the end check), and, plus 2, as the seconds allowed per question.
    /// </summary>
    private const int FirstCountDown = 10;
    /// <summary>
    /// Static, so these flags and counters belong to the type and outlive any one panel instance;
    /// Update, the click handlers and the network callbacks all share them.
    /// </summary>
    private static bool IsFirstJoin;
    private static bool IsWaitNextQuestion;
    private static bool IsAnswerQuestion;
    private static bool IsStartQuestionCountDowm;
    private static int AlreadyAnswerCount;
    private static int AnswerRightCount;
    private static int AnswerWrongCount;

    /// <summary>
    /// Total experience earned so far, as reported by the server.
    /// </summary>
    private long AlreadyGetExp;
    private GameObject m_RankInfo;
    private UIGrid m_RankGrid;
    private UIScrollView m_RankScrollView;
    private GameObject m_RankTag;
    private GameObject m_TipsGo;
    /// <summary>
    /// Server timestamps; UpdateQuestionEnd treats their difference as milliseconds and divides by
    /// 1000 to get the time used.
    /// </summary>
    private long m_endTime;
    private long m_startAnswerTime;

    /// <summary>
    /// Last whole second drawn by each of the three countdowns (first-join, question, wait). Labels
    /// are rewritten only when the second changes, not on every frame.
    /// </summary>
    private int nTime1 = -1;
    private int nTime2 = -1;
    private int nTime3 = -1;

    private GameObject m_waitNextQuestionGo;
    private GameObject m_rankInfoPanel;
    /// <summary>
    /// Absolute deadlines in server time. Update compares the current server time against them each
    /// frame.
    /// </summary>
    private DateTime m_firstJoinCountDownDataTime;
    private DateTime m_waitNextQuestionCountDownDataTime;
    private DateTime m_curQuestionCountDownDataTime;
    private UICommonTitle m_title;

    private AttributeList m_AttriList;
    /// <summary>
    /// Suffix added to money amounts that are shown divided by 10000.
    /// </summary>
    private string m_Wan;

    public override void Awake()
    {
        m_Wan = StrDictionary.GetClientDictionaryString(1662033);
        // Must run before OnEnable and Start, because both use widgets that InitAttr looks up.
        InitAttr();
        // Two empty child nodes passed as the second argument to NGUITools.GetChild and HideChild:
        // itemRoot01 for the answer-info table and itemRoot02 for the rank rows.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        // Registers the event handlers here, before Start sends its request, so the reply cannot
        // arrive with no handler registered.
        OnEnable();
        this.Start();
        // A per-frame timer that drives Update.
        this.CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private void InitAttr() 
    {
        if (m_AttriList == null)
        {
            // The null check makes this run only once. Every index below must match the order of
            // the lists set on the prefab; the widget types are fixed by that order.
            m_AttriList = this.GetAttrList();
            m_EndPanel = m_AttriList.m_lstGameObj[0];
            m_AnswerPanel = m_AttriList.m_lstGameObj[1];
            m_QuestionPanel = m_AttriList.m_lstGameObj[2];
            m_Answer1 = m_AttriList.m_lstGameObj[3];
            m_Answer2 = m_AttriList.m_lstGameObj[4];
            m_Answer3 = m_AttriList.m_lstGameObj[5];
            m_Answer4 = m_AttriList.m_lstGameObj[6];
            // Added in display order so that the index into m_answerGoList equals the option
            // position used by UpdateAnswerOpt and ShowRightAnswerOnSelectWrong.
            this.m_answerGoList.Add(this.m_Answer1);
            this.m_answerGoList.Add(this.m_Answer2);
            this.m_answerGoList.Add(this.m_Answer3);
            this.m_answerGoList.Add(this.m_Answer4);
            m_BackWardPanel = m_AttriList.m_lstGameObj[7];
            m_waitNextQuestionGo = m_AttriList.m_lstGameObj[8];
            m_rankInfoPanel = m_AttriList.m_lstGameObj[9];
            AnswerView = m_AttriList.m_lstGameObj[10].GetComponent<UIScrollView>();
            AnswerInfo = m_AttriList.m_lstGameObj[11];
            m_Table = m_AttriList.m_lstGameObj[12].GetComponent<UITable>();
            m_questionCountDownGo = m_AttriList.m_lstGameObj[13];
            m_RankInfo = m_AttriList.m_lstGameObj[14];
            m_RankScrollView = m_AttriList.m_lstGameObj[15].GetComponent<UIScrollView>();
            m_RankGrid = m_AttriList.m_lstGameObj[16].GetComponent<UIGrid>();
            m_RankTag = m_AttriList.m_lstGameObj[17];
            m_TipsGo = m_AttriList.m_lstGameObj[18];
            m_title = this.CheckAndAddComp<UICommonTitle>(m_AttriList.m_lstGameObj[19]);
            // 490 is the same UI id that the close handlers pass to UIManager.CloseUI.
            m_title.Init(490, true, false, MONEYTYPE.MONEYTYPE_VIP, MONEYTYPE.MONEYTYPE_ZHI_LI_BI_PIN, MONEYTYPE.MONEYTYPE_SLIVER);

            m_EndMoney = m_AttriList.m_lstLabel[0];
            m_EndExp = m_AttriList.m_lstLabel[1];
            m_questionCountDown = m_AttriList.m_lstLabel[2];
            m_GainMoneyLabel = m_AttriList.m_lstLabel[3];
            m_GainExpLabel = m_AttriList.m_lstLabel[4];
            m_GainScoreLabel = m_AttriList.m_lstLabel[5];
            m_TitleLabel = m_AttriList.m_lstLabel[6];
            m_TitleNumLabel = m_AttriList.m_lstLabel[7];
            m_BottomLabel = m_AttriList.m_lstLabel[8];
            m_BackWardLabel = m_AttriList.m_lstLabel[9];
            m_percentCorrectLable = m_AttriList.m_lstLabel[10];
            m_endUIPercentCorrectLabel = m_AttriList.m_lstLabel[11];
            m_useTimeLabel = m_AttriList.m_lstLabel[12];

            m_BackWardBlue = m_AttriList.m_lstSprite[0];

            // Button 0 asks for the ranking, buttons 1 to 4 are the answer options, button 5
            // closes the ranking, button 6 closes the whole panel.
            m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(AskForRank));
            m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(() =>
            {
                this.OnAnswerClick(this.m_Answer1);
            }));
            m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(() =>
            {
                this.OnAnswerClick(this.m_Answer2);
            }));
            m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(() =>
            {
                this.OnAnswerClick(this.m_Answer3);
            }));
            m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(() =>
            {
                this.OnAnswerClick(this.m_Answer4);
            }));
            m_AttriList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickCloseRankPanel));
            m_AttriList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnClickCloseZhiLiBiPinPanel));
        }
    }

    private void Start()
    {
        // Type 1 asks for the current state. The reply comes back through Event_GetQuestionData to
        // UpdateQuestionStage, where INIT fills the question list.
        CG_WitCompete msg = new CG_WitCompete();
        msg.type = 1;
        NetworkSystem.Instance.SendMessage(msg);
        m_waitNextQuestionGo.SetActive(false);
        m_TipsGo.SetActive(true);
    }

    public override void OnEnable()
    {
        // Each Register here must have a matching UnRegister in OnDisable with the same delegate,
        // or the handler outlives the panel.
        CEventManager.Instance.RegisterEvent<GC_WitCompete>(EEventType.Event_GetQuestionData, UpdateQuestionStage);
        CEventManager.Instance.RegisterEvent<string>(EEventType.Event_UpdateDaTiAnswerInfo, UpdateAnswerInfo);
        CEventManager.Instance.RegisterEvent<List<RankActWitPlayerData>, int>(EEventType.Event_UpdateDaTiRankInfo, ShowRank);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<GC_WitCompete>(EEventType.Event_GetQuestionData, UpdateQuestionStage);
        CEventManager.Instance.UnRegisterEvent<string>(EEventType.Event_UpdateDaTiAnswerInfo, UpdateAnswerInfo);
        CEventManager.Instance.UnRegisterEvent<List<RankActWitPlayerData>, int>(EEventType.Event_UpdateDaTiRankInfo, ShowRank);
    }

    public override void OnDestroy()
    {
        // Unregisters the handlers first so that no late network event reaches a destroyed
        // instance.
        OnDisable();
        m_answerGoList = null;
        // These statics would otherwise carry over into the next panel instance and start Update
        // in a stale phase.
        IsFirstJoin = false;
        IsStartQuestionCountDowm = false;
        IsWaitNextQuestion = false;
    }

    public override void Update()
    {
        if (IsFirstJoin)
        {
            // Server time in milliseconds times ticks per millisecond gives DateTime ticks, so
            // each deadline and "now" share one scale.
            DateTime _now = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND);
            if (_now < m_firstJoinCountDownDataTime)
            {
                if (!m_BackWardPanel.activeSelf)
                {
                    m_BackWardPanel.SetActive(true);
                }
                TimeSpan _tSpan = m_firstJoinCountDownDataTime - _now;
                // TimeSpan.Seconds is only the seconds part, which is fine here because the
                // countdown never exceeds 59 s. For example, 7.4 s left shows "7" and a fill of
                // 7/10 = 0.7.
                if (nTime1 != _tSpan.Seconds)
                {
                    nTime1 = _tSpan.Seconds;
                    m_BackWardLabel.text = nTime1.ToString();
                    m_BackWardBlue.fillAmount = (float)((float)nTime1 / (float)(10));
                }
            }
            else
            {
                if (m_BackWardPanel.activeSelf)
                {
                    m_BackWardPanel.SetActive(false);
                }
                // The countdown is over. If the answer panel is not showing yet, start at question
                // 0. UpdateCurQuestionInfo also starts the per-question countdown.
                if (!this.m_AnswerPanel.activeSelf)
                {
                    QuestionId = 0;
                    UpdateCurQuestionInfo();
                    this.m_AnswerPanel.SetActive(true);

                }
                IsFirstJoin = false;
            }

        }
        if (IsStartQuestionCountDowm)
        {
            if (!m_questionCountDownGo.activeSelf)
            {
                m_questionCountDownGo.SetActive(true);
            }
            DateTime _now = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND);
            // The question deadline is 12 s after display, so the label starts near 11 and turns
            // to the second color from 5 seconds down.
            if (_now < m_curQuestionCountDownDataTime)
            {
                TimeSpan _tSpan = m_curQuestionCountDownDataTime - _now;
                int _curSecond = _tSpan.Seconds;
                if (nTime2 != _curSecond)
                {
                    nTime2 = _curSecond;
                    string _color = "[5FFFB9FF]";
                    if (_curSecond <= 5)
                    {
                        _color = "[FF5D6BFF]";
                    }
                    m_questionCountDown.text = _color + _curSecond.ToString();
                }
            }
            else
            {
                // Time ran out: reveal the correct option and report a wrong answer. Clearing the
                // flag keeps this from firing again on the next frames.
                AnswerWrong(true);
                IsStartQuestionCountDowm = false;
            }
        }
        if (IsWaitNextQuestion)
        {
            // While waiting, the question timer is hidden; nTime3 drives the bottom label instead.
            if (m_questionCountDownGo.gameObject.activeSelf)
            {
                m_questionCountDownGo.SetActive(false);
            }
            DateTime _now = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND);
            if (_now < m_waitNextQuestionCountDownDataTime)
            {
                TimeSpan _tSpan = m_waitNextQuestionCountDownDataTime - _now;
                if (_tSpan.Seconds != nTime3)
                {
                    nTime3 = _tSpan.Seconds;
                    m_BottomLabel.text = nTime3.ToString();
                }
                // The "next question" notice is shown only while answered questions are fewer than
                // 10; after the tenth answer the wait leads to the end screen.
                if (AlreadyAnswerCount < FirstCountDown)
                {
                    m_waitNextQuestionGo.SetActive(true);
                }
                else
                {
                    m_waitNextQuestionGo.SetActive(false);
                }
            }
            else
            {
                // AlreadyAnswerCount was refreshed by the server's answer result. Below 10 it
                // moves to the next index. For example, after the 4th answer the count is 4 and
                // QuestionId goes from 3 to 4.
                if (AlreadyAnswerCount < FirstCountDown)
                {
                    QuestionId++;
                    UpdateCurQuestionInfo();
                }
                else
                {
                    // The end screen is followed by an automatic ranking request; its reply is
                    // drawn by ShowRank.
                    UpdateQuestionEnd();
                    AskForRank();//最后一题结束后自动请求排行榜
                }
                m_waitNextQuestionGo.SetActive(false);
                IsWaitNextQuestion = false;
            }
        }
    }

    public void UpdateQuestionEnd()
    {
        m_AnswerPanel.SetActive(false);
        m_TipsGo.SetActive(false);
        // Dictionary entry 91023 is filled with the right-answer count and the total of 10.
        m_endUIPercentCorrectLabel.text = StrDictionary.GetClientDictionaryString(91023, AnswerRightCount, FirstCountDown);
        // The long difference is cast to int before the integer division, so the result is whole
        // seconds with the fraction dropped.
        m_useTimeLabel.text = UITool.GetTimeFromSecond((int)(m_endTime - m_startAnswerTime) / 1000);
        FB_WitCompete _curQuestionData = FB_WitCompeteProvider.Instance.GetDataById(m_allQuestionList[QuestionId]);
        // Uses the Money and Coefficient of the current question's row for every answer. For
        // example, Money 5000, Coefficient 0.5, 7 right and 3 wrong gives 35000 + 7500 = 42500.
        float _finalGetMoney = AnswerRightCount * _curQuestionData.Money + (AnswerWrongCount * _curQuestionData.Money * _curQuestionData.Coefficient);
        // From 100000 up, the amount is shown in units of 10000 with the m_Wan suffix; for
        // example, 150000 becomes "15" followed by m_Wan.
        if (_finalGetMoney >= 100000)
        {
            m_EndMoney.text = (_finalGetMoney / 10000).ToString() + m_Wan;
        }
        else
        {
            m_EndMoney.text = _finalGetMoney.ToString();
        }
        m_EndExp.text = Utils.GetExpString(AlreadyGetExp);
        m_GainScoreLabel.text = myScore.ToString();
        m_EndPanel.SetActive(true);
    }

    public void UpdateAnswerInfo(String Info)
    {
        // Resets the scroll offset and clip so the new row's position is measured from a known
        // origin.
        AnswerView.transform.localPosition = new Vector3(0, 0, 0);
        AnswerView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        // Reuses or creates a row from the AnswerInfo template under the table, using itemRoot01
        // as the pool node.
        GameObject item = NGUITools.GetChild(m_Table, itemRoot01, AnswerInfo);
        QuestionAnswerInfo oLogic = this.CheckAndAddComp<QuestionAnswerInfo>(item);
        oLogic.InitAnswer(Info);
        m_Table.Reposition();
        var _label = oLogic.transform.Find("Label").GetComponent<UILabel>();
        // If the new row's label bottom goes past the visible height (panel height plus table
        // offset, less a fixed margin), the table is moved up so that row stays in view.
        if (_label.localSize.y - oLogic.transform.localPosition.y >= (AnswerView.panel.height + m_Table.transform.localPosition.y - 97))
        {
            var _newPosY = _label.localSize.y - oLogic.transform.localPosition.y - AnswerView.panel.height + 112;
            m_Table.transform.localPosition = new Vector3(m_Table.transform.localPosition.x, _newPosY, m_Table.transform.localPosition.z);
        }
        // Resets the scroll again, since moving the table can leave the scroll view offset.
        AnswerView.transform.localPosition = new Vector3(0, 0, 0);
        AnswerView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
    }

    public void UpdateQuestionStage(GC_WitCompete vMsg)
    {
        SMDWitCompeteData ScWitComData = vMsg.WitComData;
        // Each server reply re-enables answering. During a wait, IsWaitNextQuestion still blocks
        // clicks until the next question.
        IsAnswerQuestion = false;
        // The server's reply list length is the number of questions answered today; all totals
        // below come from the server, not from local counting.
        AlreadyAnswerCount = ScWitComData.replyList.Count;
        //关卡积分
        myScore = ScWitComData.Value;
        AnswerRightCount = ScWitComData.ReplyTrueCount;
        AnswerWrongCount = ScWitComData.ReplyFalseCount;
        AlreadyGetExp = ScWitComData.SumExp;
        m_endTime = ScWitComData.EndTime;
        m_startAnswerTime = ScWitComData.witTime;
        // Compared as int because vMsg.type is numeric. The right and wrong results both start the
        // same 3 s wait; only INIT changes which question is shown.
        switch (vMsg.type)
        {
            case (int)_WitCompeteType.E_WITCOMPETE_TYPEE_ANSWER_RESULT_ON_WRONG:
                //回答错误(显示等待时间)
                m_waitNextQuestionCountDownDataTime = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND) + new TimeSpan(0, 0, WaitToNextQuestTime);
                IsWaitNextQuestion = true;
                break;
            case (int)_WitCompeteType.E_WITCOMPETE_TYPEE_INIT:
                // Must arrive before any message that reads m_allQuestionList[QuestionId],
                // including the label update below.
                m_allQuestionList = vMsg.topicList;
                // Ten or more answers means today's quiz is done, so the end screen is shown at
                // once.
                if (AlreadyAnswerCount >= FirstCountDown)//表示今天答题结束
                {
                    UpdateQuestionEnd();
                }
                else if (AlreadyAnswerCount > 0)
                {
                    // Resumes where the player left off. For example, 4 answered gives QuestionId
                    // 4, shown as "5/10".
                    this.QuestionId = AlreadyAnswerCount;
                    UpdateCurQuestionInfo();
                    this.m_AnswerPanel.SetActive(true);
                }
                break;
            case (int)_WitCompeteType.E_WITCOMPETE_TYPEE_ANSWER_RESULT_ON_RIGHT:
                //回复正确
                m_waitNextQuestionCountDownDataTime = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND) + new TimeSpan(0, 0, WaitToNextQuestTime);
                IsWaitNextQuestion = true;
                break;
        }
        // Zero answered means a fresh start. The first question waits for the 10 s countdown in
        // Update instead of appearing at once.
        if (AlreadyAnswerCount == 0)//首次进入需展示答题倒计时
        {
            m_firstJoinCountDownDataTime = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND) + new TimeSpan(0, 0, FirstCountDown);
            IsFirstJoin = true;
        }
        AnswerView.transform.localPosition = new Vector3(0, 0, 0);
        AnswerView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        // Same money formula as UpdateQuestionEnd, written into the in-progress labels.
        FB_WitCompete _curQuestionData = FB_WitCompeteProvider.Instance.GetDataById(m_allQuestionList[QuestionId]);
        float _finalGetMoney = AnswerRightCount * _curQuestionData.Money + (AnswerWrongCount * _curQuestionData.Money * _curQuestionData.Coefficient);
        if (_finalGetMoney >= 100000)
        {
            m_GainMoneyLabel.text = (_finalGetMoney / 10000).ToString() + m_Wan;
        }
        else
        {
            m_GainMoneyLabel.text = _finalGetMoney.ToString();
        }
        m_GainExpLabel.text = Utils.GetExpString(AlreadyGetExp);
        m_percentCorrectLable.text = StrDictionary.GetClientDictionaryString(91023, AnswerRightCount, FirstCountDown);
        AnswerView.transform.localPosition = new Vector3(0, 0, 0);
        AnswerView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
    }

    public void UpdateCurQuestionInfo()
    {
        // The row may be null. The texts are then left as they were, but the countdown below still
        // starts.
        FB_WitCompete _curQuestionData = FB_WitCompeteProvider.Instance.GetDataById(m_allQuestionList[QuestionId]);
        if (_curQuestionData != null)
        {
            // Entry 91000 is formatted with the one-based question number and the total of 10.
            this.m_TitleNumLabel.text = StrDictionary.GetClientDictionaryString(91000, QuestionId + 1, FirstCountDown);
            this.m_TitleLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(_curQuestionData.QuestionDic);
            randomAnswerList.Clear();
            // Shuffles the question's answer ids twice. Only the first four are shown, so the row
            // needs at least four answers.
            randomAnswerList = GetRandomList(GetRandomList(FBTools.GetListInt(_curQuestionData.GetAnswerList, _curQuestionData.AnswerListLength)));

            var Answer1 = StrDictionary.GetClientDictionaryString_WithNameSex(randomAnswerList[0]);
            var Answer2 = StrDictionary.GetClientDictionaryString_WithNameSex(randomAnswerList[1]);
            var Answer3 = StrDictionary.GetClientDictionaryString_WithNameSex(randomAnswerList[2]);
            var Answer4 = StrDictionary.GetClientDictionaryString_WithNameSex(randomAnswerList[3]);

            // The same text goes into the Normal, Wrong and Right children, so the option reads
            // the same whichever state UpdateAnswerOpt shows.
            m_Answer1.transform.Find("Normal/Answer").GetComponent<UILabel>().text = Answer1;
            m_Answer1.transform.Find("Wrong/Answer").GetComponent<UILabel>().text = Answer1;
            m_Answer1.transform.Find("Right/Answer").GetComponent<UILabel>().text = Answer1;

            m_Answer2.transform.Find("Normal/Answer").GetComponent<UILabel>().text = Answer2;
            m_Answer2.transform.Find("Wrong/Answer").GetComponent<UILabel>().text = Answer2;
            m_Answer2.transform.Find("Right/Answer").GetComponent<UILabel>().text = Answer2;

            m_Answer3.transform.Find("Normal/Answer").GetComponent<UILabel>().text = Answer3;
            m_Answer3.transform.Find("Wrong/Answer").GetComponent<UILabel>().text = Answer3;
            m_Answer3.transform.Find("Right/Answer").GetComponent<UILabel>().text = Answer3;

            m_Answer4.transform.Find("Normal/Answer").GetComponent<UILabel>().text = Answer4;
            m_Answer4.transform.Find("Wrong/Answer").GetComponent<UILabel>().text = Answer4;
            m_Answer4.transform.Find("Right/Answer").GetComponent<UILabel>().text = Answer4;

            // Clears the right and wrong marks left over from the previous question.
            for (int i = 0; i < 4; i++)
            {
                UpdateAnswerOpt(i, (int)_AnswerCorrectStage.E_ANSWER_STATE_NORMAL);
            }
        }

        // FirstCountDown + 2 gives 12 s per question; Update reports a timeout when this deadline
        // passes.
        m_curQuestionCountDownDataTime = new DateTime(ServerTimeHelper.CurServerTime * CommonDefine.TIME_TICKS_PER_MILLISECOND) + new TimeSpan(0, 0, FirstCountDown + 2);
        IsStartQuestionCountDowm = true;
    }

    public void UpdateAnswerOpt(int AnswerId, int answerCorrectStage)
    {
        // Only the Wrong and Right children are switched; the Normal child stays as the prefab
        // sets it.
        switch (answerCorrectStage)
        {
            case (int)_AnswerCorrectStage.E_ANSWER_STATE_WRONG:
                //选择错误
                m_answerGoList[AnswerId].transform.Find("Wrong").gameObject.SetActive(true);
                m_answerGoList[AnswerId].transform.Find("Right").gameObject.SetActive(false);
                break;
            case (int)_AnswerCorrectStage.E_ANSWER_STATE_RIGHT:
                //选择正确
                m_answerGoList[AnswerId].transform.Find("Right").gameObject.SetActive(true);
                m_answerGoList[AnswerId].transform.Find("Wrong").gameObject.SetActive(false);
                break;
            case (int)_AnswerCorrectStage.E_ANSWER_STATE_NORMAL:
                //默认状态
                m_answerGoList[AnswerId].transform.Find("Wrong").gameObject.SetActive(false);
                var _rightGo = m_answerGoList[AnswerId].transform.Find("Right");
                if (_rightGo != null)
                {
                    _rightGo.gameObject.SetActive(false);
                    var _rightMark = _rightGo.Find("Right");
                    if (_rightMark != null)
                    {
                        _rightMark.gameObject.SetActive(true);
                    }

                }
                break;
            case (int)_AnswerCorrectStage.E_ANSWER_STATE_RIGHT_ON_WRONG:
                //选择错误，展示正确答案
                var _rightGoOnWrong = m_answerGoList[AnswerId].transform.Find("Right");
                if (_rightGoOnWrong != null)
                {
                    _rightGoOnWrong.gameObject.SetActive(true);
                    var _rightMark = _rightGoOnWrong.Find("Right");
                    if (_rightMark != null)
                    {
                        _rightMark.gameObject.SetActive(false);
                    }
                }
                m_answerGoList[AnswerId].transform.Find("Wrong").gameObject.SetActive(false);
                break;
        }
    }

    public void OnAnswerClick(GameObject AnswerGo)
    {
        // Ignores clicks once this question is answered or timed out, or during the wait before
        // the next one.
        if (IsAnswerQuestion || IsWaitNextQuestion)
        {
            return;
        }
        // Stops the question timer so Update cannot also send a timeout for this question.
        IsAnswerQuestion = true;
        IsStartQuestionCountDowm = false;
        // Button GameObjects must be named "1" to "4"; the name minus one gives the display
        // position 0..3.
        int AnswerId = int.Parse(AnswerGo.name) - 1;
        // Maps the display position back to the real answer id through the shuffled list.
        int vSelect = randomAnswerList[AnswerId];
        CG_WitCompete msg = new CG_WitCompete();
        msg.tabId = m_allQuestionList[QuestionId];
        msg.sel = vSelect;
        // Type 0 sends an answer, with the question table id and the chosen answer id.
        msg.type = 0;
        NetworkSystem.Instance.SendMessage(msg);
        if (!IsWaitNextQuestion)
        {
            FB_WitCompete _curQuestionData = FB_WitCompeteProvider.Instance.GetDataById(m_allQuestionList[QuestionId]);
            // Judges the answer locally against the row's correct id so the result shows at once.
            // The server's reply later updates the totals and starts the wait.
            var _selectAnswerState = vSelect == _curQuestionData.CorrectANswer ? (int)_AnswerCorrectStage.E_ANSWER_STATE_RIGHT : (int)_AnswerCorrectStage.E_ANSWER_STATE_WRONG;
            UpdateAnswerOpt(AnswerId, _selectAnswerState);
            if (_selectAnswerState == (int)_AnswerCorrectStage.E_ANSWER_STATE_WRONG)//展示正确答案
            {
                ShowRightAnswerOnSelectWrong();
            }
        }
    }

    private void ShowRightAnswerOnSelectWrong()
    {
        FB_WitCompete _curQuestionData = FB_WitCompeteProvider.Instance.GetDataById(m_allQuestionList[QuestionId]);
        // Finds which display position holds the correct id. If none of the four does, nothing is
        // marked.
        for (int i = 0; i < randomAnswerList.Count; i++)
        {
            if (randomAnswerList[i] == _curQuestionData.CorrectANswer)
            {
                UpdateAnswerOpt(i, (int)_AnswerCorrectStage.E_ANSWER_STATE_RIGHT_ON_WRONG);
                break;
            }
        }
    }

    public void AnswerWrong(bool isTimeOut = false)
    {
        // Only the timeout path reveals the answer. The close-panel path calls this without it,
        // since the panel is closing.
        if (isTimeOut)
        {
            //显示正确答案
            ShowRightAnswerOnSelectWrong();
        }
        // Sets the answered flag so that clicks and the close dialog do not report this question a
        // second time.
        IsAnswerQuestion = true;
        CG_WitCompete msg = new CG_WitCompete();
        msg.tabId = m_allQuestionList[QuestionId];
        // Type 2 reports the current question as wrong without a chosen answer. It is used for
        // timeouts and for leaving mid-question.
        msg.type = 2;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void ShowRank(List<RankActWitPlayerData> m_rankActWitPlayerData, int curPlayerScore)
    {
        // Computed from the same list that is drawn below, so MyRank matches the row positions.
        MyRank = GetMyRank(m_rankActWitPlayerData);
        var _childList = m_RankGrid.GetChildList();
        // Turns off the medal and background marks on every existing row and returns it to the
        // itemRoot02 pool, so rows can be reused without stale marks.
        for (int i = 0; i < _childList.Count; i++)
        {
            _childList[i].Find("Num1").gameObject.SetActive(false);
            _childList[i].Find("Num2").gameObject.SetActive(false);
            _childList[i].Find("Num3").gameObject.SetActive(false);
            _childList[i].Find("Bg").gameObject.SetActive(false);
            NGUITools.HideChild(itemRoot02, _childList[i].gameObject);
        }
        // Rank text is the list position plus one, so the list is taken to be in rank order
        // already.
        for (int i = 0; i < m_rankActWitPlayerData.Count; i++)
        {
            GameObject _nRankItem = NGUITools.GetChild(m_RankGrid.gameObject, itemRoot02, m_RankTag);
            //排名
            _nRankItem.transform.Find("Rank").GetComponent<UILabel>().text = (i + 1).ToString();
            //vip
            string vipName;
            int vipLv = m_rankActWitPlayerData[i].VipLv;

            // A VIP level of zero or below shows an empty string; otherwise entry 91030 is
            // formatted with the level.
            if (vipLv <= 0)
            {
                vipName = "";
            }
            else
            {
                vipName = StrDictionary.GetClientDictionaryString(91030, vipLv);
            }
            _nRankItem.transform.Find("VIP").GetComponent<UILabel>().text = vipName;
            //境界
            _nRankItem.transform.Find("JingJie").GetComponent<UISprite>().spriteName = UITool.GetJingJieSprite(m_rankActWitPlayerData[i].Realm);
            //昵称
            _nRankItem.transform.Find("Name").GetComponent<UILabel>().text = m_rankActWitPlayerData[i].UserName;
            //排名
            if (i + 1 == 1)
            {
                // Positions 1 to 3 get their own medal object; every lower row gets the plain
                // background instead.
                _nRankItem.transform.Find("Num1").gameObject.SetActive(true);
            }
            else if (i + 1 == 2)
            {
                _nRankItem.transform.Find("Num2").gameObject.SetActive(true);
            }
            else if (i + 1 == 3)
            {
                _nRankItem.transform.Find("Num3").gameObject.SetActive(true);
            }
            else
            {
                _nRankItem.transform.Find("Bg").gameObject.SetActive(true);
            }
            //积分
            _nRankItem.transform.Find("JiFen").GetComponent<UILabel>().text = m_rankActWitPlayerData[i].Value.ToString();
            //回答正确百分比
            _nRankItem.transform.Find("PercentCorrect").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(91023, m_rankActWitPlayerData[i].ReplyTrueCount, FirstCountDown);
            _nRankItem.SetActive(true);
        }
        //我的排行信息展示
        m_RankInfo.transform.Find("Title").gameObject.SetActive(true);
        // Clears the medals left by an earlier ShowRank before picking one for this result.
        m_RankInfo.transform.Find("MyRank/1/Num1").gameObject.SetActive(false);
        m_RankInfo.transform.Find("MyRank/1/Num2").gameObject.SetActive(false);
        m_RankInfo.transform.Find("MyRank/1/Num3").gameObject.SetActive(false);
        //排名
        if (MyRank == -1 || MyRank >= 20)
        {
            // Not on the list, or at index 20 or beyond, shows a fixed dictionary string instead
            // of a number.
            m_RankInfo.transform.Find("MyRank/1/Rank").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1662375);
        }
        else
        {
            if (MyRank < 3)
            {
                // Index 0 to 2 maps to Num1 to Num3.
                m_RankInfo.transform.Find("MyRank/1/Num" + (MyRank + 1)).gameObject.SetActive(true);
            }
            m_RankInfo.transform.Find("MyRank/1/Rank").GetComponent<UILabel>().text = (MyRank + 1).ToString();
        }

        //vip
        string myVipName;
        // The player's own row is built from local player data, except the score, which comes from
        // the event argument.
        int myVipLv = GameManager.gameManager.PlayerDataPool.VipLvl;

        if (myVipLv <= 0)
        {
            myVipName = "";
        }
        else
        {
            myVipName = StrDictionary.GetClientDictionaryString(91030, GameManager.gameManager.PlayerDataPool.VipLvl);
        }
        m_RankInfo.transform.Find("MyRank/1/VIP").GetComponent<UILabel>().text = myVipName;
        //境界
        var _selfRealm = GameManager.gameManager.PlayerDataPool.RealmData;
        m_RankInfo.transform.Find("MyRank/1/JingJie").GetComponent<UISprite>().spriteName = UITool.GetJingJieSprite(_selfRealm.Level);
        //昵称
        m_RankInfo.transform.Find("MyRank/1/Name").GetComponent<UILabel>().text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        //积分
        m_RankInfo.transform.Find("MyRank/1/JiFen").GetComponent<UILabel>().text = curPlayerScore.ToString();
        //回答正确百分比
        m_RankInfo.transform.Find("MyRank/1/PercentCorrect").GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(91023, AnswerRightCount, FirstCountDown);
        // Rebuilds the grid layout and resets the scroll after rows were added or hidden.
        m_RankInfo.SetActive(true);
        m_RankGrid.Reposition();
        m_RankScrollView.ResetPosition();
    }

    public void AskForRank()
    {
        // Plays a sound and sends the request. The reply is drawn by ShowRank, which is registered
        // for Event_UpdateDaTiRankInfo.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        CG_ActWitRank mag = new CG_ActWitRank();
        NetworkSystem.Instance.SendMessage(mag);
    }

    public void OnClickCloseRankPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1.0f);
        m_RankInfo.SetActive(false);
    }

    private void OnClickCloseZhiLiBiPinPanel()
    {
        // Closes with no prompt during the first-join countdown (nothing to forfeit) or once all
        // 10 questions are done.
        if (IsFirstJoin || AlreadyAnswerCount >= FirstCountDown)//表示进入首次答题倒计时阶段或所有题目已结束
        {
            UIManager.CloseUI(490);
        }
        else
        {
            var content = StrDictionary.GetClientDictionaryString(91006);
            var title = StrDictionary.GetClientDictionaryString(49008);
            // Asks for confirmation first, because leaving mid-quiz counts the current question as
            // wrong.
            MessageBoxLogic.OpenOKCancelBox(content, title, () =>
            {
                if (!IsAnswerQuestion)//本题未作答
                {
                    // Sends a wrong report only if this question was not already answered or timed
                    // out, so it is never reported twice.
                    AnswerWrong();
                }
                UIManager.CloseUI(490);
            });
        }
    }

    /// <summary>
    /// 得到我的排名   返回-1为未上榜
    /// </summary>
    /// <param name="vCurRank"></param>
    /// <returns></returns>
    public int GetMyRank(List<RankActWitPlayerData> vCurRank)
    {
        // Linear search by GUID that returns the first zero-based index, or -1 when the player is
        // absent or the list is empty.
        int _result = -1;
        for (int i = 0; i < vCurRank.Count; i++)
        {
            if (vCurRank[i].UserGuid == Singleton<ObjManager>.Instance.MainPlayer.GUID)
            {
                _result = i;
                break;
            }
        }
        return _result;
    }
    /// <summary>
    /// 打乱只有一个层级的集合
    /// </summary>
    /// <param name="oldList"></param>
    /// <returns></returns>
    public List<int> GetRandomList(List<int> oldList)
    {
        // Seeded by the constructor's default, so two calls very close together may produce the
        // same order.
        System.Random rd = new System.Random();
        List<int> newList = new List<int>();
        for (int i = 0; i < oldList.Count; i++)
        {
            // Inserting each item at a random position from 0 to the current count gives a random
            // permutation. For [a,b,c] the positions can be 0, then 0–1, then 0–2; the input list
            // is left unchanged.
            newList.Insert(rd.Next(newList.Count + 1), oldList[i]);
        }
        return newList;
    }
}
