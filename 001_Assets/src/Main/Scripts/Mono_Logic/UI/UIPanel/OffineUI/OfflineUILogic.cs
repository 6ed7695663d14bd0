/*
 * Backs a panel that shows the network layer's error message and offers two buttons: one asks
 * NetworkSystem to reconnect, and the other logs out and returns to login.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Shark;

public class OfflineUILogic : ComponentBase
{
    //成功提示面板
    private UIButton m_OkBtn;
    private UIButton m_CloseBtn;
    //错误提示面板
    private UILabel m_ErrorTipLab;

    public override void Awake()
    {
        SetAttributes();
    }

    void SetAttributes()
    {
        AttributeList mAttrList = GetAttrList();
        mAttrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnReconnect));
        mAttrList.m_lstUIButton[1].onClick.Add(new EventDelegate(SelectAccountBtnOnClick));

        // The error label is optional; without it, only the buttons are wired.
        if (mAttrList.m_lstLabel.Count > 0)
        {
            var label = mAttrList.m_lstLabel[0];
            this.m_ErrorTipLab = label;
            UIManager.SetLabel(this.m_ErrorTipLab, Shark.NetworkSystem.Instance.errorMsg);
        }
    }

    void OnReconnect()
    {
        Shark.NetworkSystem.Instance.ClientReconnect();
    }

    void SelectAccountBtnOnClick()
    {
        // In the editor, login reloads at once. Elsewhere a sound plays, cached UI is cleared,
        // logout starts, and the return to login waits 0.3 seconds in a coroutine run by
        // StartCoroutineManager.
        if (EnvUtils.IsUnity_Editor())
        {
            GameManager.Instance.BackToLogin();
        }
        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1);
            UIManager.ClearAllCacheUI();
            ChanConnector.StartLogout();
            StartCoroutineManager.inst.StartCoroutine(BackToLogin());
        }
    }

    IEnumerator BackToLogin()
    {
        yield return new WaitForSeconds(0.3f);
        GameManager.Instance.BackToLogin();
    }

    public override void OnEnable()
    {
    }
    public override void OnDisable()
    {
    }
    public override void OnDestroy()
    {
        OnDisable();
    }
}
