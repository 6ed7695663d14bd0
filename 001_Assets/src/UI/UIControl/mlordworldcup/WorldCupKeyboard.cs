/*
 * A numeric keypad for entering a world-cup bet amount, keeping the typed digits in mbuyNumInput
 * and showing them in m_InputLabel. Init must run first to set the caption, upper limit, current
 * bet points and maximum. Digit and back keys then edit the value, which digit keys clamp to the
 * limit and never leave at 0. Submit fires Event_WorldCupKeyboardSubmit with the parsed amount
 * unless the small-amount checks stop it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldCupKeyboard : ComponentBase
{
    private UILabel m_InfoLabel;
    private UILabel m_InputLabel;
    private UILabel m_MaxCreditLabel;

    /// <summary>
    /// Last key value pressed, -1 before any key.
    /// </summary>
    private int OnClickItemNum = -1;
    /// <summary>
    /// Digits typed so far. Null means the next digit starts a new number, since appending to null
    /// gives only that digit.
    /// </summary>
    private string mbuyNumInput;
    private int m_CurrentBetPoint;
    private int m_CreditLimit;
    private int m_MaxCredit;

    public override void Awake()
    {
        InitInspector();
    }

    void InitInspector()
    {
        AttributeList ctrolList = transform.GetComponent<AttributeList>();

        List<GameObject> objectList = ctrolList.m_lstGameObj;
        List<UILabel> labelList = ctrolList.m_lstLabel;

        m_InfoLabel = labelList[0];
        m_InputLabel = labelList[1];
        m_MaxCreditLabel = labelList[2];
    }

    public void Init(bool isFirst, int maxCredit, int limit ,int current)
    {
        if(isFirst)
        {
            m_InfoLabel.text = StrDictionary.GetClientDictionaryString(1663038);
        }
        else
        {
            m_InfoLabel.text = StrDictionary.GetClientDictionaryString(1663039);
        }
        m_CreditLimit = limit;
        m_CurrentBetPoint = current;
        m_MaxCredit = maxCredit;
        m_MaxCreditLabel.text = StrDictionary.GetClientDictionaryString(1663040, m_MaxCredit);
    }

    /// <summary>
    /// Appends the digit and clamps it. With input "12", limit 50 and key 5, "125" becomes "50". A
    /// limit of 0 or less gives "1", and a result of 0 (for example a first key of 0) is raised to
    /// "1".
    /// </summary>
    void GetBuyKeyBoardNum(int clickedKeyNum)
    {
        string numStrClick = clickedKeyNum.ToString();

        string numStr = mbuyNumInput + numStrClick;

        if (int.Parse(numStr) > m_CreditLimit)
        {
            numStr = m_CreditLimit.ToString();
            if(m_CreditLimit <= 0)
            {
                numStr = "1";
            }
        }
        if (int.Parse(numStr) == 0)
        {
            numStr = "1";
        }

        mbuyNumInput = numStr;

        UpdateCreditLabel(numStr);
    }

    /// <summary>
    /// The key's value is read from its child Label text, so each key button needs a numeric child
    /// named Label.
    /// </summary>
    public void GetKeyboardNum(GameObject go)
    {
        string numText = go.transform.Find("Label").GetComponent<UILabel>().text;
        OnClickItemNum = int.Parse(numText);

        GetBuyKeyBoardNum(OnClickItemNum);
    }

    /// <summary>
    /// Works on the label rather than the buffer: "125" becomes "12". A single digit such as "7"
    /// becomes "1" and clears the buffer, so the next key starts afresh.
    /// </summary>
    public void BuyKeyBoardBack()
    {
        string result = m_InputLabel.text;

        result = (int.Parse(result) / 10).ToString();

        if (int.Parse(result) == 0)
        {
            result = "1";
            mbuyNumInput = null;
        }

        if (mbuyNumInput != null)
        {
            mbuyNumInput = result;
        }

        UpdateCreditLabel(result);
    }

    /// <summary>
    /// Amounts of 100 or more are always submitted. Below 100, a tip is shown instead when the
    /// limit is 0 or less, or when the current bet points are under 100.
    /// </summary>
    public void BuyKeyBoardSubmit()
    {
        int count;
        if (!string.IsNullOrEmpty(m_InputLabel.text)
            && int.TryParse(m_InputLabel.text, out count))
        {
            if (count < 100)
            {
                if (m_CreditLimit <= 0)
                {
                    MessageTipManager.ShowTips(13513);
                    return;
                }
                else if (m_CurrentBetPoint < 100)
                {
                    MessageTipManager.ShowTips(1663041);
                    return;
                }
            }

            CEventManager.Instance.FireEvent<int>(EEventType.Event_WorldCupKeyboardSubmit, count);
        }
    }

    /// <summary>
    /// Tells listeners that the mask behind the keypad was clicked.
    /// </summary>
    public void BuyKeyBoardMashOnClick()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_WorldCupKeyboardMaskClick);
    }

    private void UpdateCreditLabel(string result)
    {
        m_InputLabel.text = result;
    }
}
