/*
 * Runs the login screen. Awake takes pre-placed objects from the attribute list by fixed index,
 * registers button handlers, starts the background video and logo loads, and then calls OnEnable
 * and Start directly. Start fills the account and version labels, builds the server lists, and
 * creates the placard popup under the pop-up root. It then either starts SDK login or logs in
 * directly, splits the agreement texts into lines, and starts a repeating CountDown timer that
 * enters the game on its own when it reaches zero, unless a panel is open. Server title settings
 * are read from hotfix config once, their atlases and CDN textures are preloaded into two
 * dictionaries, and OnDestroy releases all of it.
 */
using System.Collections;
using System.Collections.Generic;
using Battle;
using Common.LogicSystem.Skill;
using Common.Utils;
using Common.ClientConfig;
using Common.ExternalInterface;
using Common.Id2Resource;
using Common.Localization;
using Common.State;
using Config;
using Engine;
using Games;
using Games.GlobeDefine;
using Games.Login;
using Games.LogicManager;
using Games.LogicObj;
using GameLoader.Utils;
using GameLoader.PreLoad;
using Games.UI;
using GameSystem;
using Numerics;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Video;
using Shark;

public partial class LoginUI : ComponentBase
{
    GameObject m_loginMount;
    /// <summary>
    /// While this object is active, CountDown is paused and reset to its default.
    /// </summary>
    GameObject m_serverMount;
    UIGrid m_CommonServerGrid;
    UIGrid m_RecommendServerGrid;
    UIGrid m_serverListGrid; //列表按钮产生的大区组

    //在list默认选项中产生的小区
    UIGrid m_TuijianGrid; //推荐服务器按钮产生的小区
    GameObject m_serverListItemObj; //小区预制体
    GameObject m_CommonServerBtn; //常用服务器按钮
    GameObject m_RecommendBtn; //推荐服务器按钮
    GameObject m_TuiJianBtn; //推荐大区按钮
    GameObject m_UserCenterBtn; //用户中心按钮
    UIScrollView m_BtnScrolView; //按钮组滑动
    UIScrollView m_CommonScrolView; //常用服务器滚动面板
    UIScrollView m_RecommendScrolView; //推荐服务器滚动面板
    UIScrollView m_TuiJianScrolView; //推荐大区滚动面板
    GameObject m_CommonServerPanel; //常用服务器的预制体
    GameObject m_RecommendServerPanel; //推荐服务器的预制体 //在listUI的panel组中显示的
    GameObject m_TuiJianPanel; //推荐大区的预制体
    Transform m_TopRight; //右上选服务器信息
    Transform logoObj;
    /// <summary>
    /// Static, so it outlives any single LoginUI instance.
    /// </summary>
    public static ServerItemProperty m_selectedServerItemProperty;
    SelectedServerInfo m_selectedServerObj;
    UIButton m_enterGameButton;
    UIButton m_selectedServerButton;
    GameObject m_afterYYBSDKLoginPanel;
    GameObject m_beforeYYBSDKLoginPanel;
    UILabel EngineVersionLabel;
    UILabel ProductVersionLabel;
    MessageTips m_MessageTips; //登出提示
    GameObject m_SelectAccountBtn;
    GameObject m_CreateRoleButton;
    public static bool IsShowSvrLst = false;

    GameObject m_loginBtnEffectPoint;
    UIButton m_EnterBtn;
    UILabel m_lblAccount;
    GameObject m_LabelComp1Go;
    GameObject m_LabelComp2Go;
    UILabel m_CountDownTimeLab;
    /// <summary>
    /// Title config keyed by ServerId. InitSvrTitleLst builds it, and UpdateServerTitle looks it up
    /// with a server item's IndexNumber, so those two numbers must match for a title to appear.
    /// </summary>
    Dictionary<int, SvrTitle> m_SvrTitleCfg;

    /// <summary>
    /// Atlas preload tasks keyed by the title's Pargma1 path, so titles that share one atlas start
    /// only one task.
    /// </summary>
    Dictionary<string, PreloadRsTask> m_AtlasDict;
    /// <summary>
    /// Textures from DownCDNTex, keyed by URL. They arrive asynchronously, so a lookup can miss
    /// until the download has finished.
    /// </summary>
    Dictionary<string, Texture> m_TexDict;

    int topInset;
    int bottomInset;
    int leftInset;
    int rightInset;

    public bool flag = false;
    GameObject m_ResPlaCard;
    GameObject m_GOPlacard;
    GameObject m_ClickSprite;
    GameObject m_FirstPanel;
    GameObject m_SecondPanel;
    GameObject m_Agreementlabel;
    public GameObject m_firstTag;
    public GameObject m_SecondTag;
    public GameObject m_Title;
    public GameObject m_Text;
    public GameObject m_Panel;
    public UIScrollView m_RightScrollView;
    public GameObject m_Table;

    const float NEXT_PRESS_TIME_DELAY = 10.0f;
    /// <summary>
    /// Set to Time.time by StartSDKLogin.
    /// </summary>
    float fLastClickTime2 = 0f;

    /// <summary>
    /// Four empty child nodes of this object, created in Awake only while still null.
    /// </summary>
    GameObject itemRoot01;
    GameObject itemRoot02;
    GameObject itemRoot03;
    GameObject itemRoot04;

    ComponentBase m_PlacardComponentBase;

    /// <summary>
    /// Agreement texts split by newline in Start. Init turns each line into one label under
    /// m_Table, named by its index.
    /// </summary>
    private string[] m_GameAgreement;
    private string[] m_GameAgreement2;

    MessageTips messageTip;

    GameObject m_fengmianModel;
    GameObject m_Mask;
    GameObject m_TipLabelGo;
    UILabel m_TipLabel;
    VideoPlayerControl videoPlayerControl;

    /// <summary>
    /// Id of the CountDown timer registered in Start.
    /// </summary>
    int m_TimerId;
    bool m_bSendLogin = false;

    /// <summary>
    /// Builds m_SvrTitleCfg and starts loading the art the titles need. It does nothing until
    /// HotfixCfgMgr reports it is initialized. Each stage is skipped once its dictionary exists, so
    /// a repeat call after everything is built returns early. Any exception is logged rather than
    /// thrown, so Awake carries on.
    /// </summary>
    private void InitSvrTitleLst()
    {
        if (!Singleton<HotfixCfgMgr>.Instance.IsInit())
            return;

        try
        {
            // The map is created before the null check, so when there are no titles an empty map
            // is kept and this call returns before the asset dictionaries are created.
            if (null == m_SvrTitleCfg)
            {
                m_SvrTitleCfg = new Dictionary<int, SvrTitle>();
                var titles = Singleton<HotfixCfgMgr>.Instance.GetSvrTitles();
                if (null == titles)
                {
                    return;
                }
                var titleDataArray = Singleton<HotfixCfgMgr>.Instance.GetSvrTitles();
                foreach (var cfgInfo in titleDataArray)
                {
                    // Assigning through the indexer means a repeated ServerId keeps the last entry
                    // instead of throwing, as Add would.
                    m_SvrTitleCfg[cfgInfo.ServerId] = cfgInfo;
                }
            }

            // Both dictionaries already exist, so the loads were started on an earlier call.
            if (null != m_AtlasDict && null != m_SvrTitleCfg)
                return;

            m_AtlasDict = new Dictionary<string, PreloadRsTask>();
            m_TexDict = new Dictionary<string, Texture>();
            var et = m_SvrTitleCfg.GetEnumerator();
            while (et.MoveNext())
            {
                var title = et.Current.Value;
                // 图集
                if (title.IsAtlas() || title.IsAtlasAni())
                {
                    if (!string.IsNullOrEmpty(title.Pargma1) && !m_AtlasDict.ContainsKey(title.Pargma1))
                    {
                        var atlas = new PreloadRsTask(title.Pargma1);
                        GameManager.gameManager.ABManager.AddLoadTask(atlas);
                        m_AtlasDict.Add(title.Pargma1, atlas);
                    }
                }
                else if (!string.IsNullOrEmpty(title.Pargma1) && title.IsCDNTex() && !m_TexDict.ContainsKey(title.Pargma1))
                {
                    StartCoroutineManager.inst.StartCoroutine(DownCDNTex(title.Pargma1));
                }
            }
        }
        catch (System.Exception ee)
        {
            LogModule.ErrorLog("### " + ee.ToString());
        }
    }

    private IEnumerator DownCDNTex(string url)
    {
        var www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
            m_TexDict.Add(url, www.texture);
        else
            LogModule.ErrorLog("### DownSvrTitleCfgCo  " + www.error + " " + url);
    }

    /// <summary>
    /// Gives a server item its title config plus the matching asset: the downloaded texture for CDN
    /// titles, the preload task for atlas titles, and null for other kinds or while the asset is
    /// not ready. Items whose IndexNumber has no title are left untouched.
    /// </summary>
    private void UpdateServerTitle(ServerItemProperty svrItem)
    {
        SvrTitle title;
        if (null != m_SvrTitleCfg && m_SvrTitleCfg.TryGetValue(svrItem.IndexNumber, out title))
        {
            svrItem.UpdateSvrTitle(
                title,
                (title.IsCDNTex() && m_TexDict.ContainsKey(title.Pargma1)) ? m_TexDict[title.Pargma1] : null,
                ((title.IsAtlas() || title.IsAtlasAni()) && m_AtlasDict.ContainsKey(title.Pargma1)) ? m_AtlasDict[title.Pargma1] : null);
        }
    }

    /// <summary>
    /// Every field comes from a fixed position in the prefab's attribute lists, so reordering those
    /// lists changes which object each field receives. Start and all click handlers depend on these
    /// assignments.
    /// </summary>
    public override void Awake()
    {
        InitSvrTitleLst();

        AttributeList l = GetAttrList();
        m_loginMount = l.m_lstGameObj[0];
        m_serverMount = l.m_lstGameObj[1];
        m_CommonServerGrid = l.m_lstGameObj[2].GetComponent<UIGrid>();
        m_RecommendServerGrid = l.m_lstGameObj[3].GetComponent<UIGrid>();
        m_serverListGrid = l.m_lstGameObj[4].GetComponent<UIGrid>();
        m_TuijianGrid = l.m_lstGameObj[5].GetComponent<UIGrid>();
        m_serverListItemObj = l.m_lstGameObj[6];
        m_CommonServerBtn = l.m_lstGameObj[7];
        m_BtnScrolView = l.m_lstGameObj[8].GetComponent<UIScrollView>();
        m_CommonScrolView = l.m_lstGameObj[9].GetComponent<UIScrollView>();
        m_RecommendScrolView = l.m_lstGameObj[10].GetComponent<UIScrollView>();
        m_TuiJianScrolView = l.m_lstGameObj[11].GetComponent<UIScrollView>();
        m_CommonServerPanel = l.m_lstGameObj[12];
        m_RecommendServerPanel = l.m_lstGameObj[13];
        m_TuiJianPanel = l.m_lstGameObj[14];
        m_selectedServerObj = CheckAndAddComp<SelectedServerInfo>(l.m_lstGameObj[15]);
        m_enterGameButton = l.m_lstGameObj[16].GetComponent<UIButton>();
        m_selectedServerButton = l.m_lstGameObj[17].GetComponent<UIButton>();
        m_afterYYBSDKLoginPanel = l.m_lstGameObj[18];
        m_beforeYYBSDKLoginPanel = l.m_lstGameObj[19];
        EngineVersionLabel = l.m_lstLabel[0];
        ProductVersionLabel = l.m_lstLabel[1];
        m_lblAccount = l.m_lstLabel[2];
        m_CountDownTimeLab = l.m_lstLabel[3];
        m_MessageTips = CheckAndAddComp<MessageTips>(l.m_lstGameObj[20]);
        m_SelectAccountBtn = l.m_lstGameObj[21];
        m_loginBtnEffectPoint = l.m_lstGameObj[22];
        m_ResPlaCard = l.m_lstGameObj[24];
        m_ClickSprite = l.m_lstGameObj[25];
        m_FirstPanel = l.m_lstGameObj[26];
        m_SecondPanel = l.m_lstGameObj[27];
        m_Agreementlabel = l.m_lstGameObj[28];
        m_firstTag = l.m_lstGameObj[29];
        m_SecondTag = l.m_lstGameObj[30];
        m_Title = l.m_lstGameObj[31];
        m_Text = l.m_lstGameObj[32];
        m_Panel = l.m_lstGameObj[33];
        m_RightScrollView = l.m_lstGameObj[34].GetComponent<UIScrollView>();
        m_Table = l.m_lstGameObj[35];
        m_UserCenterBtn = l.m_lstGameObj[36];


        m_fengmianModel = l.m_lstGameObj[37];
        m_Mask = l.m_lstGameObj[38];
        m_TipLabelGo = l.m_lstGameObj[39];
        m_TipLabel = m_TipLabelGo.GetComponent<UILabel>();
        // The tip label starts hidden.
        UIChecker.SetActive(m_TipLabelGo, false);
        // TopRight and its Texture child are found by name; if either is absent, no logo work
        // happens. The logo stays hidden until SetLogo decides what to show.
        m_TopRight = transform.Find("TopRight");
        if (m_TopRight != null)
        {
            logoObj = m_TopRight.transform.Find("Texture");
            if (logoObj != null)
            {
                logoObj.gameObject.SetActive(false);
                SetLogo();
            }
        }


        // The null checks keep a second Awake call from adding more empty nodes.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot03 == null)
        {
            itemRoot03 = UIManager.CreateEmptyNode(this.gameObject);
        }
        if (itemRoot04 == null)
        {
            itemRoot04 = UIManager.CreateEmptyNode(this.gameObject);
        }

        // Handlers map to buttons by list position. Buttons 8 and 14, 9 and 15, 16 and 17, and 18
        // and 19 share a handler.
        l.m_lstUIButton[0].onClick.Add(new EventDelegate(ShowPlacardBtnOnClick));
        l.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickSelectedServerButton));
        l.m_lstUIButton[3].onClick.Add(new EventDelegate(CreateRole));
        l.m_lstUIButton[4].onClick.Add(new EventDelegate(OnClickCloseServerButton));
        l.m_lstUIButton[5].onClick.Add(new EventDelegate(QQBtnOnClick));
        l.m_lstUIButton[6].onClick.Add(new EventDelegate(WeiXinBtnOnClick));
        l.m_lstUIButton[7].onClick.Add(new EventDelegate(OnAgreeBtnClick));
        l.m_lstUIButton[8].onClick.Add(new EventDelegate(OnShowAgreementBtnClick));
        l.m_lstUIButton[9].onClick.Add(new EventDelegate(OnShowAgreement2BtnClick));
        l.m_lstUIButton[10].onClick.Add(new EventDelegate(FirstCancelClick));
        l.m_lstUIButton[11].onClick.Add(new EventDelegate(FirstDefine));
        l.m_lstUIButton[12].onClick.Add(new EventDelegate(SecondDefine));
        l.m_lstUIButton[13].onClick.Add(new EventDelegate(SecondCancel));
        l.m_lstUIButton[14].onClick.Add(new EventDelegate(OnShowAgreementBtnClick));
        l.m_lstUIButton[15].onClick.Add(new EventDelegate(OnShowAgreement2BtnClick));
        l.m_lstUIButton[16].onClick.Add(new EventDelegate(OnClickUI));
        l.m_lstUIButton[17].onClick.Add(new EventDelegate(OnClickUI));
        l.m_lstUIButton[18].onClick.Add(new EventDelegate(OnClickEnetrGame));
        m_EnterBtn = l.m_lstUIButton[19];
        m_EnterBtn.onClick.Add(new EventDelegate(OnClickEnetrGame));
        m_UserCenterBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(ShowUserCenter));
        // The second enter button starts hidden.
        m_EnterBtn.gameObject.SetActive(false);
        // Where the privacy policy cannot be shown, the agreement label is hidden.
        if (!AndroidVersionAdpt.IsCanShowPrivacyPolicy())
        {
            m_Agreementlabel.SetActive(false);
        }

        // Objects 43 and 44 are read only in IsLyQQ builds, and only to hide them.
        if (EnvUtils.IsLyQQ())
        {
            m_LabelComp1Go = l.m_lstGameObj[43];
            m_LabelComp2Go = l.m_lstGameObj[44];
            if (null != m_LabelComp1Go)
            {
                UIChecker.SetActive(m_LabelComp1Go, false);
            }
            if (null != m_LabelComp2Go)
            {
                UIChecker.SetActive(m_LabelComp2Go, false);
            }
        }

        // The video probe runs on the shared coroutine runner, while WaitForVideoPlayer runs
        // through AddAndProcessCoroutine and keeps m_Mask up until playback begins.
        StartCoroutineManager.inst.StartCoroutine(CheckAndPlayCG());

        AddAndProcessCoroutine(WaitForVideoPlayer());

        // Start runs synchronously here, so the lines below already see the placard, server lists
        // and countdown timer it creates.
        OnEnable();
        Start();
        HideMessageTip();

        // On IsIxviVexAnyChannel channels the user-center button appears only once the SDK reports
        // a login; on all other channels it stays hidden.
        if (ChanConnector.IsIxviVexAnyChannel())
        {
            m_UserCenterBtn.SetActive(ChanConnector.s_IsLogined);
        }
        else
        {
            m_UserCenterBtn.SetActive(false);
        }

        CreateUpdateTimer(UpdateTimerType.FRAME);

        // The placard button is hidden whenever IsIOSAndTiShen is true, which is the same case in
        // which ShowPlacardPanel opens nothing.
        l.m_lstUIButton[0].gameObject.SetActive(!IsIOSAndTiShen());
        // Called on every Awake, so the first panel is closed, IsFirstLogin is cleared and the
        // agreement is stored as accepted.
        FirstDefine();
        QKDot.Instance.RecordDot("LoginUI");
    }

    /// <summary>
    /// Probes start02.mp4 in StreamingAssets with a web request. Only when the read succeeds and a
    /// child named bg exists does it hide bg and create a VideoPlayerControl on a new game object,
    /// at the saved BGM volume; otherwise bg stays visible.
    /// </summary>
    IEnumerator CheckAndPlayCG()
    {
        string videoPath = string.Format("file://{0}", Application.streamingAssetsPath + "/start02.mp4");

        UnityWebRequest uwr = UnityWebRequest.Get(videoPath);
        yield return uwr.SendWebRequest();

        Transform BGObj = transform.Find("bg");
        bool bPlayVideo = string.IsNullOrEmpty(uwr.error) && null != BGObj;
        UIChecker.SetActive(BGObj?.gameObject, !bPlayVideo);
        if (bPlayVideo)
        {
            var videoGameObj = new GameObject();
            videoPlayerControl = videoGameObj.AddComponent<VideoPlayerControl>();
            videoPlayerControl.SetVideoPlayerSoundVolume(PlayerPreferenceData.BGMVolume);
            videoPlayerControl.BeginVideoPlayer();
        }
    }

    /// <summary>
    /// True only on iOS builds where GfxLogicBrige reports IsTiShenFu.
    /// </summary>
    bool IsIOSAndTiShen()
    {
        return GfxLogicBrige.Instance.IsTiShenFu() && EnvUtils.IsUNITY_IOS();
    }

    #region 是否联运版本                
    /// <summary>
    /// Looks up EnvUtils.IsLyBT by reflection, so the result is false when no such public static
    /// method exists or when it returns null. When that check is false, IsLyBT1Y decides instead,
    /// so either flag makes this return true.
    /// </summary>
    private bool IsLyBT()
    {
        bool isLyBT = false;
        System.Reflection.MethodInfo methodInfo = typeof(EnvUtils).GetMethod("IsLyBT",
            System.Reflection.BindingFlags.Static
            | System.Reflection.BindingFlags.Public
        );
        if (methodInfo != null)
        {
            object retVal = methodInfo.Invoke(null, null);
            if (retVal != null)
            {
                isLyBT = (bool)retVal;
            }
        }

        if (!isLyBT)
        {
            isLyBT = IsLyBT1Y();
        }

        return isLyBT;
    }

    /// <summary>
    /// The same reflection lookup for IsLyBT1Y, returning false when the method is absent.
    /// </summary>
    private bool IsLyBT1Y()
    {
        bool isLyBT1Y = false;
        System.Reflection.MethodInfo methodInfo = typeof(EnvUtils).GetMethod("IsLyBT1Y",
            System.Reflection.BindingFlags.Static
            | System.Reflection.BindingFlags.Public
        );
        if (methodInfo != null)
        {
            object retVal = methodInfo.Invoke(null, null);
            if (retVal != null)
            {
                isLyBT1Y = (bool)retVal;
            }
        }
        return isLyBT1Y;
    }
    #endregion

    /// <summary>
    /// IsLYZX, IsLyQQ and IsLyBT builds load a logo file at runtime, and the object is shown only
    /// if that load succeeds. All other builds show the prefab's texture at once.
    /// </summary>
    private void SetLogo()
    {
        if (EnvUtils.IsLYZX() || EnvUtils.IsLyQQ() || IsLyBT())
        {
            StartCoroutineManager.inst.StartCoroutine(LoadTexture());
        }
        else
        {
            logoObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The file name is chosen by channel, checked in the same order as SetLogo.
    /// </summary>
    private IEnumerator LoadTexture()
    {
        string fileName = "ixvivex_unity_logo.png";
        if (EnvUtils.IsLYZX()) { fileName = "zx_logo.png"; }
        else if (EnvUtils.IsLyQQ()) fileName = "logo_yuanzun.png";
        else if (IsLyBT())
            fileName = "logo.png";

        string strUrl = fileName;
        // Bare file names are resolved against StreamingAssets, or against dataPath plus
        // /StreamingAssets/ when that path is empty. For example, logo.png becomes
        // <streamingAssetsPath>/logo.png.
        if (fileName.IndexOf("://") == -1)
        {
            var dataPath = Application.streamingAssetsPath;
            if (dataPath == "")
            {
                dataPath = Application.dataPath + "/StreamingAssets/";
            }

            strUrl = System.IO.Path.Combine(dataPath, fileName);
        }

        if (!strUrl.Contains("://"))
        {
            strUrl = "file://" + strUrl;
        }

        Debug.LogFormat("try load texture logo from {0}", strUrl);
        UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(strUrl);
        yield return uwr.SendWebRequest();
        var uitext = logoObj.GetComponent<UITexture>();
        // On failure the object stays hidden and keeps its current texture. MakePixelPerfect runs
        // either way.
        if (string.IsNullOrEmpty(uwr.error))
        {
            var texComp = logoObj.GetComponent<UITexture>();
            logoObj.gameObject.SetActive(true);
            uitext.mainTexture = DownloadHandlerTexture.GetContent(uwr);
        }
        uitext.MakePixelPerfect();
    }

    /// <summary>
    /// Keeps m_Mask until the video is playing. If videoPlayerControl is still null when this first
    /// runs, the loop exits at once and the mask is hidden without waiting.
    /// </summary>
    private IEnumerator WaitForVideoPlayer()
    {
        while (null != videoPlayerControl && !videoPlayerControl.videoPlayer.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        m_Mask.SetActive(false);
    }

    void ShowUserCenter()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.Onclick);
        ChanConnector.ShowUserCenter();
    }

    void HideMessageTip()
    {
        m_MessageTips.HideAllLabel();
        m_MessageTips.SetRootObjActive(false);
    }

    /// <summary>
    /// Closing the agreement panel lets CountDown resume.
    /// </summary>
    void OnClickUI()
    {
        m_Panel.SetActive(false);
    }

    /// <summary>
    /// Quits through an Android activity method on Android and through Application.Quit on iOS; on
    /// other platforms it does nothing.
    /// </summary>
    void SecondCancel()
    {
        if (EnvUtils.IsUNITY_ANDROID())
        {
            AndroidFuction.CallUnityPlayerActivityMethod<string>("quit");
        }
        else if (EnvUtils.IsUNITY_IOS())
        {
            Application.Quit();
        }
    }
    void SecondDefine()
    {
        m_SecondPanel.SetActive(false);
    }

    /// <summary>
    /// Accepting clears IsFirstLogin and stores agreement. FirstCancelClick closes the same panel
    /// but stores refusal and leaves IsFirstLogin unchanged.
    /// </summary>
    void FirstDefine()
    {
        m_FirstPanel.SetActive(false);
        PlayerPreferenceData.IsFirstLogin = false;
        SetGameArgeement(true);
    }

    void FirstCancelClick()
    {
        m_FirstPanel.SetActive(false);
        SetGameArgeement(false);
    }

    /// <summary>
    /// Both agreement buttons refresh the tab names, open the panel, fill the chosen page and
    /// scroll the text back to the top.
    /// </summary>
    void OnShowAgreement2BtnClick()
    {
        InitLeftTag();
        m_Panel.SetActive(true);
        Init(2);
        m_RightScrollView.ResetPosition();
    }

    void OnShowAgreementBtnClick()
    {
        InitLeftTag();
        m_Panel.SetActive(true);
        Init(1);
        m_RightScrollView.ResetPosition();
    }

    /// <summary>
    /// Toggles the stored agreement flag and the tick sprite.
    /// </summary>
    void OnAgreeBtnClick()
    {
        if (!PlayerPreferenceData.IsAgreeGameAgreement)
        {
            SetGameArgeement(true);
            return;
        }
        SetGameArgeement(false);
    }

    /// <summary>
    /// Keeps the tick sprite and the stored preference in step; CountDown and Start both read the
    /// stored value.
    /// </summary>
    void SetGameArgeement(bool isAgree)
    {
        m_ClickSprite.SetActive(isAgree);
        PlayerPreferenceData.IsAgreeGameAgreement = isAgree;
    }

    public void InitLeftTag()
    {
        m_firstTag.transform.Find("NameLabel").GetComponent<UILabel>().text =
            StrDictionary.GetClientDictionaryString(2003233);
        m_SecondTag.transform.Find("NameLabel").GetComponent<UILabel>().text =
            StrDictionary.GetClientDictionaryString(2003234);
    }

    /// <summary>
    /// Fills m_Table with one label per line: page 1 uses m_GameAgreement, and any other value uses
    /// m_GameAgreement2. Rows are children named by their index, reused across calls and cloned
    /// from m_Text only when that name does not exist yet, so switching pages hides rows first and
    /// then overwrites them.
    /// </summary>
    public void Init(int page)
    {
        if (page == 1)
        {
            m_firstTag.transform.Find("Selected").gameObject.SetActive(true);
            m_firstTag.transform.Find("UnSelected").gameObject.SetActive(false);
            m_SecondTag.transform.Find("Selected").gameObject.SetActive(false);
            m_SecondTag.transform.Find("UnSelected").gameObject.SetActive(true);
            m_Title.GetComponent<UILabel>().text =
                StrDictionary.GetClientDictionaryString(2003233);

            // Hides the children named 0 up to childCount - 2.
            for (int i = 0; i < m_Table.transform.childCount - 1; i++)
            {
                m_Table.transform.Find(i.ToString()).gameObject.SetActive(false);
            }

            for (int i = 0; i < m_GameAgreement.Length; i++)
            {
                if (m_Table.transform.Find(i.ToString()) == null)
                {
                    GameObject go = Instantiate(m_Text, m_Table.transform);
                    go.name = i.ToString();
                    go.SetActive(true);
                    go.GetComponent<UILabel>().text = m_GameAgreement[i];
                }
                else
                {
                    GameObject go = m_Table.transform.Find(i.ToString()).gameObject;
                    go.SetActive(true);
                    go.GetComponent<UILabel>().text = m_GameAgreement[i];
                }
            }
        }
        else
        {
            m_firstTag.transform.Find("Selected").gameObject.SetActive(false);
            m_firstTag.transform.Find("UnSelected").gameObject.SetActive(true);
            m_SecondTag.transform.Find("Selected").gameObject.SetActive(true);
            m_SecondTag.transform.Find("UnSelected").gameObject.SetActive(false);
            m_Title.GetComponent<UILabel>().text =
                StrDictionary.GetClientDictionaryString(2003234);
            for (int i = 0; i < m_Table.transform.childCount - 1; i++)
            {
                m_Table.transform.Find(i.ToString()).gameObject.SetActive(false);
            }

            for (int i = 0; i < m_GameAgreement2.Length; i++)
            {
                if (m_Table.transform.Find(i.ToString()) == null)
                {
                    GameObject go = Instantiate(m_Text, m_Table.transform);
                    go.name = i.ToString();
                    go.SetActive(true);
                    go.GetComponent<UILabel>().text = m_GameAgreement2[i];
                    // Lines containing an NGUI [url tag get OpenUrl as their click handler. The
                    // handler is assigned rather than added, so reusing a row does not stack
                    // handlers.
                    if (m_GameAgreement2[i].Contains("[url"))
                    {
                        UIEventListener.Get(go).onClick = OpenUrl;
                    }
                }
                else
                {
                    GameObject go = m_Table.transform.Find(i.ToString()).gameObject;
                    go.SetActive(true);
                    go.GetComponent<UILabel>().text = m_GameAgreement2[i];
                    if (m_GameAgreement2[i].Contains("[url"))
                    {
                        UIEventListener.Get(go).onClick = OpenUrl;
                    }
                }
            }
        }

        // Makes UITable re-lay out the rows after their texts change.
        m_Table.GetComponent<UITable>().repositionNow = true;
    }

    /// <summary>
    /// Asks the label which link, if any, lies under the last touch position, and opens a fixed
    /// page only when one is hit.
    /// </summary>
    public void OpenUrl(GameObject go)
    {
        Vector3 worldPos = UICamera.lastWorldPosition;
        string url = go.GetComponent<UILabel>().GetUrlAtPosition(worldPos);
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL("https://hd.lenovomm.com/activity01/privacy/index.html");
        }
    }

    /// <summary>
    /// In editor and custom-account builds, an empty LastAccount is replaced with the current tick
    /// count as a string. The account selector is then shown, with its label and input prefilled;
    /// other builds hide the selector.
    /// </summary>
    void SwitchAccountSystem()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout())
        {
            if (string.IsNullOrEmpty(PlayerPreferenceData.LastAccount))
            {
                PlayerPreferenceData.LastAccount = System.DateTime.Now.Ticks.ToString();
            }

            m_SelectAccountBtn.SetActive(true);
            m_lblAccount.text = PlayerPreferenceData.LastAccount;
            // The label's parent holds the UIInput; setting its value keeps the input field
            // showing the same account.
            m_lblAccount.parent.GetComponent<UIInput>().value = m_lblAccount.text;
        }
        else
        {
            m_SelectAccountBtn.SetActive(false);
        }
    }

    void Start()
    {
        SwitchAccountSystem();

        // Appends with +=, so the prefab text stays in front as a prefix.
        EngineVersionLabel.text += Application.unityVersion;

        // Hotfix builds show the channel id, _v and the version; other builds use _ instead of _v.
        // For example, channel 1001 and version 1.2 give 1001_v1.2 or 1001_1.2.
        if (EnvUtils.IsHotFix())
        {
            ProductVersionLabel.text += ChanConnector.GetChannelId() + "_v" + GfxLogicBrige.Instance.GameVersion;
        }
        else
        {
            ProductVersionLabel.text += ChanConnector.GetChannelId() + "_" + GfxLogicBrige.Instance.GameVersion;
        }

        // Reports load time in milliseconds since GameStartTime; for example, 3.25 seconds gives
        // 3250.
        ChanConnector.onFinishLoaded(
            (int)((Time.time - GfxLogicBrige.Instance.GameStartTime) * 1000));

        GameManager.gameManager.m_LoginData.AccData.m_bIsSavedAccount = false;
        InitServerList();
        InitSelectedServerButton();
        InitCommonServerBtn();

        // The placard is created under UI Root/PopUIRoot rather than under this UI, given panel
        // depth 202 and hidden. Because it is not a child of this object, OnDestroy destroys it
        // explicitly.
        GameObject popParent = GameObject.Find("UI Root/PopUIRoot");
        m_GOPlacard = NGUITools.AddChild(popParent, m_ResPlaCard, false);
        m_PlacardComponentBase =
            CheckAndAddComp<PlacardUI>(m_GOPlacard);
        m_GOPlacard.GetComponent<UIPanel>().depth = 202;
        m_GOPlacard.SetActive(false);

        // YSDK channels show the pre-login panel until the SDK reports a login.
        if (ChanConnector.IsYSDKChannel() && !ChanConnector.s_IsLogined)
        {
            m_afterYYBSDKLoginPanel.SetActive(false);
            m_beforeYYBSDKLoginPanel.SetActive(true);
        }
        else
        {
            m_afterYYBSDKLoginPanel.SetActive(true);
            m_beforeYYBSDKLoginPanel.SetActive(false);
        }

        InitEffects();
        // Editor, custom-account and IsLyQQ builds skip the SDK and call SDKLoginSuccess with an
        // empty string. Other builds start SDK login, or, if already logged in, start fetching the
        // account and may open the placard automatically.
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsCustomAccout() || EnvUtils.IsLyQQ())
        {
            SDKLoginSuccess(string.Empty);
        }
        else
        {
            if (!ChanConnector.s_IsLogined)
            {
                StartSDKLogin();
            }
            else
            {
                AccountInfo.StartGetAccount();
                if (GfxLogicBrige.Instance.IsAutoGongGao())
                {
                    ShowPlacardPanel();
                }
            }
        }

        GameStatics.DeviceActivationMonitor(ReportCmd.ActiveDevice);
        // Because FirstDefine already ran in Awake, the stored agreement is true at this point.
        m_ClickSprite.SetActive(PlayerPreferenceData.IsAgreeGameAgreement);

        InitPrivacyAndPolicy();

        // One channel appends an extra policy text to PrivacyPolicy before the split.
        if (AndroidVersionAdpt.Is_LENOVO_Channel())
        {
            realPrivacyPolicy = (PrivacyPolicy + LenovoPrivacyPolicy);
        }
        else
        {
            realPrivacyPolicy = PrivacyPolicy;
        }
        // Splits on '\n' only, so each line becomes one row in Init; a preceding '\r' would stay
        // in the text.
        m_GameAgreement = UserPolicy.Split('\n');
        m_GameAgreement2 =
            realPrivacyPolicy.Split('\n');

        // Cleared here so that CountDown can run, unless the automatic placard above sets it
        // again.
        GameManager.gameManager.LoginInfo.m_isOpenedPlacardUI = false;

        // 登录界面 倒计时进入游戏
        var config = FB_ClientConfigProvider.Instance.GetDataById(40101);
        if (config != null)
        {
            m_CurTime = m_DefalutTime = config.Param;
        }
        // Registers CountDown as a repeating timer callback and keeps its id.
        m_TimerId = CreateAndAddTimer(0, 1.0f, -1, false, CountDown, null);
    }

    /// <summary>
    /// Each call shows the remaining count and then decrements it; at zero it stores the agreement
    /// as accepted if needed and enters the game. For example, with a default of 5 the label reads
    /// 5, 4, 3, 2, 1, and on the sixth call it reads 0 and OnClickEnetrGame runs. A default of -1
    /// or below keeps the early-return branch taken, so there is never an automatic entry.
    /// </summary>
    void CountDown(object o)
    {
        LoginData login = GameManager.gameManager.LoginInfo;
        // While the placard, the server list, either agreement panel or the text panel is open,
        // the count is reset, so it restarts from the default once they close.
        if (m_CurTime <= -1 || login.m_isOpenedPlacardUI || m_serverMount.activeSelf ||
            m_SecondPanel.activeSelf || m_FirstPanel.activeSelf || m_Panel.activeSelf)
        {
            // The reset happens once per pause, so the label is not rewritten on every tick.
            if (m_CurTime != m_DefalutTime)
            {
                m_CurTime = m_DefalutTime;
                m_CountDownTimeLab.text = "";
            }

            return;
        }

        if (m_CurTime <= 0)
        {
            m_CountDownTimeLab.text = StrDictionary.GetClientDictionaryString(30631, 0);
            if (!PlayerPreferenceData.IsAgreeGameAgreement)
                SetGameArgeement(true);
            OnClickEnetrGame();
            return;
        }

        m_CountDownTimeLab.text = StrDictionary.GetClientDictionaryString(30631, m_CurTime);
        m_CurTime--;
    }

    /// <summary>
    /// Starts YSDK login with the WEIXIN platform type.
    /// </summary>
    public void WeiXinBtnOnClick()
    {
        ChanConnector.ysdkStartLogin((int)(ePlatformType.WEIXIN));
    }

    /// <summary>
    /// Starts YSDK login with the QQ platform type.
    /// </summary>
    public void QQBtnOnClick()
    {
        ChanConnector.ysdkStartLogin((int)(ePlatformType.QQ));
    }

    /// <summary>
    /// Records the attempt time, and calls the channel SDK only outside the editor and
    /// custom-account builds.
    /// </summary>
    void StartSDKLogin()
    {
        fLastClickTime2 = Time.time;
        if (!EnvUtils.IsUnity_Editor() && !EnvUtils.IsCustomAccout())
        {
            ChanConnector.StartLogin();
        }
    }

    void ShowGongGao()
    {
    }

    void InitEffects()
    {
    }

    Games.LogicObj.Obj_MainPlayer MainPlayer
    {
        get { return Singleton<ObjManager>.GetInstance().MainPlayer; }
    }

    public void ShowPlacardBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(EUISoundId.Onclick);
        ShowPlacardPanel();
    }

    /// <summary>
    /// The flag is set before the iOS check, so even when no popup appears CountDown stays paused.
    /// </summary>
    void ShowPlacardPanel()
    {
        GameManager.gameManager.LoginInfo.m_isOpenedPlacardUI = true;
        if (!IsIOSAndTiShen())
        {
            UIAnimationUtil.AddPopUIAnimation(
            EUIAnimationType.UI_ANIMATION_FADEIN_SCALEIN1,
            m_GOPlacard);
        }
    }

    /// <summary>
    /// Releases what InitSvrTitleLst and Start created: the title map, the placard popup, the atlas
    /// tasks and the downloaded textures.
    /// </summary>
    public override void OnDestroy()
    {
        if (null != m_SvrTitleCfg)
            m_SvrTitleCfg.Clear();
        m_SvrTitleCfg = null;
        Object.Destroy(m_GOPlacard);

        if (null != m_AtlasDict)
        {
            var et = m_AtlasDict.GetEnumerator();
            while (et.MoveNext())
            {
                // 设计LoginUI中还有图集使用，所以此处需要增加一些图集停留时间
                et.Current.Value.m_ABLoader.bundleInfo.ResetChildLifeTimeAfterPreload(1);
                et.Current.Value.m_ABLoader.bundleInfo.minLifeTime = 1.0f;
            }
            m_AtlasDict.Clear();
        }
        m_AtlasDict = null;

        if (null != m_TexDict)
        {
            var et2 = m_TexDict.GetEnumerator();
            while (et2.MoveNext())
            {
                // Textures created at runtime are not freed along with this object, so each one is
                // destroyed here.
                Object.DestroyObject(et2.Current.Value);
            }
            m_TexDict.Clear();
        }
        m_TexDict = null;
    }
}
