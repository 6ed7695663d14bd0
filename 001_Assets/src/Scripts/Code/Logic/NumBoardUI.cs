/*
 * Numeric keypad that builds a count in Num from digit presses and reports each change through an
 * event. Digit and clear buttons change Num through its setter, which clamps to the minimum and
 * calls UpdateLabel. UpdateLabel caps the value and fires Event_ChoseNumBoard, or fires
 * Event_NumBoardForPage when a page label is set. m_Flag records whether the next digit appends to
 * the current number or starts a new one.
 */
using UnityEngine;

public class NumBoardUI : ComponentBase
{
    private UILabel m_Label;
    public UILabel mLabel
    {
        get
        {
            return this.m_Label;
        }
        set
        {
            this.m_Label = value;
        }
    }
    private UILabel m_PageLabel;
    /// <summary>
    /// Values below the minimum are raised to it and entry restarts, so the next digit replaces the
    /// number rather than appending. Example: with a minimum of 1, clearing 5 gives 0, which
    /// becomes 1.
    /// </summary>
    public int Num
    {
        get
        {
            return this.m_Num;
        }
        set
        {
            this.m_Num = value;
            if (this.m_Num < this.m_MixNum)
            {
                this.m_Num = this.m_MixNum;
                this.m_Flag = false;
            }
            this.UpdateLabel();
        }
    }
    private int m_Num = 1;
    private int m_MaxNum = 99;
    private int m_MixNum = 0;
    /// <summary>
    /// True while digits are being typed into the current number; false makes the next digit start
    /// a new one.
    /// </summary>
    private bool m_Flag = false;
    /// <summary>
    /// Buttons are taken by list position: 0-8 are digits 1-9, 9 is zero, 10 is clear and 11
    /// closes. A 13th button, when present, also closes.
    /// </summary>
    public override void Awake()
    {
        AttributeList attrList = this.GetAttrList();
        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnOneBtnClick)));
        attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnTowBtnClick)));
        attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnThreeBtnClick)));
        attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnFourBtnClick)));
        attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnFiveBtnClick)));
        attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnSixBtnClick)));
        attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnSevenBtnClick)));
        attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnEightBtnClick)));
        attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnNineBtnClick)));
        attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnZeroBtnClick)));
        attrList.m_lstUIButton[10].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnClearBtnClick)));
        attrList.m_lstUIButton[11].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));
        if (attrList.m_lstUIButton.Count >= 13)
        {
            attrList.m_lstUIButton[12].onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnCloseBtnClick)));
        }
        this.OnEnable();
    }
    /// <summary>
    /// When Num differs from the number in the label (a label that is not a number reads as 0),
    /// typing restarts with this digit. Otherwise the digit is appended: Num 12 plus 3 gives 123.
    /// </summary>
    private void OnNumberBtnClick(int digit)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        int labelNum = 0;
        int.TryParse(this.m_Label.text, out labelNum);
        if (this.Num != labelNum)
        {
            this.m_Flag = false;
        }
        if (!this.m_Flag)
        {
            this.m_Flag = true;
            this.Num = digit;
            return;
        }
        this.Num = this.Num * 10 + digit;
    }
    public void OnOneBtnClick()
    {
        this.OnNumberBtnClick(1);
    }
    public void OnTowBtnClick()
    {
        this.OnNumberBtnClick(2);
    }
    public void OnThreeBtnClick()
    {
        this.OnNumberBtnClick(3);
    }
    public void OnFourBtnClick()
    {
        this.OnNumberBtnClick(4);
    }
    public void OnFiveBtnClick()
    {
        this.OnNumberBtnClick(5);
    }
    public void OnSixBtnClick()
    {
        this.OnNumberBtnClick(6);
    }
    public void OnSevenBtnClick()
    {
        this.OnNumberBtnClick(7);
    }
    public void OnEightBtnClick()
    {
        this.OnNumberBtnClick(8);
    }
    public void OnNineBtnClick()
    {
        this.OnNumberBtnClick(9);
    }
    public void OnZeroBtnClick()
    {
        this.OnNumberBtnClick(0);
    }
    /// <summary>
    /// Drops the last digit by integer division: 123 becomes 12, and 7 becomes 0 before the
    /// setter's minimum clamp applies.
    /// </summary>
    public void OnClearBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        this.Num /= 10;
        if (this.Num == 0)
        {
            this.Num = 0;
        }
    }
    public void OnCloseBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        base.gameObject.SetActive(false);
    }
    public void SetMaxMinNum(int max,int min)
    {
        this.m_MaxNum = max;
        this.m_MixNum = min;
    }
    /// <summary>
    /// Without a page label, values above 999999 are cut to 999999 before the choice event fires.
    /// With a page label, only nonzero values are reported.
    /// </summary>
    private void UpdateLabel()
    {
        if (!(this.m_Label != null))
        {
            return;
        }
        if (this.m_PageLabel == null)
        {
            if (this.Num > 999999)
            {
                this.Num = 999999;
            }
            CEventManager.Instance.FireEvent<int>(EEventType.Event_ChoseNumBoard, this.Num, null);
            return;
        }
        if (this.Num != 0)
        {
            CEventManager.Instance.FireEvent<int>(EEventType.Event_NumBoardForPage, this.Num, null);
        }
    }
}
