/*
 * Prompt that checks the second-level password: the typed value is sent to the server as an
 * LPT_CHECK_LEVEL_2_PWD request. Closing clears the field, plays the close animation and then
 * deactivates the object.
 */
using UnityEngine;
using Shark;
using UnityEngine.UI;

public class Level2PwdUnLock : ComponentBase
{
    #region 成员变量

    UIInput m_Input;

    UILabel m_DescLabel;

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

        m_Input = attr.m_lstGameObj[0].GetComponent<UIInput>();
        m_DescLabel = attr.m_lstGameObj[1].GetComponent<UILabel>();
        // Button 1 closes the prompt and button 0 confirms; the input's own UIButton only plays a
        // click sound.
        attr.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickClose));
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickTrue));
        m_DescLabel.text = StrDictionary.GetClientDictionaryString(1669395);

        m_Input.GetComponent<UIButton>().onClick.Add(new EventDelegate(InputClick));
    }
    void InputClick ()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
    }
    public override void OnDisable()
    {
        // OnClickClose and OnDestroy also call this, so the typed value is cleared on both paths.
        m_Input.value = "";
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        OnDisable();
        UIAnimationUtil.CommonCloseUI(this.gameObject, FinishCallBack);
    }

    void FinishCallBack()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 确定
    /// </summary>
    public void OnClickTrue()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        CG_SetLevel2Pwd_Ask msg = new CG_SetLevel2Pwd_Ask();
        msg.Level2PwdType = (int)Level2PwdType.LPT_CHECK_LEVEL_2_PWD;
        // The value is sent as typed, and the field is left as it is after sending.
        msg.strParam_1 = m_Input.value;
        NetworkSystem.Instance.SendMessage(msg);
    }


    #endregion
}
