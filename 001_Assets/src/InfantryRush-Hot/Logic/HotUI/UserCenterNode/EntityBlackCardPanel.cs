/*
 * Drives the black-card ticket panel. It shows whether the player has finished the qualifying
 * mission and bound a phone, counts down to the ticket end time, and opens an embedded
 * AccountBindingPanel for binding. OnEnable derives the four visible states from mission data and
 * the stored phone, starts the countdown timer if none is running, and subscribes to phone-binding
 * results; OnDisable undoes both. A binding result with code 1 flows into OnBinded, which tells
 * the server, stores the phone locally and switches the view to the bound states.
 */
using LitJson;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EntityBlackCardPanel : ComponentBase
{
    #region 界面属性
    private GameObject State_NotBound;
    private GameObject State_Qualified;
    private GameObject State_ClickMe;
    private UIButton m_BtnNote;
    private UIButton m_BtnBind;
    private UIButton m_BtnOp;
    private UILabel m_TimeLable;

    private AccountBindingPanel m_AccountBindingPanel;
    /// <summary>
    /// Prefix text for the countdown label, looked up once in InitInspector.
    /// </summary>
    private string m_Str1;
    #endregion

    #region 界面功能
    private void InitInspector()
    {
        AttributeList attrList = GetAttrList();
        State_NotBound = attrList.m_lstGameObj[0];
        State_Qualified = attrList.m_lstGameObj[1];
        State_ClickMe = attrList.m_lstGameObj[2];
        // The binding panel is a child component; Start hides it until the bind button is pressed.
        m_AccountBindingPanel = CheckAndAddComp<AccountBindingPanel>(attrList.m_lstGameObj[3]);

        m_BtnNote = attrList.m_lstUIButton[0];
        m_BtnBind = attrList.m_lstUIButton[1];
        m_BtnOp = attrList.m_lstUIButton[2];
        m_TimeLable = attrList.m_lstLabel[0];

        m_BtnNote.onClick.Add(new EventDelegate(OnClickNote));
        m_BtnBind.onClick.Add(new EventDelegate(OnClickBind));
        m_BtnOp.onClick.Add(new EventDelegate(OnClickOp));

        m_Str1 = StrDictionary.GetClientDictionaryString(2003107);
    }
    public override void Awake()
    {
        this.InitInspector();
        OnEnable();
        Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    void Start()
    {
        m_AccountBindingPanel.SetRootObjActive(false);
    }

    public override void OnEnable()
    {
        // Any positive value for this mission entry counts as finished.
        bool isMissionFinish = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Percent_Black_Card_Days_crazy) > 0;
        bool localBindState = !string.IsNullOrEmpty(GameManager.gameManager.PlayerDataPool.BlackCardData.Phone);

        // When the phone stored in BlackCardData disagrees with IsPhoneBinded, IsPhoneBinded wins.
        // A check request (Action 1, "ValidPhoneNumber") is then sent to the server.
        if (localBindState != GameManager.gameManager.PlayerDataPool.IsPhoneBinded)
        {
            localBindState = GameManager.gameManager.PlayerDataPool.IsPhoneBinded;
            CG_BlackCard_Ask blackCardAsk = new CG_BlackCard_Ask();
            blackCardAsk.Action = 1;
            blackCardAsk.ParamString = "ValidPhoneNumber";
            NetworkSystem.Instance.SendMessage(blackCardAsk);
        }
        // The bind button shows only while unbound, and ClickMe only while the mission is
        // unfinished. Once the mission is finished, either NotBound or Qualified shows, chosen by
        // bind state.
        m_BtnBind.gameObject.SetActive(!localBindState);
        State_ClickMe.SetActive(!isMissionFinish);
        State_NotBound.SetActive(isMissionFinish && !localBindState);
        State_Qualified.SetActive(isMissionFinish && localBindState);

        // A timerID of -1 means no timer exists, so this guard keeps a repeated OnEnable from
        // creating a second one. The direct CountDown call fills the label without waiting on the
        // timer.
        if (timerID < 0)
        {
            timerID = TimerManager.Inst.CreateTimer(0.0f, 1.0f, -1, false, CountDown);
            CountDown(null);
        }

        GfxLogicBrige.GfxEventManager.RegisterEvent<string>(GfxEventType.Gfx_OnBindPhoneAccount, OnBindPhoneAccount);
    }

    public override void OnDisable()
    {
        GfxLogicBrige.GfxEventManager.UnRegisterEvent<string>(GfxEventType.Gfx_OnBindPhoneAccount, OnBindPhoneAccount);
        // Resetting to -1 lets the next OnEnable create a fresh timer.
        TimerManager.Inst.RemoveTimer(timerID);
        timerID = -1;
    }

    void OnClickClose()
    {
        SetRootObjActive(false);
    }

    void OnClickNote()
    {
        var data = FB_UIInfoProvider.Instance.GetDataById(1645);
        string title = StrDictionary.GetClientDictionaryString(data.GetMoreInfoTitleIdList(0));
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(data.GetMoreInfoContentIdList(0)), title, NGUIText.Alignment.Left);
    }

    void OnClickBind()
    {
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.TYPE.FROM_SIDE, m_AccountBindingPanel.gameObject, false, null);
        m_AccountBindingPanel.Init(this);    
    }

    void OnClickOp()
    {
        // This button opens the battle list only while the mission is unfinished.
        if (State_ClickMe.activeSelf)
        {
            UIManager.ShowUI(UIInfo.UIBattleList);
        }
    }

    public void OnBindPhoneAccount(string json)
    {
        JsonData resultObject = JsonMapper.ToObject(json);
        int resultCode = 0;
        string resultMsg = string.Empty;
        // A missing code leaves resultCode at 0, which matches no case. The code value is cast to
        // string before int.Parse, so it has to arrive as a string of digits.
        if (((IDictionary)resultObject).Contains("code"))
        {
            resultCode = int.Parse((string)resultObject["code"]);
        }

        if (((IDictionary)resultObject).Contains("msg"))
        {
            resultMsg = (string)resultObject["msg"];
        }

        // Only code 1 leads to any action here.
        switch (resultCode)
        {
            case 1://绑定成功
                OnBinded();
                break;
        }
    }

    public void OnBinded()
    {
        CG_BlackCard_Ask blackCardAsk = new CG_BlackCard_Ask();
        blackCardAsk.Action = 1;
        // Sends the number held in AccountBindingPanel.BindPhone. The same value is written to
        // BlackCardData.Phone below, and OnEnable reads that field as the local bind state.
        blackCardAsk.ParamString = AccountBindingPanel.BindPhone;
        NetworkSystem.Instance.SendMessage(blackCardAsk);

        m_BtnBind.gameObject.SetActive(false);
        m_AccountBindingPanel.SetRootObjActive(false);

        // Mission state is read again here. With the bind state now true, NotBound is hidden and
        // Qualified follows the mission alone.
        bool isMissionFinish = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_Percent_Black_Card_Days_crazy) > 0;

        m_BtnBind.gameObject.SetActive(false);
        State_ClickMe.SetActive(!isMissionFinish);
        State_NotBound.SetActive(false);
        State_Qualified.SetActive(isMissionFinish);

        GameManager.gameManager.PlayerDataPool.BlackCardData.Phone = AccountBindingPanel.BindPhone;

    }

    int timerID = -1;
    public void CountDown(object obj)
    {
        DateTime endTime = GameManager.gameManager.ServerCfg.BlackCardTicketEndTime;
        // CurServerTime is treated as milliseconds, because one millisecond is 10,000 DateTime
        // ticks.
        DateTime curTime = new DateTime(ServerTimeHelper.CurServerTime * 10000L);
        // Once the end time is reached, the label keeps its last text.
        if (curTime < endTime)
        {
            TimeSpan span = endTime - curTime;
            // For example, 1 day 2:03:04 left shows the prefix, then 1, Utils.Day, 2, Utils.Hour,
            // 3, Utils.Minute, 4, Utils.Second. With under a day left, the day part is dropped,
            // and no component is zero-padded.
            if (span.Days > 0)
            {
                m_TimeLable.text = m_Str1 + span.Days + Utils.Day + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
            else
            {
                m_TimeLable.text = m_Str1 + span.Hours + Utils.Hour + span.Minutes + Utils.Minute + span.Seconds + Utils.Second;
            }
        }
    }

    #endregion
}
