/*
 * Drives a survey panel through three stages: a start page with price and rewards, a question
 * page, and a finished page. Awake binds widgets, registers event handlers, loads every question
 * and its answer ids from the survey table, and picks the stage from saved progress in the player
 * data pool. Option and input items report clicks through the event manager. The panel keeps the
 * chosen ids and typed strings, enforces the selection limits, and sends them in a CG_RewardSurvey
 * message. The reply event then adds to progress and loads the question id it names, or shows the
 * finished page once progress reaches the configured total.
 */
using System;
using System.Collections.Generic;
using Common;
using fastJSON;
using Games.Chat;
using Games.Item;
using Games.Mail;
using Games.Role;
using hotfix.FB;
using Net.GateService;
using PBGameData;
using Shark;
using UI;
using UnityEngine;
public class SurveyPanel : ComponentBase
{
    /// <summary>
    /// Question rows by ID, filled once in InitData; when an ID repeats, the first row is kept.
    /// </summary>
    private Dictionary<int, FB_RewardSurvey> m_AllQuestionData = new Dictionary<int, FB_RewardSurvey>();
    /// <summary>
    /// Answer ids per question ID with -1 entries dropped; the first entries are choice options and
    /// the last InputNum entries are gap-fill prompts.
    /// </summary>
    private Dictionary<int, List<int>> m_AllQuestionOptionData = new Dictionary<int, List<int>>();
    /// <summary>
    /// Question currently shown; InitData replaces it from saved data, and each answer reply
    /// replaces it again.
    /// </summary>
    private int m_CurQuestionId = 1;

    private GameObject m_StartPanelReward;
    private GameObject m_StartPanel;
    private GameObject m_AnswerPanel;
    private GameObject m_AnswerPanelReward;
    private UIGrid m_SelectGrid;
    private UIGrid m_GapFillGrid;
    private GameObject m_QuestionPanel;
    private GameObject m_OverPanel;
    private GameObject m_SelectObj;
    private GameObject m_GapFillObj;
    private UIScrollView m_AnswerScrollView;
    private GameObject m_YiLingQu;

    private UILabel m_LiBaoValue;
    private UILabel m_ProgressValue;
    private UILabel m_QuestionTitle;
    private UILabel m_QuestionValue;
    private UILabel m_StartTitle;
    private UILabel m_ProgressAll;
    private UILabel m_TopTitle;
    private UILabel m_ProgressTitle;
    private UILabel m_QuestionValueTitle;
    private UILabel m_OverTitle;

    private GameObject m_SkipBtn;
    private GameObject m_LingQuBtnObj;
    private Transform m_NextBtnTrs;
    /// <summary>
    /// The right position is used when the skip button is visible, the centre position when it is
    /// hidden.
    /// </summary>
    private Vector3 m_NextBtnRightPos = new Vector3(-15f, -215f, 0f);
    private Vector3 m_NextBtnCenterPos = new Vector3(-50f, -215f, 0f);

    private readonly List<SurveySelectItem> m_SelectItemList = new List<SurveySelectItem>();
    private readonly List<SurveyGapFillItem> m_GapFillItemList = new List<SurveyGapFillItem>();
    /// <summary>
    /// Ids of the options selected on the shown question; in single-choice mode it holds at most
    /// one id.
    /// </summary>
    private readonly List<int> m_AnswerIdList = new List<int>();
    /// <summary>
    /// Non-empty gap-fill texts, gathered only when Next is pressed and cleared after sending.
    /// </summary>
    private readonly List<string> m_AnswerInputList = new List<string>();

    private int m_BitNum;
    private FB_RewardSurveyConfig m_RewardConfigData;
    private GameObject m_ItemRoot0;
    private GameObject m_ItemRoot1;
    /// <summary>
    /// Most options that may be picked on the current question (SelNum); 1 means single choice.
    /// </summary>
    private int m_LimitSelectNum;
    /// <summary>
    /// True when the current question has choice options; together with m_IsGapFill it enables the
    /// combined cap in IsOverOperationNum.
    /// </summary>
    private bool m_IsSelect;
    private bool m_IsGapFill;
    private int m_CurProgressNum;
    private int m_PanelFlag;//0 start 1 answer 2 over
    /// <summary>
    /// Combined cap on selected options plus filled inputs when a question has both kinds; 0 or
    /// less turns the cap off.
    /// </summary>
    private int m_OperationNum;//允许同时选择和填空
    private bool m_IsSingle;

    public override void Awake()
    {
        if (m_ItemRoot0 == null)
        {
            m_ItemRoot0 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (m_ItemRoot1 == null)
        {
            m_ItemRoot1 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // Display setting handed to every reward item in InitReward, so it must be set before
        // InitPanel runs.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(10200);
        // Order matters: InitAttribute binds the widgets, InitData loads the config and sets
        // m_PanelFlag, and InitPanel then reads both.
        InitAttribute();
        OnEnable();
        InitData();
        InitPanel();

        GameManager.gameManager.PlayerDataPool.IsSurveyFristOpen = false;
    }

    private void InitPanel()
    {
        // Flag 0 shows the start page; otherwise the answer page gets its rewards, totals and
        // titles, then flag 1 loads the current question and flag 2 shows the finished page with
        // the button active.
        if (m_PanelFlag == 0)
        {
            InitStartPanel();
            m_StartPanel.SetActive(true);
            m_AnswerPanel.SetActive(false);
        }
        else
        {
            InitReward(m_AnswerPanelReward);
            m_QuestionValue.text = m_RewardConfigData.Money.ToString();
            m_ProgressAll.text = "/" + m_RewardConfigData.TitleNum;
            m_StartPanel.SetActive(false);
            m_AnswerPanel.SetActive(true);
            m_ProgressTitle.text = StrDictionary.GetClientDictionaryString(2040653);
            m_QuestionValueTitle.text = StrDictionary.GetClientDictionaryString(2040654);
            m_OverTitle.text = StrDictionary.GetClientDictionaryString(2040659);
            UpdateProgress();

            if (m_PanelFlag == 1)
            {
                UpdateQuestion(m_CurQuestionId);
                m_OverPanel.SetActive(false);
                m_QuestionPanel.SetActive(true);
            }
            else if (m_PanelFlag == 2)
            {
                m_OverPanel.SetActive(true);
                m_QuestionPanel.SetActive(false);
                m_YiLingQu.SetActive(false);
                m_LingQuBtnObj.SetActive(true);
            }
        }
    }

    private void InitStartPanel()
    {
        m_LiBaoValue.text = m_RewardConfigData.Price.ToString();
        m_StartTitle.text = StrDictionary.GetClientDictionaryString(2040652);
        InitReward(m_StartPanelReward);

        m_TopTitle.text = StrDictionary.GetClientDictionaryString(2040651);
    }

    private void UpdateQuestion(int curId = -1)
    {
        m_CurQuestionId = curId;
        // For an unknown id this logs and returns with m_CurQuestionId already changed and the
        // previous items still on screen.
        if (!m_AllQuestionData.ContainsKey(m_CurQuestionId))
        {
            LogModule.ErrorLog("curID null " + m_CurQuestionId);
            return;
        }

        FB_RewardSurvey config = m_AllQuestionData[m_CurQuestionId];
        List<int> answerList = m_AllQuestionOptionData[m_CurQuestionId];
        m_QuestionTitle.text = StrDictionary.GetClientDictionaryString(config.TitleID);
        m_OperationNum = config.OperationNum;
        // SkipTitle 1 shows the skip button and moves Next to the right position; any other value
        // hides skip and centres Next.
        bool enabled = config.SkipTitle == 1;
        m_SkipBtn.SetActive(enabled);
        m_NextBtnTrs.localPosition = enabled ? m_NextBtnRightPos : m_NextBtnCenterPos;

        m_LimitSelectNum = config.SelNum;//选项数目
        if (m_LimitSelectNum == 1)//单选
        {
            m_IsSingle = true;
        }
        else//多选
        {
            m_IsSingle = false;
        }

        // Example: 6 answer ids with InputNum 2 give optionNum 4, so ids 0 to 3 become options and
        // ids 4 and 5 become gap-fill prompts.
        int gapFillNum = config.InputNum;
        int optionNum = 0;//选项数量
        if (gapFillNum > 0)
        {
            m_IsGapFill = true;
            optionNum = answerList.Count - gapFillNum;
        }
        else
        {
            m_IsGapFill = false;
            optionNum = answerList.Count;
        }

        if (optionNum <= 0)
        {
            m_IsSelect = false;
        }
        else
        {
            m_IsSelect = true;
        }

        List<int> inputLengthList = hotfix.FB.FBTools.GetListInt(config.GetInputLengthList, config.InputLengthListLength);//0选项1填空 短长类型1长2短
        // Hides the previous question's items and clears both lists, so only this question's items
        // are tracked.
        NGUITools.HideChildren(m_SelectGrid, m_ItemRoot0);
        NGUITools.HideChildren(m_GapFillGrid, m_ItemRoot1);
        m_SelectItemList.Clear();
        m_GapFillItemList.Clear();

        if (optionNum > 0)
        {
            if (inputLengthList[0] == 1)//长选项为1列,短为2列
            {
                m_SelectGrid.maxPerLine = 1;
            }
            else
            {
                m_SelectGrid.maxPerLine = 2;
            }
        }

        if (gapFillNum > 0)//长短类型
        {
            if (inputLengthList[1] == 1)
            {
                m_GapFillGrid.maxPerLine = 1;
            }
            else
            {
                m_GapFillGrid.maxPerLine = 2;
            }
        }

        for (int i = 0; i < optionNum; i++)
        {
            GameObject selectItemObj = NGUITools.GetChild(m_SelectGrid, m_ItemRoot0, m_SelectObj);
            SurveySelectItem item = CheckAndAddComp<SurveySelectItem>(selectItemObj);
            // Passing SelNum lets the item pick its single or multiple icon; answer id i is both
            // its text key and the id it reports.
            item.Init(config.SelNum, inputLengthList[0], answerList[i]);
            m_SelectItemList.Add(item);
        }

        for (int i = 0; i < gapFillNum; i++)
        {
            GameObject gapFillItemObj = NGUITools.GetChild(m_GapFillGrid, m_ItemRoot1, m_GapFillObj);
            SurveyGapFillItem item = CheckAndAddComp<SurveyGapFillItem>(gapFillItemObj);
            // Gap-fill prompts come after the options in the answer list.
            item.Init(inputLengthList[1], answerList[optionNum + i]);
            m_GapFillItemList.Add(item);
        }

        m_SelectGrid.Reposition();
        m_GapFillGrid.Reposition();

        //根据选项实际长度和grid行列数，确定问答题偏移
        if (gapFillNum > 0)
        {
            if (optionNum > 0)
            {
                // Example: 5 options at 2 per line give CeilToInt(2.5) = 3 rows; with cellHeight
                // 60 the gap-fill grid moves to y = 104 - 180 = -76.
                int maxPerLine = m_SelectGrid.maxPerLine;
                float curSelectNum = Mathf.CeilToInt((float)m_SelectItemList.Count / maxPerLine); //向上取整
                float showHeight = curSelectNum * m_SelectGrid.cellHeight;
                m_GapFillGrid.transform.localPosition = new Vector3(m_GapFillGrid.transform.localPosition.x, 104 - showHeight, 0);
            }
            else
            {
                m_GapFillGrid.transform.localPosition = new Vector3(m_GapFillGrid.transform.localPosition.x, 104, 0);
            }
        }
        m_AnswerScrollView.ResetPosition();
    }

    private void InitReward(GameObject rewardPanel)
    {
        // Child i of the reward panel shows reward entry i of the config, so the panel's child
        // count sets how many rewards appear.
        int rewardCount = rewardPanel.transform.childCount;
        for (int i = 0; i < rewardCount; i++)
        {
            UIItemCtrl item = CheckAndAddComp<UIItemCtrl>(rewardPanel.transform.GetChild(i).gameObject);
            CItem temp = new CItem();
            temp.ItemId = m_RewardConfigData.GetEndRewardIDList(i);
            temp.ItemCount = m_RewardConfigData.GetEndRewardNumList(i);
            item.ChangeItem(temp, m_BitNum);
            item.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
    }

    private void UpdateProgress()
    {
        // The progress text uses one colour once all TitleNum questions are answered and another
        // before that.
        string color = m_CurProgressNum == m_RewardConfigData.TitleNum ? "[55ed55]" : "[FBFFFF]";
        m_ProgressValue.text = ChatTool.SetTextColor(color, m_CurProgressNum.ToString());
    }

    private void InitData()
    {
        // Builds both lookups from every row of the survey table.
        List<FB_RewardSurvey> optionData = FB_RewardSurveyProvider.Instance.ListData;
        for (int i = 0; i < optionData.Count; i++)
        {
            FB_RewardSurvey data = optionData[i];
            if (!m_AllQuestionData.ContainsKey(data.ID))
            {
                m_AllQuestionData.Add(data.ID, data);
            }

            int answerNum = data.AnswerIDListLength;
            List<int> answerList = new List<int>();
            for (int j = 0; j < answerNum; j++)
            {
                int value = data.GetAnswerIDList(j);
                // -1 marks an unused answer slot, so the list length is the number of options plus
                // inputs.
                if (value != -1)
                {
                    answerList.Add(value);
                }
            }
            if (!m_AllQuestionOptionData.ContainsKey(data.ID))
            {
                m_AllQuestionOptionData.Add(data.ID, answerList);
            }
        }
        // The reward config always comes from row 1 of the config table.
        m_RewardConfigData = FB_RewardSurveyConfigProvider.Instance.GetDataById(1);
        m_CurProgressNum = GameManager.gameManager.PlayerDataPool.SurveyAnswerNum;

        // A saved progress of -1 is treated as none answered.
        if (m_CurProgressNum == -1)
        {
            m_CurProgressNum = 0;
        }
        m_CurQuestionId = GameManager.gameManager.PlayerDataPool.SurveyCurId;

        // No saved question id means the survey has not started: it begins at AnswerStartID on the
        // start page.
        if (m_CurQuestionId <= 0)
        {
            m_CurQuestionId = m_RewardConfigData.AnswerStartID;
            m_PanelFlag = 0;
        }

        // Any progress overrides the start page. Example: with TitleNum 10, 10 answered gives flag
        // 2 and 3 answered gives flag 1. With a saved id and no progress, the flag keeps its
        // current value.
        if (m_CurProgressNum > 0)
        {
            if (m_CurProgressNum == m_RewardConfigData.TitleNum)
            {
                m_PanelFlag = 2;
            }
            else
            {
                m_PanelFlag = 1;
            }
        }
    }
    private void InitAttribute()
    {
        // Widgets are bound by fixed list index, so the prefab's attribute list order must match
        // these assignments.
        AttributeList attr = GetAttrList();
        List<GameObject> goList = attr.m_lstGameObj;
        List<UILabel> labelList = attr.m_lstLabel;
        List<UIButton> btnList = attr.m_lstUIButton;

        m_StartPanelReward = goList[0];
        m_StartPanel = goList[1];
        m_AnswerPanel = goList[2];
        m_AnswerPanelReward = goList[3];
        m_SelectGrid = goList[4].GetComponent<UIGrid>();
        m_GapFillGrid = goList[5].GetComponent<UIGrid>();
        m_QuestionPanel = goList[6];
        m_OverPanel = goList[7];
        m_SelectObj = goList[8];
        m_GapFillObj = goList[9];
        m_AnswerScrollView = goList[10].GetComponent<UIScrollView>();
        m_YiLingQu = goList[11];

        m_LiBaoValue = labelList[0];
        m_ProgressValue = labelList[1];
        m_QuestionTitle = labelList[2];
        m_QuestionValue = labelList[3];
        m_StartTitle = labelList[4];
        m_ProgressAll = labelList[5];
        m_TopTitle = labelList[6];
        m_ProgressTitle = labelList[7];
        m_QuestionValueTitle = labelList[8];
        m_OverTitle = labelList[9];
        
        btnList[0].onClick.Add(new EventDelegate(OnStartBtnClick));
        btnList[1].onClick.Add(new EventDelegate(OnSkipBtnClick));
        btnList[2].onClick.Add(new EventDelegate(OnNextBtnClick));
        btnList[3].onClick.Add(new EventDelegate(OnLingQuBtnClick));
        
        m_SkipBtn = btnList[1].gameObject;
        m_LingQuBtnObj = btnList[3].gameObject;
        m_NextBtnTrs = btnList[2].transform;
    }

    private void OnLingQuBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // Type 1 is sent without a question id or answers.
        CG_RewardSurvey pBuffer = new CG_RewardSurvey();
        pBuffer.Type = 1;
        NetworkSystem.Instance.SendMessage(pBuffer);
    }

    private void OnNextBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        if (m_GapFillItemList.Count >= 0)
        {
            // Only non-empty inputs count as answers.
            for (int i = 0; i < m_GapFillItemList.Count; i++)
            {
                string content = m_GapFillItemList[i].GetContent();
                if (content != string.Empty)
                {
                    m_AnswerInputList.Add(content);
                }
            }
        }

        // When both options and inputs exist, one entry of either kind is enough; otherwise the
        // question's single kind needs at least one entry.
        if (m_IsSelect && m_IsGapFill)
        {
            if (m_AnswerIdList.Count + m_AnswerInputList.Count < 1)
            {
                MessageTipManager.ShowTips(2040658);
                return;
            }
        }
        else
        {
            if (m_IsSelect && m_AnswerIdList.Count == 0)
            {
                MessageTipManager.ShowTips(2040658);
                return;
            }
            else if (m_IsGapFill && m_AnswerInputList.Count == 0)
            {
                MessageTipManager.ShowTips(2040657);
                return;
            }
        }

        // Type 0 submits the current question's selected ids and typed texts.
        CG_RewardSurvey pBuffer = new CG_RewardSurvey();
        pBuffer.TabId = m_CurQuestionId;
        pBuffer.AnswerId.AddRange(m_AnswerIdList);
        pBuffer.InputStr.AddRange(m_AnswerInputList);
        pBuffer.Type = 0;
        NetworkSystem.Instance.SendMessage(pBuffer);

        m_AnswerIdList.Clear();
        m_AnswerInputList.Clear();
    }

    private void OnSkipBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        CG_RewardSurvey pBuffer = new CG_RewardSurvey();
        pBuffer.TabId = m_CurQuestionId;
        // A skip sends a single -1 answer id for the current question.
        pBuffer.AnswerId.Add(-1);
        pBuffer.Type = 0;
        NetworkSystem.Instance.SendMessage(pBuffer);

        m_AnswerIdList.Clear();
        m_AnswerInputList.Clear();
    }

    private void OnStartBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // Setting flag 1 and rerunning InitPanel switches to the answer page and loads
        // m_CurQuestionId.
        m_PanelFlag = 1;
        InitPanel();
    }

    public override void OnEnable()
    {
        // Each handler registered here is removed in OnDisable.
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SurveyOptionClick, OnSurveyOptionClick);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_SurveyAnswerReply, OnSurveyAnswerReply);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SurveyGetReward, OnSurveyGetReward);
        CEventManager.Instance.RegisterEvent<SurveyGapFillItem>(EEventType.Event_SurveyInputSelect, OnSurveyInputSelect);
    }

    private void OnSurveyInputSelect(SurveyGapFillItem item)
    {
        // An empty item is not yet counted among the filled inputs, so IsOverOperationNum is told
        // not to subtract it.
        bool isItemNullNum = false;
        if (item.GetContent() == "")
        {
            isItemNullNum = true;
        }
        bool isNoEnoughNum = IsOverOperationNum(true, isItemNullNum);
        if (isNoEnoughNum)
        {
            // Single choice frees room by deselecting the chosen option; multiple choice instead
            // clears this input, drops its focus and shows the limit tip.
            if (m_IsSingle)
            {
                for (int i = 0; i < m_SelectItemList.Count; i++)
                {
                    SurveySelectItem selectItem = m_SelectItemList[i];
                    if (selectItem != null && selectItem.IsSelectFlag)
                    {
                        selectItem.IsSelectFlag = false;
                        selectItem.RefreshSelectIcon();
                        m_AnswerIdList.Remove(m_SelectItemList[i].GetAnswerId());
                        break;
                    }
                }
            }
            else
            {
                item.ClearContent();
                item.CancleFocus();
                MessageTipManager.ShowTips(2040662, m_OperationNum);
            }
        }
    }

    private void OnSurveyGetReward()
    {
        // Shows m_YiLingQu in place of the button and fires the red-point check event.
        m_YiLingQu.SetActive(true);
        m_LingQuBtnObj.SetActive(false);
        CEventManager.Instance.FireEvent(EEventType.EventCheckSurveyRedPoint);
    }

    private void OnSurveyAnswerReply(int id, int progressNum)
    {
        // progressNum is added, not assigned, and written back to the player data pool so a
        // reopened panel resumes here; id names the next question to show.
        m_CurProgressNum += progressNum;
        GameManager.gameManager.PlayerDataPool.SurveyAnswerNum = m_CurProgressNum;

        UpdateProgress();
        // Reaching TitleNum ends the survey: the finished page replaces the question page, with
        // the button active.
        if (m_CurProgressNum == m_RewardConfigData.TitleNum)
        {
            m_OverPanel.SetActive(true);
            m_QuestionPanel.SetActive(false);
            m_LingQuBtnObj.SetActive(true);
            m_YiLingQu.SetActive(false);
            CEventManager.Instance.FireEvent(EEventType.EventCheckSurveyRedPoint);
            return;
        }

        m_AnswerIdList.Clear();
        UpdateQuestion(id);
    }

    private bool IsOverOperationNum(bool isInput, bool isItemNumm)
    {
        // Counts filled inputs plus selected ids, only when the question has both kinds and a
        // positive OperationNum. For input, a non-empty edited item is already counted, so it is
        // subtracted and the test is >=: OperationNum 2 with one option and one other input filled
        // gives 2, which is over. For options the click is already in the list, so only > is over.
        if (m_IsSelect && m_IsGapFill && m_OperationNum > 0)
        {
            int actualNum = 0;
            for (int i = 0; i < m_GapFillItemList.Count; i++)
            {
                if (m_GapFillItemList[i].GetContent() != "")
                {
                    actualNum++;
                }
            }

            actualNum += m_AnswerIdList.Count;

            if (isInput)
            {
                if (!isItemNumm)
                {
                    actualNum = actualNum - 1;
                }
                if (actualNum >= m_OperationNum)
                {
                    return true;
                }
            }
            else
            {
                if (actualNum > m_OperationNum)
                {
                    return true;
                }
            }
        }

        return false;
    }

    private void OnSurveyOptionClick(int answerId)
    {
        // Holds the previously chosen id in single-choice mode so its item can be unticked; it
        // stays -1 in multiple-choice mode.
        int radiostatus = -1;
        if (m_IsSingle)
        {
            if (m_AnswerIdList.Count == 1)
            {
                radiostatus = m_AnswerIdList[0];
            }

            if (radiostatus != -1)
            {
                // Clicking the single option that is already chosen changes nothing.
                if (radiostatus == answerId)
                {
                    return;
                }
                else
                {
                    m_AnswerIdList.Remove(radiostatus);
                }
            }

            m_AnswerIdList.Add(answerId);
        }
        else
        {
            // Multiple choice toggles the id; going past SelNum shows a tip and undoes the add
            // before any icon changes.
            if (!m_AnswerIdList.Contains(answerId))
            {
                m_AnswerIdList.Add(answerId);
            }
            else
            {
                m_AnswerIdList.Remove(answerId);
            }

            if (m_AnswerIdList.Count > m_LimitSelectNum)
            {
                MessageTipManager.ShowTips(2040656, m_LimitSelectNum);
                m_AnswerIdList.Remove(answerId);
                return;
            }
        }

        // Icons are toggled with RevertSelect, so each item's flag must stay in step with
        // m_AnswerIdList.
        SurveySelectItem lastItem = null;
        if (radiostatus != -1)
        {
            lastItem = GetSelectItemById(radiostatus);
            if (lastItem != null)
            {
                lastItem.RevertSelect();
            }
        }

        SurveySelectItem curItem = GetSelectItemById(answerId);
        if (curItem != null)
        {
            curItem.RevertSelect();
        }

        // If the combined cap is passed, single choice keeps the option and clears every input;
        // multiple choice unticks the option just added.
        bool isNoEnoughNum = IsOverOperationNum(false, false);
        if (isNoEnoughNum)
        {
            if (m_IsSingle)
            {
                for (int i = 0; i < m_GapFillItemList.Count; i++)
                {
                    m_GapFillItemList[i].ClearContent();
                }
            }
            else
            {
                if (curItem != null)
                {
                    curItem.IsSelectFlag = false;
                    curItem.RefreshSelectIcon();
                    m_AnswerIdList.Remove(answerId);
                    MessageTipManager.ShowTips(2040662, m_OperationNum);
                }
            }
        }
    }

    private SurveySelectItem GetSelectItemById(int answerId)
    {
        // Linear search over the shown option items; returns null when the id is not on this
        // question.
        for (int i = 0; i < m_SelectItemList.Count; i++)
        {
            if (m_SelectItemList[i].GetAnswerId() == answerId)
            {
                return m_SelectItemList[i];
            }
        }

        return null;
    }

    public override void OnDisable()
    {
        // Mirrors OnEnable and drops unsent answers so they do not carry into the next opening.
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SurveyOptionClick, OnSurveyOptionClick);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_SurveyAnswerReply, OnSurveyAnswerReply);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SurveyGetReward, OnSurveyGetReward);
        CEventManager.Instance.UnRegisterEvent<SurveyGapFillItem>(EEventType.Event_SurveyInputSelect, OnSurveyInputSelect);
        m_AnswerInputList.Clear();
        m_AnswerIdList.Clear();
    }
}
