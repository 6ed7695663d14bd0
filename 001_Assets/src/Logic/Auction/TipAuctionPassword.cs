/*
 * Collects a six-digit auction password on a keypad and sends it with the action that opened the
 * panel. The open event passes a long, two ints and a type code to Init, which stores them. Digit
 * and clear buttons edit Password, and its setter mirrors the value to the label. OK checks for
 * exactly six digits. For a buy it calls the purchase at once. For a stall-on or re-stall it opens
 * a confirm box that carries the values in an AuctionSaleUnit, and PasswordBtnOnClick sends them
 * on confirm. The panel closes in every branch that passes the length check.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipAuctionPassword : ComponentBase
{
    public enum EAuctionPasswordType
    {
        Type_StallOn = 0,
        Type_ReStallOn = 1,
        Type_Buy = 2
    }

    UILabel m_PassowordLabel = null;
    /// <summary>
    /// Digits typed so far. It is empty when the label shows the placeholder text.
    /// </summary>
    string m_Password;

    /// <summary>
    /// Opaque values from the open event, passed unchanged to the auction operator calls.
    /// </summary>
    long m_lParam;
    int m_nParam0;
    int m_nParam1;
    EAuctionPasswordType m_Type;

    /// <summary>
    /// Assigning through the property always refreshes the label; writing m_Password directly
    /// leaves the label as it is.
    /// </summary>
    public string Password
    {
        get { return m_Password; }
        set
        {
            m_Password = value;
            UpdateLabel();
        }
    }

    /// <summary>
    /// Button order: 0 close, 1–9 digits one to nine, 10 clear, 11 zero, 12 OK.
    /// </summary>
    void InitInspector()
    {
        AttributeList rAttr = GetAttrList();
        List<GameObject> rGameObject = rAttr.m_lstGameObj;
        List<UIButton> _UIButton = rAttr.m_lstUIButton;

        m_PassowordLabel = rGameObject[0].GetComponent<UILabel>();

        UIButton btn = _UIButton[0];
        EventDelegate _Delegate = new EventDelegate(ClosePanel);
        // Clearing before adding means the repeated InitInspector calls from Awake and Init never
        // stack duplicate handlers.
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[1];
        _Delegate = new EventDelegate(OnOneBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[2];
        _Delegate = new EventDelegate(OnTowBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[3];
        _Delegate = new EventDelegate(OnThreeBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[4];
        _Delegate = new EventDelegate(OnFourBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[5];
        _Delegate = new EventDelegate(OnFiveBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[6];
        _Delegate = new EventDelegate(OnSixBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[7];
        _Delegate = new EventDelegate(OnSevenBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[8];
        _Delegate = new EventDelegate(OnEightBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[9];
        _Delegate = new EventDelegate(OnNineBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);


        btn = _UIButton[10];
        _Delegate = new EventDelegate(OnClearBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[11];
        _Delegate = new EventDelegate(OnZeroBtnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);

        btn = _UIButton[12];
        _Delegate = new EventDelegate(OKBtnOnClick);
        btn.onClick.Clear();
        btn.onClick.Add(_Delegate);
    }

    public override void Awake()
    {
        InitInspector();
        m_Password = string.Empty;
        // Subscribes as part of Awake so the open event reaches Init on first open.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<long, int, int, int>(EEventType.Event_OnAuctionPasswordUIOpen, Init);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<long, int, int, int>(EEventType.Event_OnAuctionPasswordUIOpen, Init);
    }

    /// <summary>
    /// eType is cast straight to the enum; a value outside 0–2 matches no case in OKBtnOnClick, so
    /// OK then only closes the panel.
    /// </summary>
    public void Init(long lParam, int nParam0, int nParam1, int eType)
    {
        InitInspector();

        m_lParam = lParam;
        m_nParam0 = nParam0;
        m_nParam1 = nParam1;
        m_Type = (EAuctionPasswordType)eType;
    }

    void UpdateLabel()
    {
        m_PassowordLabel.text = Password;
    }

    void OnNumberBtnOnClick(int num)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nParsed = 0;
        // When the label shows placeholder text that does not parse, any stale Password is
        // discarded before the digit is appended.
        if (!int.TryParse(m_PassowordLabel.text, out nParsed))
        {
            Password = string.Empty;
        }

        // Caps input at six characters; six digits (at most 999999) always fit an int, so the
        // parse in OKBtnOnClick succeeds on a full entry.
        if (Password.Length >= 6)
        {
            MessageTipManager.ShowTips(1662117);
            return;
        }

        // String plus int concatenates: "12" with 3 becomes "123", and leading zeros are kept.
        Password += num;
    }

    public void OnOneBtnClick()
    {
        OnNumberBtnOnClick(1);
    }

    public void OnTowBtnClick()
    {
        OnNumberBtnOnClick(2);
    }

    public void OnThreeBtnClick()
    {
        OnNumberBtnOnClick(3);
    }

    public void OnFourBtnClick()
    {
        OnNumberBtnOnClick(4);
    }

    public void OnFiveBtnClick()
    {
        OnNumberBtnOnClick(5);
    }

    public void OnSixBtnClick()
    {
        OnNumberBtnOnClick(6);
    }

    public void OnSevenBtnClick()
    {
        OnNumberBtnOnClick(7);
    }

    public void OnEightBtnClick()
    {
        OnNumberBtnOnClick(8);
    }

    public void OnNineBtnClick()
    {
        OnNumberBtnOnClick(9);
    }

    public void OnZeroBtnClick()
    {
        OnNumberBtnOnClick(0);
    }

    public void OnClearBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int len = Password.Length;
        if (len > 0)
        {
            // Removing the last character from "1" gives an empty string, which takes the
            // placeholder branch below.
            string p = Password.Remove(len - 1);
            if (p.Length == 0)
            {
                // The field is set directly so the setter does not overwrite the placeholder text
                // with an empty label.
                m_PassowordLabel.text = StrDictionary.GetClientDictionaryString(1662118);
                m_Password = string.Empty;
            }
            else
            {
                Password = p;
            }
        }
    }

    public void OKBtnOnClick()
    {
        int nParsed = 0;
        // An empty Password fails the parse, so OK does nothing at all rather than showing the
        // length tip.
        if (int.TryParse(Password, out nParsed))
        {
            if (Password.Length == 6)
            {
                string title = StrDictionary.GetClientDictionaryString(1662119);
                string msg = StrDictionary.GetClientDictionaryString(1662120) + Password +
                             StrDictionary.GetClientDictionaryString(1662121);

                // The unit captures the values now, so the confirm callback still has them after
                // this panel closes below.
                AuctionSaleUnit unit = new AuctionSaleUnit();
                unit.LongParma = m_lParam;
                unit.IntParam0 = m_nParam0;
                unit.IntParam1 = m_nParam1;
                unit.Password = Password;

                switch (m_Type)
                {
                    case EAuctionPasswordType.Type_StallOn:
                        unit.Type = 0;
                        MessageBoxLogic.OpenOKCancelBox(msg, title, PasswordBtnOnClick, null, unit);
                        break;
                    case EAuctionPasswordType.Type_ReStallOn:
                        unit.Type = 1;
                        MessageBoxLogic.OpenOKCancelBox(msg, title, PasswordBtnOnClick, null, unit);
                        break;
                    case EAuctionPasswordType.Type_Buy:
                        // The buy path has no confirmation step and goes straight to the operator.
                        AuctionItemOperator.BuyItem(m_lParam, 1, Password);
                        break;
                }
                // Runs for every type, so the panel closes while any confirm box is still open.
                CloseUIBtnOnClick();
            }
            else
            {
                MessageTipManager.ShowTips(1662122);
            }
        }
    }
    public void PasswordBtnOnClick(object vParam)
    {
        AuctionSaleUnit unit = vParam as AuctionSaleUnit;
        // Dispatches on the type code stored in OKBtnOnClick; any other code sends nothing.
        switch (unit.Type)
        {
            case 0:
                AuctionItemOperator.StallOn(unit.LongParma, unit.IntParam0, unit.IntParam1, unit.Password);
                break;
            case 1:
                AuctionItemOperator.ReStallOn(unit.LongParma, unit.IntParam0, unit.IntParam1, unit.Password);
                break;
        }
    }
    public void ClosePanel()
    {
        UIManager.CloseUI(383);
    }

    public void CloseUIBtnOnClick()
    {
        // Closes this panel and a second UI, unlike ClosePanel, which closes only this one.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        UIManager.CloseUI(383);
        UIManager.CloseUI(260);
    }
}
