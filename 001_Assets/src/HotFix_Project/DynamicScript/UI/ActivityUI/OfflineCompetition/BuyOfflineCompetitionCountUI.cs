/*
 * Lets the player choose how many extra challenge tickets to buy and sends that purchase request.
 * Awake binds child widgets by list index, fills the labels from player data and registers for the
 * events that OfflineCompetitionKeyBoard fires. PayItemNum is the shared state. The plus and minus
 * buttons, typed digits and backspace all change it, and each change goes through
 * SetNeedMoneyLabel. mbuyNumInput holds the typed digits while the keyboard is open, and submit
 * clears it. The OK button sends CG_Arena_Ask with Action 2 and the chosen count.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class BuyOfflineCompetitionCountUI : ComponentBase
{


    private UICommonTitle m_title;

    public GameObject m_BuyKeyBoard;
    public GameObject m_BuyInputNum;

    private UILabel m_RestCount;
    private UILabel m_CanBuyCount;
    private UILabel m_BuyCount;
    private UILabel m_BuyNeedMoney;

    private string mbuyNumInput;
    /// <summary>
    /// Count to buy. InitPanel resets it to 1, and it is shown in m_BuyCount.
    /// </summary>
    private int PayItemNum;

    /// <summary>
    /// Upper limit for PayItemNum, set in InitPanel as 5 minus the tickets already bought.
    /// </summary>
    private int m_canBuyNum = 1;

    /// <summary>
    /// Price of one ticket. The default of 10 holds only when config row 70001 is missing.
    /// </summary>
    private int m_costMoneyOne = 10;

    /// <summary>
    /// The indexes must follow the order of the prefab's attribute lists. A wrong order binds
    /// handlers to the wrong widgets, or throws if a list is too short.
    /// </summary>
    private void InitInspector()
    {
        var vAttrList = GetAttrList();
        List<GameObject> GameObjList = vAttrList.m_lstGameObj;

        m_title = CheckAndAddComp<UICommonTitle>(GameObjList[0]);
        m_title.Init(847);

        m_BuyKeyBoard = GameObjList[1];
        CheckAndAddComp<OfflineCompetitionKeyBoard>(m_BuyKeyBoard);

        m_BuyInputNum = GameObjList[2];

        // The plus and minus handlers are attached both through RepeatPressEventTrigger here and
        // as button clicks below.
        var plusBtnPress = CheckAndAddComp<RepeatPressEventTrigger>(GameObjList[3], true);
        plusBtnPress.onPress.AddListener(OnPlusBtnClick);

        var minusBtnPress = CheckAndAddComp<RepeatPressEventTrigger>(GameObjList[4], true);
        minusBtnPress.onPress.AddListener(OnMinusBtnClick);

        List<UILabel> LabelsList = vAttrList.m_lstLabel;
        m_RestCount = LabelsList[0];
        m_CanBuyCount = LabelsList[1];
        m_BuyCount = LabelsList[2];
        m_BuyNeedMoney = LabelsList[3];

        List<UIButton> UiBtnsList = vAttrList.m_lstUIButton;
        UiBtnsList[0].onClick.Add(new EventDelegate(OnCancleBtnClick));
        UiBtnsList[1].onClick.Add(new EventDelegate(OnOKBtnClick));
        UiBtnsList[2].onClick.Add(new EventDelegate(OnPlusBtnClick));
        UiBtnsList[3].onClick.Add(new EventDelegate(OnMinusBtnClick));
        UiBtnsList[4].onClick.Add(new EventDelegate(BuyNumInputButton));
    }

    public override void Awake()
    {
        InitInspector();
        InitPanel();
        OnEnable();
    }

    /// <summary>
    /// These three registrations must match the unregistrations in OnDisable one for one, or
    /// keyboard events keep reaching a disabled panel.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OfflineCompetitionGetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OfflineCompetitionGetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OfflineCompetitionGetKeyBoardSumbit, BuyKeyBoardSubmit);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OfflineCompetitionGetKeyBoardNum, GetBuyKeyBoardNum);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OfflineCompetitionGetKeyBoardBack, BuyKeyBoardBack);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OfflineCompetitionGetKeyBoardSumbit, BuyKeyBoardSubmit);
    }

    void InitPanel()
    {
        // Base allowance of 5 plus bought tickets. With Ticket 2 and Challenges 3, the label reads
        // "4/7" and m_canBuyNum becomes 3.
        int maxTicket = 5 + GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Ticket;
        m_RestCount.text = (maxTicket - GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Challenges) + "/" + maxTicket;
        m_canBuyNum = 5 - GameManager.gameManager.PlayerDataPool.OfflineCompetionUserData.Ticket;
        m_CanBuyCount.text = m_canBuyNum.ToString();
        var data = FB_ClientConfigProvider.Instance.GetDataById(70001);
        if (null != data)
        {
            m_costMoneyOne = data.Param;
        }
        PayItemNum = 1;
        SetNeedMoneyLabel();
    }

    void OnCancleBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.CloseUI(847);
    }

    void OnOKBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var sendMsg = new Shark.CG_Arena_Ask();
        sendMsg.Action = 2;
        sendMsg.Param = PayItemNum;
        Shark.NetworkSystem.Instance.SendMessage(sendMsg);
    }
    
    void OnPlusBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Nothing changes unless more than one ticket can be bought and the cap is not yet
        // reached. With m_canBuyNum 3 and PayItemNum 3, a press only plays the sound.
        if (m_canBuyNum > 1 && PayItemNum < m_canBuyNum)
        {
            PayItemNum++;
            SetNeedMoneyLabel();
        }
    }

    void OnMinusBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // One is the floor, so a press at 1 only plays the sound.
        if (PayItemNum == 1)
        {
            return;
        }
        if (PayItemNum > 1)
        {
            PayItemNum--;
            SetNeedMoneyLabel();
        }
    }

    public void BuyNumInputButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_BuyKeyBoard.SetActive(true);
    }

    /// <summary>
    /// Appends the pressed digit to the typed text; a null buffer gives just the digit. A result of
    /// 0 becomes 1, and anything above the cap becomes the cap. The buffer is then reset to the
    /// stored value. With cap 3, typing "1" then "2" gives "12", which becomes 3, and a further "0"
    /// gives "30", which is still 3.
    /// </summary>
    public void GetBuyKeyBoardNum(int clickedKeyNum)
    {
        string _temp = clickedKeyNum.ToString();
        string _tempstr = mbuyNumInput + _temp;
        if (int.Parse(_tempstr) == 0)
            _tempstr = "1";
        int _tep = int.Parse(_tempstr);
        if (_tep <= m_canBuyNum)
        {
            PayItemNum = _tep;
        }
        else
        {
            PayItemNum = m_canBuyNum;
        }
        mbuyNumInput = PayItemNum.ToString(); 
        SetNeedMoneyLabel();
    }

    /// <summary>
    /// Backspace works on the displayed count, not the buffer: integer division by 10 drops the
    /// last digit, so "12" becomes 1. If the result is 0 (for example "3" becomes 0), it becomes 1
    /// and the buffer is cleared, so the next digit starts a new number.
    /// </summary>
    public void BuyKeyBoardBack()
    {
        string backnum = m_BuyCount.text;
        backnum = (int.Parse(backnum) / 10).ToString();
        if (int.Parse(backnum) == 0)
        {
            backnum = "1";
            mbuyNumInput = null;
        }
        int _tep = int.Parse(backnum);
        if (_tep <= m_canBuyNum)
        {
            PayItemNum = _tep;
            SetNeedMoneyLabel();
        }
        else
        {
            PayItemNum = m_canBuyNum;
            SetNeedMoneyLabel(); 
        }
        // The buffer is only resynced when the step above did not clear it, so a cleared buffer
        // stays empty for fresh typing.
        if (mbuyNumInput != null) 
            mbuyNumInput = PayItemNum.ToString();  
    }

    /// <summary>
    /// Hides the keyboard and drops the typed digits. PayItemNum keeps the last accepted value.
    /// </summary>
    public void BuyKeyBoardSubmit()
    {
        if (m_BuyKeyBoard != null)
        {
            m_BuyKeyBoard.SetActive(false);
        }
        mbuyNumInput = null;
    }

    /// <summary>
    /// Cost is the unit price times the count, so 10 × 3 passes 30 into dictionary string 71422.
    /// </summary>
    void SetNeedMoneyLabel()
    {
        m_BuyCount.text = PayItemNum.ToString();
        m_BuyNeedMoney.text = StrDictionary.GetClientDictionaryString(71422, m_costMoneyOne * PayItemNum);
    }
}
