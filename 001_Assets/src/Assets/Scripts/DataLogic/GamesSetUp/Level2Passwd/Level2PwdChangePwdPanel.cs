/*
 * Runs the change-password dialog for the second-level password. On confirm, the three input
 * fields are read and sent to the server as one CG_SetLevel2Pwd_Ask of the change type, with no
 * local checks on their content. Closing plays a sound, wipes the inputs and runs the shared close
 * animation, whose callback deactivates the panel.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 描述 二级密码-修改密码-界面
/// </summary>
public class Level2PwdChangePwdPanel : ComponentBase
{
    private UIInput m_Input_1;
    private UIInput m_Input_2;
    private UIInput m_Input_3;
    private UIButton m_Input1_Btn;
    private UIButton m_Input2_Btn;
    private UIButton m_Input3_Btn;

    public override void Awake()
    {
        SetAttributes();
        OnEnable();

    }

    private void SetAttributes()
    {
        AttributeList list = GetAttrList();

        m_Input_1 = list.m_lstGameObj[0].GetComponent<UIInput>();
        m_Input_2 = list.m_lstGameObj[1].GetComponent<UIInput>();
        m_Input_3 = list.m_lstGameObj[2].GetComponent<UIInput>();

        // Only the close and confirm buttons are cleared before their handlers are added; buttons
        // 2 to 4 just play the input sound.
        list.m_lstUIButton[0].onClick.Clear();
        list.m_lstUIButton[1].onClick.Clear();
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTrue));

        list.m_lstUIButton[2].onClick.Add(new EventDelegate(ClickInput));
        list.m_lstUIButton[3].onClick.Add(new EventDelegate(ClickInput));
        list.m_lstUIButton[4].onClick.Add(new EventDelegate(ClickInput));
    }

    public override void OnDisable()
    {
        // Cleared whenever the panel is disabled or destroyed, so typed passwords do not carry
        // over to the next opening.
        m_Input_1.value = "";
        m_Input_2.value = "";
        m_Input_3.value = "";
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    void ClickInput()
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
        pwdReqMsg.Level2PwdType = (int)Opcodes.ELV2PWD_TYPE.ELV2PWD_TYPE_CHANGE_PWD;
        // The three fields map in order to strParam_1 through strParam_3 of the request.
        pwdReqMsg.strParam_1 = m_Input_1.value;
        pwdReqMsg.strParam_2 = m_Input_2.value;
        pwdReqMsg.strParam_3 = m_Input_3.value;
        NetworkSystem.Instance.SendMessage(pwdReqMsg);
    }



}
