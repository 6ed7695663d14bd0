/*
 * A tab widget with a UIToggle whose click handler is set by the owner, separate selected and
 * unselected labels, and a red-point sprite. It may also have a lock button and two sprites that
 * the owner swaps per tab. Awake binds everything from the attribute list, so the other methods
 * must run after it, and it hides the lock button at the start.
 */
using UnityEngine;

public class AcToggleControl : ComponentBase
{
    /// <summary>
    /// Public so the owning panel can set the toggle state and the sprite names directly.
    /// </summary>
    public UIToggle m_InactiveBtn;
    public UISprite m_SprInactiveBtn;
    public UISprite m_SprSelect;

    private UILabel m_LabInactive;
    private UILabel m_LabActive;
    private UISprite m_SprRedPdint;
    private UIButton m_BtnLock;

    public override void Awake()
    {
        InitInspector();
        InitVar();
        OnEnable();
    }

    public override void OnEnable()
    {
        base.OnEnable();
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnDestroy()
    {
        ResetVar();
        ResetInspector();
    }

    public void InitPage(GameObject go, UIEventListener.VoidDelegate mClickDel)
    {
        // Assigns rather than adds, so calling it again replaces the earlier handler instead of
        // stacking it.
        UIEventListener.Get(m_InactiveBtn.gameObject).onClick = mClickDel;
    }

    public void SetLabName(string mName)
    {
        m_LabActive.text = mName;
        m_LabInactive.text = mName;
    }

    public void SetRedPoint(bool state)
    {
        if (m_SprRedPdint != null && m_SprRedPdint.enabled != state)
        {
            m_SprRedPdint.enabled = state;
        }
    }

    /// <summary>
    /// The lock object is changed only when its state differs. A handler is attached only when
    /// locking with one given, so unlocking leaves the old handler on the hidden button.
    /// </summary>
    public void SetLockState(bool state,UIEventListener.VoidDelegate mClickDel=null)
    {
        if (m_BtnLock != null && m_BtnLock.gameObject.activeSelf != state)
        {
            m_BtnLock.gameObject.SetActive(state);
        }

        if (state&&mClickDel!=null)
        {
            UIEventListener.Get(m_BtnLock.gameObject).onClick = mClickDel;
        }
    }

    public void SetTitleState(bool isSelect)
    {
        // Exactly one of the two labels is enabled at a time.
        m_LabActive.enabled = isSelect;
        m_LabInactive.enabled = !isSelect;
    }

    private void InitInspector()
    {
        AttributeList mListData = GetAttrList();
        if (mListData == null) return;
        GameObject tmpObj;

        tmpObj = mListData.m_lstGameObj[0];
        if (tmpObj != null)
            m_InactiveBtn = tmpObj.GetComponent<UIToggle>();
        
        m_LabInactive = mListData.m_lstLabel[0];
        m_LabActive = mListData.m_lstLabel[1];
        m_SprRedPdint = mListData.m_lstSprite[0];
        // The lock button and the two extra sprites are read only when their lists are long
        // enough; the labels and red-point sprite are always read.
        if (mListData.m_lstUIButton.Count > 0)
        {
            m_BtnLock = mListData.m_lstUIButton[0];
            SetLockState(false);
        }
        if (mListData.m_lstSprite.Count > 1)
        {
            m_SprInactiveBtn = mListData.m_lstSprite[1];
        }
        if (mListData.m_lstSprite.Count > 2)
        {
            m_SprSelect = mListData.m_lstSprite[2];
        }
    }

    private void InitVar()
    {
    }

    private void ResetInspector()
    {
        m_InactiveBtn = null;
        m_LabInactive = null;
        m_LabActive = null;
        m_SprRedPdint = null;
        m_BtnLock = null;
        m_SprInactiveBtn = null;
        m_SprSelect = null;
    }

    private void ResetVar()
    {
    }

}
