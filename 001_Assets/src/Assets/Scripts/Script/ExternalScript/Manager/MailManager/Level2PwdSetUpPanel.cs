/*
 * Form for setting the second-level password, with two input fields and a security question chosen
 * from a three-entry dropdown. Each time the form is enabled, question 1 is selected and the
 * dropdown collapses. Confirming sends both inputs and the question id in one request. Closing
 * clears the inputs before the close animation and deactivates the object when the animation ends.
 */
using System;
using UnityEngine;
using Shark;
using UnityEngine.UI;
public class Level2PwdSetUpPanel : ComponentBase
{
    #region 成员变量
    UIInput m_Input_1;

    UIInput m_Input_2;

    UILabel m_QuestionLabel;

    UILabel m_DescLabel;

    GameObject m_SmallPanel;

    GameObject m_UpIcon;

    GameObject m_DownIcon;

    /// <summary>
    /// Selected question from 1 to 3; it offsets the question string id and is sent as intParam_1.
    /// </summary>
    int nCurQuestionId;
    #endregion

    #region 系统函数
    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    #endregion

    #region 内部方法
    /// <summary>
    /// 组件初始化
    /// </summary>
    void SetAttributes()
    {
        AttributeList attr = GetAttrList();

        m_Input_1 = attr.m_lstGameObj[0].GetComponent<UIInput>();
        m_Input_2 = attr.m_lstGameObj[1].GetComponent<UIInput>();
        m_DescLabel = attr.m_lstGameObj[2].GetComponent<UILabel>();
        m_QuestionLabel = attr.m_lstGameObj[3].GetComponent<UILabel>();
        m_SmallPanel = attr.m_lstGameObj[4];
        m_UpIcon = attr.m_lstGameObj[5];
        m_DownIcon = attr.m_lstGameObj[6];

        // Buttons 0 to 3 are cleared before their handlers are added; buttons 2 and 5 both open
        // the dropdown.
        attr.m_lstUIButton[0].onClick.Clear();
        attr.m_lstUIButton[1].onClick.Clear();
        attr.m_lstUIButton[2].onClick.Clear();
        attr.m_lstUIButton[3].onClick.Clear();
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTrue));
        attr.m_lstUIButton[2].onClick.Add(new EventDelegate(ShowQuestionPanel));
        attr.m_lstUIButton[3].onClick.Add(new EventDelegate(CloseQuestionPanel));
        attr.m_lstUIButton[5].onClick.Add(new EventDelegate(ShowQuestionPanel));
        attr.m_lstUIButton[4].onClick.Add(new EventDelegate(CloseQuestionPanelWithSound));
        // Static labels take consecutive string ids, label i getting 1669327 + i, so the third
        // label (i = 2) gets 1669329.
        for (int i = 0; i < attr.m_lstLabel.Count; i++)
        {
            attr.m_lstLabel[i].text = StrDictionary.GetClientDictionaryString(1669327 + i);
        }
        m_DescLabel.text = StrDictionary.GetClientDictionaryString(1669334);
    }

    public override void OnEnable()
    {
        // Each enable rewires the dropdown entries and selects question 1 again.
        InitSmallPanel();
        SetQuestionId(1);
    }

    public override void OnDisable()
    {
        m_Input_1.value = "";
        m_Input_2.value = "";
        // The label is not touched here; the next OnEnable shows question 1 again.
        nCurQuestionId = 1;
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InitSmallPanel()
    {
        // Dropdown entries are the children of LabelList named 1, 2 and 3.
        for (int i = 1; i <= 3; i++)
        {
            UIEventListener.Get(m_SmallPanel.transform.Find("LabelList/" + i).gameObject).onClick = OnClickTag;
        }
    }
    /// <summary>
    /// 点击子项
    /// </summary>
    /// <param name="m_Go"></param>
    void OnClickTag (UnityEngine.GameObject m_Go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // The clicked entry's object name is parsed as the question id, so every entry must be
        // named with a plain integer or int.Parse throws.
        SetQuestionId(int.Parse(m_Go.name));
    }
    void SetQuestionId (int nId)
    {
        nCurQuestionId = nId;
        // Question n uses string 1669404 + n - 1 (question 2 gives 1669405) with the literal
        // [1851a6] token removed; choosing a question also collapses the dropdown.
        m_QuestionLabel.text = StrDictionary.GetClientDictionaryString(1669404 + nId - 1).Replace("[1851a6]", "");

        CloseQuestionPanel();
    }
    /// <summary>
    /// 关闭显示的Panel
    /// </summary>
    void CloseQuestionPanelWithSound()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CloseQuestionPanel();
    }
    void CloseQuestionPanel()
    {
        m_SmallPanel.SetActive(false);
        m_UpIcon.SetActive(false);
        m_DownIcon.SetActive(true);
    }
    /// <summary>
    /// 显示隐藏的Panel
    /// </summary>
    void ShowQuestionPanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        m_UpIcon.SetActive(true);
        m_DownIcon.SetActive(false);
        m_SmallPanel.SetActive(true);
        for (int i = 1; i <= 3; i++)
        {
            // The entry texts are rewritten on every open, and here the token is kept.
            m_SmallPanel.transform.Find("LabelList/" + i).GetComponent<UILabel>().text = StrDictionary.GetClientDictionaryString(1669404 + i - 1);
        }
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        // The inputs are cleared before the close animation starts.
        OnDisable();
        UIAnimationUtil.CommonCloseUI(this.gameObject, FinishCallBack);
    }

    void FinishCallBack()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 确定设置密码
    /// </summary>
    public void OnClickTrue()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_SetLevel2Pwd_Ask msg = new CG_SetLevel2Pwd_Ask();
        msg.Level2PwdType = (int)Level2PwdType.LPT_SET_LEVEL_2_PWD;
        msg.strParam_1 = m_Input_1.value;
        msg.strParam_2 = m_Input_2.value;
        // Both inputs are sent exactly as typed; nothing here compares them with each other.
        msg.intParam_1 = nCurQuestionId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    #endregion
}
