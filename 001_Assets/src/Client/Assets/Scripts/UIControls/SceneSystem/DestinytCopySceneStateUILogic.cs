/*
 * Runs the camera fly-in and the character panel for the destiny copy scenes. On first entry,
 * OnEnable clones a scene-specific tween rig, parents the main camera under it, locks CameraLogic
 * and plays the tween and sounds; OnFinish then hands the camera back to the player, shows the
 * main UI, fills the panel and starts auto combat. On reconnect it skips the animation and fills
 * the panel directly; otherwise it only shows the fake-object texture. A progress-bar event plays
 * a collect rig forward then in reverse, and OnCollectCameraAnimReverseFinish restores camera and
 * UI; the break and exit events run that same restore.
 */
using Games.FakeObject;
using Games.LogicObj;
using Games.SkillSys;
using Shark;
using Games.GlobeDefine;
using System.Collections;
using UnityEngine;

//该类用于 " 命运之轨 副本 " 角色显示的镜头特效控制
internal class DestinytCopySceneStateUILogic : ComponentBase
{
    UILabel Title;
    UILabel SkillName;
    UISprite SkillIcon;
    Transform FakeObjRoot, FakeObjParent;
    UITexture FakeTexture;
    /// <summary>
    /// 淡入淡出效果 初始化/战斗
    /// </summary>
    TweenPosition m_FakeTween;
    /// <summary>
    /// Created once per component. UpdateCopySceneStage reuses it when it already holds a model,
    /// and only builds a new one otherwise.
    /// </summary>
    FakeObject FakeObj = new FakeObject();
    /// <summary>
    /// Copy scene id taken from CopySceneUserParam[0]; -1 when there is none. It is re-read each
    /// time the panel is built.
    /// </summary>
    int m_Id = -1;
    GameObject FakeObjEffect;

	private GameObject m_cameraMoveAnimGo;
    private Camera _camera;
    /// <summary>
    /// The main camera's field of view is saved before a rig takes the camera and written back when
    /// the camera is released.
    /// </summary>
    float fieldOfView;
    /// <summary>
    /// The cloned rig currently holding the camera. The intro flow and the collect flow both
    /// overwrite it.
    /// </summary>
    private GameObject m_cameraMoveRoot;


    private GameObject m_cameraMove_collect;

	//星系
	private GameObject m_cameraMoveAnimGo_Galaxy;
	private GameObject m_cameraMove_collect_Galaxy;

    //联盟拔术
    private GameObject m_cameraMoveAnimGo_Spirit;
    private GameObject m_cameraMoveAnimGo_collect_Spirit;
    /// <summary>
    /// Id of the repeating sound timer started by PlayKunSound. It is removed in OnDisable and
    /// OnCopySceneExit.
    /// </summary>
    private int timeID = -1;
    /// <summary>
    /// Maps game-object slots 0 to 5 and 8 to 14 of the attribute list. It registers events once
    /// through HandlerOnEnable, then runs OnEnable.
    /// </summary>
    public override void Awake()
    {
        AttributeList mAttr = GetAttrList();
        var lstGo = mAttr.m_lstGameObj;
        Title = lstGo[0].GetComponent<UILabel>();
        SkillName = lstGo[1].GetComponent<UILabel>();
        SkillIcon = lstGo[2].GetComponent<UISprite>();
        FakeObjRoot = lstGo[3].transform;
        FakeObjParent = lstGo[4].transform;
        FakeTexture = lstGo[5].GetComponent<UITexture>();
        m_FakeTween = FakeTexture.GetComponent<TweenPosition>();
        m_cameraMoveAnimGo = lstGo[8];
        m_cameraMove_collect = lstGo[9];
        FakeObjEffect = lstGo[10];

		m_cameraMoveAnimGo_Galaxy = lstGo[11];
		m_cameraMove_collect_Galaxy = lstGo[12];

        m_cameraMoveAnimGo_Spirit = lstGo[13];
        m_cameraMoveAnimGo_collect_Spirit = lstGo[14];

        //技能
        mAttr.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSkillBtnClick, SkillIcon.gameObject));

        HandlerOnEnable();
        OnEnable();
    }

    /// <summary>
    /// These four events are unregistered only in OnDestroy, so they stay live while the component
    /// is disabled. Each handler therefore checks the scene itself.
    /// </summary>
    private void HandlerOnEnable()
    {
        // 隐藏假人
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnHideFakeObj, OnHideFakeObj);
        CEventManager.Instance.RegisterEvent<int, string, string>(EEventType.Event_SetProgressBar, PlayCollectCameraAnim);               //播采集相机动画
        CEventManager.Instance.RegisterEvent(EEventType.Event_BreakProgressBar, OnCollectCameraAnimReverseFinish);                      //打断采集
        CEventManager.Instance.RegisterEvent(EEventType.Event_BreakDestinyCopySceneCollectCameraAnim, OnCopySceneExit);                  //离开副本  
    }

    public override void OnEnable()
    {
        if (GameManager.gameManager.PlayerDataPool.IsDestinyCopySceneReconnect)
        {
            // A reconnect skips the intro: it marks the first entry as used and the animation as
            // over, then builds the panel at once.
            GameManager.gameManager.PlayerDataPool.IsFirstEnterDestinyCopyScene = false;
            GameManager.gameManager.PlayerDataPool.IsOverDestinyCopySceneCameraAnim = true;
            UpdateCopySceneStage(true);
        }
        else
        {
            if (GameManager.gameManager.PlayerDataPool.IsFirstEnterDestinyCopyScene)
            {//执行镜头的动画效果
                // The flag is cleared before the animation starts, so any later enable takes the
                // else branch.
                GameManager.gameManager.PlayerDataPool.IsFirstEnterDestinyCopyScene = false;
                GameManager.gameManager.PlayerDataPool.IsOverDestinyCopySceneCameraAnim = false;
                Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NameBoard, true, false);
                FakeObjEffect.SetActive(false);

                _camera = GameManager.gameManager.ActiveScene.MainCamera.GetComponent<Camera>();
                fieldOfView = _camera.fieldOfView;

                // The rig prefab depends on the running scene, with three supported scene types.
                if (GameManager.gameManager.RunningScene == (int)ESceneType.DestinyCopyScene_Pve)
                {
                    m_cameraMoveRoot = GameObject.Instantiate(m_cameraMoveAnimGo);
                    m_cameraMoveRoot.name = "CameraMoveAnimGo";
                }
                else if (GameManager.gameManager.RunningScene == (int)ESceneType.DestinyCopyScene_Train)
                {
                    m_cameraMoveRoot = GameObject.Instantiate(m_cameraMoveAnimGo_Galaxy);
                    m_cameraMoveRoot.name = "CameraMoveAnimGoGalaxy";
                }
                else if (GameManager.gameManager.RunningScene == (int)ESceneType.GalacticHerosTemple)
                {
                    m_cameraMoveRoot = GameObject.Instantiate(m_cameraMoveAnimGo_Spirit);
                    m_cameraMoveRoot.name = "CameraMoveAnimGoSpirit";
                }

                var camerTransform = _camera.gameObject.transform;
                // Zeroing the local transform makes the camera follow the rig's tweened position
                // and rotation exactly.
                camerTransform.transform.parent = m_cameraMoveRoot.transform;
                camerTransform.localPosition = Vector3.zero;
                camerTransform.localRotation = Quaternion.identity;
                camerTransform.localScale = Vector3.one;

                CameraLogic.Instance.m_bIsLock = true;
                // The unlock time is set to 5 seconds from now. OnFinish sets it to 0 and clears
                // the lock.
                CameraLogic.Instance.SetUnlockTime(Time.time + 5);
                TweenPosition tp = m_cameraMoveRoot.GetComponent<TweenPosition>();
                // OnFinish is attached to the position tween, so its completion ends the intro.
                tp.SetOnFinished(OnFinish);
                TweenRotation tr = m_cameraMoveRoot.GetComponent<TweenRotation>();
                tp.PlayForward();
                tr.PlayForward();
                              
                GameManager.gameManager.SoundManager.PlaySoundEffect(23036, 1f);
                StartCoroutineManager.inst.StartCoroutine(PlayKunSound());
            }
            else
            {
                //该UI界面中 只显示 命运之轨 副本的角色部分时
                OnFirstShowPanelDisappear();
            }
        }
    }

    private IEnumerator PlayKunSound()
    {
        // Waits 2 seconds, then starts a repeating timer whose id is kept so it can be removed
        // later.
        yield return new WaitForSeconds(2);
        timeID=TimerManager.Inst.CreateTimer(0, 20, -1, false, PlayKun, null);
    }

    /// <summary>
    /// The sound plays only while the running scene is still a destiny copy scene.
    /// </summary>
    private void PlayKun(object obj)
    {
        if (GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(23037, 1f);
        }
    }

    //采集倒读条 相机动画
    private void PlayCollectCameraAnim(int nValue, string strArg1, string strArg2)
    {
        if (!GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene)
            || Singleton<FittingManager>.Instance.IsFitting)
            return;

        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetProgressBarShowByDestinyCopyScene, true);
        UIManager.CloseMainUI_DestinyCopyScene(600);
        UIManager.Instance().ShowNoLimitUI(false);
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_PlayDestinyCopySceneCameraEffect, true);

        _camera = GameManager.gameManager.ActiveScene.MainCamera.GetComponent<Camera>();
        fieldOfView = _camera.fieldOfView;

        if (GameManager.gameManager.RunningScene == (int)ESceneType.DestinyCopyScene_Pve)
        {
            m_cameraMoveRoot = GameObject.Instantiate(m_cameraMove_collect);
            m_cameraMoveRoot.name = "CollectCameraMoveAnimGo";
        }
        else if (GameManager.gameManager.RunningScene == (int)ESceneType.DestinyCopyScene_Train)
        {
            m_cameraMoveRoot = GameObject.Instantiate(m_cameraMove_collect_Galaxy);
            m_cameraMoveRoot.name = "CollectCameraMoveAnimGoGalaxy";
        }
        else if (GameManager.gameManager.RunningScene == (int)ESceneType.GalacticHerosTemple)
        {
            m_cameraMoveRoot = GameObject.Instantiate(m_cameraMoveAnimGo_collect_Spirit);
            m_cameraMoveRoot.name = "CollectCameraMoveAnimGoSpirit";
        }

        var camerTransform = _camera.gameObject.transform;
        camerTransform.transform.parent = m_cameraMoveRoot.transform;
        camerTransform.localPosition = Vector3.zero;
        camerTransform.localRotation = Quaternion.identity;
        camerTransform.localScale = Vector3.one;

        CameraLogic.Instance.m_bIsLock = true;
        CameraLogic.Instance.SetUnlockTime(Time.time + 5);
        // Cleared again in OnCollectCameraAnimReverseFinish.
        CameraLogic.Instance.IsCameraMoving = true;
        TweenPosition tp = m_cameraMoveRoot.GetComponent<TweenPosition>();
        // This sets up the sequence: forward finish calls CollectCameraOnFinish, which plays the
        // rig in reverse and ends in OnCollectCameraAnimReverseFinish.
        tp.SetOnFinished(CollectCameraOnFinish);
        TweenRotation tr = m_cameraMoveRoot.GetComponent<TweenRotation>();
        tp.PlayForward();
        tr.PlayForward();
    }

    public void CollectCameraOnFinish()
    {
        if (m_cameraMoveRoot != null)
        {
            TweenPosition tp = m_cameraMoveRoot.GetComponent<TweenPosition>();
            // The callback is swapped before playing in reverse, so the reverse completion does
            // not re-enter this method.
            tp.SetOnFinished(OnCollectCameraAnimReverseFinish);
            TweenRotation tr = m_cameraMoveRoot.GetComponent<TweenRotation>();
            tp.PlayReverse();
            tr.PlayReverse();
        }
    }

    /// <summary>
    /// Also called directly for the break-progress-bar event and from OnCopySceneExit. It restores
    /// the saved field of view, detaches the camera, unlocks CameraLogic and points it back at the
    /// main player at distance 7.
    /// </summary>
    private void OnCollectCameraAnimReverseFinish()
    {
        if (!GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
            return;
        
        UIManager.Instance().ShowNoLimitUI(true);
        if (CameraLogic.Instance.IsCameraMoving)
            CameraLogic.Instance.IsCameraMoving = false;
        if (_camera != null)
        {
            _camera.fieldOfView = fieldOfView;
            _camera.gameObject.transform.parent = null;
        }

        CameraLogic.Instance.SetUnlockTime(0);
        CameraLogic.Instance.m_bIsLock = false;
        Singleton<DialogCore>.Instance.IsShow = true;

        Obj_MainPlayer mainplayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        CameraLogic.Instance.SetTarget(mainplayer.ObjTransform);
        CameraLogic.Instance.ResetCameraPosition(mainplayer.ObjTransform.position, true, 7f);
        CameraLogic.Instance.IsCameraMoving = false;

        //关闭进度条
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_SetProgressBarShowByDestinyCopyScene, false);
        //打开模糊
        CEventManager.Instance.FireEvent<bool>(EEventType.Event_PlayDestinyCopySceneCameraEffect, false);
        //进度条消失引起的主ui的动画开启完成
        CEventManager.Instance.FireEvent(EEventType.Event_MoveSpecialForMainUIEnd_DestinyCopyScene);
    }

    /// <summary>
    /// Restores the camera, stops the looping sound and announces that the collect camera animation
    /// has ended.
    /// </summary>
    private void OnCopySceneExit()
    {
        OnCollectCameraAnimReverseFinish();
        TimerManager.Inst.RemoveTimer(timeID);
        CEventManager.Instance.FireEvent(EEventType.Event_DestinyCopySceneCollectCameraAnimOnEnd);
    }

    //判断是否是切地图后打开的该界面
    private bool CheckIsReconnect()
    {
        bool result = false;
        long endTime = GameManager.gameManager.PlayerDataPool.CurCopySceneEndTime;

        var dataBase = FB_DestinyBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneUserParam[0]);
        var limitData = FB_CopySceneLimitProvider.Instance.GetDataById(dataBase.CopySceneID);

        //若结束时间已经超过了配置的时间限制 则显示假人消失界面
        if (endTime > 0 && (endTime / 10000) - ServerTimeHelper.CurServerTime < limitData.LogicTime)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Relies on _camera and fieldOfView having been set in OnEnable's first-entry branch.
    /// </summary>
    public void OnFinish()
    {
        _camera.fieldOfView = fieldOfView;
        _camera.gameObject.transform.parent = null;
        CameraLogic.Instance.SetUnlockTime(0);
        CameraLogic.Instance.m_bIsLock = false;
        Singleton<DialogCore>.Instance.IsShow = true;

        Obj_MainPlayer mainplayer = Singleton<ObjManager>.GetInstance().MainPlayer;
        CameraLogic.Instance.SetTarget(mainplayer.ObjTransform);
        CameraLogic.Instance.ResetCameraPosition(mainplayer.ObjTransform.position, true, 7f);
                
        OnShowUI();
    }

    /// <summary>
    /// Restores the name boards hidden in OnEnable, builds the panel and marks the animation over
    /// before auto combat starts.
    /// </summary>
    private void OnShowUI()
    {
        UIManager.ShowMainUI();
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.NameBoard, false);
        UpdateCopySceneStage(true);
        GameManager.gameManager.PlayerDataPool.IsOverDestinyCopySceneCameraAnim = true;

		//命运之轨场景开启自动战斗
        Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();

    }

    public override void OnDisable()
    {
        // In NewbieTrampScene nothing is stopped or cleaned.
        if (GameManager.gameManager.RunningScene == (int)ESceneType.NewbieTrampScene)
            return;
        
        TimerManager.Inst.RemoveTimer(timeID);
        // The fake object is cleaned up only while IsFirstEnterDestinyCopyScene is still true.
        if (GameManager.gameManager.PlayerDataPool.IsFirstEnterDestinyCopyScene)
        {
            if (FakeObj != null)
            {
                FakeObj.HideFakeObj(true);
                FakeObj.CleanUp();
            }
            m_Id = -1;
        }
    }

    /// <summary>
    /// Runs OnDisable's cleanup, then removes the four handlers registered in HandlerOnEnable.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        //隐藏假人
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnHideFakeObj, OnHideFakeObj);
        CEventManager.Instance.UnRegisterEvent<int, string, string>(EEventType.Event_SetProgressBar, PlayCollectCameraAnim);               //播采集相机动画
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BreakProgressBar, OnCollectCameraAnimReverseFinish);                      //打断采集
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BreakDestinyCopySceneCollectCameraAnim, OnCopySceneExit);                  //离开副本
    }

    /// <summary>
    /// Moves the texture under FakeObjParent at 0.65 scale. Class 1 forces the texture tween off;
    /// any other class forces it on. For example, Class 1 with the tween enabled gets it disabled.
    /// </summary>
    public void OnFirstShowPanelDisappear()
    {
        FakeTexture.gameObject.SetActive(true);
        SetParent(FakeTexture.transform, FakeObjParent);
        FakeTexture.transform.localScale = new Vector3(0.65f, 0.65f, 1f);
        m_Id = -1;
        if (GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Count > 0)
        {
            m_Id = GameManager.gameManager.PlayerDataPool.CopySceneUserParam[0];
        }

        if (m_Id <= 0)
            return;

        var copySceneInfo = FB_DestinyBaseProvider.Instance.GetDataById(m_Id);
        if (copySceneInfo == null)
            return;


        bool isFirstActive = copySceneInfo.Class == 1;

        if (!FakeObjEffect.activeSelf)
        {
            FakeObjEffect.SetActive(true);
        }

        if (m_FakeTween != null && m_FakeTween.enabled == isFirstActive)
        {
            m_FakeTween.enabled = !isFirstActive;
        }
    }

    public void OnSkillBtnClick(GameObject go)
    {
        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        // Converts the icon's world position into the first UIRoot's local space to place the tip.
        Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, pos, id, -1, 1);
    }

    //更新副本进程界面
    private void UpdateCopySceneStage(bool isInit)
    {
        m_Id = -1;
        if (GameManager.gameManager.PlayerDataPool.CopySceneUserParam.Count > 0)
        {
            m_Id = GameManager.gameManager.PlayerDataPool.CopySceneUserParam[0];
        }

        if (m_Id <= 0)
            return;

        var copySceneInfo = FB_DestinyBaseProvider.Instance.GetDataById(m_Id);
        if (copySceneInfo == null)
            return;

        UIManager.SetLabel(Title, copySceneInfo.GetpathName);
        ResetSkill(m_Id);

        //点的隐藏显示
        var point = FB_SceneGroupPointProvider.Instance.GetDataById(copySceneInfo.SceneGroupPointId);
        if (point != null)
        {
            GameManager.gameManager.GroupPointsManager.InitGroupPoint(point.GroupPointID, point.Id, 0f, 0f, -1);
        }

        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        if (FakeObj.FakeObjectById != null)
        {
            FakeObj.ShowFakeObj();
        }
        else
        {
            bool isAct = FakeObj.initFakeObject(copySceneInfo.FakeobjID, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow, null, null, -1, -1);
            //播放UI特效
            EffectManager.Instance.RemoveByGroupName("DestinyCopySceneUIEffect");
            if (copySceneInfo.Class == 2 && isAct)
            {
                Transform fatherTran = GameManager.gameManager.ActiveScene.FakeObjTrans.transform.Find(copySceneInfo.FakeobjID.ToString());
                if (fatherTran != null)
                {
                    Transform effectPoint = fatherTran.Find("EffectPoint");
                    if (effectPoint != null)
                    {
                        // The suffix is "0" followed by Id % 100. For example, Id 305 gives "_05"
                        // and Id 312 gives "_012".
                        EffectManager.Instance.CreateEffect("WSScene/2_tianming_xinghun_qi_cz_0" + copySceneInfo.Id % 100, effectPoint.gameObject,
                            0, "DestinyCopySceneUIEffect");
                    }
                }
            }
            GameManager.gameManager.ActiveScene.FakeObjCam.fieldOfView = 60f;          
        }
        FakeTexture.gameObject.SetActive(true);
        OnFirstShowPanelDisappear();
    }

    /// <summary>
    /// Lookup chain: base entry, then the first passive entry in the destiny skill table, then the
    /// passive skill. If any lookup is missing, it stops and leaves the previous name and icon.
    /// </summary>
    private void ResetSkill(int nId)
    {
        var copySceneInfo = FB_DestinyBaseProvider.Instance.GetDataById(nId);
        if (copySceneInfo == null)
            return;

        var skillInfo = FB_DestinySkillProvider.Instance.GetDataById(copySceneInfo.GetPassiveSkillList(0));
        if (skillInfo == null)
            return;

        var passiveData = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillInfo.PassiveSkillId);
        if (passiveData == null)
            return;

        UIManager.SetLabel(SkillName, passiveData.Name);
        UIManager.SetSkillIcon(SkillIcon, passiveData.Icon, 0);
        SkillIcon.name = passiveData.ID.ToString();
    }

    private void SetParent(Transform child, Transform parent)
    {
        child.parent = parent;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.Euler(0, 0, 0);
        // Scale is reset only when the new parent has the same name as FakeObjRoot.
        if (parent.name.Equals(FakeObjRoot.name))
            child.localScale = Vector3.one;
        // Turning the object off and on after reparenting runs it through a disable and enable
        // cycle under the new parent.
        child.gameObject.SetActive(false);
        child.gameObject.SetActive(true);
    }


    /// <summary>
    /// Despite the event name, this shows the fake object and resets its camera to 60 degrees, and
    /// only in destiny copy scenes.
    /// </summary>
    private void OnHideFakeObj()
    {
        if (!GameManager.gameManager.TheDestinyManager.IsDestinyCopyScene(GameManager.gameManager.RunningScene))
            return;

        if (FakeObj != null)
        {
            FakeObj.ShowFakeObj();
            GameManager.gameManager.ActiveScene.FakeObjCam.fieldOfView = 60f;
        }        
    }
}
