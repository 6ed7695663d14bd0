/*
 * Drives an on-screen tutorial step: an Event_SetGuide call to InitGuide finds the target widget
 * under a parent object, anchors four dimming mask sprites around its BoxCollider, and picks an
 * arrow for the step. Update runs the step over time. It retries a missing target, ends the step
 * when its live time or the network gate runs out, hides the skip button, and then calls
 * LateUpdate. LateUpdate watches the centre widget, sizes the highlight frames, sets the shader
 * clip range and shows the dialog after a short delay. Clicks arrive through UICamera.onClickAfter
 * in OnGuideInput, which advances the step on the next frame or starts skip handling. All methods
 * share the current step in m_GuideBase/m_GuideType, and ClearMask resets the per-step display
 * state.
 */
using Games.GlobeDefine;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// One component holds one guide step at a time; InitGuide overwrites the step fields each time a
/// new step arrives.
/// </summary>
public class GuideLogic : ComponentBase
{
    /// <summary>
    /// Re-executed in Update whenever the screen size changes, but only while bFirst_Anchor is set.
    /// </summary>
    private UIAnchor m_Anchor = null;
    
    private GameObject m_BgSprite = null;
    /// <summary>
    /// Activated only for info guides, at alpha 0.01, so it is present but barely visible.
    /// </summary>
    private GameObject m_BgInfo = null;
    private GameObject m_Dialog = null;
    private GameObject m_DialogBg = null;
    private UILabel m_Label = null;
    private GameObject m_DialogRoot = null;

    private GameObject m_Node = null;
    /// <summary>
    /// Skip button, shown by the first click on a "Guide"-tagged object and hidden again after 3
    /// seconds.
    /// </summary>
    private GameObject m_SkipGameObj = null;
    /// <summary>
    /// The four side masks are anchored to the target collider's edges in GenerateCloneBox, leaving
    /// a hole over the target.
    /// </summary>
    private GameObject m_MaskLeft = null;
    private GameObject m_MaskRight = null;
    private GameObject m_MaskTop = null;
    private GameObject m_MaskBottom = null;
    /// <summary>
    /// Its UIWidget is cached as m_MaskCenterSprite, whose position and size LateUpdate compares
    /// each frame.
    /// </summary>
    private GameObject m_MaskCenter = null;
    private GameObject m_MaskGroup = null;
    private GameObject m_Effect = null;
    private TweenScale m_SelectIconTween = null;
    private UISprite m_SelectIcon = null;
    private UISprite m_SelectIcon2 = null;
    private GameObject m_SelectArrow = null;

    /// <summary>
    /// Arrows taken from attribute-list slots 0 to 3; IsShowArrow indexes into it.
    /// </summary>
    private List<GameObject> m_ArrowList = new List<GameObject>();

    /// <summary>
    /// Current step data; while it is null, OnGuideInput ignores every click.
    /// </summary>
    private FB_GuideBase m_GuideBase = null;
    private FB_GuideType m_GuideType = null;
    /// <summary>
    /// Arrow used by the current step, or null when IsShowArrow is -1.
    /// </summary>
    private GameObject m_Arrow = null;
    /// <summary>
    /// Step lifetime in milliseconds; -1 disables the timeout check in Update.
    /// </summary>
    private int m_nLiveTime = 0;
    private float m_fLiveDelay = 0.0f;
    /// <summary>
    /// Seconds since the skip button appeared; -1 means the skip window is closed.
    /// </summary>
    private float m_fSkipDelay = -1.0f;
    private int m_nSkipCount = 0;
    /// <summary>
    /// Copied from the step's UIType; the value 2 makes Update advance the step on joystick drag,
    /// then it is set to -1 so this fires once.
    /// </summary>
    private int m_UIType = 0;

    /// <summary>
    /// Dimming texture; null when BgAlpha yields zero alpha or after ClearMask, and LateUpdate does
    /// nothing while it is null.
    /// </summary>
    private UITexture m_BgTexture = null;
    private BoxCollider m_BoxCollider = null;
    private UIWidget m_MaskCenterSprite = null;
    private int m_nMissionId = -1;
    /// <summary>
    /// Set while advancing to the next step, so OnUIChangeNotify does not end the guide during the
    /// transition.
    /// </summary>
    private bool m_bIsShowNext = false;

    /// <summary>
    /// True once InitGuide has run; cleared when the target is missing and retry is allowed, which
    /// sends Update into its retry branch.
    /// </summary>
    private bool m_bInit = false;
    private bool m_bNeedRetry = true;
    /// <summary>
    /// Parent object searched for the step's target; the retry path needs it to be non-null.
    /// </summary>
    private GameObject m_Go = null;
    public List<int> alreadyPlayGuideSound;

    /// <summary>
    /// Seconds spent waiting for a missing target; reset to 0 only after a retry call to InitGuide.
    /// </summary>
    private float m_Delay = 0;
    /// <summary>
    /// Throttles PauseAllObjAnim to about once every 0.2 seconds during the boss-tower guide.
    /// </summary>
    private float m_Interval = 0;

    /// <summary>
    /// Shader clip range computed by MaskCenterOnChange; ClearMask sets all four to 1.
    /// </summary>
    private float m_fClipX = 0;
    private float m_fClipY = 0;
    private float m_fClipWidth = 0;
    private float m_fClipHeight = 0;
    private bool m_bNeedRefeshMask = false;
    /// <summary>
    /// Last centre-widget position and size; LateUpdate refreshes the highlight only when these
    /// differ, and ClearMask resets them to force a refresh.
    /// </summary>
    private Vector3 m_CachedPos;
    private int m_CachedWidth = 0;
    private int m_CachedHeight = 0;
    /// <summary>
    /// Mask tween progress from 0 to 1, advanced in PlayMaskTween.
    /// </summary>
    private float m_MaskChangeTime = 0;
    /// <summary>
    /// True while the mask tween plays; OnGuideInput ignores clicks during it.
    /// </summary>
    private bool m_IsChangeing = false;

    /// <summary>
    /// SetAttributes must run before any event can reach InitGuide, which uses the cached objects;
    /// OnEnable is called here directly so the handlers and click hook are registered during Awake.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        alreadyPlayGuideSound = new List<int>();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
	}
    /// <summary>
    /// The child paths are fixed; if any is absent, Transform.Find returns null and the .gameObject
    /// access throws.
    /// </summary>
    private void SetAttributes()
    {
        m_BgSprite = transform.Find("Bg").gameObject;
        m_BgInfo = transform.Find("BgInfo").gameObject;
        m_Node = transform.Find("Node").gameObject;
        m_SkipGameObj = transform.Find("AnchorTop/Skip").gameObject;
        m_MaskLeft = transform.Find("MaskGroup/MaskLeft").gameObject;
        m_MaskRight = transform.Find("MaskGroup/MaskRight").gameObject;
        m_MaskTop = transform.Find("MaskGroup/MaskTop").gameObject;
        m_MaskBottom = transform.Find("MaskGroup/MaskBottom").gameObject;
        m_MaskCenter = transform.Find("MaskGroup/MaskCenter").gameObject;
        m_MaskGroup = transform.Find("MaskGroup").gameObject;
        m_Effect = transform.Find("Effect").gameObject;
        m_SelectIcon = transform.Find("MaskGroup/MaskCenter/IconRoot/SelectIcon").GetComponent<UISprite>();
        this.m_SelectIconTween = this.m_SelectIcon.transform.GetComponent<TweenScale>();

         m_SelectIcon2 = transform.Find("MaskGroup/MaskCenter/IconRoot/SelectIcon2").GetComponent<UISprite>();

        // Attribute-list slots: 0-3 arrows, 4 anchor, 5 select arrow, 6 dialog, 7 dialog root with
        // its alpha tween, 8 dialog background, 9 label, 10 temporary mask used during the mask
        // tween.
        AttributeList objList = GetAttrList();
        m_ArrowList.Add(objList.m_lstGameObj[0]);
        m_ArrowList.Add(objList.m_lstGameObj[1]);
        m_ArrowList.Add(objList.m_lstGameObj[2]);
        m_ArrowList.Add(objList.m_lstGameObj[3]);

        m_Anchor = objList.m_lstGameObj[4].GetComponent<UIAnchor>();

        m_SelectArrow = objList.m_lstGameObj[5];

        m_Dialog = objList.m_lstGameObj[6];
        m_DialogRoot = objList.m_lstGameObj[7];
        m_DialogTween = m_DialogRoot.GetComponent<TweenAlpha>();
        m_DialogBg = objList.m_lstGameObj[8]; 
        m_DialogBgSp = m_DialogBg.GetComponent<UISprite>();
        m_Label = objList.m_lstGameObj[9].GetComponent<UILabel>();
        m_TempMask = objList.m_lstGameObj[10];

        // The listener list is cleared before adding, so the second-stage skip handler is attached
        // exactly once.
        objList.m_lstUIButton[0].onClick.Clear();
        objList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnSkipSecondClick));
    }
    /// <summary>
    /// The flag is not read: the method clears the manager's DelayShow and tower-guide flags, then
    /// re-runs InitGuide with the stored step so it reads DelayShow as false and proceeds.
    /// </summary>
    private void SetGuideBeautyVisible(bool bShow) {
        GameManager.gameManager.GuideManager.DelayShow = false;
        GameManager.gameManager.PlayerDataPool.IsOnTowerGuide = false;
        InitGuide(m_GuideType, m_GuideBase, m_nMissionId,m_Go);
	 }
    /// <summary>
    /// onClickAfter is assigned with =, so it replaces any delegate already stored there rather
    /// than adding to it.
    /// </summary>
    public override void OnEnable()
    {
         CEventManager.Instance.RegisterEvent<Shark.FB_GuideType,FB_GuideBase, int,GameObject>(EEventType.Event_SetGuide, InitGuide);
         CEventManager.Instance.RegisterEvent(EEventType.Event_UIChangeNotify, OnUIChangeNotify);
         CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetGuideBeautyVisible, SetGuideBeautyVisible);
         
        UICamera.onClickAfter = OnGuideInput;
    }
    public override void OnDisable()
    {
         CEventManager.Instance.UnRegisterEvent<Shark.FB_GuideType,FB_GuideBase, int,GameObject>(EEventType.Event_SetGuide, InitGuide);
         CEventManager.Instance.UnRegisterEvent(EEventType.Event_UIChangeNotify, OnUIChangeNotify);
         CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetGuideBeautyVisible, SetGuideBeautyVisible);
        
        UICamera.onClickAfter = null;
    }
    /// <summary>
    /// Routes through OnDisable so the event handlers and the click hook are released when the
    /// object is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Last screen size, updated through ref by Utils.CheckScreenChange.
    /// </summary>
    private int m_CurScreenHeight = -1;
    private int m_CurScreenWidth = -1;

    /// <summary>
    /// Order matters: the anchor refresh and debug key run on every frame, the DelayShow gate and
    /// the uninitialised retry path return early, and only a live step reaches the timeouts and
    /// LateUpdate.
    /// </summary>
    public override void Update()
    {
        if (bFirst_Anchor)
        {
            if (Utils.CheckScreenChange(ref m_CurScreenHeight, ref m_CurScreenWidth))
            {
                m_Anchor.ExcuteUpdate();
            }
        }

        // Debug key: the logged vector is the dialog offset from the mask centre; the mirrored
        // case also subtracts the background width that ShowDialog added, so both cases print the
        // configured DialogPosX/DialogPosY with z -200.
        if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha1))
        {
            if (m_GuideBase.DialogMirror)
                LogModule.DebugLog(m_DialogRoot.transform.localPosition - m_MaskCenterSprite.transform.localPosition - new Vector3(m_DialogBgSp.width, 0, 0));
            else
                LogModule.DebugLog(m_DialogRoot.transform.localPosition - m_MaskCenterSprite.transform.localPosition);
        }

        if (m_DelayShow) return;
      
        if (!m_bInit)
        {
            // Retry only when the step allows it and a parent object exists; the dialog stays
            // hidden while waiting.
            if (m_bNeedRetry && m_Go)
            {
                if(m_Dialog!=null)
                    m_Dialog.SetActive(false);
                // Accumulates frame time; at 60 fps the check passes after about 31 frames.
                m_Delay += Time.deltaTime;
                if (m_Delay > 0.5f)
                {
                    Dictionary<string, GameObject> vLayerDict = UIManager.Instance().GetAcitiveUILayer();
                    if (vLayerDict != null)
                    {
                        // If the step's UI is no longer an active layer, the guide is dropped;
                        // otherwise InitGuide runs again and may clear m_bInit again.
                        if (!vLayerDict.ContainsKey(m_GuideBase.UIName))
                        {
                            GameManager.gameManager.GuideManager.DisposeCurrentGuide();
                        }
                        else{
                            InitGuide(m_GuideType, m_GuideBase, m_nMissionId, m_Go);
                            m_Delay = 0;
                        }
                    }
                }
            }
            
            return;
        }

       
        // There is no return after this call, so the rest of Update still runs for this frame.
        if (!NetworkSystem.Instance.CanProcessMsg)
        {
            FinishGuide();
        }

        if (m_GuideType != null && m_GuideType.Id == (int)EMissionFlagId.UI_BossTowerAutoFight)
        {
            m_Interval += Time.deltaTime;
            if (m_Interval > 0.2)
            {
                ObjManager.GetInstance().PauseAllObjAnim(true);
                m_Interval = 0;
            }
        }

        // m_fLiveDelay starts at -1 in InitGuide, so a LiveTime of 5000 ends the step about 6
        // seconds after it starts.
        if (m_nLiveTime != -1)
        {
            m_fLiveDelay += Time.deltaTime;
            if (m_fLiveDelay >= m_nLiveTime / 1000.0f)
            {
                FinishGuide();
            }
        }

        if (m_fSkipDelay != -1)
        {
            m_fSkipDelay += Time.deltaTime;

            // After 3 seconds the button hides and the count resets, so the next "Guide" click
            // opens the skip window again.
            if (m_fSkipDelay > 3.0f)
            {
                m_SkipGameObj.SetActive(false);
                m_fSkipDelay = -1f;
                m_nSkipCount = 0;
            }
        }
        //强制下一步,玩家走一段路才触发
        if (m_UIType == 2)
        {
            // m_UIType is cleared before NextGuide, so this branch fires only once per step.
            if (JoyStickLogic.Instance().IsOnDragMove)
            {
                m_UIType = -1;
                GameManager.gameManager.GuideManager.NextGuide(m_GuideType, m_GuideBase, m_nMissionId);
            }
        }

        // Called at the end of this method, so it does not run on frames that return early above.
        LateUpdate();
        
    }
    /// <summary>
    /// Public switch read by Update; while it is false, screen-size changes do not re-run the
    /// anchor.
    /// </summary>
    public bool bFirst_Anchor = false;
    /// <summary>
    /// Clicks are dropped during the mask tween, during a delayed show, or on the temporary mask.
    /// Info guides advance on any click. Otherwise a click on a "Guide"-tagged object only opens
    /// the skip window and plays the click tween, and any other object advances the step, except
    /// step 21, which ends the guide.
    /// </summary>
    private void OnGuideInput(GameObject go)
    {
        if (m_IsChangeing) return;
        if (m_DelayShow) return;
        if (go == m_TempMask) return;
        if (null == m_GuideBase)
        {
            return;
        }
        if (m_GuideBase.IsInfoGuide) 
        {
            ClearMask();
            AddAndProcessCoroutine(StartGuideOnNextFrame());
        }
        else
        {
            if (go.tag.Equals("Guide"))
            {
                if (0 == m_nSkipCount)
                {
                    OnSkipFirstClick();
                }
                StartCoroutineManager.inst.StartCoroutine(StatPlayClickTween());
            }
            else
            {
                ClearMask();
                if (this.m_GuideBase.Id == 21)
                {
                    
                    GameManager.gameManager.GuideManager.DisposeCurrentGuide();
                }
                else
                {
                    AddAndProcessCoroutine(StartGuideOnNextFrame());
                }
            }
           
        } 
    }

    /// <summary>
    /// m_bIsShowNext is set before the wait so that UI-change notifications caused by the same
    /// click do not finish the guide; NextGuide then runs at the end of the frame.
    /// </summary>
    IEnumerator StartGuideOnNextFrame()
    {
        m_bIsShowNext = true;     
        yield return new WaitForEndOfFrame();
        GameManager.gameManager.GuideManager.NextGuide(m_GuideType, m_GuideBase, m_nMissionId);
    }
  
    /// <summary>
    /// Needs the centre object and the dimming texture, plus a collider or centre widget, and
    /// bStartSetMask, which is set only after GenerateCloneBox has anchored the masks.
    /// </summary>
    void LateUpdate()
    {
        if (m_MaskCenter == null || m_BgTexture == null)
        {
            return;
		}
		if (null == m_BoxCollider && null == m_MaskCenterSprite)
        {
            return;
        }

        if (!bStartSetMask) return;

        if (m_CachedPos != m_MaskCenterSprite.transform.position || //新中心框位置改变
            m_MaskCenterSprite.width != m_CachedWidth ||            //新中心框宽高改变
            m_MaskCenterSprite.height != m_CachedHeight)
        {
            // Any change in the centre rect restarts the dialog timer, so the dialog is placed
            // against the settled rect.
            bStartShowDialog = true;

            m_CachedPos = m_MaskCenterSprite.transform.position;
            m_CachedWidth = m_MaskCenterSprite.width;
            m_CachedHeight = m_MaskCenterSprite.height;

            //更改中心框偏移
            m_SelectIcon.transform.localPosition = new Vector3(m_GuideBase.MaskOffX, m_GuideBase.MaskOffY, 0);
            m_SelectIcon2.transform.localPosition = m_SelectIcon.transform.localPosition;

            //更改选中框宽高
            m_SelectIcon.width = m_MaskCenterSprite.width + m_GuideBase.MaskOffWidth;
            m_SelectIcon.height = m_MaskCenterSprite.height + m_GuideBase.MaskOffHeight;

            // The inner frame is 5 px smaller; for a 100x40 centre with size offsets of 10,
            // SelectIcon is 110x50 and SelectIcon2 is 105x45.
            m_SelectIcon2.width = m_SelectIcon.width - 5;
            m_SelectIcon2.height = m_SelectIcon.height - 5;

            // Without a mask, the arrow and frame show at once and the dimming texture is hidden.
            if (m_GuideBase.ShowMask == false)
            {
                if (m_Arrow) m_Arrow.SetActive(true);
                m_SelectIcon.gameObject.SetActive(true);
                m_BgTexture.gameObject.SetActive(false);
            }
            else
            {
                // With a tweened mask, the arrow and frame stay hidden until PlayMaskTween
                // finishes; the clip range is recomputed either way.
                if (m_Arrow) m_Arrow.SetActive(!m_GuideBase.MaskPlayTween);
                m_SelectIcon.gameObject.SetActive(!m_GuideBase.MaskPlayTween);
                MaskCenterOnChange();
            }

            m_SelectIcon2.gameObject.SetActive(m_SelectIcon.gameObject.activeSelf);
            if (m_Arrow)
            {
                //更新箭头指向中心框
                m_Arrow.transform.position = m_MaskCenterSprite.transform.position;
                // The arrow is placed on the centre in world space, then shifted by the step's
                // arrow offset in local space.
                m_Arrow.transform.localPosition += new Vector3(m_GuideBase.ArrowPosX, m_GuideBase.ArrowPosY, 0);
            }
        }

        if(bStartShowDialog)
        {
            // The dialog appears once more than 0.1 seconds have accumulated after a centre
            // change.
            TimeDelay += Time.deltaTime;
            if (TimeDelay > 0.1f)
            {
                ShowDialog(m_GuideBase);
                TimeDelay = 0;
                bStartShowDialog = false;
            }
        }

        // Advances the mask tween each frame while it is in progress.
        if (m_IsChangeing && m_GuideBase.ShowMask)
            PlayMaskTween();
    }
  
   
    /// <summary>
    /// Called by Event_SetGuide, by the retry path in Update and by SetGuideBeautyVisible. m_bInit
    /// is set first so that GenerateCloneBox can clear it; the early return after that call then
    /// stops setup for a missing target. The previous step's sound is stopped before m_GuideBase is
    /// replaced.
    /// </summary>
    void InitGuide(FB_GuideType vGuideType, FB_GuideBase vGuideBase, int nMissionId, GameObject vParentGo)
    {
        m_bInit = true;
        bStartSetMask = false;

        m_bIsShowNext = false;
        m_nMissionId = nMissionId;
        m_Go = vParentGo;
        
        this.gameObject.GetComponent<UIPanel>().alpha = 1;

        m_GuideType = vGuideType;

        if (m_GuideBase != null && m_GuideBase.SoundID != -1)
            GameManager.gameManager.SoundManager.StopSoundEffect(m_GuideBase.SoundID);
        m_GuideBase = vGuideBase;

        if (null == m_GuideBase)
        {
            return;
        }

    
         // While the manager delays showing, setup stops before the target lookup, and Update
         // stalls until m_DelayShow is cleared by FinishGuide or a later InitGuide call.
         m_DelayShow = GameManager.gameManager.GuideManager.DelayShow;
         if (m_DelayShow) return;
        m_bNeedRetry = vGuideBase.NeedRetry;
        GenerateCloneBox(vGuideBase,vParentGo);

        if (!m_bInit) return;



        if (vGuideType.Id == (int)EMissionFlagId.UI_BossTowerAutoFight)
        {
            ObjManager.GetInstance().MainPlayer.CancelAllMoveOpt();
        }

        m_SkipGameObj.SetActive(false);
        // Restarts the lifetime clock at -1, which adds one second to the configured LiveTime.
        m_nLiveTime = vGuideBase.LiveTime;
        m_fLiveDelay = -1.0f;

        if (m_GuideBase.IsInfoGuide)
        {
            m_BgInfo.SetActive(true);
            m_BgInfo.GetComponent<UISprite>().alpha = 0.01f;
        }
        else
        {
            m_BgInfo.SetActive(false);
        }

        m_MaskGroup.SetActive(true);
        m_BgSprite.SetActive(true);
        m_BgTexture = m_BgSprite.GetComponent<UITexture>();
        // BgAlpha is a percentage: 60 gives 0.6. With 0, the texture reference is dropped, and
        // LateUpdate then skips this step's mask, frame and dialog.
        m_BgTexture.alpha = m_GuideBase.BgAlpha / 100.0f;

        if (m_BgTexture.alpha <= 0)
            m_BgTexture = null;

        // The arrow and dialog start hidden; LateUpdate shows them once the centre rect is known.
        m_MaskCenterSprite = m_MaskCenter.GetComponent<UIWidget>();
        m_SelectArrow.SetActive(false);
        m_Dialog.SetActive(false);


        ShowArrow(vGuideBase);

        m_nSkipCount = 0;
        m_fSkipDelay = -1;

        // While the player is flying, the bottom-right button event is fired with false.
        if (ObjManager.GetInstance().MainPlayer.IsFlying)
        {
            Debug.Log(ObjManager.GetInstance().MainPlayer.IsFlying.ToString() + "," + m_nMissionId.ToString() + "," + vGuideType.Id);
            CEventManager.Instance.FireEvent<bool>(EEventType.Event_BottomRightBtnOnClick, false, null);
        }

        // Trigger guides are marked completed when they are displayed, not when they end.
        if (GameManager.gameManager.GuideManager.IsTriggerGuide(vGuideType))
        {
            GameManager.gameManager.GuideManager.SetGuideCompleted(vGuideType.Id);
        }

        // Step 70 is never shown: it clears the mask, ends the guide and calls Mission_Accept at
        // once.
        if (m_GuideBase.Id == 70)
        {
            ClearMask();
            GameManager.gameManager.GuideManager.DisposeCurrentGuide();
            GameManager.gameManager.MissionManager.Mission_Accept(-1, null, 19, 1);
        }
    }

    /// <summary>
    /// Write-only; plays a guide sound only when the id differs from the last one played and is not
    /// -1, so consecutive steps with the same id play it once.
    /// </summary>
    public int CurrentSoundsId
    {
        set {
            if (currentSoundsId != value && value != -1)
            {
                currentSoundsId = value;
                GameManager.gameManager.SoundManager.PlayGuideSound(currentSoundsId);
            }
        }
    }
    int currentSoundsId;

    /// <summary>
    /// nCount counts ShowDialog calls since the last ClearMask, and only the first call plays the
    /// sound and the fade; TimeDelay is the delay accumulator used in LateUpdate.
    /// </summary>
    int nCount = 0;
    float TimeDelay = 0;
    void ShowDialog(FB_GuideBase vGuideBase)
    {
        nCount++;
        if (nCount == 1)
        {
            CurrentSoundsId = vGuideBase.SoundID;
            // 0.1-second fade from 0 to 1; ResetToBeginning after PlayForward rewinds the
            // now-enabled tween so the fade starts from alpha 0.
            m_DialogTween.from = 0;
            m_DialogTween.to = 1;
            m_DialogTween.duration = 0.1f;
            m_DialogTween.PlayForward();

            m_DialogTween.ResetToBeginning();

        }
        m_Dialog.SetActive(vGuideBase.IsShowDialog);
        if (vGuideBase.IsShowDialog)
        {
            m_Label.text = StrDictionary.GetClientDictionaryString_WithNameSex(vGuideBase.TextID);
            // When mirrored, the background is flipped on X, the label moves 110 left, and the
            // root shifts right by the background width to keep the flipped bubble beside the
            // target; z -200 keeps the dialog in front.
            if (vGuideBase.DialogMirror)
            {
                m_DialogBg.transform.localScale = new Vector3(-1, 1, 1);
                m_Label.transform.localPosition = new Vector3(-110, 0, 0);
                m_DialogRoot.transform.localPosition = m_MaskCenterSprite.transform.localPosition + new Vector3(vGuideBase.DialogPosX+ m_DialogBgSp.width, vGuideBase.DialogPosY, -200);
            }
            else
            {
                m_DialogBg.transform.localScale = new Vector3(1, 1, 1);
                m_Label.transform.localPosition = Vector3.zero;
                m_DialogRoot.transform.localPosition = m_MaskCenterSprite.transform.localPosition + new Vector3(vGuideBase.DialogPosX, vGuideBase.DialogPosY, -200);
            }
        }

    }

    /// <summary>
    /// Every arrow is hidden first. IsShowArrow -1 selects none, 0 to 2 select a list arrow, and 3
    /// selects m_SelectArrow instead of list slot 3. Values of 4 or more leave m_Arrow unchanged.
    /// The chosen arrow stays hidden until LateUpdate activates it.
    /// </summary>
    void ShowArrow(FB_GuideBase vGuideBase)
    {
        if (null != m_ArrowList)
        {
            for (int i = 0; i < m_ArrowList.Count; ++i)
            {
                m_ArrowList[i].SetActive(false);
            }
        }
        if (vGuideBase.IsShowArrow == -1)
        {
            m_Arrow = null;
            
        }
        else
        {

            if (null != m_ArrowList && vGuideBase.IsShowArrow < m_ArrowList.Count)
            {
                if (vGuideBase.IsShowArrow == 3)
                {
                    m_Arrow = m_SelectArrow;
                }
                else
                {
                    m_Arrow = m_ArrowList[vGuideBase.IsShowArrow];
                }
                m_Arrow.SetActive(false);

                if (vGuideBase.ArrowMirror)
                {
                    m_Arrow.transform.localScale = new Vector3(-1, 1, 1);
                }
                else
                {
                    m_Arrow.transform.localScale = new Vector3(1, 1, 1);
                }
                // ArrowRotate is applied in degrees around the Z axis.
                m_Arrow.transform.localRotation = Quaternion.AngleAxis(vGuideBase.ArrowRotate, Vector3.forward);
            }
        }
    }

    /// <summary>
    /// Chooses a lookup strategy from UIType and needs the result to be active in the hierarchy. It
    /// then takes the collider and anchors the four side masks to it. A missing collider ends the
    /// guide, and a missing target either schedules a retry or ends the guide.
    /// </summary>
    void GenerateCloneBox(FB_GuideBase vGuideBase,GameObject vParentGo)
    {
        GameObject vGameObject = null;
        m_UIType = vGuideBase.UIType;
        

        // JoyStickFind uses the same path lookup as PathFind; a UIType with no case leaves the
        // target null, which counts as not found.
        switch((GameDefine_Globe.EGuidBtnLogicType)vGuideBase.UIType)
        {
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_PathFind:
            
            vGameObject = FindGameObjectByPath(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_ItemIdFind:
                vGameObject = FindGameObjectByItemId(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_JoyStickFind:
            vGameObject = FindGameObjectByPath(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_MissionFind:
            vGameObject = FindGameObjectByMissionId(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_ActivityIdFind:
            vGameObject = FindGameObjectByActiveId(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_ActivityTypeFind:
            vGameObject = FindGameObjectByActiveType(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_TopRightMenu:
            vGameObject = FindGameObjectByTopRightId(vGuideBase, vParentGo);
            break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_NpcSectionItem:
                vGameObject = FindGameObjectByScriptId(vGuideBase, vParentGo);
                break;
            case GameDefine_Globe.EGuidBtnLogicType.BtnLogic_RuneItem:
                vGameObject = FindGameObjectByRuneChildIndex(vGuideBase, vParentGo);
                break;
        }

        if (null != vGameObject && vGameObject.activeInHierarchy)
        {
             m_BoxCollider = GetBoxCollider(vGuideBase, vGameObject);
           
             if (null != m_BoxCollider)
            {
                // The anchors need a widget on the collider object; one is added and sized from
                // the collider's absolute X/Y size when it is absent.
                if (null == m_BoxCollider.gameObject.GetComponent<UIWidget>())
                {
                    UIWidget widget = m_BoxCollider.gameObject.AddComponent<UIWidget>();
                    widget.width = (int)(Mathf.Abs(m_BoxCollider.size.x));
                    widget.height = (int)(Mathf.Abs(m_BoxCollider.size.y));
                }
            
                // In these anchor calls, relative 0 is the target's left or bottom edge and 1 is
                // its right or top edge: the left mask ends at the target's left edge, the right
                // mask starts at its right edge, and the top and bottom masks meet its top and
                // bottom.
                m_MaskLeft.GetComponent<UISprite>().rightAnchor.Set(m_BoxCollider.transform, 0.0f, 0.0f);
                m_MaskLeft.GetComponent<UISprite>().topAnchor.Set(m_BoxCollider.transform, 1.0f, 0.0f);
                m_MaskLeft.GetComponent<UISprite>().bottomAnchor.Set(m_BoxCollider.transform, 0.0f, 0.0f);
                m_MaskLeft.GetComponent<UISprite>().ResetAndUpdateAnchors();

                m_MaskRight.GetComponent<UISprite>().leftAnchor.Set(m_BoxCollider.transform, 1.0f, 0.0f);
                m_MaskRight.GetComponent<UISprite>().topAnchor.Set(m_BoxCollider.transform, 1.0f, 0.0f);
                m_MaskRight.GetComponent<UISprite>().bottomAnchor.Set(m_BoxCollider.transform, 0.0f, 0.0f);
                m_MaskRight.GetComponent<UISprite>().ResetAndUpdateAnchors();

                m_MaskTop.GetComponent<UISprite>().bottomAnchor.Set(m_BoxCollider.transform, 1.0f, 0.0f);
                m_MaskTop.GetComponent<UISprite>().ResetAndUpdateAnchors();

                m_MaskBottom.GetComponent<UISprite>().topAnchor.Set(m_BoxCollider.transform, 0.0f, 0.0f);
                m_MaskBottom.GetComponent<UISprite>().ResetAndUpdateAnchors();

                bStartSetMask = true;


            }
            else
            {
                // A target without a collider is marked completed and dropped, and parameter 1
                // (the collider path) is logged.
                GameManager.gameManager.GuideManager.SetGuideCompleted(m_GuideType.Id);
                GameManager.gameManager.GuideManager.DisposeCurrentGuide();

                LogModule.ErrorLog("Not Find Box Collider,id is " + vGuideBase.Id + " ,Path is " + vGuideBase.GetParamList(1));
            }
        }
        else
        {
            // With retry allowed, clearing m_bInit makes Update try InitGuide again after 0.5
            // seconds.
            if (m_bNeedRetry)
                m_bInit = false;
            else
            {
                GameManager.gameManager.GuideManager.DisposeCurrentGuide();

                LogModule.ErrorLog("Not Find Path,id is" + vGuideBase.Id + ",Path is" + vGuideBase.GetParamList(0));
            }
               
            // In both cases, a trigger guide whose mission flag is not yet set is queued with
            // AddWaitGuide.
            if (m_GuideType != null && GameManager.gameManager.GuideManager.IsTriggerGuide(m_GuideType) &&
                !GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((EMissionFlagId)m_GuideType.Id))
            {
                GameManager.gameManager.GuideManager.AddWaitGuide(m_GuideType.Id);
            }
        }
    }

    /// <summary>
    /// Rune items and a parameter 1 of "Nil" take the first BoxCollider found on the target or its
    /// children; otherwise parameter 1 is a child path, and the collider must sit on that exact
    /// node.
    /// </summary>
    BoxCollider GetBoxCollider(FB_GuideBase vGuideBase, GameObject vParent)
    {
        BoxCollider vBoxCollider = null;

        if (vGuideBase.UIType == (int)GameDefine_Globe.EGuidBtnLogicType.BtnLogic_RuneItem)
        {
            vBoxCollider = vParent.GetComponentInChildren<BoxCollider>();
        }
        else if (vGuideBase.GetParamList(1).Equals("Nil"))
        {
            vBoxCollider = vParent.GetComponentInChildren<BoxCollider>();
        }
        else
        {
            var tr = vParent.transform.Find(vGuideBase.GetParamList(1));
            if (null != tr)
            {
                vBoxCollider = tr.GetComponent<BoxCollider>();
            }
        }

        return vBoxCollider;
    }

    /// <summary>
    /// Parameter 0 is the path. Paths containing "TopRightMenu" open the menu first, and
    /// "ArtifactUI" paths reset ShowArtifactId to -1. A parent whose name equals the path is
    /// returned itself.
    /// </summary>
    GameObject FindGameObjectByPath(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        if (vGuideBase.GetParamList(0).Contains("TopRightMenu"))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_OnMenuOpen);
        }

        if (vGuideBase.GetParamList(0).Contains("ArtifactUI")) {
            GameManager.gameManager.PlayerDataPool.ArtifactData.ShowArtifactId = -1;
        }

        if (vParentGo.name.Equals(vGuideBase.GetParamList(0)))
        {
            return vParentGo;
        }

        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null)
        {
            return tr.gameObject;
        }

        return null;
    }

    /// <summary>
    /// Fires Event_ShowLeftMissionPanel, then matches MissionId against parameter 2. If nothing
    /// matches, it falls back to the first mission item, and returns null only when the container
    /// has none or is missing.
    /// </summary>
    GameObject FindGameObjectByMissionId(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        GameObject vGameObject = null;
        
        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));

        if (tr != null)
        {
            //任务的备选路径，用来自动打开左边任务缩进框
            CEventManager.Instance.FireEvent(EEventType.Event_ShowLeftMissionPanel);

            var go = tr.gameObject;
            List<MissionShortCutItem> missionList = ComponentFactory.Inst.GetComponentsInChildren<MissionShortCutItem>(go);
            for (int i = 0; i < missionList.Count; ++i)
            {
                var mission = missionList[i].MissionUnit;
                // Convert.ToInt32 runs on every iteration and throws if parameter 2 is not
                // numeric.
                if (mission != null && mission.MissionId == Convert.ToInt32(vGuideBase.GetParamList(2)))
                {
                    vGameObject = missionList[i].gameObject;
                    break;
                }
            }

            if (vGameObject == null && missionList.Count > 0)
            {
                vGameObject = missionList[0].gameObject;
            }
        }

        return vGameObject;
    }

    /// <summary>
    /// Returns the ActivityItem whose Id equals parameter 2 under the parameter 0 container, or
    /// null.
    /// </summary>
    GameObject FindGameObjectByActiveId(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null)
        {
            var go = tr.gameObject;
            List<ActivityItem> activityItems = ComponentFactory.Inst.GetComponentsInChildren<ActivityItem>(go);
            for (int i = 0; i < activityItems.Count; ++i)
            {
                var item = activityItems[i];
                if (item != null && item.Id == Convert.ToInt32(vGuideBase.GetParamList(2)))
                {
                    return item.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Same lookup as the activity-id search, but over ActivityTypeItem components.
    /// </summary>
    GameObject FindGameObjectByActiveType(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null)
        {
            var go = tr.gameObject;
            List<ActivityTypeItem> activityItems = ComponentFactory.Inst.GetComponentsInChildren<ActivityTypeItem>(go);
            for (int i = 0; i < activityItems.Count; ++i)
            {
                var item = activityItems[i];
                if (item != null && item.Id == Convert.ToInt32(vGuideBase.GetParamList(2)))
                {
                    return item.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Both parameter 1 (scriptId) and parameter 2 (index) must match; int.Parse throws on
    /// non-numeric text.
    /// </summary>
    GameObject FindGameObjectByScriptId(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null)
        {
            var go = tr.gameObject;
            List<NpcSectionItem> activityItems = ComponentFactory.Inst.GetComponentsInChildren<NpcSectionItem>(go);
            for (int i = 0; i < activityItems.Count; ++i)
            {
                var item = activityItems[i];
                if(item!=null && item.SectionItem.scriptId==int.Parse(vGuideBase.GetParamList(1)) && item.SectionItem.index==int.Parse(vGuideBase.GetParamList(2)))
                {
                    return item.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Opens the top-right menu before searching, then matches GameMenuItem.Id against parameter 2.
    /// </summary>
    GameObject FindGameObjectByTopRightId(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_OnMenuOpen);
        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null)
        {
            var go = tr.gameObject;
            List<GameMenuItem> activityItems = ComponentFactory.Inst.GetComponentsInChildren<GameMenuItem>(go);
            for (int i = 0; i < activityItems.Count; ++i)
            {
                var item = activityItems[i];
                if (item != null && item.Id == Convert.ToInt32(vGuideBase.GetParamList(2)))
                {
                    return item.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Items whose Item is null are skipped; ItemId is compared with parameter 2.
    /// </summary>
    GameObject FindGameObjectByItemId(FB_GuideBase vGuideBase, GameObject vParentGo)
    {
        var tr = vParentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null)
        {
            var go = tr.gameObject;
            List<UIItemCtrl> itemList = ComponentFactory.Inst.GetComponentsInChildren<UIItemCtrl>(go);
            for (int i = 0; i < itemList.Count; ++i)
            {
                var item = itemList[i];
                if (item != null && item.Item != null && item.Item.ItemId == int.Parse(vGuideBase.GetParamList(2)))
                {
                    return item.gameObject;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first child of the parameter 0 node, or null when the node is missing or has no
    /// children.
    /// </summary>
    GameObject FindGameObjectByRuneChildIndex(FB_GuideBase vGuideBase, GameObject parentGo)
    {
        var tr = parentGo.transform.Find(vGuideBase.GetParamList(0));
        if (tr != null && tr.childCount > 0)
        {
            return tr.GetChild(0).gameObject;
        }

        return null;
    }

    public void OnGuideClick()
    {
    }

    /// <summary>
    /// Only the first click counts, and only when the step can be skipped; it shows the button and
    /// opens the 3-second window.
    /// </summary>
    public void OnSkipFirstClick()
    {
        if (m_nSkipCount != 0) {
            return;
        }
        if (false == m_GuideBase.CanSkip)
        {
            return;
        }
       
        m_nSkipCount++;
        m_SkipGameObj.SetActive(true);
        m_fSkipDelay = 0;
    }

    /// <summary>
    /// Wired to the skip button in SetAttributes; hides the button, closes the window and ends the
    /// guide.
    /// </summary>
    public void OnSkipSecondClick()
    {
        if (null == m_GuideBase)
        {
            return;
        }

        if (false == m_GuideBase.CanSkip)
        {
            return;
        }

        m_SkipGameObj.SetActive(false);
        m_fSkipDelay = -1;
        FinishGuide();
    }

    /// <summary>
    /// Both branches dispose the current guide; FinishOnSkip also marks the guide type completed
    /// first. m_DelayShow is cleared so Update stops stalling.
    /// </summary>
    void FinishGuide()
    {
        if (m_GuideBase.FinishOnSkip)
        {
            if(m_GuideType != null)
                GameManager.gameManager.GuideManager.SetGuideCompleted(m_GuideType.Id);
            GameManager.gameManager.GuideManager.DisposeCurrentGuide();
        }
        else
        {
            GameManager.gameManager.GuideManager.DisposeCurrentGuide();
        }
        m_DelayShow = false;
    }

    /// <summary>
    /// Any UI change while a step is shown, and not during a transition to the next step, ends the
    /// guide.
    /// </summary>
    void OnUIChangeNotify()
    {
        if (!m_bIsShowNext && m_GuideBase != null)
        {
            FinishGuide();
        }
    }

    /// <summary>
    /// Does nothing when no dimming texture is cached. Otherwise it resets the clip range to 1s,
    /// hides the highlight, dialog and skip button, and resets the cached rect and nCount so the
    /// next step refreshes and replays its sound and fade.
    /// </summary>
    void ClearMask()
    {
        if (m_BgTexture!=null)
        {
            m_BgTexture.gameObject.SetActive(false);
            m_fClipX = m_fClipY = m_fClipWidth = m_fClipHeight = 1.0f;
            m_BgTexture.material.SetVector(ShaderProp.ClipRange0, new Vector4(1.0f, 1.0f, 1.0f, 1.0f));
            m_BgTexture.gameObject.SetActive(true);
            m_BgTexture = null;
            
            m_BoxCollider = null;
            m_IsChangeing = false;
            m_MaskChangeTime = 0f;
            m_CachedPos = Vector3.zero;
            m_SelectIcon.gameObject.SetActive(false);
            m_SelectIcon2.gameObject.SetActive(false);
            m_SelectArrow.SetActive(false);
            m_Dialog.SetActive(false);
            m_CachedWidth = 1;
            m_CachedHeight = 1;
            m_SkipGameObj.SetActive(false);
            m_BgSprite.SetActive(false);
            nCount = 0;
        }
    }

    /// <summary>
    /// Converts the centre rect into the shader's clip range in the dimming texture's local space.
    /// Example: a 200x100 centre with no offsets at local (300, -50) gives half-sizes 100 and 50,
    /// clip X -3, clip Y 1, width 0.01 and height 0.02. A non-positive half-size returns and keeps
    /// the previous values.
    /// </summary>
    void MaskCenterOnChange()
    {

        float fWidth = (m_MaskCenterSprite.width + m_GuideBase.MaskOffWidth) / 2.0f;
        
        float fHeight = (m_MaskCenterSprite.height + m_GuideBase.MaskOffHeight) / 2.0f;

        if (fWidth <= 0 || fHeight <= 0) return;

        Vector3 vPos = m_BgTexture.transform.InverseTransformPoint(m_MaskCenter.transform.position);
   
        m_fClipX = -((vPos.x + m_GuideBase.MaskOffX) / fWidth);
        m_fClipY = -((vPos.y + m_GuideBase.MaskOffY) / fHeight);

        m_fClipWidth = 1 / fWidth;
        m_fClipHeight = 1 / fHeight;

        // With a tween, the values are only stored and PlayMaskTween applies them over time;
        // otherwise they are applied at once.
        if (m_GuideBase.MaskPlayTween)
        {
            m_IsChangeing = true;
        }
        else
        {
            m_BgTexture.gameObject.SetActive(false);
            m_BgTexture.material.SetVector(ShaderProp.ClipRange0, new Vector4(m_fClipX, m_fClipY, m_fClipWidth, m_fClipHeight));
            m_BgTexture.gameObject.SetActive(true);
        }

    }
    UISprite m_DialogBgSp;
    TweenAlpha m_DialogTween;

    GameObject m_TempMask;
    /// <summary>
    /// Progress grows by deltaTime / MaskChangeTime, so 0.5 reaches 1 in half a second. The sent
    /// vector is divided by a scale that Lerps from MaskMaxScale to 1 (Lerp clamps its input), so
    /// it ends equal to the computed clip range. The temporary mask stays active until then.
    /// </summary>
    void PlayMaskTween()
    {
        m_TempMask.SetActive(true);
        m_MaskChangeTime += (1.0f / m_GuideBase.MaskChangeTime) * Time.deltaTime;

        float fScale = Mathf.Lerp(m_GuideBase.MaskMaxScale, 1, m_MaskChangeTime);

        m_BgTexture.gameObject.SetActive(false);
        m_BgTexture.material.SetVector(ShaderProp.ClipRange0, new Vector4(m_fClipX, m_fClipY, m_fClipWidth, m_fClipHeight) / fScale);
        m_BgTexture.gameObject.SetActive(true);

        // When the scale reaches 1, the arrow and frames appear and the tween ends.
        if (Mathf.Approximately(fScale, 1))
        {
            if (m_Arrow != null) m_Arrow.SetActive(true);
            m_SelectIcon.gameObject.SetActive(true);
            m_SelectIcon2.gameObject.SetActive(true);
            m_IsChangeing = false;
            m_TempMask.SetActive(false);
        }
    }


    /// <summary>
    /// m_DelayShow mirrors the manager's delay flag; bStartSetMask enables LateUpdate after
    /// anchoring; bStartShowDialog arms the dialog delay.
    /// </summary>
    bool m_DelayShow = false;
    bool bStartSetMask = false;
    bool bStartShowDialog = false;
    /// <summary>
    /// Scales the frame from 1 to 2 over the tween's duration, waits that long, then plays it back
    /// from 2 to 1.
    /// </summary>
    private IEnumerator StatPlayClickTween()
    {
        m_SelectIconTween.from = Vector3.one;
        m_SelectIconTween.to = Vector3.one * 2;
        m_SelectIconTween.ResetToBeginning();
        m_SelectIconTween.PlayForward();
        yield return new WaitForSeconds(m_SelectIconTween.duration);
        m_SelectIconTween.from = Vector3.one * 2;
        m_SelectIconTween.to = Vector3.one;
        m_SelectIconTween.ResetToBeginning();
        m_SelectIconTween.PlayForward();
    }

}
