/*
 * Asks the server to force-cancel the second-level password: confirm sends a force-cancel
 * CG_SetLevel2Pwd_Ask with no parameters, and both other buttons close the panel.
 */
using Shark;
using UnityEngine;
/// <summary>
/// 描述 二级密码-强制解锁-界面
/// </summary>
public class Level2PwdForceLock2Panel : ComponentBase
{
    private UILabel m_DescLabel;

    public override void Awake()
    {
        SetAttributes();
        OnEnable();
    }

    void SetAttributes()
    {
        AttributeList list = GetAttrList();

        m_DescLabel = list.m_lstGameObj[0].GetComponent<UILabel>();
        list.m_lstUIButton[0].onClick.Clear();
        list.m_lstUIButton[1].onClick.Clear();
        list.m_lstUIButton[2].onClick.Clear();
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickTrue));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(OnClickClose));

        m_DescLabel.text = StrDictionary.GetClientDictionaryString(1669355); ;

    }

    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
        OnDisable();
        // No finish callback is passed, so this method does not deactivate the panel itself after
        // the close animation.
        UIAnimationUtil.CommonCloseUI(gameObject, null);
    }

    public void OnClickTrue()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        var pwdReqMsg = new CG_SetLevel2Pwd_Ask();
        pwdReqMsg.Level2PwdType = (int)Opcodes.ELV2PWD_TYPE.ELV2PWD_TYPE_FORCECANCEL_ASK;
        NetworkSystem.Instance.SendMessage(pwdReqMsg);

    }


}
