/*
 * Runs a numeric keypad that builds a count one digit at a time. Awake wires each button to a
 * digit handler, to a clear handler that drops the last digit, or to a close handler that hides
 * the object. Every change goes through the Num setter. The setter clamps the value to the current
 * min and max, writes the label and fires Event_UpdateShopValue with the new number. m_Flag
 * decides whether the next digit is appended to the shown value or replaces it.
 */
using Framework;
using UnityEngine;

/// <summary>
/// 键盘UI
/// </summary>
public class KeyBoardUI : ComponentBase
{
    UILabel m_Label;
    int m_Num = 1;
    int m_MaxNum = 99;
    int m_MinNum = 1;
    /// <summary>
    /// True once a digit has been typed, so later digits append. It is cleared when the value is
    /// clamped up to the minimum or when the label no longer matches Num.
    /// </summary>
    bool m_Flag = false;
    public override void Awake()
    {
        SetAttributes();
    }
    
    /// <summary>
    /// Button indices follow the keypad layout, not digit order: index 3 clears, index 7 is zero,
    /// and indices 11 and 12 both close. The attribute list needs at least 13 buttons and one
    /// label.
    /// </summary>
    private void SetAttributes()
    {
        AttributeList _AttributeList = GetAttrList();
        m_Label = _AttributeList.m_lstLabel[0];
        _AttributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnOneBtnClick));
        _AttributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnTowBtnClick));
        _AttributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(OnThreeBtnClick));
        _AttributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnClearBtnClick));
        _AttributeList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnFourBtnClick));
        _AttributeList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnFiveBtnClick));
        _AttributeList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSixBtnClick));
        _AttributeList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnZeroBtnClick));
        _AttributeList.m_lstUIButton[8].onClick.Add(new EventDelegate(OnSevenBtnClick));
        _AttributeList.m_lstUIButton[9].onClick.Add(new EventDelegate(OnEightBtnClick));
        _AttributeList.m_lstUIButton[10].onClick.Add(new EventDelegate(OnNineBtnClick));
        _AttributeList.m_lstUIButton[11].onClick.Add(new EventDelegate(OnCloseBtnClick));
        _AttributeList.m_lstUIButton[12].onClick.Add(new EventDelegate(OnCloseBtnClick));
    }

    public int Num
    {
        get
        {
            return m_Num;
        }
        // Example with the default range 1..99: typing 1, 2, 3 gives 1, then 12, then 123, which
        // is clamped to 99.
        set
        {
            m_Num = value;
            // Going below the minimum also clears m_Flag, so after a clear down to 0 (raised to 1)
            // the next digit replaces the 1 instead of making 12.
            if(m_Num < m_MinNum)
            {
                m_Num = m_MinNum;
                m_Flag = false;
            }
            if (m_Num > m_MaxNum)
            {
                m_Num = m_MaxNum;
            }
            UpdateLabel();
        }
    }

    /// <summary>
    /// int.Parse throws if the label text is not an integer.
    /// </summary>
    void OnNumberBtnClick(int num)
    {
        UIButton.lastClickTime = 0f;
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // If something else has changed the label so it no longer shows Num, typing starts a new
        // number instead of appending.
        if (Num != int.Parse(m_Label.text))
        {
            m_Flag = false;
        }
        if (!m_Flag)
        {
            m_Flag = true;
            Num = num;
        }
        else
        {
            // Appends a digit, for example Num 4 and key 7 give 47, and the setter then clamps the
            // result.
            Num = Num * 10 + num;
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
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Integer division removes the last digit: 47 becomes 4, and 4 becomes 0, which the setter
        // raises to the minimum.
        Num = Num / 10;
    }

    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Takes max first, then min. Only the bounds are stored; the current value is not re-clamped
    /// until the next assignment to Num.
    /// </summary>
    public void SetMaxMinNum(int max, int min)
    {
        m_MaxNum = max;
        m_MinNum = min;
    }

    /// <summary>
    /// The label update and the event both run only when a label was bound, and the event carries
    /// the new value.
    /// </summary>
    private void UpdateLabel()
    {
        if (m_Label != null)
        {
            UIManager.SetLabel(m_Label, Num.ToString());
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateShopValue, Num);
        }
    }
}
