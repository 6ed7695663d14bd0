/*
 * Shows one survey choice: Init picks a square or circle icon from the question's selection count,
 * fills the long or short label with the answer text, stores the answer id and clears the tick. A
 * click on its button or on either background object fires Event_SurveyOptionClick with that id.
 * The panel decides the outcome and calls RevertSelect or RefreshSelectIcon, which keep the tick
 * in step with IsSelectFlag.
 */
using Common;
using Games.Item;
using Games.Tools;
using Net.GateService;
using PBGameData;
using UI;
using UnityEngine;

public class SurveySelectItem : ComponentBase
{
    private GameObject m_LengthObj;
    private GameObject m_ShortObj;
    private GameObject m_SelectIcon;
    private UILabel m_LengthLabel;
    private UILabel m_ShortLabel;
    private UISprite m_IconAppearance;
    private UIButton m_SelectBtn;
    /// <summary>
    /// Selection state read and set by the panel; the tick shows it only after RevertSelect or
    /// RefreshSelectIcon.
    /// </summary>
    public bool IsSelectFlag;
    private int m_AnswerId;

    public override void Awake()
    {
        AttributeList attr = GetAttrList();
        m_LengthObj = attr.m_lstGameObj[0];
        m_ShortObj = attr.m_lstGameObj[1];
        m_SelectIcon = attr.m_lstGameObj[2];

        m_LengthLabel = attr.m_lstLabel[0];
        m_ShortLabel = attr.m_lstLabel[1];

        m_IconAppearance = attr.m_lstSprite[0];
        m_SelectBtn = attr.m_lstUIButton[0];
        // Clears existing handlers so only OnSelectBtnClick responds to the button.
        m_SelectBtn.onClick.Clear();

        m_SelectBtn.onClick.Add(new EventDelegate(OnSelectBtnClick));
        UIEventListener.Get(attr.m_lstGameObj[3]).onClick = OnBgClick;
        UIEventListener.Get(attr.m_lstGameObj[4]).onClick = OnBgClick;
    }

    void OnBgClick(GameObject go)
    {
        OnSelectBtnClick();
    }

    private void OnSelectBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);

        // The item leaves its own tick alone here and waits for the panel to call back.
        CEventManager.Instance.FireEvent<int>(EEventType.Event_SurveyOptionClick, m_AnswerId);
    }

    public void Init(int selectNum, int isLength, int answerId)
    {
        m_SelectIcon.SetActive(false);
        if (selectNum > 1)//用来判断单选多选
        {
            m_IconAppearance.spriteName = "Survey_SelectSquare";
        }
        else
        {
            m_IconAppearance.spriteName = "Survey_Circle";
        }

        string answerText = StrDictionary.GetClientDictionaryString(answerId);

        if (isLength == 1)//长短选项样式1长2短
        {
            m_LengthObj.SetActive(true);
            m_ShortObj.SetActive(false);
            m_LengthLabel.text = answerText;
        }
        else
        {
            m_ShortObj.SetActive(true);
            m_LengthObj.SetActive(false);
            m_ShortLabel.text = answerText;
        }

        m_AnswerId = answerId;
        IsSelectFlag = false;
    }

    public void RefreshSelectIcon()
    {
        if (IsSelectFlag)
        {
            m_SelectIcon.SetActive(true);
        }
        else
        {
            m_SelectIcon.SetActive(false);
        }
    }

    public int GetAnswerId()
    {
        return m_AnswerId;
    }

    public void RevertSelect()
    {
        // Flips the flag and shows the tick to match, whereas RefreshSelectIcon only shows the
        // current flag.
        IsSelectFlag = !IsSelectFlag;
        if (IsSelectFlag)
        {
            m_SelectIcon.SetActive(true);
        }
        else
        {
            m_SelectIcon.SetActive(false);
        }
    }
}
