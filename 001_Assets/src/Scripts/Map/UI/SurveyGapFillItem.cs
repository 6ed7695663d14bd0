/*
 * Shows one fill-in survey question, using either a long or a short ChatUIInput, chosen by Init;
 * only the chosen one is shown. Change handlers strip newlines, and in most cases spaces, from the
 * typed text. Gaining focus plays a sound and fires Event_SurveyInputSelect with this item, so a
 * listener can, for example, call CancleFocus on other items. GetContent, ClearContent and
 * CancleFocus all act on the visible input. Awake must run before Init because Init uses the
 * cached references.
 */
using System;
using Shark;
using UnityEngine;

public class SurveyGapFillItem : ComponentBase
{
	private GameObject m_LengthObj;
	private GameObject m_ShortObj;
    private UILabel m_Title;
    private ChatUIInput m_LengthInput;
    private ChatUIInput m_ShortInput;
    private UILabel m_LengthLabel;
    private UILabel m_ShortLabel;

	/// <summary>
	/// Set by Init; it picks which input the other methods read or change.
	/// </summary>
	private bool m_IsLength;
	private int	 m_TitleId;
	
	public override void Awake()
	{
		AttributeList tAttrList = GetAttrList();
		m_LengthObj = tAttrList.m_lstGameObj[0];
		m_ShortObj = tAttrList.m_lstGameObj[1];
        m_Title = tAttrList.m_lstGameObj[2].GetComponent<UILabel>();
        m_LengthInput = m_LengthObj.GetComponent<ChatUIInput>();
        m_ShortInput = m_ShortObj.GetComponent<ChatUIInput>();
        m_ShortLabel = m_ShortInput.label;
        m_LengthLabel = m_LengthInput.label;

        //OnChange中回调的value值为设置之前的
        m_LengthInput.onChange.Clear();
        // The lists are cleared first, so each input calls only this item's handler.
        m_LengthInput.onChange.Add(new EventDelegate(OnLengthInputChange));
        m_ShortInput.onChange.Clear();
        m_ShortInput.onChange.Add(new EventDelegate(OnShortInputChange));

        // The same handler serves both inputs.
        UIEventListener.Get(m_LengthInput.gameObject).onSelect = OnInputSelect;
        UIEventListener.Get(m_ShortInput.gameObject).onSelect = OnInputSelect;
	}

    private void OnInputSelect(GameObject go, bool state)
    {
        // Only gaining focus counts; losing focus does nothing.
        if (state == false)
            return;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        CEventManager.Instance.FireEvent(EEventType.Event_SurveyInputSelect, this);
    }

    /// <summary>
    /// Drops focus from the visible input only.
    /// </summary>
    public void CancleFocus()
    {
        if (m_IsLength)
        {
            m_LengthInput.isSelected = false;
        }
        else
        {
            m_ShortInput.isSelected = false; 
        }
    }


    private string mInputStr = "";
    /// <summary>
    /// curValue is captured before the newline removal. If that captured text equals mInputStr, the
    /// method returns before spaces are removed; otherwise both newlines and spaces are stripped.
    /// </summary>
    private void OnLengthInputChange()
    {
        string curValue = m_LengthInput.value;
        if (m_LengthInput.value.Contains("\n"))
        {
            m_LengthInput.value = m_LengthInput.value.Replace("\n", "");
        }

        if(curValue.Equals(mInputStr))
        {
            return;
        }
        
        if (m_LengthInput.value.Contains(" "))
        {
            m_LengthInput.value = m_LengthInput.value.Replace(" ", "");
        }


    }

    private void OnShortInputChange()
    {
        string curValue = m_ShortInput.value;
        if (m_ShortInput.value.Contains("\n"))
        {
            m_ShortInput.value = m_ShortInput.value.Replace("\n", "");
        }
        
        if (curValue.Equals(mInputStr))
        {
            return;
        }

        if (m_ShortInput.value.Contains(" "))
        {
            m_ShortInput.value = m_ShortInput.value.Replace(" ", "");
        }


    }

    public void ClearContent()
    {
        if (m_IsLength)
        {
            m_LengthInput.value = "";
        }
        else
        {
            m_ShortInput.value = "";
        }
    }
	
	/// <summary>
	/// A value of 1 selects the long input; any other value selects the short one. Both inputs are
	/// emptied, so reusing the item for a new question starts blank.
	/// </summary>
	public void Init(int isLength, int titleId)
	{
		//1：长；2：短
		m_IsLength = isLength == 1 ? true : false;
		if(m_IsLength)
		{
			m_LengthObj.SetActive(true);
			m_ShortObj.SetActive(false);
		}
		else
		{
			m_LengthObj.SetActive(false);
			m_ShortObj.SetActive(true);
		}
		
		//这一题的id，在get输入信息中用得上
		m_Title.text = StrDictionary.GetClientDictionaryString(titleId);
		m_TitleId = titleId;

        m_ShortInput.value = "";
        m_LengthInput.value = "";
	}
	
	/// <summary>
	/// Returns the raw text of the visible input, which may be empty.
	/// </summary>
	public string GetContent()
	{
		if(m_IsLength)
		{
			return m_LengthInput.value;
		}
		else
		{
			return m_ShortInput.value;
		}
	}
}
