/*
 * Drives scene changes behind a loading window. Static LoadScene records the target scene.
 * Reloading the current scene (other than login) restores gameplay state at once without a window;
 * otherwise it starts loading on an open window or shows a new one, whose Awake and Start begin
 * the load. Loading runs as chained coroutines: LoadScene waits briefly for the bundle manager and
 * queues a SceneLoadTask, and that task's callback starts LoadSceneFromBundle. LoadSceneFromBundle
 * loads the scene with activation held, waits for pools and atlases, activates the scene, fires
 * the end-of-loading events and closes the window. Progress advances in stages: each
 * SetUpdateProgress sets a range, and Update steps the sliders through it, broadcasting the
 * integer percentage.
 */
using UnityEngine;
using System.Collections;
using System;
using Games.GlobeDefine;
using System.Collections.Generic;
using Shark;

public class LoadingWindow : ComponentBase
{
    #region Public API
    /// <summary>
    /// Set true by a non-reload LoadScene and reset at the end of LoadSceneFromBundle.
    /// </summary>
    public static bool IsLoading = false;
    public static void PrelaodBgTex()
    {
        string strLoadingPath = SelectRoleUILogic.FakeLoadingPath;
        GameManager.gameManager.ABManager.AddLoadTask(new PreloadRsTask(strLoadingPath, (uint)EResPriority.RP_UI_PRELOAD_PATHRES));
    }

    static void DebugLog(string log)
    {
        if (IsDebug)
        {
            LogModule.DebugLog($"<color=yellow>{log}</color>");
        }
    }
    public override void Awake()
    {
        // IsDebug is read first so that the DebugLog calls that follow respect it.
        IsDebug = Singleton<HotfixCfgMgr>.Instance.IsOpenLog();

        DebugLog("### Awake");

        // Storing the instance lets the static LoadScene restart loading on a window that is
        // already open.
        inst = this;
        InitAttr();

        // The first window has no scene info yet, so it uses the fake loading path. Later windows
        // rely on LoadScene having set m_SceneInfo.
        if(IsFirst)
        {
            string strLoadingPath = SelectRoleUILogic.FakeLoadingPath;
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(strLoadingPath, m_backGround));
            IsFirst = false;
        }
        else
        {
            string strLoadingPath = m_SceneInfo.LoadingPath;
            GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask(strLoadingPath, m_backGround));
        }
        // Cleared so a later window does not reuse a previous scene's info.
        m_SceneInfo = null;

        ShowLoadHelpTips();
        // LoadingEffectLogic shows its percentage label on this event.
        CEventManager.Instance.FireEvent(EEventType.Event_LoadingBegin);

        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        CreateUpdateTimer(UpdateTimerType.FRAME);

        SetLoadingProgress(2f);

        QKDot.Instance.RecordDot("ShowLoading");

        // Start clears NeedLoadScene after beginning a load, so any further call to Start does not
        // begin a second load.
        this.Start();
    }

    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        m_progressSlider = m_AttriList.m_lstGameObj[0].GetComponent<UISlider>();
        m_backGround = m_AttriList.m_lstTexture[0];
        m_HelpTip = m_AttriList.m_lstLabel[0];
        m_AnimSlider = m_AttriList.m_lstGameObj[1].GetComponent<UISlider>();

        // 塔神|ios审核问题
        if (GfxLogicBrige.Instance.IsTiShenFu())
        {
            // On iOS builds where IsTiShenFu holds, the progress slider is hidden; the animated
            // slider stays.
            if (EnvUtils.IsUNITY_IOS() || 
                EnvUtils.IsUNITY_IPHONE())
            {
                m_progressSlider.gameObject.SetActive(false);
            }
        }
    }

    private void ShowLoadHelpTips()
    {
        PlayerData vPlayerData = GameManager.gameManager.PlayerDataPool;
        // Tips are chosen only when CurExp is positive. At level 0 a fixed tip is used instead; in
        // any other case the label keeps its text.
        if (vPlayerData != null && vPlayerData.AttrData.CurExp > 0)
        {
            int nCurSuitRealmLvl = GameManager.gameManager.PlayerDataPool.RealmData.Level;
            int nIndex = 0;
            int nWeightValue = 0;
            Dictionary<int, int> oTipWeightDic = new Dictionary<int, int>();
            List<FB_StrLoading> vAllTips = FB_StrLoadingProvider.Instance.ListData;
            if (null == vAllTips) return;
            for (int i = 0; i < vAllTips.Count; i++)
            {
                m_LoadTips.Add(vAllTips[i]);
            }

            Dictionary<int, FB_StrLoading> oTotalTips = new Dictionary<int, FB_StrLoading>();
            for (int i = 0; i < this.m_LoadTips.Count; i++)
            {
                FB_StrLoading oTip = m_LoadTips[i];
                // SceneID -1 matches every scene. The level and VIP bounds are inclusive, while
                // the realm upper bound AdvanceMax is exclusive.
                if (oTip.SceneID == -1 || oTip.SceneID == (int)m_nextSceneID)
                {
                    if (vPlayerData.AttrData.Level >= oTip.LvlMin && vPlayerData.AttrData.Level <= oTip.LvlMax &&
                        nCurSuitRealmLvl >= oTip.AdvanceMin && nCurSuitRealmLvl < oTip.AdvanceMax &&
                        vPlayerData.VipLvl >= oTip.VIPMin && vPlayerData.VipLvl <= oTip.VIPMax)
                    {
                        // Matching tips get keys 1, 2, 3 and so on in table order, and their
                        // weights are summed.
                        nIndex++;
                        oTotalTips.Add(nIndex, oTip);
                        oTipWeightDic.Add(nIndex, oTip.Weight);
                        nWeightValue += oTip.Weight;
                    }
                }
            }

            int nTipValue = RandomHelper.Instance.Range(0, nWeightValue + 1);

            List<int> oDicKeys = new List<int>(oTipWeightDic.Keys);
            IDictionaryEnumerator oDicValuesE = oTotalTips.GetEnumerator();
            while(oDicValuesE.MoveNext())
            {
                FB_StrLoading oTip = oDicValuesE.Value as FB_StrLoading;
                int nStart = 0; int nEnd = 0;
                // Each tip covers the range [start, start + weight], where start is the sum of the
                // weights of smaller keys. Example: with weights 3, 5 and 2, the ranges are [0,3],
                // [3,8] and [8,10]. A roll of 3 picks the first tip, because bounds are inclusive
                // and the loop stops at the first match.
                for (int j = 0; j < oDicKeys.Count; j++)
                {
                    if ((int)oDicValuesE.Key > oDicKeys[j])
                    {
                        nStart += oTipWeightDic[oDicKeys[j]];
                    }
                    else
                    {
                        nEnd = nStart + oTipWeightDic[oDicKeys[j]];
                        break;
                    }
                }

                if (nTipValue >= nStart && nTipValue <= nEnd)
                {
                    m_HelpTip.text = oTip.Text;
                    break;
                }
            }
        }
        else if (vPlayerData != null && vPlayerData.AttrData.Level == 0)
        {
            m_HelpTip.text = FB_StrLoadingProvider.Instance.GetDataById(206).Text;
        }
    }
    #endregion

    #region LoadScene
    //加载场景
    public static void LoadScene(GameDefine_Globe.SCENE_DEFINE secenID)
    {
        // Tells a newly created window's Start to begin loading.
        NeedLoadScene = true;

        QKDot.Instance.RecordDot("SvrLoadScene");
        DebugLog($"### LoadScene CanProcessMsg:{NetworkSystem.Instance.CanProcessMsg}");

        FB_SceneClass sceneInfo = FB_SceneClassProvider.Instance.GetDataById((int)secenID);
        //场景ID为空
        if (null == sceneInfo)
        {
            LogModule.ErrorLog("next scene not defined:" + secenID.ToString());
            return;
        }
        //不能读取加载场景
        if (secenID == GameDefine_Globe.SCENE_DEFINE.SCENE_LOADINGSCENE)
        {
            LogModule.WarningLog("loading scene can not be loaded");
            return;
        }

        //记录上一次场景的ID
        GameDefine_Globe.SCENE_DEFINE lastSceneID = m_nextSceneID;
        //设置下一个场景的ID
        GameManager.gameManager.RunningScene = (int)GameDefine_Globe.SCENE_DEFINE.SCENE_MAIN;
        m_nextSceneID = secenID;
        m_nextSceneName = sceneInfo.ResName;
        m_SceneInfo = sceneInfo;

        //重新加载相同场景
        if(m_nextSceneID != GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN && lastSceneID == secenID)
        {
            GameManager.gameManager.RunningScene = (int)m_nextSceneID;
            NetworkSystem.Instance.CanProcessMsg = true;
	        Singleton<ObjManager>.Instance.OnChaneScene();

            UIManager.ShowMainUI();

            GameManager.gameManager.ShowCameraEffect(3);
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowHideLeftMissionPanel, GameManager.gameManager.CheckIsSceneCopyMap());
            CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicInit);
            Singleton<ObjManager>.Instance.MainPlayer.GoToBossOnEnterScene();
            if(null != GameManager.gameManager.ActiveScene.DropItemBoardRoot &&
               GameManager.gameManager.ActiveScene.DropItemBoardRoot.transform.childCount > 0)
            {
                NGUITools.DestroyChildren(GameManager.gameManager.ActiveScene.DropItemBoardRoot.transform);
            }
            return;
        }

        UIManager.CloseUI(UIInfo.ShopBuy);
        UIManager.CloseUI(UIInfo.MallSendGiftLogic);
        if ((int)secenID != (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN)
        {
            // 停止活动-红包
            CEventManager.Instance.FireEvent(EEventType.Event_StopAcRedBagEffect);
        }
        if (UIManager.GetUIByUIInfo(UIInfo.WingCoatPlotUILogic) != null)
        {
            UIManager.CloseUI(UIInfo.WingCoatPlotUILogic);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_SetUiModelFalse);
        // Starts fetching the next background early so the window's Awake can use it.
        GameManager.Instance.PreLoadMgr.PreloadLoadingBGTex(m_SceneInfo.LoadingPath);

        CEventManager.Instance.FireEvent(EEventType.Event_GoToCopySceneChangeScene);

        // An open window restarts its load directly. Otherwise a new window is shown, and its
        // Awake and Start pick up NeedLoadScene.
        if (inst != null)
        {
            inst.BeginLoadScene();
        }
        else
        {
            UIManager.ShowUI(UIInfo.LoadingWindow);
        }

        // Raised for the load; LoadSceneFromBundle lowers it to BelowNormal at the end.
        Application.backgroundLoadingPriority = ThreadPriority.High;

        if ((int)m_nextSceneID == (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN)
        {
            GameManager.gameManager.PreLoadMgr.PreLoadLoginUI();
        }
        GameManager.gameManager.BeforeChangeScene();
        IsLoading = true;
        GfxLogicBrige.Instance.IsSceneLoading = true;
        GameManager.gameManager.SoundManager.StopAllSoundEffect();
    }
    private void PreloadPublicRes()
    {
        // Runs its body only while public resources are not marked loaded.
        if(!GameManager.gameManager.PreLoadMgr.IsPublicLoaded)
        {
            GameManager.Instance.PreLoadMgr.PreloadAllSkillResouce();
            if(!Singleton<GameObjPool>.Instance.IsLoadFinish)
            {
                Singleton<GameObjPool>.Instance.Awake();
            }

            GameObject tGo = new GameObject(string.Format("[PreloadLst] {0}", DateTime.Now));
            // The holder survives scene loads, so the PreloadLst parented under it below persists
            // across scenes.
            DontDestroyOnLoad(tGo);
            GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask("UI/PreloadLst",
                (GameObject instGo, object param1, object param2, object param3) =>
                {
                    if (null != instGo)
                    {
                        PreloadLst vLst = instGo.GetComponent<PreloadLst>();
                        if (null != vLst)
                        {
                            UIManager.InitAtlas(vLst);
                        }
                        instGo.transform.parent = tGo.transform;

                    }
                }, tGo));

            GameManager.gameManager.PreLoadMgr.PreLoadPublicRes();
        }
    }

    void Start()
    {
        SetUpdateProgress(2f, 25f);

        DebugLog("### Start");
        if (NeedLoadScene)
        {
            BeginLoadScene();
            NeedLoadScene = false;
        }
    }

    void BeginLoadScene()
    {
        DebugLog("### BeginLoadScene");
        // 2017/03/01设计方案：预加载下一个场景资源
        AddAndProcessCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        QKDot.Instance.RecordDot("DLSceneRes");

        // Child 0 is hidden while waiting and shown again before Event_SceneChange fires.
        transform.GetChild(0).gameObject.SetActive(false);

        // Waits at most 60 frames for the bundle manager to go idle, then continues regardless.
        int nCount = 60;
        while (GameManager.gameManager.ABManager.isCurrentLoading)
        {
            if(nCount-- > 0)
            {
                yield return new WaitForEndOfFrame();
            }
            else
            {
                break;
            }
        }

        SetUpdateProgress(25f, 50f);
        if(UIManager.Instance()._mainCam != null)
            UIManager.Instance()._mainCam.gameObject.SetActive(false);

        // 释放时装界面的资源
        if (UIManager.Instance().bCacheUIContainFitting())
        {
            Singleton<FittingManager>.Instance.ResetAllState();
        }
        else if(UIManager.Instance().bPopUIContainFitting())
        {
            Singleton<FittingManager>.Instance.IsNeedReset = true;
        }

        // 2017/05/21 加载场景时关闭所有弹出界面
        UIManager.Instance().CloseAllPopUI();
        if (UIManager.GetUIByUIInfo(UIInfo.LogoMov) != null)
        {
            UIManager.CloseUI(UIInfo.LogoMov);
        }
        transform.GetChild(0).gameObject.SetActive(true);

		CEventManager.Instance.FireEvent(EEventType.Event_SceneChange);

        // Releases the previous scene's bundle loader before the new task replaces it.
        if (m_SceneLoadTask != null && m_SceneLoadTask.m_ABLoader != null)
        {
            m_SceneLoadTask.m_ABLoader.Release();
        }

        yield return new WaitForEndOfFrame();
        string strSceneFile = "";
        FB_SceneClass curSceneCls = FB_SceneClassProvider.Instance.GetDataById((int)m_nextSceneID);
        if (curSceneCls != null)
        {
            // Example: Path "Scenes" with name "Town" gives "Scenes/Town".
            strSceneFile = curSceneCls.Path + '/' + m_nextSceneName;
        }

        DebugLog($"### {GameManager.gameManager.ABManager.isCurrentLoading} {strSceneFile}");

        // 2017/03/01设计方案：预加载下一个场景资源
        m_SceneLoadTask = new SceneLoadTask(strSceneFile, OnSceneLoad, m_nextSceneName);
        GameManager.gameManager.ABManager.AddLoadTask(m_SceneLoadTask);

        if(EnvUtils.IsCollectEditorRes())
        {
            ResTool.RecordRes("Assets" + strSceneFile + ".unity");
        }
    }

    /// <summary>
    /// 加载场景的回调时 
    /// </summary>
    void OnSceneLoad(string sceneName)
    {
        // 资源已加载，下面实例化场景对象
        AddAndProcessCoroutine(LoadSceneFromBundle());
    }

    /// <summary>
    /// 从AB加载场景对象
    /// </summary>
    IEnumerator LoadSceneFromBundle()
    {
        QKDot.Instance.RecordDot("SceneRedLoaded");

        SetUpdateProgress(50f, 75f);

		DebugLog("### LoadSceneFromBundle Begin");

        int nLastSceneId = GameManager.gameManager.RunningScene;
        // From here RunningScene holds the real target id, which the closing checks below read.
        GameManager.gameManager.RunningScene = (int)m_nextSceneID;

        CEventManager.Instance.FireEvent(EEventType.Event_SceneChange);
        GameManager.Instance.SoundManager.UnLoadBGMCache();
        GameManager.gameManager.PreLoadMgr.UnLoadCreatePreloadRes();

        SetUpdateProgress(75f, 90f);
        PreloadPublicRes();
        // On the first move from the login scene to a scene above SCENE_MAIN while IsNewBorn is
        // set, newborn resources are preloaded and the flag is cleared.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex == (int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN &&
            m_nextSceneID > GameDefine_Globe.SCENE_DEFINE.SCENE_MAIN && GameManager.Instance.PreLoadMgr.IsNewBorn)
        {
            GameManager.Instance.PreLoadMgr.IsNewBorn = false;
            GameManager.Instance.PreLoadMgr.PreloadNewbornRes();
        }

        DebugLog("### LoadSceneFromBundle 1");
        AsyncOperation curAsync = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(m_nextSceneName);
        QKDot.Instance.RecordDot("ActiveSecene");

        DebugLog("### LoadSceneFromBundle 2");

        // With activation held, Unity stops progress at 0.9, so the loop below waits for that
        // value.
        curAsync.allowSceneActivation = false;

        int nFails = 0;
        float fLastProgress = 0.0f;
        yield return new WaitForEndOfFrame();
        // nFails counts consecutive frames where progress is not above fLastProgress; after 31
        // such frames the wait ends early.
        while (curAsync.progress < 0.9f)
        {
            if (fLastProgress < curAsync.progress)
            {
                nFails = 0;
            }
            else
            {
                nFails++;
                if (nFails > 30)
                {
                    break;
                }
            }

            yield return new WaitForEndOfFrame();
        }
        QKDot.Instance.RecordDot("WaitDLOtherRes");
        DebugLog("### LoadSceneFromBundle 3");

        // This wait has no limit; it lasts until both the object pool and the public atlases
        // report ready.
        while (!Singleton<GameObjPool>.Instance.IsLoadFinish ||
               !UIManager.IsPublicAtlasInitFinish)
        {
            yield return new WaitForEndOfFrame();
        }

        DebugLog("### LoadSceneFromBundle 4");
		
        SetUpdateProgress(90f, 100f);

        // Gives the bundle manager up to 3 seconds to go idle before activation.
        float fWaitSec = 3f;
        while (GameManager.gameManager.ABManager.isCurrentLoading)
        {
            fWaitSec -= Time.deltaTime;
            if (fWaitSec < 0f) break;
            yield return new WaitForEndOfFrame();
        }

        curAsync.allowSceneActivation = true;
        while (!curAsync.isDone)
        {
            yield return new WaitForEndOfFrame();
        }
        QKDot.Instance.RecordDot("AllReady");
        DebugLog("### LoadSceneFromBundle 5");
        // Waits for Update to finish the 90–100 stage. progressStep 50 makes Update take about one
        // 0.333 step per frame at 60 fps, so the 30 steps take about 30 frames.
        while (m_fCurProgress < m_fToProgress && m_fToProgress > displayProgress)
        {
            progressStep=50F;
            yield return new WaitForEndOfFrame();
        }

        DebugLog("### LoadSceneFromBundle 6");

        // Scenes with a boss movie stop at 85 instead of 100.
        if (!FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene).IsShowBossMov)
            SetLoadingProgress(100);
        else
            SetLoadingProgress(85);
        yield return new WaitForEndOfFrame();

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_ShowHideLeftMissionPanel, GameManager.gameManager.CheckIsSceneCopyMap());
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateTeamShortCut);
        CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicInit);
        // LoadingEffectLogic hides its label on this event and starts the fade-out.
        CEventManager.Instance.FireEvent(EEventType.Event_LoadingEnd);
        CEventManager.Instance.FireEvent(EEventType.Event_OnSceneLoadEnd);
        CEventManager.Instance.FireEvent(EEventType.Event_ResetInheritBtn);
        // The login scene shows the account UI. Otherwise the enter-scene mission UI is shown if
        // that main mission is not done.
        if ((int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN == GameManager.gameManager.RunningScene)
        {
            GameManager.gameManager.IsSDKOnSwitchUserWhileLoading = false;
            UIManager.ShowUI(UIInfo.LoginAccount);
        }
        else if (!GameManager.gameManager.MissionManager.IsMissionHaveDone((int)TaskClassIdDef.E_MAIN_MISSION_ENTERFIRSTSCENE))
        {
            UIManager.ShowUI(UIInfo.EnterSceneMission);
        }

        yield return new WaitForEndOfFrame();
        // The window stays open only when the scene has a boss movie and StoryManager reports
        // story resources.
        if (!FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene).IsShowBossMov ||
            !(Singleton<StoryManager>.Instance.IsStoryRes))
        {
            UIManager.CloseUI(UIInfo.LoadingWindow);
        }

        Application.backgroundLoadingPriority = ThreadPriority.BelowNormal;

        GameObject.Find("UI Root").GetComponentInChildren<Camera>().depth = 3;

        AddAndProcessCoroutine(WarmPvpScene());

        IsLoading = false;
        GfxLogicBrige.Instance.IsSceneLoading = false;

        // Resumes processing of network messages once the scene is active.
        NetworkSystem.Instance.CanProcessMsg = true;
        GameManager.IsDelayProcessMsg = false;
        // 每次进入场景都要重置特效开关状态
        GameManager.gameManager.GameSettingManager.ResetEffectNum();

        // 玩法前置与新手引导：进入游戏场景时按表与任务标记建好待触发的列表
        if ((int)GameDefine_Globe.SCENE_DEFINE.SCENE_LOGIN != GameManager.gameManager.RunningScene)
        {
            GameManager.gameManager.FuncPerManager.InitFuncPerManager();
            GameManager.gameManager.GuideManager.InitGuide();
        }
        // 新手引导
        GameManager.gameManager.GuideManager.OnUIChange();

        // A pending new artifact or destiny closes any open exchange alert and shows the
        // GetNewArtifact UI.
        if (GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewArtifactId > 0)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.ExChangeArtifactAlert) != null)
            {
                UIManager.CloseUI(UIInfo.ExChangeArtifactAlert);
            }
            UIManager.ShowUI(UIInfo.GetNewArtifact);
        }
        else if (GameManager.gameManager.PlayerDataPool.ArtifactData.GetNewDestinyId > 0)
        {
            if (UIManager.GetUIByUIInfo(UIInfo.ExChangeArtifactAlert) != null)
            {
                UIManager.CloseUI(UIInfo.ExChangeArtifactAlert);
            }
            UIManager.ShowUI(UIInfo.GetNewArtifact);
        }

        DebugLog("### LoadSceneFromBundle End");

        QKDot.Instance.RecordDot("EnterWorld");
    }


    /// <summary>
    /// Each stage is split into 30 steps. Example: 2 to 25 gives 23/30 ≈ 0.767 per step. With
    /// progressStep 1, a step happens every 0.1 s, so a stage takes about 3 s.
    /// </summary>
    private void SetUpdateProgress(float fFrom, float fTo)
    {
        m_fCurProgress = fFrom;
        m_fToProgress = fTo;
        m_fDeltaUpdate = 0f;

        m_fProgressSpeed = (fTo - fFrom) / 30f;
    }

    public override void Update()
    {
        // displayProgress is updated only on steps that stay below the target, so this test keeps
        // stepping until the stage target is reached.
        if (m_fCurProgress < m_fToProgress && m_fToProgress > displayProgress)
        {
            m_fDeltaUpdate += Time.deltaTime * progressStep;

            if (m_fDeltaUpdate > 0.1f)
            {
                // Subtracting rather than zeroing keeps the leftover time, so no step is lost;
                // only one step is taken per frame.
                m_fDeltaUpdate -= 0.1f;
                m_fCurProgress += m_fProgressSpeed;
                if (m_fCurProgress < m_fToProgress)
                {
                    displayProgress = m_fCurProgress;
                    SetLoadingProgress(m_fCurProgress);
                }
                else
                {
                    // The final step is clamped to the stage target, so the bar never overshoots.
                    SetLoadingProgress(m_fToProgress);
                    m_fCurProgress = m_fToProgress;
                }
            }
        }
    }

    IEnumerator WarmPvpScene()
    {
        yield return new WaitForSeconds(0.1f);
        CEventManager.Instance.FireEvent(EEventType.Event_InitMiniMapTip);
    }

    //设置游戏载入进度条
    private void SetLoadingProgress(float displayProgress)
    {
        // The cast truncates before dividing. Example: 24.9 becomes 24, which gives 0.24.
        m_progressSlider.value = (int)displayProgress / 100f;
        m_AnimSlider.value = (int)displayProgress / 100f;

        CEventManager.Instance.FireEvent<int>(EEventType.Event_SetLoadingProgress, (int)displayProgress);
    }

    #endregion

    public override void OnDestroy()
    {
        // Clearing the instance makes the next static LoadScene show a new window instead of
        // calling a destroyed one.
        inst = null;
        NeedLoadScene = false;

        // If the SDK switched user during loading, returning to login is deferred until the window
        // is gone.
        if (GameManager.gameManager.IsSDKOnSwitchUserWhileLoading)
        {
            GameManager.gameManager.IsSDKOnSwitchUserWhileLoading = false;
            GameManager.gameManager.BackToLogin();
        }
    }

    #region member
    private List<FB_StrLoading> m_LoadTips = new List<FB_StrLoading>();
    private static FB_SceneClass m_SceneInfo = null;
    private static bool NeedLoadScene = false;

    //正在加载的场景
    private static GameDefine_Globe.SCENE_DEFINE m_nextSceneID;
    //正在加载场景的名称
    private static string m_nextSceneName;

    private const int m_dotOffSet = 50;
    private const int m_dotNum = 6;
    private const int m_displayNumOffSet = 27;  // 数字偏移量，为了居中

    // 显示进度渐变增加
    private float m_fCurProgress = 0f;
    private float m_fToProgress = 0f;
    private float m_fDeltaUpdate = 0f;
    /// <summary>
    /// Multiplies elapsed time in Update; LoadSceneFromBundle raises it to 50 to finish the last
    /// stage quickly.
    /// </summary>
    private float progressStep = 1f;
    private float m_fProgressSpeed = 0f;

    private AttributeList m_AttriList;
    UISlider m_progressSlider;
    UITexture m_backGround;
    UILabel m_HelpTip;

    UISlider m_AnimSlider;
    /// <summary>
    /// Last value shown by Update, used to stop stepping once the target is reached.
    /// </summary>
    float displayProgress;

    private static LoadingWindow inst = null;
    public static bool IsFirst = true;
    private static SceneLoadTask m_SceneLoadTask = null;

    private static bool IsDebug = false;
    #endregion
}
