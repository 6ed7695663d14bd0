/*
 * Drives idle-time automation for the main player through FixedUpdate, which runs four checks in a
 * fixed order each tick. After m_fDuration seconds with no input, no auto-search, no auto-combat
 * and the network able to process messages, it marks the main mission or the daily missions dirty;
 * any input leaves that mode. In copy scenes 413 and 416 the same idle clock, m_fStartTime, enters
 * auto combat after m_fAutoCombatDuration seconds, latched until input. Separately, OnUIChange and
 * OnPlayerFirstLogin arm a delayed path search to the first main mission. AddNpcDialogCache and
 * OnUIChange together show a cached NPC dialog about one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;
using Games.GlobeDefine;
using Games.LogicObj;
using Games.Mission;
using Framework;
using Games;


public class MissionRobot
{
	private float m_fStartTime;
	private bool m_bIsAutoSelectMission;
	private bool m_bIsAnyInput;
    /// <summary>
    /// Idle seconds, measured with Time.time, before auto mission selection starts.
    /// </summary>
    private float m_fDuration = 10.0f;
    /// <summary>
    /// Cleared while the UI filters input and set once a qualifying UI change arms a search. Only
    /// the first qualifying change after a filtered UI arms one.
    /// </summary>
    private bool previousMain = true;
    /// <summary>
    /// Delay in real seconds from a qualifying UI change to the mission path search.
    /// </summary>
    private float TimeSpanForSearch = 30f;
    /// <summary>
    /// Single slot: a later AddNpcDialogCache overwrites an NPC not yet shown.
    /// </summary>
    private Obj_NPC m_CachedNpc;
    public void Start()
    {
        m_bIsAutoSelectMission = false;
		m_fStartTime = Time.time;
        // -1 marks "no dialog countdown". Without Start the field's default of 0 would let the
        // countdown run at once.
        m_NpcDialogTime = -1f;
    }

    public void FixedUpdate()
    {
		UpdateMainUnSelect();
        UpdateMainSelect();
        UpdateNpcDialog();
        UpdateAutoCombat();
    }

	public void UpdateMainUnSelect()
	{
		if(!m_bIsAutoSelectMission)
		{
            return;
        }
		
        m_bIsAnyInput = false;
        // On iOS or Android device builds only touches count as input. In the editor and on other
        // platforms any held or pressed key or mouse button counts.
        if ((EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_ANDROID()) && !EnvUtils.IsUnity_Editor())
        {
            if (Input.touchCount > 0)
            {
                m_bIsAnyInput = true;
            }
        }
        else
        {
            if (Input.anyKeyDown || Input.anyKey)
            {
                m_bIsAnyInput = true;
            }
        }

        if (m_bIsAnyInput)
        {
            ExitAutoSelectMission();
        }
	}
	
    public void UpdateMainSelect()
    {
		if(m_bIsAutoSelectMission)
		{
            return;
        }
		
        m_bIsAnyInput = false;
        if ((EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_ANDROID()) && !EnvUtils.IsUnity_Editor())
        {
            if (Input.touchCount > 0)
            {
                m_bIsAnyInput = true;
            }
        }
        else
        {
            if (Input.anyKeyDown || Input.anyKey)
            {
                m_bIsAnyInput = true;
            }
        }

        GameManager gameManager = GameManager.gameManager;
        // Any of these restarts the idle clock. Because BeginAutoCombat resets the same
        // m_fStartTime, the two timers share one clock.
        if (m_bIsAnyInput || 
			gameManager.AutoSearch.IsAutoSearching ||
            !NetworkSystem.Instance.CanProcessMsg||
            gameManager.IsAutoCombat)
        {
            m_fStartTime = Time.time;
        }
        
        // For example, a last reset at 100.0 enters auto selection once Time.time reaches 110.0.
        // After that the early return stops repeat entries until input clears the mode.
        if(Time.time - m_fStartTime >= m_fDuration)
        {
            EnterAutoSelectMission(gameManager);
        }
	}
	/// <summary>
	/// Latch set when auto combat is triggered and cleared by input in ResetAutoCombat, so the
	/// trigger fires once per idle period.
	/// </summary>
	bool bAutoCom = false;
    public void BeginAutoCombat()
    {
        GameManager gameManager = GameManager.gameManager;
        // Runs only in copy scenes whose ID is 413 or 416.
        if (gameManager.PlayerDataPool.CopySceneId != 413 &&
            gameManager.PlayerDataPool.CopySceneId != 416)
        {
            return;
        }
        if (bAutoCom)
            return;
        m_bIsAnyInput = false;
        if ((EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_ANDROID()) && !EnvUtils.IsUnity_Editor())
        {
            if (Input.touchCount > 0)
            {
                m_bIsAnyInput = true;
            }
        }
        else
        {
            if (Input.anyKeyDown || Input.anyKey)
            {
                m_bIsAnyInput = true;
            }
        }
        if (m_bIsAnyInput ||
            gameManager.AutoSearch.IsAutoSearching ||
            !NetworkSystem.Instance.CanProcessMsg ||
            gameManager.IsAutoCombat)
        {
            m_fStartTime = Time.time;
        }
        if (Time.time - m_fStartTime >= m_fAutoCombatDuration)
        {
            bAutoCom = true;
            // The latch is set even when auto combat is already on, so no later call is made until
            // input resets it.
            if (!gameManager.IsAutoCombat)
                Singleton<ObjManager>.Instance.MainPlayer.EnterAutoCombat();
        }
    }
    public void ResetAutoCombat()
    {
        GameManager gameManager = GameManager.gameManager;
        if (gameManager.PlayerDataPool.CopySceneId != 413 && 
            gameManager.PlayerDataPool.CopySceneId != 416)
        {
            return;
        }
        if (!bAutoCom)
            return;
        m_bIsAnyInput = false;
        if ((EnvUtils.IsUNITY_IOS() || EnvUtils.IsUNITY_ANDROID()) && !EnvUtils.IsUnity_Editor())
        {
            if (Input.touchCount > 0)
            {
                m_bIsAnyInput = true;
            }
        }
        else
        {
            if (Input.anyKeyDown || Input.anyKey)
            {
                m_bIsAnyInput = true;
            }
        }
        if (m_bIsAnyInput)
        {
            bAutoCom = false;
        }
    }

    float m_fAutoCombatDuration = 5;
    private void UpdateAutoCombat()
    {
        // Reset runs before Begin. An input in this tick clears the latch, and Begin then sees the
        // same input and restarts the clock instead of re-triggering.
        ResetAutoCombat();
        BeginAutoCombat();
    }

    /// <summary>
    /// The pooled list is recycled right after its first entry is read. If there is no main
    /// mission, or it is level-limited, the daily missions are marked dirty instead.
    /// </summary>
    private void EnterAutoSelectMission(GameManager gameManager)
    {
		m_bIsAutoSelectMission = true;

		MissionManager missionManager = gameManager.MissionManager;
        List<MissionUnit> missions = missionManager.GetMissionsByType(EMission_Type.EMission_Main);
        MissionUnit item = missions.Count > 0 ? missions[0] : null;
        MyListPool<MissionUnit>.Recycle(missions);
        if (item != null && !missionManager.IsLevelLimitMainMission(item))
        {
            missionManager.SetMainMissionDirty();
        }
        else
        {
            missionManager.SetRichangDirty();
        }
    }

    private void ExitAutoSelectMission()
    {
        m_bIsAutoSelectMission = false;
    }
    /// <summary>
    /// 添加NPC对话缓存
    /// </summary>
    public void AddNpcDialogCache(Obj_NPC vObjNpc)
    {
        this.m_CachedNpc = vObjNpc;
    }
	/// <summary>
	/// 玩家初次登陆
	/// </summary>
	public void OnPlayerFirstLogin()
    {
        // World transfer, pending UI loads or a visible big map block the flag. Otherwise it is
        // set only if auto missions are allowed, and UpdateNpcDialog consumes it.
        if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans) {
            return;
        }

        if (UIManager.Instance().DicWaitLoad.Count > 0) {
            return;
        }

        GameObject mark = UIManager.GetUIByUIInfo(UI_INDEX.BIG_MAP);
        if (mark && mark.activeInHierarchy)
        {
            return;
        }

        if (GameManager.gameManager.MissionManager.IsCanAutoMissionGJ())
        {
            this.bPlayerFirstLogin = true;
        }
	}
	public bool bPlayerFirstLogin = false;

    /// <summary>
    /// Uses the same three guards as OnPlayerFirstLogin. When the new UI does not filter input, a
    /// cached NPC restarts the dialog countdown. With no cached NPC, a change coming after a
    /// filtered UI, to a UI not in the list, arms a search TimeSpanForSearch seconds later.
    /// </summary>
    public void OnUIChange(UIPathData vPathData)
    {
        if (GameManager.gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans) {
            return;
        }

        if (UIManager.Instance().DicWaitLoad.Count > 0) {
            return;
        }

        GameObject mark = UIManager.GetUIByUIInfo(UI_INDEX.BIG_MAP);
        if (mark && mark.activeInHierarchy)
        {
            return;
        }

        if (!UIManager.IsFilterInput())
        {
            if (this.m_CachedNpc != null)
            {
                this.m_NpcDialogTime = 0f;
            }
            else
            {
                if (GameManager.gameManager.MissionManager.IsCanAutoMissionGJ() && !previousMain && 
                    vPathData.id != (int)UI_INDEX.MAIN
                 && vPathData.id != (int)UI_INDEX.MISSION
                 && vPathData.id != (int)UI_INDEX.MESSAGE_BOX
                 && vPathData.id != (int)UI_INDEX.ROLE_TIPS
                 && vPathData.id != (int)UI_INDEX.PLAYER_INFO_CHANGE
                 && vPathData.id != (int)UI_INDEX.SHOW_ITEM_TIPS
                 && vPathData.id != (int)UI_INDEX.TOCK_CROSS
                 && vPathData.id != (int)UI_INDEX.GODDESS
                 && vPathData.id != (int)UI_INDEX.EQUIPOVER_CHANGE_LVUP
                 && vPathData.id != (int)UI_INDEX.OTHER_USER_INFO
                 && vPathData.id != (int)UI_INDEX.CYCLE_ONLINE_NOTICE
                 && vPathData.id != (int)UI_INDEX.INTRODUCE_TIPS
                 && vPathData.id != (int)UI_INDEX.TWO_YIWOTAI
                 && vPathData.id != (int)UI_INDEX.SET_CHAT
                 && vPathData.id != (int)UI_INDEX.SYSTEM_SET_DIALOG
                 && vPathData.id != (int)UI_INDEX.INVITATION_CODE
                 && vPathData.id != (int)UI_INDEX.EQUIP_DESCRIPTION)
                {
                    bNeedSearch = true;
                    nextReSearchTime = UnityEngine.Time.realtimeSinceStartup + TimeSpanForSearch;

                    previousMain = true;
                }
            }
        }
        else {
            // A filtering UI disarms the pending search and lets the next unfiltered change arm it
            // again.
            previousMain = false;
            bNeedSearch = false;
        }
    }

	private float m_NpcDialogTime;
    private bool bNeedSearch = false;
    private float nextReSearchTime;
	private void UpdateNpcDialog()
    {
        GameManager gameManager = GameManager.gameManager;
        if (gameManager.PlayerDataPool.MiniMapData.m_isRequestWorldTrans) {
            return;
        }

        Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
        if (mainPlayer == null)
        {
            return;
        }

        if (mainPlayer.GetCurrentSceneType() == GameDefine_Globe.SCENE_TYPE.SCENETYPE_COPYSCENE)
        {
            // A copy scene or a blocked network cancels the pending UI search but leaves
            // bPlayerFirstLogin set.
            bNeedSearch = false;
            return;
        }

        if (!NetworkSystem.Instance.CanProcessMsg) {
            bNeedSearch = false;
            return;
        }

        if (this.m_NpcDialogTime != -1f)
        {
            this.m_NpcDialogTime += Time.deltaTime;
            // The countdown keeps growing while no NPC is cached. Once one second has passed with
            // an NPC cached, the slot is emptied and the timer returns to -1 before the dialog is
            // shown.
            if (this.m_NpcDialogTime >= 1f && this.m_CachedNpc != null)
            {
                var notShowCache = this.m_CachedNpc;
                this.m_CachedNpc = null;
                Singleton<DialogCore>.Instance.ShowNpcDialog(notShowCache);
                this.m_NpcDialogTime = -1f;
            }
        }

        if (bNeedSearch || 
            bPlayerFirstLogin)
        {
            // nextReSearchTime starts at 0, so a first-login request fires on the first eligible
            // tick unless a UI change has pushed the time forward.
            if(UnityEngine.Time.realtimeSinceStartup >= nextReSearchTime)
            {
               // bNeedSearch is dropped even if the search cannot run. bPlayerFirstLogin is
               // cleared only when it can, so a first-login search retries every tick until auto
               // search is idle and allowed.
               bNeedSearch = false;
               MissionManager missionManager = gameManager.MissionManager;
               if (!gameManager.AutoSearch.IsAutoSearching && missionManager.IsCanAutoMissionGJ())
               {
                    bPlayerFirstLogin = false;
                    List<MissionUnit> missions = missionManager.GetMissionsByType(EMission_Type.EMission_Main);
                    if (missions.Count > 0 && missions[0] != null)
                    {
                       MissionUnit current = missions[0];
                       if (!missionManager.IsLevelLimitMainMission(current))
                       {
                           missionManager.OnMissionPathSearch(missions[0], false);
                       }
                    }
                    MyListPool<MissionUnit>.Recycle(missions);
                }
             }
        }
	}
}
