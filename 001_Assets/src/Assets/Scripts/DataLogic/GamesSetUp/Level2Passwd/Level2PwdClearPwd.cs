/*
 * Runs the clear-password dialog: it shows a description and the player's chosen security
 * question. On confirm it sends the typed answer to the server as a cancel-type
 * CG_SetLevel2Pwd_Ask with intParam_1 set to 1. Closing clears the input and plays the shared
 * close animation, after which the panel is deactivated.
 */
using System;
using Shark;
using UnityEngine;

/// <summary>
/// 描述 二级密码-清除密码-界面
/// </summary>
public class Level2PwdClearPwd : ComponentBase
{
    private UIInput m_Input;
    private UILabel m_DescLabel;
    private UILabel m_QuestionLabel;
    private UIButton m_Input_Btn;

    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    void SetAttributes()
    {
        AttributeList list = GetAttrList();

        m_Input = list.m_lstGameObj[0].GetComponent<UIInput>();
        m_DescLabel = list.m_lstGameObj[1].GetComponent<UILabel>();
        m_QuestionLabel = list.m_lstGameObj[2].GetComponent<UILabel>();

        list.m_lstUIButton[0].onClick.Clear();
        list.m_lstUIButton[1].onClick.Clear();

        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTrue));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(InputClick));

        m_DescLabel.text = StrDictionary.GetClientDictionaryString(1669389);

    }


    /// <summary>
    /// The question text id is the stored mission data value minus one plus 1669404, so a stored 1
    /// gives 1669404 and a stored 3 gives 1669406. The literal "[1851a6]" markup is stripped from
    /// the result, and running here refreshes the question each time the panel is shown.
    /// </summary>
    public override void OnEnable()
    {
        //安全问题
        m_QuestionLabel.text = StrDictionary.GetClientDictionaryString(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDID_SETTING_SAFETY_QUESTION) - 1 + 1669404).Replace("[1851a6]", "");
    }


    /// <summary>
    /// Clears the answer so it is not shown again when the panel reopens.
    /// </summary>
    public override void OnDisable()
    {
        m_Input.value = "";
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void InputClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }


    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        OnDisable();
        UIAnimationUtil.CommonCloseUI(gameObject, FinishCallBack);
    }

    void FinishCallBack()
    {
        gameObject.SetActive(false);
    }

    public void OnClickTrue()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var pwdReqMsg = new CG_SetLevel2Pwd_Ask();
        pwdReqMsg.Level2PwdType = (int)Opcodes.ELV2PWD_TYPE.ELV2PWD_TYPE_CANCEL;
        pwdReqMsg.strParam_1 = m_Input.value;
        pwdReqMsg.intParam_1 = 1;
        NetworkSystem.Instance.SendMessage(pwdReqMsg);

    }


}
