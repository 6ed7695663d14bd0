/*
 * Runs the gift window. Awake binds the widgets, registers SetUI on Event_UpdateIapGiftUI, fills
 * the window once and starts an update timer, whose Update refreshes the countdown to the gift's
 * end time. SetUI reads the active gift id from ServerCfg, sets the title and slogan sprites, and
 * sets up three card children of the grid by calling IapGiftUIItemLogic.SetUI with each card's
 * index. OnDisable and OnDestroy both unregister the handler.
 */
using UnityEngine;
using Shark;
using Games.Item;
using System;

public class IapGiftUILogic : ComponentBase
{
    private UIButton m_CloseBtn;
    private UISprite m_TitleSpr;
    private UISprite m_LeftTitleSpr;
    private UIButton m_TipsBtn;
    private UILabel m_TimeLab;
    private UIGrid m_Grid;
    private GameObject m_IapGiftItemObj;
    public int IapGiftId;
    private FB_IapGift m_FB_IapGift;
    private FB_IapGiftUI m_FB_IapGiftUI;
    private int m_lastSecond;
    /// <summary>
    /// Number of cards SetUI sets up, matching indices 0 to 2 of the gift's lists.
    /// </summary>
    private int m_AwardCount = 3;
    public override void Awake()
    {
        // InitVariables must run before SetUI, which writes into the widgets it binds.
        InitVariables();
        InitInspector();
        OnEnable();
        SetUI();
        CreateUpdateTimer(UpdateTimerType.OneThousand);
    }

    public override void Update()
    {
        UpdateEndTime();
    }

    //注册事件
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateIapGiftUI, SetUI);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateIapGiftUI, SetUI);
    }

    public override void OnDestroy()
    {
        // Unregistering on destroy as well leaves the event manager holding no handler for a
        // destroyed window.
        OnDisable();
    }

    //界面初始化
    private void InitVariables()
    {
        AttributeList tempList = GetAttrList();
        m_CloseBtn = tempList.m_lstGameObj[0].GetComponent<UIButton>();
        m_TitleSpr = tempList.m_lstGameObj[1].GetComponent<UISprite>();
        m_LeftTitleSpr = tempList.m_lstGameObj[2].GetComponent<UISprite>();
        m_TipsBtn = tempList.m_lstGameObj[3].GetComponent<UIButton>();
        m_TimeLab = tempList.m_lstGameObj[4].GetComponent<UILabel>();
        m_Grid = tempList.m_lstGameObj[5].GetComponent<UIGrid>();
        m_IapGiftItemObj = tempList.m_lstGameObj[6];
        m_CloseBtn.onClick.Add(new EventDelegate(CloseBtnOnClick));
        m_TipsBtn.onClick.Add(new EventDelegate(TipsBtnOnClick));
    }

    //玩法说明按钮
    private void TipsBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        string title = StrDictionary.GetClientDictionaryString(3201002);
        // m_FB_IapGiftUI is set only by SetUI, so the help text depends on SetUI having run; Awake
        // calls it before any click can arrive.
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(m_FB_IapGiftUI.Help), title, NGUIText.Alignment.Left);
    }

    //关闭按钮
    private void CloseBtnOnClick()
    {
        UIManager.CloseUI(760);
    }

    //内部参数初始化
    private void InitInspector()
    {
        
    }

    //在表中取出参数---显示在界面中的初始化
    public void SetUI()
    {
        IapGiftId = GameManager.gameManager.ServerCfg.IapGiftId;
        m_FB_IapGift = FB_IapGiftProvider.Instance.GetDataById(IapGiftId);
        m_FB_IapGiftUI = FB_IapGiftUIProvider.Instance.GetDataById(m_FB_IapGift.IapId);
        UIManager.SetSprite(m_TitleSpr, m_FB_IapGiftUI.PicTitle);
        UIManager.SetSprite(m_LeftTitleSpr, m_FB_IapGiftUI.PicSlogan);
        GameObject NewGiftGo = null;
        for (int i = 0; i < m_AwardCount; i++)
        {
            // Existing children are reused by index and only missing ones are cloned from
            // m_IapGiftItemObj, so repeated SetUI calls from the event add no cards once three
            // exist.
            if (i < m_Grid.transform.childCount)
            {
                NewGiftGo = m_Grid.transform.GetChild(i).gameObject;
            }
            else
            {
                NewGiftGo = NGUITools.AddChild(m_Grid.gameObject, m_IapGiftItemObj, false);
            }
            IapGiftUIItemLogic itemLogic =CheckAndAddComp<IapGiftUIItemLogic>(NewGiftGo, true);
            // isNew false selects the card's fixed reward slots rather than its grid layout.
            itemLogic.SetUI(m_FB_IapGift, m_FB_IapGiftUI, i,false);
        }
    }

    private void UpdateEndTime()
    {
        // DateTime ticks are 100 ns, so multiplying CurServerTime by 10000 reads the server time
        // as milliseconds since the start of year 1.
        TimeSpan _span = GameManager.gameManager.ServerCfg.IapGiftEndTime- new DateTime(ServerTimeHelper.CurServerTime * 10000);
        // The text is rebuilt only when the seconds part changes, so repeated ticks within the
        // same second do no string work.
        if (m_lastSecond != _span.Seconds)
        {
            var timespanBuilder = MyStrBuilder.Get();
            // Each part is padded to two digits: 1 day 2 h 5 min 9 s gives 01, 02, 05 and 09, each
            // followed by its unit string, while 12 days stays 12.
            if (_span.Days < 10)
            {
                timespanBuilder.Append(0);
            }
            timespanBuilder.Append(_span.Days);
            timespanBuilder.Append(Utils.Day);
            if (_span.Hours < 10)
            {
                timespanBuilder.Append(0);
            }
            timespanBuilder.Append(_span.Hours);
            timespanBuilder.Append(Utils.Hour);
            if (_span.Minutes < 10)
            {
                timespanBuilder.Append(0);
            }
            timespanBuilder.Append(_span.Minutes);
            timespanBuilder.Append(Utils.Minute);
            if (_span.Seconds < 10)
            {
                timespanBuilder.Append(0);
            }
            timespanBuilder.Append(_span.Seconds);
            timespanBuilder.Append(Utils.Second);
            string timeStr = timespanBuilder.ToString();
            MyStrBuilder.Recycle(timespanBuilder);
            m_TimeLab.text = StrDictionary.GetClientDictionaryString(3201004, timeStr);
            m_lastSecond = _span.Seconds;
        }
    }
}
