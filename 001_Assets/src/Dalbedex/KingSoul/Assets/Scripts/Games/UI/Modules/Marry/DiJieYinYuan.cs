/// <summary>
/// Shows a two-portrait union panel. Awake binds the labels, sprites and three buttons from the
/// AttributeList, restarts every TweenAlpha and TweenScale beneath it, and then fills the texts and
/// portraits. Portrait placement depends on the player's sex: with Sex 1 the player goes in
/// m_Sprite_1 and the partner in m_Sprite_2, and otherwise the two are swapped. The partner's
/// portrait is set only when MarryManager returns a sect other than -1. Event_ShowYinYuanPanelBtn
/// shows or hides buttons 1 and 2 together. The action button requests friend and guild-member
/// data, opens UI 392 and closes this panel.
/// </summary>
public class DiJieYinYuan : ComponentBase
{
    #region 变量
    public UISprite m_Sprite_1;
    public UISprite m_Sprite_2;
    public UILabel m_Label_1;
    public UILabel m_Label_2;
    public UILabel m_Label_3;
    /// <summary>
    /// Kept so that ShowBtn can show or hide buttons 1 and 2 together. Button 1 closes the panel,
    /// as button 0 does.
    /// </summary>
    private UIButton m_Btn1 = null;
    private UIButton m_Btn2 = null;
    #endregion
    public override void Awake()
    {
        AttributeList m_AttrTmp = transform.GetComponent<AttributeList>();
        m_Sprite_1 = m_AttrTmp.m_lstGameObj[0].GetComponent<UISprite>();
        m_Sprite_2 = m_AttrTmp.m_lstGameObj[1].GetComponent<UISprite>();
        m_Label_1 = m_AttrTmp.m_lstGameObj[2].GetComponent<UILabel>();
        m_Label_2 = m_AttrTmp.m_lstGameObj[3].GetComponent<UILabel>();
        m_Label_3 = m_AttrTmp.m_lstGameObj[4].GetComponent<UILabel>();
        m_AttrTmp.m_lstUIButton[0].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickClose)));
        m_Btn1 = m_AttrTmp.m_lstUIButton[1];
        m_AttrTmp.m_lstUIButton[1].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickClose)));
        m_Btn2 = m_AttrTmp.m_lstUIButton[2];
        m_AttrTmp.m_lstUIButton[2].onClick.Add(new EventDelegate(new EventDelegate.Callback(OnClickBtn)));
        // Each tween is reset before it plays forward, so the opening animation runs from its
        // start every time Awake runs.
        TweenAlpha[] m_TweenAlpha = gameObject.GetComponentsInChildren<TweenAlpha>();
        TweenScale[] m_TweenScale = gameObject.GetComponentsInChildren<TweenScale>();
        for (int nIndex = 0; nIndex < m_TweenAlpha.Length; ++nIndex)
        {
            m_TweenAlpha[nIndex].ResetToBeginning();
            m_TweenAlpha[nIndex].PlayForward();
        }
        for (int nIndex = 0; nIndex < m_TweenScale.Length; ++nIndex)
        {
            m_TweenScale[nIndex].ResetToBeginning();
            m_TweenScale[nIndex].PlayForward();
        }
        // The button event is registered before Start fills the panel.
        OnEnable();
        Start();
    }
    public void Start()
    {
        InitPanel();
    }
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowYinYuanPanelBtn, new System.Action<bool>(ShowBtn));
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowYinYuanPanelBtn, new System.Action<bool>(ShowBtn));
    }

    //Show按键
    private void ShowBtn(bool bShow)
    {
        m_Btn1.gameObject.SetActive(bShow);
        m_Btn2.gameObject.SetActive(bShow);
    }

    //初始化界面
    private void InitPanel()
    {
        InitLabelInfo();
        string strTmp = string.Empty;
        string strTmp2 = string.Empty;
        // strTmp is the player's portrait suffix and strTmp2 is the opposite one, used for the
        // partner. Sex 1 gives 01 for the player and 02 for the partner; any other value reverses
        // them.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
        {
            strTmp = "01";
            strTmp2 = "02";
        }
        else
        {
            strTmp = "02";
            strTmp2 = "01";
        }
        if (GameManager.gameManager.PlayerDataPool.AttrData.Sex == 1)
        {
            // The player's sect part is MenPai rounded down to a multiple of 10, such as 23 giving
            // 20. The partner's sect from GetParnetMenPai is used as returned.
            m_Sprite_1.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) * 10, strTmp);
            int nMenpai = GameManager.gameManager.MarryManager.GetParnetMenPai();
            // A result of -1 leaves the partner sprite with whatever name it already had.
            if (nMenpai != -1)
            {
                m_Sprite_2.spriteName = string.Format("touxiang_icon_{0}_{1}", nMenpai, strTmp2);
            }
        }
        else
        {
            // The same formula applies, but the player is placed in m_Sprite_2 here.
            m_Sprite_2.spriteName = string.Format("touxiang_icon_{0}_{1}", (GameManager.gameManager.PlayerDataPool.AttrData.MenPai / 10) * 10, strTmp);
            int nMenpai = GameManager.gameManager.MarryManager.GetParnetMenPai();
            if (nMenpai != -1)
            {
                m_Sprite_1.spriteName = string.Format("touxiang_icon_{0}_{1}", nMenpai, strTmp2);
            }
        }
    }
    //初始化文本内容
    private void InitLabelInfo()
    {
        // All three labels come from fixed dictionary entries and do not depend on the player's
        // data.
        m_Label_1.text = StrDictionary.GetClientDictionaryString(34545);
        m_Label_2.text = StrDictionary.GetClientDictionaryString(34546);
        m_Label_3.text = StrDictionary.GetClientDictionaryString(34547);
    }

    #region Btn functions
    public void OnClickClose()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1.0f);
        UIManager.CloseUI(391);
    }

    public void OnClickBtn()
    {
        // Sends a friend sync first, then sets GuildManager.OpenMark before requesting the members
        // of PlayerDataPool.GuildId. After both sends it opens UI 392 and closes this panel
        // through OnClickClose.
        Shark.CG_SyncFriends msgTmp = new Shark.CG_SyncFriends();
        Shark.NetworkSystem.Instance.SendMessage(msgTmp);

        GameManager.gameManager.GuildManager.OpenMark = true;
        Shark.CG_GetAllGuildMembersData requestMemberMsg = new Shark.CG_GetAllGuildMembersData();
        requestMemberMsg.GuildId = GameManager.gameManager.PlayerDataPool.GuildId;
        Shark.NetworkSystem.Instance.SendMessage(requestMemberMsg);

        UIManager.ShowUI(392);

        OnClickClose();
    }
    #endregion
}
