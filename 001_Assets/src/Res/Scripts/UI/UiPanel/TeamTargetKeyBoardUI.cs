/*
 * Numeric keypad that edits one integer and reports it. Digit buttons build the value in m_Level
 * and Clear drops the last digit. OK clamps the value to the min/max range and Close reports -1;
 * both go through the OnEnd delegate and then hide the keypad. Each change passes through the
 * Level setter, which caps at the maximum and redraws the bound label; in count mode the redraw
 * also fires Event_KeyBoardValueChange.
 */
using UnityEngine;

public class TeamTargetKeyBoardUI : ComponentBase
{
    public enum NumType
    {
        LevelNum,
        CountNum
    }

    /// <summary>
    /// Receives the confirmed value, or -1 when the keypad is closed.
    /// </summary>
    public delegate void OnEndDel(int nLevel);
    int m_Level = 1;
    int m_MaxLevel = 600;
    int m_MinLevel = 1;


    UILabel m_Label;
    NumType m_CurNumType = NumType.LevelNum;

    UIButton m_Btn;
    UIButton m_Btn1;
    UIButton m_Btn2;
    UIButton m_Btn3;
    UIButton m_Btn4;
    UIButton m_Btn5;
    UIButton m_Btn6;
    UIButton m_Btn7;
    UIButton m_Btn8;
    UIButton m_Btn9;
    UIButton m_BtnClear;
    UIButton m_BtnOk;
    UIButton m_BtnClose;

    public override void Awake()
    {
        AttributeList vList = GetAttrList();

        m_Btn1 = vList.m_lstUIButton[0];
        m_Btn1.onClick.Add(new EventDelegate(OnOneBtnClick));
        m_Btn2 = vList.m_lstUIButton[1];
        m_Btn2.onClick.Add(new EventDelegate(OnTowBtnClick));
        m_Btn3 = vList.m_lstUIButton[2];
        m_Btn3.onClick.Add(new EventDelegate(OnThreeBtnClick));
        m_Btn4 = vList.m_lstUIButton[3];
        m_Btn4.onClick.Add(new EventDelegate(OnFourBtnClick));
        m_Btn5 = vList.m_lstUIButton[4];
        m_Btn5.onClick.Add(new EventDelegate(OnFiveBtnClick));
        m_Btn6 = vList.m_lstUIButton[5];
        m_Btn6.onClick.Add(new EventDelegate(OnSixBtnClick));
        m_Btn7 = vList.m_lstUIButton[6];
        m_Btn7.onClick.Add(new EventDelegate(OnSevenBtnClick));
        m_Btn8 = vList.m_lstUIButton[7];
        m_Btn8.onClick.Add(new EventDelegate(OnEightBtnClick));
        m_Btn9 = vList.m_lstUIButton[8];
        m_Btn9.onClick.Add(new EventDelegate(OnNineBtnClick));
        m_Btn = vList.m_lstUIButton[9];
        m_Btn.onClick.Add(new EventDelegate(OnZeroBtnClick));

        m_BtnClear = vList.m_lstUIButton[10];
        m_BtnClear.onClick.Add(new EventDelegate(OnClearBtnClick));
        m_BtnOk = vList.m_lstUIButton[11];
        m_BtnOk.onClick.Add(new EventDelegate(OnOkBtnClicK));
        m_BtnClose = vList.m_lstUIButton[12];
        m_BtnClose.onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    /// <summary>
    /// With no label bound, UpdateLabel does nothing.
    /// </summary>
    public void Init(UILabel nShowNum, NumType CurType = NumType.LevelNum)
    {
        m_Label = nShowNum;
        m_CurNumType = CurType;
    }

    /// <summary>
    /// Only the maximum is enforced here; the minimum is applied on OK.
    /// </summary>
    public int Level
    {
        get
        {
            return m_Level;
        }
        set
        {
            m_Level = value;
            if (m_Level > m_MaxLevel)
            {
                m_Level = m_MaxLevel;
            }
            UpdateLabel();
        }
    }

    /// <summary>
    /// False means the next digit replaces the value instead of appending, so the first press
    /// overwrites the value preset by SetMaxMinNum.
    /// </summary>
    bool m_Flag = false;
    private void OnNumberBtnClick(int num)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // A negative value marks a fully cleared entry, so typing starts a new number.
        if (m_Level < 0)
        {
            m_Flag = false;
        }
        if (m_Flag == false)
        {
            m_Flag = true;
            Level = num;
        }
        else
        {
            // Example: max 600 and value 59; pressing 9 gives 599, and pressing 9 again gives
            // 5990, which is capped to 600.
            Level = Level * 10 + num;
        }
    }

    public void OnOneBtnClick()
    {
        OnNumberBtnClick(1);
    }

    public void OnTowBtnClick()
    {
        OnNumberBtnClick(2);
    }

    public void OnThreeBtnClick()
    {
        OnNumberBtnClick(3);
    }

    public void OnFourBtnClick()
    {
        OnNumberBtnClick(4);
    }

    public void OnFiveBtnClick()
    {
        OnNumberBtnClick(5);
    }

    public void OnSixBtnClick()
    {
        OnNumberBtnClick(6);
    }

    public void OnSevenBtnClick()
    {
        OnNumberBtnClick(7);
    }

    public void OnEightBtnClick()
    {
        OnNumberBtnClick(8);
    }

    public void OnNineBtnClick()
    {
        OnNumberBtnClick(9);
    }

    public void OnZeroBtnClick()
    {
        OnNumberBtnClick(0);
    }

    public void OnClearBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        if (m_Level < 0)
        {
            return;
        }
        // Integer division drops the last digit: 45 becomes 4, then 0.
        Level = Level / 10;
        if (m_Level == 0)
        {
            // Set directly after the setter has drawn 0, so no redraw happens and the next digit
            // starts a new number.
            m_Level = -1;
        }
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        if (OnEnd != null)
        {
            OnEnd(-1);
        }
        gameObject.SetActive(false);
    }

    public void OnOkBtnClicK()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        // Example: with range 1 to 600, a cleared entry of -1 is sent as 1.
        if (m_Level < m_MinLevel)
        {
            m_Level = m_MinLevel;
        }
        if (m_Level > m_MaxLevel)
        {
            m_Level = m_MaxLevel;
        }
        if (OnEnd != null)
        {
            OnEnd(m_Level);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the value without redrawing or clamping, and resets m_Flag so the first digit replaces
    /// it.
    /// </summary>
    public void SetMaxMinNum(int nMinLevel, int nMaxLevel,int nCurLevel)
    {
        m_Level = nCurLevel;
        m_MinLevel = nMinLevel;
        m_MaxLevel = nMaxLevel;
        m_Flag = false;
    }

    OnEndDel OnEnd;

    public void SetDel(OnEndDel onEndDel)
    {
        OnEnd = onEndDel;
    }

    private void UpdateLabel()
    {
        if (m_Label != null)
        {
            switch (m_CurNumType)
            {
                case NumType.LevelNum:
                    {
                        // Values of zero or less show an empty label.
                        UIManager.SetLabel(m_Label, m_Level > 0 ? StrDictionary.GetClientDictionaryString(1672035, m_Level) : "");
                    }
                    break;
                case NumType.CountNum:
                    {
                        // Values of zero or less show the minimum. The label text is parsed back,
                        // so the event carries the number on screen.
                        UIManager.SetLabel(m_Label, m_Level > 0 ? m_Level.ToString() : m_MinLevel.ToString());
                        CEventManager.Instance.FireEvent<int>(EEventType.Event_KeyBoardValueChange, int.Parse(m_Label.text));
                    }
                    break;
                default:

                    break;
            }
        }
    }
}
