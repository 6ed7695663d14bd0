/*
 * Handles a code-exchange panel. Awake finds its widgets by fixed child paths, fills four labels
 * from dictionary strings and wires the button. On click, the handler stops with a tip in either
 * of two scene conditions. Otherwise it plays a sound and sends the input text when it is not
 * empty.
 */
using Shark;
using UnityEngine;
using Games;

public class DuiHuanLogic : ComponentBase
{
    private UIInput m_Input;
    private UILabel m_label1;
    private UILabel m_label2;
    private UILabel m_label3;
    private UILabel m_Label4;
    private GameObject m_BtnObj;

    public override void Awake()
    {
        // Each path must exist under this transform. Find returns null for a missing child, and
        // calling GetComponent on it throws.
        m_Input = transform.Find("MainPanel/inputPanel/input").GetComponent<UIInput>();
        m_label1 = transform.Find("MainPanel/Bg/List/Sprite1/Label1").GetComponent<UILabel>();
        m_label2 = transform.Find("MainPanel/Bg/List/Sprite2/Label2").GetComponent<UILabel>();
        m_label3 = transform.Find("MainPanel/Bg/List/Sprite3/Label3").GetComponent<UILabel>();
        m_Label4 = transform.Find("MainPanel/inputPanel/input/Label").GetComponent<UILabel>();
        m_BtnObj = transform.Find("MainPanel/Btn").gameObject;
        
        UIManager.SetLabel(m_label1, StrDictionary.GetClientDictionaryString(47001));
        UIManager.SetLabel(m_label2, StrDictionary.GetClientDictionaryString(47002));
        UIManager.SetLabel(m_label3, StrDictionary.GetClientDictionaryString(47003));
        UIManager.SetLabel(m_Label4, StrDictionary.GetClientDictionaryString(47004));

        UIEventListener.Get(m_BtnObj).onClick = DuiHuanBtnOnClick;

        OnEnable();
    }

    public void DuiHuanBtnOnClick(GameObject m_Obj)
    {
        // The other-world check runs before the ShenYu check, so only the first matching tip is
        // shown.
        if (Utils.IsInOtherWorld(false))
        {
            MessageTipManager.ShowTips(99115);
            return;
        }

        if (Utils.IsInShenYu(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
        {
            MessageTipManager.ShowTips(99244);
            return;
        }

        // The sound plays once both checks pass, even when the input is empty.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        // Only an empty string is held back. Whitespace-only text is sent unchanged.
        if (m_Input.value.Length > 0 )
        {
            CG_DuiHuanCode_Ask vRequest = new CG_DuiHuanCode_Ask();
            vRequest.InputValue = m_Input.value;
            NetworkSystem.Instance.SendMessage(vRequest);
        }
    }
}
