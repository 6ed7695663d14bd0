/*
 * Drives the top-right corner of the HUD. It switches between a minimap and a copy-scene rank
 * panel, and it expands or collapses a bottom-right menu by playing position and rotation tweens.
 * Awake wires child objects and buttons, picks the starting panel from the current scene's data,
 * and registers for global events whose handlers set up the panel for each kind of scene. Every
 * handler shares four flags: IsShowCopyScenePanel and IsHideMiniMap record which panel a scene set
 * up, IsNormalState records whether the player has swapped to the other panel, and m_bIsOpen
 * records whether the menu is expanded. SetState is the central toggle that swaps panels and opens
 * or closes the menu together, and CheckToClose runs each frame to collapse the menu after a tap
 * or click outside it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Shark;
using GameSystem;

public class MiniMapControlLogic : ComponentBase
{
    private GameObject MiniMapPanel;
    private CopySceneRankUILogic CopyScenePanel;
    private GameObject CountDownPanel;
    private GameObject ChangeBtnOpen;
    private GameObject ChangeBtnClose;
    private GameObject ArtifactEffectPrefab;
    private Transform ArtifactEffectParent;

    private TweenPosition MiniMapTweenTop;
    private TweenPosition MiniMapTweenRight;
    private TweenPosition CopySceneTweenTop;
    private TweenPosition CopySceneTweenRight;
    private TweenRotation m_MenuTweenRotation;

    private GameObject MapBtn;

    /// <summary>
    /// True while a scene-specific rank panel owns the corner (copy scene, guild battle, boss,
    /// marriage, defence or refining); ChangeMiniMapPanel then goes through SetState instead of
    /// SetMiniMap.
    /// </summary>
    private bool IsShowCopyScenePanel;
    /// <summary>
    /// True when the minimap is the panel the current layout keeps tweened away; SetState reads it
    /// to decide which panel to bring back.
    /// </summary>
    private bool IsHideMiniMap;
    private GameObject ArtifactEffect;
    /// <summary>
    /// While true, ShowCountDown ignores every request; the guild battle and boss panels set it.
    /// </summary>
    private bool IsGuildBattle;

    /// <summary>
    /// False after SetState swaps to the other panel; each Show* method that sets up a scene panel
    /// resets it to true.
    /// </summary>
    private bool IsNormalState = true;
    private Vector3 artifactEffectPosition = Vector3.zero;

    private GameObject m_ChangeLineBtn;//切换场景

    private PhysicHelper m_PhysicHelper;

    /// <summary>
    /// InitAttr must run first, because both ShowBossScenePanel and ShowMiniMapPanel use the tweens
    /// and CopyScenePanel it assigns.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        m_PhysicHelper = GameManager.gameManager.PhysicHelper;
        // World boss scenes and scene types 3 and 9 start on the boss panel; every other type, and
        // a scene class with no data row, starts on the minimap.
        int scId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        var dataScene = FB_SceneClassProvider.Instance.GetDataById(scId);
        if (dataScene != null)
        {
            var type = dataScene.Type;
            bool isInWorldBossCS = Utils.IsInWorldBossScene(scId);
            if (isInWorldBossCS || type == 3 || type == 9)
            {
                ShowBossScenePanel();
            }
            else
            {
                ShowMiniMapPanel();
            }
        }
        else
        {
            ShowMiniMapPanel();
        }
        // Event registration and the red-point check run here by calling OnEnable and Start
        // directly, after the starting panel state is set.
        this.OnEnable();
        this.Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    private GameObject m_RedPoint;

    /// <summary>
    /// Relies on fixed positions in the attribute lists: at least ten GameObjects and three
    /// UIButtons. Index 8 gets a MiniMapLogic and index 9 is the change-line button, so a shorter
    /// or reordered list throws or wires the wrong object.
    /// </summary>
    private void InitAttr()
    {
        this.MiniMapPanel = transform.Find("MiniMapPanel").gameObject;
        CountDownPanel = transform.Find("CopySceneRankUI/TopRight/Top/CopySceneRank/CopySceneCountDown").gameObject;
        ChangeBtnOpen = transform.Find("ChangePanel/OpenBtn").gameObject;
        ChangeBtnClose = transform.Find("ChangePanel/CloseBtn").gameObject;
        m_RedPoint = transform.Find("MenuBtn/RedPoint").gameObject;

        var attrs = GetAttrList();
        var m_lstObj = attrs.m_lstGameObj;
        CopyScenePanel = CheckAndAddComp<CopySceneRankUILogic>(m_lstObj[0]);
        ArtifactEffectPrefab = m_lstObj[1];
        ArtifactEffectParent = m_lstObj[2].transform;
        artifactEffectPosition = ArtifactEffectParent.transform.localPosition;

        MiniMapTweenTop = m_lstObj[3].GetComponent<TweenPosition>();
        MiniMapTweenRight = m_lstObj[4].GetComponent<TweenPosition>();
        CopySceneTweenTop = m_lstObj[5].GetComponent<TweenPosition>();
        CopySceneTweenRight = m_lstObj[6].GetComponent<TweenPosition>();

        m_MenuTweenRotation = m_lstObj[7].GetComponent<TweenRotation>();

        m_ChangeLineBtn = m_lstObj[9];

        var m_lstBtn = attrs.m_lstUIButton;

        // Both change buttons run the same toggle, so the swap works the same whichever of the two
        // is showing.
        BtnAddClick(m_lstBtn[0], OnChangeBtnClick);
        BtnAddClick(m_lstBtn[1], OnChangeBtnClick);

        // ClickTime is set before the handler is attached.
        m_lstBtn[2].ClickTime = 0.05f;
        BtnAddClick(m_lstBtn[2], MenuBtnOnClick);

        CheckAndAddComp<MiniMapLogic>(m_lstObj[8]);
    }

    private void BtnAddClick(UIButton btn, EventDelegate.Callback call)
    {
        btn.onClick.Add(new EventDelegate(call) );
    }

    /// <summary>
    /// Each event registered here has a matching UnRegisterEvent in OnDisable with the same
    /// handler; adding one without the other leaves a handler registered after this component is
    /// disabled or destroyed.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenMiniMapPanel, ShowMiniMapPanel);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ChangeMinMapPanel, ChangeMiniMapPanel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OpenCSRankUI, ShowNormalCopyScene);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGBRankUI, ShowGuildBattle);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenMarrySceneUI, ShowMarryScenePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenMiniMapBossScene, ShowBossScenePanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGuildDefenceUI, ShowGuildDefence);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGuildGasRefiningUI, ShowGuildGasRefining);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenGuildDinnerUI, ShowGuildDinner);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_CsCountDownControl, ShowCountDown);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CsCountDownOpen, OpenCountDown);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowArtifactUIEffect, SetArtifactEffectActive);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CopySceneFinish, OnCopySceneEnd);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OnAutoExitShow, OnCopySceneEnd);

        CEventManager.Instance.RegisterEvent(EEventType.Event_Update_Common_FunctionOpen, Update_Common_FunctionOpen);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowRedPointOnSwitchUI, ShowTotalRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseBottomRightMenuByWorldBoss, CloseBottomRightMenuByWorldBoss);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_SetMenuOpenState, SetMenuOpenState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowDorveraFaSceneUI, ShowDorveraFaMoKuPanel);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenMiniMapPanel, ShowMiniMapPanel);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ChangeMinMapPanel, ChangeMiniMapPanel);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OpenCSRankUI, ShowNormalCopyScene);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGBRankUI, ShowGuildBattle);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenMarrySceneUI, ShowMarryScenePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenMiniMapBossScene, ShowBossScenePanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGuildDefenceUI, ShowGuildDefence);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGuildGasRefiningUI, ShowGuildGasRefining);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenGuildDinnerUI, ShowGuildDinner);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_CsCountDownControl, ShowCountDown);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CsCountDownOpen, OpenCountDown);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowArtifactUIEffect, SetArtifactEffectActive);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CopySceneFinish, OnCopySceneEnd);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OnAutoExitShow, OnCopySceneEnd);

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_Update_Common_FunctionOpen, Update_Common_FunctionOpen);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowRedPointOnSwitchUI, ShowTotalRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseBottomRightMenuByWorldBoss, CloseBottomRightMenuByWorldBoss);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_SetMenuOpenState, SetMenuOpenState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowDorveraFaSceneUI, ShowDorveraFaMoKuPanel);
    }

    /// <summary>
    /// Unregisters every event through OnDisable so the handlers do not outlive the component.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// Only the flag changes; no tween or event plays, and later toggles start from this value.
    /// </summary>
    private void SetMenuOpenState(bool bState)
    {
        m_bIsOpen = bState;
    }

    public void OnChangeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetState();
    }

    /// <summary>
    /// Sets m_bIsSpecial to true only when neither a scene panel nor a hidden minimap is in effect,
    /// so the menu button then toggles the menu directly; in every other case it keeps going
    /// through SetState. It also turns the menu effect back on after SetState turned it off.
    /// </summary>
    public void OnChangeEnd()
    {
        SetChangeBtn(IsNormalState, !IsHideMiniMap && !IsShowCopyScenePanel);
        CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect, true);
    }

    /// <summary>
    /// Reverts a swapped view when a copy scene finishes or auto-exit shows. The swapped view stays
    /// when the current copy scene's limit row has CopySceneType 1 or no row exists.
    /// </summary>
    private void OnCopySceneEnd()
    {
        if (!IsNormalState)
        {
            var limit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
            if (limit != null && limit.CopySceneType != 1)
            {
                SetState();
            }
        }
    }

    /// <summary>
    /// When true, MenuBtnOnClick only expands or collapses the menu; when false it calls SetState,
    /// which also swaps panels. Only SetChangeBtn's second argument reaches this field, so
    /// SetChangeBtn(true) and SetChangeBtn(false) both clear it.
    /// </summary>
    private bool m_bIsSpecial = true;

    private void SetChangeBtn(bool bOpen, bool bClose = false)
    {
        m_bIsSpecial = bClose;
    }

    /// <summary>
    /// Takes one of three paths. With a scene panel up and the view swapped, a request to hide the
    /// minimap reverts through SetState unless CopySceneType is 1; a missing limit row also
    /// reverts. Without a scene panel, the request maps straight to SetMiniMap, so false hides the
    /// minimap. Any other combination is ignored.
    /// </summary>
    private void ChangeMiniMapPanel(bool bShowMiniMap)
    {
        if (IsShowCopyScenePanel && !bShowMiniMap && !IsNormalState)
        {
            var limit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
            if (limit != null)
            {
                if (limit.CopySceneType != 1)
                {
                    SetState();
                }
            }
            else
            {
                SetState();
            }
        }
        else if(!IsShowCopyScenePanel)
        {
            SetMiniMap(!bShowMiniMap);
        }
    }

    /// <summary>
    /// Showing the minimap also forces IsNormalState and m_bIsSpecial to true. Hiding it leaves
    /// IsNormalState alone, so the menu-effect event below fires only when the view was already
    /// swapped. Every call ends by closing all copy-scene rank panels.
    /// </summary>
    private void SetMiniMap(bool bHide)
    {
        IsHideMiniMap = bHide;
        if (IsHideMiniMap)
        {
            OpenCopyScene();
            SetChangeBtn(true);
        }
        else
        {
            OpenMiniMap();
            IsNormalState = true;
            SetChangeBtn(true, true);
        }

        if(!IsNormalState)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect, false);
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CloseAllCSRankPanel);
    }

    private bool m_bIsOpen;
    /// <summary>
    /// Swaps to the panel opposite the layout's default and opens the menu, or swaps back and
    /// closes it. Example: on a copy-scene panel with IsHideMiniMap true and the menu closed, the
    /// first call sets IsNormalState false, shows the minimap, opens the menu and fires
    /// BottomRightBtnOnClick true. The next call shows the copy scene again, closes the menu and
    /// fires false.
    /// </summary>
    private void SetState()
    {
        if (IsNormalState)
        {
            IsNormalState = false;

            if (IsHideMiniMap)
            {
                OpenMiniMap();//open dt
            }
            else
            {
                OpenCopyScene();//close dt
            }
            // Clears m_bIsSpecial, as the other branch does too, so further menu clicks keep
            // toggling through SetState.
            SetChangeBtn(false);
            if (!m_bIsOpen)
            {
                m_bIsOpen = true;
                m_MenuTweenRotation.PlayForward();
                MiniMapTweenRight.PlayForward();
                CEventManager.Instance.FireEvent(EEventType.Event_BottomRightBtnOnClick, true);
            }
        }
        else
        {
            IsNormalState = true;
            if (IsHideMiniMap)
            {
                OpenCopyScene();
            }
            else
            {
                OpenMiniMap();
            }
            SetChangeBtn(true);

            if (m_bIsOpen)
            {
                m_bIsOpen = false;
                m_MenuTweenRotation.PlayReverse();
                MiniMapTweenRight.PlayReverse();
                CEventManager.Instance.FireEvent(EEventType.Event_BottomRightBtnOnClick, false);
            }
        }

        // Both branches end by turning the menu effect off and closing the rank panels;
        // OnChangeEnd is what turns the effect back on.
        CEventManager.Instance.FireEvent(EEventType.Event_ControlMenuEffect, false);
        CEventManager.Instance.FireEvent(EEventType.Event_CloseAllCSRankPanel);
    }

    /// <summary>
    /// Runs the minimap top tween in reverse and both copy-scene tweens forward. OpenCopyScene
    /// plays the opposite directions, and PlayerDataPool.IsCopySceneUI records which of the two ran
    /// last.
    /// </summary>
    private void OpenMiniMap()
    {
        MiniMapTweenTop.PlayReverse();
        CopySceneTweenTop.PlayForward();
        CopySceneTweenRight.PlayForward();
        GameManager.gameManager.PlayerDataPool.IsCopySceneUI = false;
    }

    private void OpenCopyScene()
    {
        // An open menu is closed first only when the copy scene's limit row exists with a
        // CopySceneType other than 1; for type 1, or when no row exists, the menu stays open.
        if (m_bIsOpen)
        {
            var limit = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
            if (limit != null && limit.CopySceneType != 1)
            {
                m_bIsOpen = false;
                m_MenuTweenRotation.PlayReverse();
                MiniMapTweenRight.PlayReverse();
                CEventManager.Instance.FireEvent<bool>(EEventType.Event_BottomRightBtnOnClick, false);
            }
        }
        MiniMapTweenTop.PlayForward();
        CopySceneTweenTop.PlayReverse();
        CopySceneTweenRight.PlayReverse();
        GameManager.gameManager.PlayerDataPool.IsCopySceneUI = true;
    }

    /// <summary>
    /// Picks a direction, then ResetToBeginning snaps the tween to the start of that direction and
    /// disables it, so the minimap lands at once instead of animating. With end true the reverse
    /// direction is chosen; its start is the end OpenCopyScene animates toward, and an open menu is
    /// collapsed as well.
    /// </summary>
    private void SetMiniMapTween(bool end)
    {
        if (end)
        {
            MiniMapTweenTop.PlayReverse();

            if (m_bIsOpen)
            {
                m_bIsOpen = false;
                m_MenuTweenRotation.PlayReverse();
                MiniMapTweenRight.PlayReverse();
                CEventManager.Instance.FireEvent(EEventType.Event_BottomRightBtnOnClick, false);
            }
        }
        else
        {
            MiniMapTweenTop.PlayForward();
        }
        MiniMapTweenTop.ResetToBeginning();
        MiniMapTweenTop.enabled = false;
    }

    /// <summary>
    /// Leaves both copy-scene tweens disabled at the start of the forward direction, the end
    /// OpenCopyScene animates them toward. The minimap tweens are only played: forward for false,
    /// reverse for true.
    /// </summary>
    private void ResetCopySceneTween(bool bHide)
    {
        if (bHide)
        {
            MiniMapTweenTop.PlayReverse();
            MiniMapTweenRight.PlayReverse();
        }
        else
        {
            MiniMapTweenTop.PlayForward();
            MiniMapTweenRight.PlayForward();
        }
        CopySceneTweenTop.PlayForward();
        CopySceneTweenTop.ResetToBeginning();
        CopySceneTweenTop.enabled = false;

        CopySceneTweenRight.PlayForward();
        CopySceneTweenRight.ResetToBeginning();
        CopySceneTweenRight.enabled = false;
    }

    /// <summary>
    /// Restores the plain minimap layout and resets every mode flag, which also makes the menu
    /// button toggle the menu directly.
    /// </summary>
    private void ShowMiniMapPanel()
    {
        SetMiniMapTween(false);
        CopyScenePanel.SetRootObjActive(false);
        if (CountDownPanel.activeSelf)
        {
            CountDownPanel.SetActive(false);
        }
        SetChangeBtn(true, true);
        IsShowCopyScenePanel = false;
        IsHideMiniMap = false;
        IsNormalState = true;

        IsGuildBattle = false;

        GameManager.gameManager.PlayerDataPool.IsCopySceneUI = false;
    }

    /// <summary>
    /// Acts only when the running scene is 116; any other scene leaves the layout unchanged.
    /// </summary>
    private void ShowMarryScenePanel()
    {
        if (GameManager.gameManager.RunningScene == 116)
        {
            SetMiniMapTween(true);
            CopyScenePanel.SetRootObjActive(true);
            ResetCopySceneTween(false);
            CopyScenePanel.InitMarryInfo();
            if (!CountDownPanel.activeSelf)
            {
                CountDownPanel.SetActive(true);
            }
            SetChangeBtn(true);
            IsShowCopyScenePanel = true;
            IsHideMiniMap = true;
            IsNormalState = true;

            IsGuildBattle = false;
        }
    }

    /// <summary>
    /// Shows the countdown only when the running scene is 601, and changes no mode flag or tween.
    /// </summary>
    private void ShowDorveraFaMoKuPanel()
    {
        if (GameManager.gameManager.RunningScene == 601)
        {
            if (!CountDownPanel.activeSelf)
            {
                CountDownPanel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The scene panel setups follow the same order. They snap the minimap away, activate the rank
    /// panel root, snap its tweens and fill it with scene data. Finally they set the flags, so
    /// SetState and ChangeMiniMapPanel treat the layout as a scene panel in its unswapped state.
    /// </summary>
    private void ShowNormalCopyScene(int nCopySceneId)
    {
        SetMiniMapTween(true);
        CopyScenePanel.SetRootObjActive(true);
        ResetCopySceneTween(false);
        CopyScenePanel.InitCSRankUI(nCopySceneId);
        SetChangeBtn(true);
        IsShowCopyScenePanel = true;
        IsHideMiniMap = true;
        IsNormalState = true;

        IsGuildBattle = false;
    }

    /// <summary>
    /// Hides the countdown and sets IsGuildBattle, so ShowCountDown ignores requests until another
    /// panel clears the flag.
    /// </summary>
    private void ShowGuildBattle()
    {
        SetMiniMapTween(true);
        CopyScenePanel.SetRootObjActive(true);
        ResetCopySceneTween(false);
        CopyScenePanel.InitGBRankUI();
        if (CountDownPanel.activeSelf)
        {
            CountDownPanel.SetActive(false);
        }
        SetChangeBtn(true);
        IsShowCopyScenePanel = true;
        IsHideMiniMap = true;
        IsNormalState = true;

        IsGuildBattle = true;
    }

    /// <summary>
    /// Sets up the boss panel used by Awake and by the boss-scene event. It also sets
    /// IsGuildBattle, which locks the countdown in whatever state is chosen here.
    /// </summary>
    private void ShowBossScenePanel()
    {
        SetMiniMapTween(true);
        CopyScenePanel.SetRootObjActive(true);
        ResetCopySceneTween(false);

        CopyScenePanel.InitBossScenePanel();
        int curSceneClassId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        bool isInZhanjiaCS = Utils.IsInZhanJiaCS(curSceneClassId);
        // The countdown is visible only in scenes that Utils.IsInZhanJiaCS accepts; it is hidden
        // in every other boss scene.
        if(isInZhanjiaCS)
        {
            if (!CountDownPanel.activeSelf)
            {
                CountDownPanel.SetActive(true);
            }
        }
        else
        {
            if (CountDownPanel.activeSelf)
            {
                CountDownPanel.SetActive(false);
            }
        }

        SetChangeBtn(true);

        IsShowCopyScenePanel = true;
        IsHideMiniMap = true;
        IsNormalState = true;

        IsGuildBattle = true;

        // In scene class 100 while activity 31 is running, setup continues into the gas refining
        // panel, which rebuilds the panel and clears IsGuildBattle.
        bool isInGasRefiningCS = (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 100 && ActivityUtils.IsActivityTime(31));
        if(isInGasRefiningCS)
        {
            ShowGuildGasRefining();
        }
    }

    private void ShowGuildDefence()
    {
        SetMiniMapTween(true);
        CopyScenePanel.SetRootObjActive(true);
        ResetCopySceneTween(false);
        CopyScenePanel.InitGuildDefenceUI();
        SetChangeBtn(true);
        IsShowCopyScenePanel = true;
        IsHideMiniMap = true;
        IsNormalState = true;

        IsGuildBattle = false;
    }

    private void ShowGuildGasRefining()
    {
        SetMiniMapTween(true);
        CopyScenePanel.SetRootObjActive(true);
        ResetCopySceneTween(false);
        CopyScenePanel.InitGuildRefineForceUI();
        SetChangeBtn(true);
        IsShowCopyScenePanel = true;
        IsHideMiniMap = true;
        IsNormalState = true;

        IsGuildBattle = false;
    }

    /// <summary>
    /// Unlike the other scene panels, it leaves IsShowCopyScenePanel and IsHideMiniMap false, so
    /// ChangeMiniMapPanel goes through SetMiniMap. It also does not snap the minimap tween away,
    /// and only plays both minimap tweens in reverse.
    /// </summary>
    private void ShowGuildDinner()
    {
        CopyScenePanel.SetRootObjActive(true);
        ResetCopySceneTween(true);
        CopyScenePanel.InitGuildDinnerUI();
        if (CountDownPanel.activeSelf)
        {
            CountDownPanel.SetActive(false);
        }
        SetChangeBtn(true);
        IsShowCopyScenePanel = false;
        IsHideMiniMap = false;
        IsNormalState = true;

        IsGuildBattle = false;
    }

    private void OpenCountDown()
    {
        if (!CountDownPanel.activeSelf)
        {
            CountDownPanel.SetActive(true);
        }
    }

    /// <summary>
    /// Can only hide the countdown. It deactivates the panel when bShow is false and the panel is
    /// active, and only outside the guild battle and boss layouts; showing goes through
    /// OpenCountDown.
    /// </summary>
    private void ShowCountDown(bool bShow)
    {
        if(!IsGuildBattle)
        {           
            if (!bShow && CountDownPanel.activeSelf != bShow)
            {
                CountDownPanel.SetActive(bShow);
            }
        }
    }

    /// <summary>
    /// Instantiates the prefab under its parent on first use and puts each child renderer on
    /// sorting layer TYPE_BASE; later calls reuse that instance. Hiding does nothing before the
    /// first instance exists.
    /// </summary>
    private void SetArtifactEffectActive(bool bActive)
    {
        if (bActive)
        {
            if (ArtifactEffect == null)
            {
                ArtifactEffect = GameObject.Instantiate(ArtifactEffectPrefab, ArtifactEffectParent);
                Renderer[] rendererList = ArtifactEffect.GetComponentsInChildren<Renderer>();
                for (int i = 0; i < rendererList.Length; i++)
                {
                    Renderer r = rendererList[i];
                    r.sortingLayerName = "TYPE_BASE";
                }
            }

            if (!ArtifactEffect.activeSelf)
            {
                ArtifactEffect.SetActive(true);
            }
        }
        else
        {
            if (ArtifactEffect != null && ArtifactEffect.activeSelf)
            {
                ArtifactEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the menu red point at startup when the other-red-point list is non-empty;
    /// ShowTotalRedPoint then applies its own rule to that list.
    /// </summary>
    private void Start()
    {
        if (GameManager.gameManager.UpAndRedPointManager.OtherRedPointList.Count > 0)
        {
            ShowTotalRedPoint(true);
        }
    }

    /// <summary>
    /// Runs the outside-click check every frame.
    /// </summary>
    public override void Update()
    {
        CheckToClose();
    }

    /// <summary>
    /// Ignores its argument and recomputes visibility from the red-point list. The point shows when
    /// the list has entries, unless its only entry is 118. Examples: [] hides it, [118] hides it,
    /// and [118, 5] shows it.
    /// </summary>
    private void ShowTotalRedPoint(bool isShow)
    {
        List<int> otherRedPointList = GameManager.gameManager.m_UpAndRedPointManager.m_OtherRedPointList;
        isShow = (otherRedPointList.Count > 0 && !(otherRedPointList.Count == 1 && otherRedPointList[0] == 118)) ? true : false;
        if (isShow)
        {
            if (!m_RedPoint.activeSelf)
            {
                m_RedPoint.SetActive(true);
            }
        }
        else
        {
            if (m_RedPoint.activeSelf)
            {
                m_RedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Collapses through MenuBtnOnClick, so when m_bIsSpecial is false it also swaps panels through
    /// SetState.
    /// </summary>
    private void CloseBottomRightMenuByWorldBoss()
    {
        if (m_bIsOpen)
        {
            MenuBtnOnClick();
        }
    }

    private void OnChangeFlyUI()
    {
    }

    /// <summary>
    /// Closes the menu first, then reopens it with forward tweens when isFly is true; no
    /// BottomRightBtnOnClick event fires here.
    /// </summary>
    private void ChangeBottomRightMenuByFly(bool isFly)//1为飞行 0为飞行结束
    {
        m_bIsOpen = false;
        m_MenuTweenRotation.PlayReverse();
        MiniMapTweenRight.PlayReverse();
        if (isFly)
        {
            if (!m_bIsOpen)
            {
                m_bIsOpen = true;
                m_MenuTweenRotation.PlayForward();
                MiniMapTweenRight.PlayForward();
            }
        }
        else
        {
            if (m_bIsOpen)
            {
                m_bIsOpen = false;
                m_MenuTweenRotation.PlayReverse();
                MiniMapTweenRight.PlayReverse();
            }
        }
    }

    /// <summary>
    /// Entry point for the menu button, outside clicks and several events. It either toggles the
    /// menu alone or, when m_bIsSpecial is false, runs the full SetState swap; it plays the click
    /// sound either way.
    /// </summary>
    public void MenuBtnOnClick()
    {
        var curCSId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        // The change-line button is hidden only in scene class 101 and shown everywhere else, and
        // it is updated on every call.
        bool isShowChangeBtn = (curCSId == 101) ? false : true;
        m_ChangeLineBtn.SetActive(isShowChangeBtn);

        if (m_bIsSpecial)
        {
            // The event carries the state the menu is about to enter, fired before the flag flips.
            CEventManager.Instance.FireEvent(EEventType.Event_BottomRightBtnOnClick, !m_bIsOpen);
            if (m_bIsOpen)
            {
                m_bIsOpen = false;
                m_MenuTweenRotation.PlayReverse();
                MiniMapTweenRight.PlayReverse();
            }
            else
            {
                m_bIsOpen = true;
                m_MenuTweenRotation.PlayForward();
                MiniMapTweenRight.PlayForward();
            }
        }
        else
        {
            SetState();
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// A function-open update collapses an open menu the same way an outside click does.
    /// </summary>
    private void Update_Common_FunctionOpen()
    {
        if (m_bIsOpen)
        {
            MenuBtnOnClick();
        }
    }

    /// <summary>
    /// Closes an open menu after a press that hits nothing tagged FunctionMenu or Guide while
    /// UIManager reports no open sub UI. The editor and standalone builds use the left mouse
    /// button; other builds use touches.
    /// </summary>
    public void CheckToClose()
    {
        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
        {
            if (GameManager.gameManager.PhysicHelper.GetMouseButtonDown(0))
            {
                bool bFlag = true;
                // A hit on any collider tagged FunctionMenu or Guide counts as a click on the menu
                // and keeps it open.
                hitList = GameManager.gameManager.PhysicHelper.RaycastAll(Input.mousePosition);
                for (int i = 0; i < hitList.Length; i++)
                {
                    if (hitList[i].collider.gameObject.tag.Equals("FunctionMenu") || hitList[i].collider.gameObject.tag.Equals("Guide"))
                    {
                        bFlag = false;
                        break;
                    }
                }

                if (bFlag == true && m_bIsOpen && UIManager.Instance().SubUICount() == 0)
                {
                    MenuBtnOnClick();
                }
            }
        }
        else
        {
            // On touch platforms, a frame with no touches returns at once.
            touches = GameManager.gameManager.PhysicHelper.GetTouchs();
            if (touches.Length == 0)
            {
                return;
            }

            bool bFlag = true;
            for (int z = 0; z < touches.Length; z++)
            {
                // Any touch in the Moved, Ended or Stationary phase cancels the check, so only a
                // frame whose touches are all just starting can close the menu; a swipe in
                // progress never does.
                if (touches[z].phase == TouchPhase.Moved || touches[z].phase == TouchPhase.Ended || touches[z].phase == TouchPhase.Stationary)
                {
                    bFlag = false;
                    break;
                }

                hitList2 = GameManager.gameManager.PhysicHelper.RaycastAll(touches[z].position);
                for (int i = 0; i < hitList2.Length; i++)
                {
                    if (hitList2[i].collider.gameObject.tag.Equals("FunctionMenu") || hitList2[i].collider.gameObject.tag.Equals("Guide"))
                    {
                        bFlag = false;
                        break;
                    }
                }

                if (bFlag == false)
                {
                    break;
                }
            }

            if (bFlag == true && m_bIsOpen && UIManager.Instance().SubUICount() == 0)
            {
                MenuBtnOnClick();
            }
        }
    }

    /// <summary>
    /// These fields hold the latest touch and raycast results; each frame overwrites them before
    /// reading them.
    /// </summary>
    private UnityEngine.Touch[] touches;
    private RaycastHit[] hitList;

    private RaycastHit[] hitList2;
}
