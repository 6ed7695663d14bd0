/*
 * Drives an account settings panel. Awake binds widgets and fifteen buttons from the attribute
 * list to click handlers, fills in the head icon, level, name and server, then registers for the
 * switch-account success event, which OnDisable removes again. Most handlers play a sound and pass
 * work to the channel connector, the UI manager or the network system. Manual logout and a
 * successful account switch both clear cached UI, then start a coroutine on the shared coroutine
 * manager that returns to login after a short wait. The suggestion box checks its text, sends it
 * as a CG_Suggest message and then resets itself.
 */
using System.Collections;
using System.Collections.Generic;
using FB_Message;
using Shark;
using UnityEngine;

public class AccountSetLogic : ComponentBase
{
    private UISprite m_HeadIcon;
    private UILabel m_LevelLabel;
    private UILabel m_NameLabel;
    private UILabel m_ServerName;
    private UILabel m_UserCenterPromptLbl;

    private GameObject m_SharePanel;

    private GameObject m_SelectAccountBtn;

    private UILabel m_SuggestionLabel;
    private UIInput m_SuggestionInput;
    private UIButton m_UserCenterBtn;
    private UIButton m_SwitchAndBindBtn;


    /// <summary>
    /// Binds widgets by fixed position in the attribute list. Game objects 0 to 8 and buttons 0 to
    /// 14 must be ordered in the prefab exactly as indexed here, or the wrong widget is fetched and
    /// GetComponent can return null.
    /// </summary>
    private void InitInspector()
    {
        AttributeList tmpLst = GetAttrList();
        List<GameObject> gameObjLst = tmpLst.m_lstGameObj;
        m_HeadIcon = gameObjLst[0].GetComponent<UISprite>();
        m_LevelLabel = gameObjLst[1].GetComponent<UILabel>();
        m_NameLabel = gameObjLst[2].GetComponent<UILabel>();
        m_ServerName = gameObjLst[3].GetComponent<UILabel>();
        m_SharePanel = gameObjLst[4];
        m_SelectAccountBtn = gameObjLst[5];
        m_SuggestionLabel = gameObjLst[6].GetComponent<UILabel>();
        m_SuggestionInput = gameObjLst[7].GetComponent<UIInput>();
        m_UserCenterPromptLbl = gameObjLst[8].GetComponent<UILabel>();

        // Buttons 6 and 7 both route to the server selection handler. Buttons 4 and 10 are kept in
        // fields because their visibility is changed later.
        tmpLst.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickSendBtn));
        tmpLst.m_lstUIButton[1].onClick.Add(new EventDelegate(CloseSharePanel));
        tmpLst.m_lstUIButton[2].onClick.Add(new EventDelegate(ShareFriendBtnOnClick));
        tmpLst.m_lstUIButton[3].onClick.Add(new EventDelegate(ShareQuanBtnOnClick));

        m_UserCenterBtn = tmpLst.m_lstUIButton[4];
        m_UserCenterBtn.onClick.Add(new EventDelegate(ShowSharePanel));

        tmpLst.m_lstUIButton[5].onClick.Add(new EventDelegate(NoticeBtnOnClick));
        tmpLst.m_lstUIButton[6].onClick.Add(new EventDelegate(SelectServerBtnOnClick));
        tmpLst.m_lstUIButton[7].onClick.Add(new EventDelegate(SelectServerBtnOnClick));
        tmpLst.m_lstUIButton[8].onClick.Add(new EventDelegate(SelectAccountBtnOnClick));

        tmpLst.m_lstUIButton[9].onClick.Add(new EventDelegate(CopyPlayerInfoBtnOnClick));
        m_SwitchAndBindBtn = tmpLst.m_lstUIButton[10];
        m_SwitchAndBindBtn.onClick.Add(new EventDelegate(SwitchAndBindBtnOnClick));

        tmpLst.m_lstUIButton[11].onClick.Add(new EventDelegate(FansBtnOnClick));
        tmpLst.m_lstUIButton[12].onClick.Add(new EventDelegate(LineBtnOnClick));
        tmpLst.m_lstUIButton[13].onClick.Add(new EventDelegate(QuestionBtnOnClick));
        tmpLst.m_lstUIButton[14].onClick.Add(new EventDelegate(TransferBtnOnClick));

        // The transfer button's visibility is set here from the bridge flag and the platform, but
        // the block below sets it inactive again, so that later assignment wins.
        if (GfxLogicBrige.Instance.IsTiShenFu() && EnvUtils.IsUNITY_IOS())
        {
            tmpLst.m_lstUIButton[14].gameObject.SetActive(false);
        }
        else
        {
            tmpLst.m_lstUIButton[14].gameObject.SetActive(true);
        }

        // Buttons 11 to 13 go through UIChecker with the same flag, so changing bActive shows or
        // hides all three together.
        bool bActive = false;
        UIChecker.SetActive(tmpLst.m_lstUIButton[11].gameObject, bActive);
        UIChecker.SetActive(tmpLst.m_lstUIButton[12].gameObject, bActive);
        UIChecker.SetActive(tmpLst.m_lstUIButton[13].gameObject, bActive);
        tmpLst.m_lstUIButton[14].gameObject.SetActive(false);

        // Visibility of the user-center button and its prompt depends on the channel. English or
        // ChuJian channels show the button with string 2002118, and every other channel hides it
        // and shows 2002094.
        string chanId = ChanConnector.GetChannelId();
        if (ChanConnector.IsEnglishAnyChannel() || ChanConnector.IsChuJianAnyChannel())
        {
            m_UserCenterBtn.gameObject.SetActive(true);
            m_UserCenterPromptLbl.text = StrDictionary.GetClientDictionaryString(2002118);
        }
        else
        {
            m_UserCenterBtn.gameObject.SetActive(false);
            m_UserCenterPromptLbl.text = StrDictionary.GetClientDictionaryString(2002094);
        }
    }

    /// <summary>
    /// Order matters here. Widgets must be bound before InitPlayerInfo writes to them, and OnEnable
    /// is called directly so the event handler is also registered during first setup.
    /// </summary>
    public override void Awake()
    {
        InitInspector();
        InitPlayerInfo();
        OnEnable();
    }

    /// <summary>
    /// Registers SwitchAccountSuccess for the switch-account event. OnDisable unregisters it,
    /// pairing each enable with a disable.
    /// </summary>
    public override void OnEnable()
    {
        GfxLogicBrige.GfxEventManager.RegisterEvent(GfxEventType.Gfx_OnSwitchAccountSuccess,
            new GfxMyEventHandler(SwitchAccountSuccess));
    }

    public override void OnDisable()
    {
        GfxLogicBrige.GfxEventManager.UnRegisterEvent(GfxEventType.Gfx_OnSwitchAccountSuccess,
            new GfxMyEventHandler(SwitchAccountSuccess));
    }

    /// <summary>
    /// 初始化角色属性
    /// </summary>
    void InitPlayerInfo()
    {
        // Reads the data pool, the main player and the login info. The main player must already
        // exist, because its BaseAttr is used without a null check.
        RoleAttrData attr = GameManager.gameManager.PlayerDataPool.AttrData;
        GameManager.Instance.SetHeadIcon(m_HeadIcon, attr.MenPai, attr.Sex);
        // string.Concat turns the numeric level into text, so level 35 becomes "35".
        m_LevelLabel.text = string.Concat(attr.Level);
        m_NameLabel.text = ObjManager.Instance.MainPlayer.BaseAttr.RoleName;
        m_ServerName.text = GameManager.gameManager.LoginInfo.AccData.m_strServerName;
        SetSwitchAndBindBtn();
    }

    #region UI按钮事件

    /// <summary>
    /// 公告专版
    /// </summary>
    public void NoticeBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        
        // Opens UI 177. The completion callback is empty, so nothing follows whether the UI shows
        // or fails.
        UIManager.ShowUI(177, OnShowPlacardUIOver);
    }

    private void OnShowPlacardUIOver(bool bSucc, object[] param)
    {
    }

    public void ShowSharePanel()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        
        // Plays the click sound now, then runs the coroutine so the channel user center opens half
        // a second later.
        AddAndProcessCoroutine(ShowUserCenter());
    }

    IEnumerator ShowUserCenter()
    {
        yield return new WaitForSeconds(0.5f);
        
        ChanConnector.ShowUserCenter();
    }

    public void CloseSharePanel()
    {
        // The close sound only plays when the panel was actually open, so repeated clicks stay
        // silent.
        if (m_SharePanel.activeSelf)
        {
            m_SharePanel.SetActive(false);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
    }

    public void ShareFriendBtnOnClick()
    {
        // Reads share text, description and image address from client config ids 17, 15 and 16.
        // After that, only the sound effect is played.
        string content = FB_ClientConfigProvider.Instance.GetDataById(17).StringParam;
        string desc = FB_ClientConfigProvider.Instance.GetDataById(15).StringParam;
        string imgurl = FB_ClientConfigProvider.Instance.GetDataById(16).StringParam;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    public void ShareQuanBtnOnClick()
    {
        string content = FB_ClientConfigProvider.Instance.GetDataById(17).StringParam;
        string desc = FB_ClientConfigProvider.Instance.GetDataById(15).StringParam;
        string imgurl = FB_ClientConfigProvider.Instance.GetDataById(16).StringParam;

        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    public void SelectRoleBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    public void SelectServerBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
    }

    /// <summary>
    /// Both platform branches run the same steps: sound, clearing cached UI, channel logout, then
    /// the delayed return to login.
    /// </summary>
    public void SelectAccountBtnOnClick()
    {
        if (EnvUtils.IsUNITY_IOS())
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            UIManager.ClearAllCacheUI();
            //退出游戏
            ChanConnector.StartLogout();
            // The coroutine is started on the shared StartCoroutineManager, so its lifetime is
            // tied to that manager and not to this panel.
            StartCoroutineManager.inst.StartCoroutine(BackToLogin());
        }

        else
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            UIManager.ClearAllCacheUI();
            //退出游戏
            ChanConnector.StartLogout();
            StartCoroutineManager.inst.StartCoroutine(BackToLogin());
        }
    }

    /// <summary>
    /// Waits 0.3 seconds of scaled time before handing control to GameManager.BackToLogin.
    /// </summary>
    IEnumerator BackToLogin()
    {
        yield return new WaitForSeconds(0.3f);

        GameManager.Instance.BackToLogin();
    }

    private void SwitchAndBindBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        ChanConnector.ShowSwitchAndBindDialog();
    }

    /// <summary>
    /// Handles a successful account switch. It follows the same path as manual logout, but without
    /// the sound or the channel logout call.
    /// </summary>
    private void SwitchAccountSuccess()
    {
        UIManager.ClearAllCacheUI();
        StartCoroutineManager.inst.StartCoroutine(BackToLogin());
    }

    /// <summary>
    /// The two flags are computed from the platform, but the visibility set below is fixed. The
    /// select-account button is always shown and the switch-and-bind button is always hidden.
    /// </summary>
    private void SetSwitchAndBindBtn()
    {
        bool bCanSwitch = (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_IPHONE()) ? true : false;
        bool bCanBind = (!EnvUtils.IsUNITY_IOS() && !EnvUtils.IsUnity_Editor()) ? true : false;

        UIChecker.SetActive(m_SelectAccountBtn, true);
        UIChecker.SetActive(m_SwitchAndBindBtn.gameObject, false);
    }

    public void OnClickSendBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        // Null or empty text shows tip 2002075, and more than 50 characters shows tip 2002078. A
        // suggestion of exactly 50 characters passes.
        if (string.IsNullOrEmpty(m_SuggestionInput.value))
        {
            MessageTipManager.ShowTips(2002075);
            return;
        }

        if (m_SuggestionInput.value.Length > 50)
        {
            MessageTipManager.ShowTips(2002078);
            return;
        }

        CG_Suggest msg = new CG_Suggest();
        msg.PlatformId = ChanConnector.GetPlatformEnName();
        msg.PlatformName = ChanConnector.GetPlatformCnName();
        msg.ChannelId = ChanConnector.GetChannelId();
        msg.ChannelName = ChanConnector.GetChannelName();
        // The device fields are filled from SystemInfo first and then replaced by the platform
        // branch. The sent pair is therefore fixed: Android gives "3", iPhone gives "4", and
        // anything else, including the editor, gives "5".
        msg.DeviceId = SystemInfo.deviceUniqueIdentifier;
        msg.DeviceName = SystemInfo.deviceModel;
        if (Application.platform == RuntimePlatform.Android)
        {
            msg.DeviceId = "3";
            msg.DeviceName = "android device";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            msg.DeviceId = "4";
            msg.DeviceName = "iOS device";
        }
        else
        {
            msg.DeviceId = "5";
            msg.DeviceName = "other device";
        }
        msg.Suggestion = m_SuggestionInput.value;

        NetworkSystem.Instance.SendMessage(msg);

        // After sending, the label is replaced with string 2002087 and the input is cleared. A
        // second click without new text therefore stops at the empty check.
        m_SuggestionLabel.text = StrDictionary.GetClientDictionaryString(2002087);
        m_SuggestionInput.value = null;

        MessageTipManager.ShowTips(2002080);
    }

    public void CopyPlayerInfoBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Copies the role name, GUID and server name, formatted by string 2002043. With no main
        // player, nothing is copied and no tip is shown.
        if (ObjManager.Instance.MainPlayer != null)
        {
            PushNotificationConnector.CopyTextToClipboard(
                StrDictionary.GetClientDictionaryString(2002043,
                    ObjManager.Instance.MainPlayer.BaseAttr.RoleName,
                    ObjManager.Instance.MainPlayer.GUID,
                    GameManager.gameManager.LoginInfo.AccData.m_strServerName));
            MessageTipManager.ShowTips(StrDictionary.GetClientDictionaryString(60015));
        }
    }

    /// <summary>
    /// The three community handlers use sound 22003 instead of 22021, and each only forwards the
    /// request to the channel connector.
    /// </summary>
    private void FansBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChanConnector.OpenFBFanGroup();
    }

    private void LineBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChanConnector.OpenLineComunity();
    }

    private void QuestionBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ChanConnector.ShowQuestion();
    }

    private void TransferBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);

        // Needs a main player to be present. Its GUID and the level from the data pool are passed
        // to the channel as strings.
        string roleId = ObjManager.Instance.MainPlayer.GUID.ToString();
        string roleLevel = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level.ToString();
        ChanConnector.ShowTransferCustomDialog(roleId, roleLevel);
    }

    #endregion
}
