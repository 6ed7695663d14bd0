/*
 * Drives a friend private-chat panel: it shows the selected friend's relation info and chat
 * history, sends typed messages with emotion tags and link data, and runs a press-to-talk voice
 * recording flow. Awake binds widgets from an AttributeList by index and hooks button and touch
 * events, and OnEnable subscribes to the events that set the target friend, refresh the history
 * and open a mission tip. SetBaseInfoToSendMessagePanel has to run first, because CacheGuid starts
 * at -1 and the send and clear actions do nothing until it is set. mUrlDataList is shared by input
 * tracking, emotion rewriting and sending, and each of them shifts or drops its StartPos offsets.
 * Update polls the speech state every frame and moves the input label when the text grows wide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.LogicObj;
using Client.CommonSystemUI;

public class SendMessagePanelLogic : ComponentBase
{
    //cached component
    GameObject m_SpeakBtn;
    GameObject m_RelationObj;
    GameObject m_WarmmingObj;
    GameObject m_AddFriendBtn;
    UILabel m_FriendType;
    UILabel m_FriendRelationValue;

    ChatUIInput m_ChatMessage;
    GameObject m_ChatTable;
    ChatListView m_ListView;
    UIScrollView m_ChatScrollView;

    public ChatEmotionForFriend EmotionPanel;

    GameObject SpeechPanel;
    GameObject StartSpeech;
    GameObject EndSpeech;
    GameObject CancleSpeech;
    GameObject WaitReadSpeech;
    TweenPosition m_TweenPosition;
    ChatMissionTipUILogic m_chatMissionPanel;
    /// <summary>
    /// When the input label is at least this wide, ChangeInputLabelPos pins it right-pivoted at
    /// m_RightPos. Below this width it goes back to left-pivoted at m_LeftPos.
    /// </summary>
    const int WIDTH = 390;
    /// <summary>
    /// Remembers which side the label is on, so ChangePos runs only when the width crosses WIDTH
    /// and not on every frame.
    /// </summary>
    bool m_IsPosRight = false;

    /// <summary>
    /// Link entries attached to the text being typed. StartPos is a character offset into the input
    /// string, kept in step by OnInputFieldChange, ChackMsgLength and ResetUrlStartPositon, copied
    /// into the outgoing message and then cleared.
    /// </summary>
    List<UrlData> mUrlDataList = new List<UrlData>();
    /// <summary>
    /// Every ChatInfo sent from this panel is appended here, and this class never removes entries;
    /// GetSendedChatList hands out the list itself.
    /// </summary>
    List<ChatInfo> mChatInfoList = new List<ChatInfo>();
    const int EMOTIONLENGTH = 2;
    /// <summary>
    /// Limit checked by ChackMsgLength: the text length with each recognised emotion tag removed,
    /// plus 2 per tag, must not exceed this.
    /// </summary>
    const int MSGMAXLENGTH = 50;
    /// <summary>
    /// Each state except Invalid shows exactly one indicator object under SpeechPanel; Invalid
    /// hides the whole panel.
    /// </summary>
    enum SpeechState
    {
        Invalid = 0,  //无效状态
        Start = 1,    //开始录音
        End = 2,      //停止录音
        Cancle = 3,   //取消录音
        WaitRead = 4  //等待读取内容
    }
    /// <summary>
    /// Set only by a press that actually started recording. AudioBtnRelease ignores releases
    /// without it, apart from resuming sound.
    /// </summary>
    bool m_IsPressSoundBtn = false;
    int ChatStep;
    /// <summary>
    /// How far the finger must rise above its lowest point since the press before OnDrag cancels.
    /// E.g. press at y=200, dip to 180, and the cancel fires once y exceeds 220.
    /// </summary>
    float TouchDelay = 40f;
    float SpeechOutTime = 3f;  //转文字服务器返回时间
    /// <summary>
    /// Overwritten on each press from FB_ChatLimit row 8 when that row exists.
    /// </summary>
    float MaxSpeechDuration = 10f;  //按钮长按MAXTIME秒后结束录音

    /// <summary>
    /// Lowest touch y seen since the press or drag start, used as the baseline for the upward-slide
    /// cancel.
    /// </summary>
    float TouchPositionY;
    bool IsDragSoundBtn;

    GameObject m_DeleteChatRecordObj;
    UILabel   m_DeleteContent;
    UIButton  m_DeleteOkBtn;
    UIButton  m_DeleteCancleBtn;
    UIButton  m_DeleteCloseBtn;

    // input是否换行的判断用
    string mInputStr = "";

    UILabel InputLabel;

    /// <summary>
    /// Changed only through SetSpeechState, which returns early when the state is unchanged, so
    /// indicators refresh only on transitions.
    /// </summary>
    SpeechState m_SpeechState = SpeechState.Invalid;
    [HideInInspector]
    public FriendItem m_FriendItem;
    // cached msg
    [HideInInspector]
    public long CacheGuid = -1;
    [HideInInspector]
    public string CacheName = string.Empty;
    [HideInInspector]
    public int CacheMenPai;
    [HideInInspector]
    public int CacheLevel;
    private int CacheSex;
    //cached left and right position
    private Vector3 m_LeftPos = new Vector3(-92f, 0f, 0f);
    private Vector3 m_RightPos = new Vector3(288f, 0f, 0f);
    /// <summary>
    /// Looked up anew on every access instead of being cached.
    /// </summary>
    Obj_MainPlayer objMainPlayer { get { return Singleton<ObjManager>.Instance.MainPlayer; } }

    public bool IsPanelActive
    {
        get;
        set;
    }

    /// <summary>
    /// Depends on the fixed order of the AttributeList entries: GameObjects 0 to 22 and UIButtons 0
    /// to 3. Reordering the prefab lists rebinds widgets to the wrong slots, or throws if a list is
    /// shorter. Each call adds the delegates again, so it runs once, from Awake.
    /// </summary>
    void InitInspector()
    {
        AttributeList tmpAttributeList = transform.GetComponent<AttributeList>();
        List<GameObject> tmpGameObjectList = tmpAttributeList.m_lstGameObj;
        List<UIButton> tmpUIButtonList = tmpAttributeList.m_lstUIButton;

        m_SpeakBtn = tmpGameObjectList[0];
        m_RelationObj = tmpGameObjectList[1];
        m_WarmmingObj = tmpGameObjectList[2];
        m_AddFriendBtn = tmpGameObjectList[3];
        m_FriendType = tmpGameObjectList[4].GetComponent<UILabel>();
        m_FriendRelationValue = tmpGameObjectList[5].GetComponent<UILabel>();

        m_ChatMessage = tmpGameObjectList[6].GetComponent<ChatUIInput>();
        InputLabel = m_ChatMessage.label;

        m_ChatTable = tmpGameObjectList[7];
        m_ListView = CheckAndAddComp<ChatListView>(tmpGameObjectList[8], true);
        m_ChatScrollView = tmpGameObjectList[9].GetComponent<UIScrollView>();

        EmotionPanel = CheckAndAddComp<ChatEmotionForFriend>(tmpGameObjectList[10], true);

        SpeechPanel = tmpGameObjectList[11];
        StartSpeech = tmpGameObjectList[12];
        EndSpeech = tmpGameObjectList[13];
        CancleSpeech = tmpGameObjectList[14];
        WaitReadSpeech = tmpGameObjectList[15];
        m_TweenPosition = tmpGameObjectList[16].GetComponent<TweenPosition>();
        m_chatMissionPanel = CheckAndAddComp<ChatMissionTipUILogic>(tmpGameObjectList[17], true);
        m_DeleteChatRecordObj = tmpGameObjectList[18];
        m_DeleteContent = tmpGameObjectList[19].GetComponent<UILabel>();
        m_DeleteOkBtn = tmpGameObjectList[20].GetComponent<UIButton>();
        m_DeleteOkBtn.onClick.Add(new EventDelegate(OkBtnOnClick));
        m_DeleteCancleBtn = tmpGameObjectList[21].GetComponent<UIButton>();
        m_DeleteCancleBtn.onClick.Add(new EventDelegate(OnCancleBtnClick));
        m_DeleteCloseBtn = tmpGameObjectList[22].GetComponent<UIButton>();
        m_DeleteCloseBtn.onClick.Add(new EventDelegate(OnCloseBtnClick));

        // add UIEventTrigger component to sound btn
        var uiTrigger = m_SpeakBtn.GetComponent<UIEventTrigger>();
        if (uiTrigger == null)
        {
            uiTrigger = m_SpeakBtn.AddComponent<UIEventTrigger>();
        }
        //添加触发事件
        uiTrigger.onPress.Add(new EventDelegate(AudioBtnOnPress));
        uiTrigger.onRelease.Add(new EventDelegate(AudioBtnRelease));
        uiTrigger.onDragStart.Add(new EventDelegate(OnDragStart));
        uiTrigger.onDragEnd.Add(new EventDelegate(OnDragEnd));
        uiTrigger.onDrag.Add(new EventDelegate(OnDrag));

        // Button slots: 0 sends, 1 adds the friend, 2 opens emotions, 3 asks to clear history.
        tmpUIButtonList[0].onClick.Add(new EventDelegate(MessageBtnOnClick));
        tmpUIButtonList[1].onClick.Add(new EventDelegate(AddFriendBtnOnClick));
        tmpUIButtonList[2].onClick.Add(new EventDelegate(OpenEmtionClick));
        tmpUIButtonList[3].onClick.Add(new EventDelegate(ClearChatBtnOnClick));
        m_ChatMessage.onChange.Add(new EventDelegate(OnInputFieldChange));
    }


    private void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        CloseChatRecordPanel();
    }

    private void OnCancleBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//返回界面取消按钮音效（导航菜单）
        CloseChatRecordPanel();
    }

    /// <summary>
    /// InitInspector must come before SetSpeechState, because SetSpeechState toggles SpeechPanel
    /// and its indicator objects, which are null until bound.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        m_IsPosRight = false;
        SetSpeechState(SpeechState.Invalid);
        IsPanelActive = true;
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Each subscription here is matched by an UnRegisterEvent in OnDisable, so a hidden panel does
    /// not react to friend or chat events.
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateFriendMessage, UpdateChatMessage);
        CEventManager.Instance.RegisterEvent<FriendItem, string, string, string>(EEventType.Event_SetBaseInfoToSendMessagePanel, SetBaseInfoToSendMessagePanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenChatMissionPanelInFriendUI, OpenMissionPanel);
    }

    /// <summary>
    /// Dropping to Invalid hides the speech indicators and clears the drag and press flags, so the
    /// panel reopens in a neutral state.
    /// </summary>
    public override void OnDisable()
    {
        SetSpeechState(SpeechState.Invalid);
        IsPanelActive = false;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateFriendMessage, UpdateChatMessage);
        CEventManager.Instance.UnRegisterEvent<FriendItem, string, string, string>(EEventType.Event_SetBaseInfoToSendMessagePanel, SetBaseInfoToSendMessagePanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenChatMissionPanelInFriendUI, OpenMissionPanel);
    }

    /// <summary>
    /// Reuses OnDisable to unregister the event handlers and reset the speech state on destruction.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// The speech state is polled even while the object is inactive; only the label repositioning
    /// waits for activeSelf.
    /// </summary>
    public override void Update()
    {
        UpdateSpeechState();
        if (gameObject.activeSelf)
        {
            ChangeInputLabelPos();
        }
    }

    /// <summary>
    /// FriendType 0 shows vType0 and swaps the relation display for the warning object. Type 2
    /// shows vType2 when FriendPoint is at least 1000 and vType1 otherwise (999 gives vType1, 1000
    /// gives vType2), plus the point value. Any other type leaves the labels unchanged but still
    /// caches the friend.
    /// </summary>
    void SetBaseInfoToSendMessagePanel(FriendItem vItem, string vType0, string vType1, string vType2)
    {
        switch (vItem.FriendType)
        {
            case 0:
                m_FriendType.text = vType0;
                if (!m_WarmmingObj.activeSelf)
                {
                    m_RelationObj.SetActive(false);
                    m_WarmmingObj.SetActive(true);
                }
                break;
            case 2:
                if (vItem.FriendPoint >= 1000)
                {
                    m_FriendType.text = vType2;
                }
                else
                {
                    m_FriendType.text = vType1;
                }
                if (m_WarmmingObj.activeSelf)
                {
                    m_RelationObj.SetActive(true);
                    m_WarmmingObj.SetActive(false);
                }
                m_FriendRelationValue.text = vItem.FriendPoint.ToString();
                break;
        }
        m_FriendItem = vItem;
        CacheGuid = vItem.Guid;
        CacheName = m_FriendItem.Name;
        CacheMenPai = m_FriendItem.MenPai;
        CacheLevel = m_FriendItem.Level;
        CacheSex = m_FriendItem.Sex;
    }
    /// <summary>
    /// Rebuilds the history from scratch: it destroys the row objects, clears the list view and
    /// re-adds the stored chat for CacheGuid. When the content is at least as tall as the clip
    /// region, a Bottom pivot keeps the newest lines in view; otherwise it is Top-aligned. An empty
    /// or missing history leaves the table empty.
    /// </summary>
    public void UpdateChatMessage()
    {
        NGUITools.DestroyChildren(m_ChatTable.transform);
        m_ListView.lstItems.Clear();
        if (m_FriendItem != null)
        {
            List<ChatInfo> tmpList = GameManager.gameManager.FriendManager.GetChatlistByGuid(CacheGuid);
            if (tmpList != null && tmpList.Count > 0)
            {
                m_ListView.AddList(tmpList);
                if (m_ListView.GetHeight() >= m_ChatScrollView.panel.baseClipRegion.w)
                {
                    m_ChatScrollView.contentPivot = UIWidget.Pivot.Bottom;
                }
                else
                {
                    m_ChatScrollView.contentPivot = UIWidget.Pivot.Top;
                }
                m_ChatScrollView.ResetPosition();
            }
        }
    }
    /// <summary>
    /// Returns the live list rather than a copy, so callers that add entries change what the next
    /// send attaches.
    /// </summary>
    public List<UrlData> GetUrlDataDic()
    {
        return mUrlDataList;
    }

    public List<ChatInfo> GetSendedChatList()
    {
        return mChatInfoList;
    }
    public UIInput mChatMessage
    {
        get { return m_ChatMessage; }
    }
    public void HelpBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(2725).Replace("\\n", "\n"), StrDictionary.GetClientDictionaryString(2724), NGUIText.Alignment.Left, 0);
    }
    /// <summary>
    /// Exits with no friend, empty input, or input equal to client dictionary string 2002142.
    /// ChackMsgLength first rewrites emotion names into index tags in NewStr and checks the length.
    /// StripSymbols then removes NGUI markup, and ResetUrlStartPositon shifts the link offsets to
    /// match. The server receives the rewritten, stripped text, while the local history entry is
    /// built from the stripped original input.
    /// </summary>
    public void MessageBtnOnClick()
    {
        if ((CacheGuid == -1) || (string.IsNullOrEmpty(m_ChatMessage.value)) || (m_ChatMessage.value.Equals(StrDictionary.GetClientDictionaryString(2002142))))
        { return; }
        string ChatStr = m_ChatMessage.value;
        string NewStr = ChatStr;
        if (!ChackMsgLength(ChatStr, ref NewStr))
        {
            //聊天内容过长
            MessageTipManager.ShowTips(2220);
            return;
        }
        string StrOut = NGUIText.StripSymbols(NewStr);
        ResetUrlStartPositon(StrOut, NewStr);
        CG_ChatSendMsg tmpMessage = new CG_ChatSendMsg();
        tmpMessage.Message = StrOut;
        tmpMessage.TargetId = CacheGuid;
        tmpMessage.MsgType = 8;
        // add urlData
        tmpMessage.UrlData.AddRange(mUrlDataList);
        NetworkSystem.Instance.SendMessage(tmpMessage);

        ChatInfo tmpData = ChatTool.AllocChat();
        tmpData.Init(
            EChannalType.Private,
            NGUIText.StripSymbols(m_ChatMessage.value),
            tmpMessage.UrlData,
            objMainPlayer.ServerID,
            objMainPlayer.BaseAttr.RoleName,
            GameManager.gameManager.PlayerDataPool.VipLvl,
            objMainPlayer.MenPai,
            objMainPlayer.BaseAttr.Level,
            true,
            wanKaInfo: GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo //将自己的玩咖等级信息记录下
            );
        mChatInfoList.Add(tmpData);
        GameManager.gameManager.ChatManager.AddSendHistoryMessage(tmpData);

        mUrlDataList.Clear();
        m_ChatMessage.value = string.Empty;
    }
    /// <summary>
    /// Walks the stripped string against the original. At each mismatch it deletes one character
    /// from its copy of the original at j, moves every link starting after j back by one and
    /// re-checks j. E.g. original "x[b]y" and stripped "xy" with a link at 4: three removals at j=1
    /// bring StartPos to 1, pointing at "y". Characters removed after the end of nStr are never
    /// visited.
    /// </summary>
    private void ResetUrlStartPositon(string nStr, string nOldStr)
    {
        for (int j = 0; j < nStr.Length; j++)
        {
            if (!(nStr[j].Equals(nOldStr[j])))
            {//说明去掉了其中的一个字母
                nOldStr = nOldStr.Remove(j, 1);
                for (int k = 0; k < mUrlDataList.Count; k++)
                {
                    if (j < mUrlDataList[k].StartPos)
                    {
                        mUrlDataList[k].StartPos -= 1;
                    }
                }
                j--;
            }
        }
    }
    /// <summary>
    /// The first pass pushes the index of every "[:" in msg, so the stack top is the last opener.
    /// The second pass pairs the last remaining "]" with the top opener. A known expression name
    /// removes the span from Msg, replaces each occurrence in newStr with "[:" plus its table index
    /// plus "]" and counts a tag. An unknown name trims that "]" and retries the same opener with
    /// an earlier one. Working from the right lets Msg.Remove use offsets from the original string.
    /// </summary>
    private bool ChackMsgLength(string msg, ref string newStr)
    {
        bool IsRight = true;
        int bracketL = 0;//左括号个数
        Stack<int> bracketIndex = new Stack<int>();
        List<FB_ChatExpression> ExpList = FB_ChatExpressionProvider.Instance.ListData;
        string Msg = msg;
        string TmpMsg0 = msg;
        string TmpMsg1 = msg;
        int i = 0;
        while (TmpMsg0.Contains("[:"))
        {
            int p = TmpMsg0.IndexOf("[:");
            i += p;
            bracketIndex.Push(i);
            TmpMsg0 = TmpMsg0.Substring(p + 2);
            i += 2;
        }
        while (TmpMsg1.Contains("]") && bracketIndex.Count > 0)
        {
            int q = TmpMsg1.LastIndexOf("]");
            int l = bracketIndex.Peek();
            // An opener with fewer than one character before the "]" cannot hold a name, so it is
            // discarded.
            if (q < l + 3) { bracketIndex.Pop(); continue; }
            string str0 = TmpMsg1.Substring(l + 2, q - l - 2);
            string str1 = TmpMsg1.Substring(l, q - l + 1);
            bool HasCorrect = false;
            int Index = -1;
            for (int k = 0; k < ExpList.Count; k++)
            {
                if (str0.Equals(ExpList[k].Name))
                {//说明为表情
                    HasCorrect = true;
                    Index = k;
                    break;
                }
            }

            if (HasCorrect)
            {
                Msg = Msg.Remove(l, q - l + 1);
                int b = -1;
                while (true)
                {
                    b = newStr.IndexOf(str1);
                    if (b < 0) break;
                    int j = newStr.Length; //记录原始长度
                    newStr = newStr.Remove(b, str1.Length);
                    newStr = newStr.Insert(b, "[:" + Index.ToString() + "]");
                    ChatTool.ResetUrlDataStartPosition(mUrlDataList, 0, b, newStr.Length - j);  //将所有url的startPos后移，长度差 应该是 newStr.Length - j
                }
                TmpMsg1 = TmpMsg1.Remove(q);
                bracketIndex.Pop();
                bracketL++;
            }
            else
            {
                TmpMsg1 = TmpMsg1.Remove(q);
            }
        }
        // Each tag counts as 2 characters. E.g. "hi[:smile]", where smile sits at table index 3,
        // leaves Msg "hi" and newStr "hi[:3]", and 2 + 2 = 4 passes.
        if (Msg.Length + 2 * bracketL > MSGMAXLENGTH)
        {
            IsRight = false;
        }
        return IsRight;
    }
    /// <summary>
    /// Uses the fields cached by SetBaseInfoToSendMessagePanel, so it acts on the last friend set,
    /// or on -1 and an empty name if none was set.
    /// </summary>
    public void AddFriendBtnOnClick()
    {
        GameManager.gameManager.FriendManager.PreAddOrDelFriend(CacheName, CacheMenPai, CacheLevel, CacheGuid, true, CacheSex);
    }

    /// <summary>
    /// The tween and sound play on every click, even when the emotion panel is missing or already
    /// open.
    /// </summary>
    public void OpenEmtionClick()
    {
        m_TweenPosition.PlayForward();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//返回界面取消按钮音效（导航菜单）
        if (EmotionPanel == null)
        { return; }
        if (EmotionPanel.gameObject.activeSelf)
        { return; }
        EmotionPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only shows the confirmation text (dictionary 2712 with the friend's name); the history is
    /// cleared in OkBtnOnClick.
    /// </summary>
    public void ClearChatBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (CacheGuid != -1)
        {
            string Content = StrDictionary.GetClientDictionaryString(2712, CacheName);
            m_DeleteContent.text = Content;
            m_DeleteChatRecordObj.SetActive(true);
        }
    }

    private void CloseChatRecordPanel()
    {
        m_DeleteChatRecordObj.SetActive(false);
    }

    /// <summary>
    /// Clears the stored history for CacheGuid, then rebuilds the now empty view before hiding the
    /// dialog.
    /// </summary>
    public void OkBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);//返回界面取消按钮音效（导航菜单）
        GameManager.gameManager.FriendManager.ClearChatByGuid(CacheGuid);
        UpdateChatMessage();
        CloseChatRecordPanel();
    }

    public void CloseMsgBtnOnClick()
    {
        MessageBoxLogic.CloseBox();
    }

    /// <summary>
    /// Ignored while a recording is awaiting its text result. Otherwise it pauses music and
    /// effects, resets the flags, enters Start and begins a private-channel recording to CacheGuid.
    /// It also stores the touch y as the drag baseline and refreshes the duration limit.
    /// </summary>
    public void AudioBtnOnPress()
    {
        if (m_SpeechState == SpeechState.WaitRead)
        {
            return;
        }
        GameManager.gameManager.SoundManager.BGMPause();
        GameManager.gameManager.SoundManager.SoundEffectPause();
        SetSpeechStateInvalid();
        m_IsPressSoundBtn = true;
        SetSpeechState(SpeechState.Start);
        GameManager.gameManager.ChatManager.BeginSpeech(EChannalType.Private, CacheGuid);
        TouchPositionY = UICamera.currentTouch.pos.y;
        FB_ChatLimit tmpData = FB_ChatLimitProvider.Instance.GetDataById(8);
        if (tmpData != null)
        {
            MaxSpeechDuration = tmpData.MaxSpeechDuration;
        }
    }
    /// <summary>
    /// Music and effects resume on every release, even when the press returned early. A cancelled
    /// recording is discarded with tip 2221. A failed EndSpeech resets with tip 2212. Otherwise the
    /// state waits in WaitRead until UpdateSpeechState times it out. UpdateSpeechState also calls
    /// this when the maximum duration is reached.
    /// </summary>
    public void AudioBtnRelease()
    {
        GameManager.gameManager.SoundManager.BGMGoesOn();
        GameManager.gameManager.SoundManager.SoundEffectGosOn();
        if (!m_IsPressSoundBtn)
        {
            return;
        }
        if ((m_SpeechState == SpeechState.Invalid) || (m_SpeechState == SpeechState.WaitRead))
        {
            return;
        }
        m_IsPressSoundBtn = false;
        if (m_SpeechState == SpeechState.Cancle)
        {
            GameManager.gameManager.ChatManager.CancleSpeech();
            SetSpeechStateInvalid();
            MessageTipManager.ShowTips(2221);
            return;
        }
        if (!GameManager.gameManager.ChatManager.EndSpeech())
        {
            SetSpeechStateInvalid();
            MessageTipManager.ShowTips(2212);
            return;
        }
        SetSpeechState(SpeechState.WaitRead);
    }

    /// <summary>
    /// Moves the state along by GetSpeechTime: Start becomes End after 1 second, End auto-releases
    /// past MaxSpeechDuration (limit 10: the first frame above 10s), and WaitRead resets past
    /// SpeechOutTime. The checks run in sequence, so several transitions can happen in one frame.
    /// </summary>
    void UpdateSpeechState()
    {
        if (m_SpeechState == SpeechState.Invalid)
        {
            return;
        }
        if (m_SpeechState == SpeechState.Start)
        {
            if (GameManager.gameManager.ChatManager.GetSpeechTime() > 1f)  //如果小于1，显示起始阶段
            {
                SetSpeechState(SpeechState.End);
            }
        }
        if (m_SpeechState == SpeechState.End)
        {
            if (GameManager.gameManager.ChatManager.GetSpeechTime() > MaxSpeechDuration)  //如果小于MAXTIME，显示结束
            {
                AudioBtnRelease();
            }
        }
        if (m_SpeechState == SpeechState.WaitRead)
        {
            if (GameManager.gameManager.ChatManager.GetSpeechTime() > SpeechOutTime)
            {
                SetSpeechStateInvalid();
            }
        }
    }


    /// <summary>
    /// Restarts the baseline at the drag start, so the upward distance is measured from there.
    /// </summary>
    public void OnDragStart()
    {
        IsDragSoundBtn = true;
        TouchPositionY = UICamera.currentTouch.pos.y;
    }
    /// <summary>
    /// Only an upward slide counts. The baseline follows the finger downward, and Cancle is entered
    /// once the finger rises more than TouchDelay above it. Cancle then stays until release.
    /// </summary>
    public void OnDrag()
    {
        if (!IsDragSoundBtn)
        {
            return;
        }
        if ((m_SpeechState == SpeechState.Invalid) || ((m_SpeechState == SpeechState.WaitRead)))
        {
            return;
        }
        if (m_SpeechState == SpeechState.Cancle)
        {
            return;
        }
        if (TouchPositionY > UICamera.currentTouch.pos.y)
        {
            TouchPositionY = UICamera.currentTouch.pos.y;//使得滑动只响应向上的位置
        }
        if (UICamera.currentTouch.pos.y > TouchPositionY + TouchDelay)
        {
            SetSpeechState(SpeechState.Cancle);
        }
    }
    public void OnDragEnd()
    {
        IsDragSoundBtn = false;
    }

    /// <summary>
    /// Clearing both flags makes later drag and release events from the same touch return early.
    /// </summary>
    public void SetSpeechStateInvalid()
    {
        SetSpeechState(SpeechState.Invalid);
        IsDragSoundBtn = false;
        m_IsPressSoundBtn = false;
    }

    /// <summary>
    /// Hides every indicator before showing the one for the new state; Invalid also hides
    /// SpeechPanel.
    /// </summary>
    void SetSpeechState(SpeechState state)
    {
        if (m_SpeechState == state)
        {
            return;
        }
        m_SpeechState = state;
        SpeechPanel.SetActive(true);
        StartSpeech.SetActive(false);
        EndSpeech.SetActive(false);
        CancleSpeech.SetActive(false);
        WaitReadSpeech.SetActive(false);
        switch (state)
        {
            case SpeechState.Start:
                StartSpeech.SetActive(true);
                break;
            case SpeechState.End:
                EndSpeech.SetActive(true);
                break;
            case SpeechState.Cancle:
                CancleSpeech.SetActive(true);
                break;
            case SpeechState.WaitRead:
                WaitReadSpeech.SetActive(true);
                break;
            case SpeechState.Invalid:
                SpeechPanel.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Removes every newline from the input, the same step OnInputFieldChange starts with.
    /// </summary>
    public void OnInputChange()
    {
        if (m_ChatMessage.value.Contains("\n"))
        {
            m_ChatMessage.value = m_ChatMessage.value.Replace("\n", "");
        }
    }

    public void OpenMissionPanel(int nMissionId)
    {
        if (m_chatMissionPanel != null)
        {
            m_chatMissionPanel.ShowChatMissionPanel(nMissionId);
        }
    }
    /// <summary>
    /// Deactivates the rows without destroying them; UpdateChatMessage destroys and recreates them.
    /// </summary>
    public void HideGridItem()
    {
        if (m_ChatTable != null)
        {
            Transform tmpTrans = m_ChatTable.transform;
            if (tmpTrans.childCount > 0)
            {
                for (int i = 0; i < tmpTrans.childCount; i++)
                {
                    if (tmpTrans.GetChild(i) != null)
                    {
                        tmpTrans.GetChild(i).gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps link offsets in step with edits, using the raw value read before newlines are removed.
    /// An unchanged value returns. A value containing the previous one is stored without shifting
    /// links. An empty value drops every link. Otherwise a link is dropped if the text ends before
    /// it, or if the prefix before it is unchanged but its ShowStr is no longer at StartPos; if the
    /// prefix changed, it is moved back by the length lost. E.g. "hello LINK" to "ello LINK" moves
    /// a link at 6 to 5.
    /// </summary>
    public void OnInputFieldChange()
    {
        string originalString = m_ChatMessage.value;
        // 判断是否换行的逻辑
        if (m_ChatMessage.value.Contains("\n"))
        {
            m_ChatMessage.value = m_ChatMessage.value.Replace("\n", "");
        }
        if (originalString.Equals(mInputStr))
        {
            return;
        }
        // 说明是加
        if (originalString.Contains(mInputStr))
        {
            mInputStr = originalString;
        }
        // 说明是删除，全删除
        else if (string.IsNullOrEmpty(originalString) == true)
        {
            mInputStr = originalString;
            mUrlDataList.Clear();
        }
        else
        {
            for (int i = 0; i < mUrlDataList.Count; ++i)
            {
                UrlData tmpData = mUrlDataList[i];
                if (originalString.Length < tmpData.StartPos)
                {   // 不处理
                    mUrlDataList.RemoveAt(i);
                    --i;
                    continue;
                }

                if (originalString.Substring(0, tmpData.StartPos).Equals(mInputStr.Substring(0, tmpData.StartPos)))
                {   // 只判断匹配即可
                    if ((tmpData.StartPos + tmpData.ShowStr.Length) > originalString.Length)
                    {   //说明这个不存在,删除
                        mUrlDataList.RemoveAt(i);
                        --i;
                        continue;
                    }
                    string urlRealStr = originalString.Substring(tmpData.StartPos, tmpData.ShowStr.Length);
                    if (urlRealStr.Equals(tmpData.ShowStr) == false)
                    {   // 说明这个不存在,删除
                        mUrlDataList.RemoveAt(i);
                        --i;
                        continue;
                    }
                }
                else
                {
                    tmpData.StartPos -= mInputStr.Length - originalString.Length;
                }
            }
            mInputStr = originalString;
        }
    }

    /// <summary>
    /// Switches sides only when the width crosses WIDTH: a width going from 389 to 390 switches
    /// right, and dropping back below 390 switches left.
    /// </summary>
    void ChangeInputLabelPos()
    {
        if (InputLabel.width >= WIDTH)
        {
            if (!m_IsPosRight)
            {
                m_IsPosRight = true;
                ChangePos(m_IsPosRight);
            }
        }
        else
        {
            if (m_IsPosRight)
            {
                m_IsPosRight = false;
                ChangePos(m_IsPosRight);
            }
        }
    }

    /// <summary>
    /// With a Right pivot at a fixed position, the label's right edge stays put and longer text
    /// extends to the left.
    /// </summary>
    private void ChangePos(bool right)
    {
        if (right)
        {
            InputLabel.pivot = UIWidget.Pivot.Right;
            InputLabel.transform.localPosition = m_RightPos;
        }
        else
        {
            InputLabel.pivot = UIWidget.Pivot.Left;
            InputLabel.transform.localPosition = m_LeftPos;
        }

    }
}
