/*
 * Plays scripted story sequences for the main player and puts the scene back afterwards. Play
 * looks up the story record, asks the server to end blood awakening or to dismount, and plays
 * per-class effects. WaitUnMountToPlay then waits for those conditions, applies the record's
 * delay, and PlayAtOnce queues a load by a path built from the id. OnStoryLoad parents the loaded
 * sequence under a new "Story" object, starts it and calls OnStoryBegin, which hides the world and
 * UI cameras. OnStoryEnd stops and recycles the sequence, restores both cameras and calls the stop
 * callback.
 */
using Games.LogicObj;
using Shark;
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using WellFired;

public class StoryManager : Singleton<StoryManager>
{
    /// <summary>
    /// Holder whose first child is the running sequence. OnStoryEnd, OnlyRecycleStory and
    /// RecycleStory all find the sequence with GetChild(0), and a non-null value means a story is
    /// on screen.
    /// </summary>
    private GameObject m_CurrentStoryGo;
    private Camera m_MainCamera;
    private Camera m_UICamera;
    /// <summary>
    /// Main camera culling mask saved by OnStoryBegin before it is zeroed. It is written back when
    /// the story is replaced or recycled.
    /// </summary>
    private int m_nBackupMask;
    /// <summary>
    /// UI camera depth saved by OnStoryBegin before it is forced to -10.
    /// </summary>
    private float m_UICameraDepth;
    /// <summary>
    /// Callback and argument stored by Play. RecycleStory invokes the callback as (m_Param, 1).
    /// </summary>
    private StoryStopDelegate m_StoryStopDelegate;
    private object m_Param;
    /// <summary>
    /// Record of the story in progress. RecycleStory clears it, so null means no story data, and
    /// IsCanSkip then returns true.
    /// </summary>
    private FB_StoryAnimation m_StoryAnimation;
    private float fWaitSec;
    public bool IsStoryRes;
    public bool IsJumpTheInheritUI;
    /// <summary>
    /// Id of the requested story, -1 when none. It names the sequence object and selects the extra
    /// label for id 600.
    /// </summary>
    private int StoryId = -1;

    public StoryManager()
    {
        RegistEvent();
    }

    public void RegistEvent()
    {
    }

    public void UnRegistEvent()
    {
    }

    public void Play(int id, StoryStopDelegate storyStopDelegate = null, object param = null, int nSelectNum = 1)
    {
        this.StoryId = id;
        this.DelayResetAnchor();
        if (Singleton<ObjManager>.Instance.MainPlayer != null)
        {
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (id == 300)
            {
                // For id 300, a coroutine polls each frame until the player's model has loaded or
                // the player is gone. Play itself does not wait for it.
                StartCoroutineManager.inst.StartCoroutine(this.WaitMainPlayerLoadModelOver(Singleton<ObjManager>.Instance.MainPlayer.bLoadModelOver));
            }
            // A record still present means an earlier story is unfinished, so it is ended first.
            // OnStoryEnd sets StoryId back to -1 when it recycles, which is why the id is written
            // again.
            if (this.m_StoryAnimation != null)
            {
                Singleton<StoryManager>.Instance.OnStoryEnd(EPrintBehaviorLogID.ID_RECV_VIDEO_END);
                this.StoryId = id;
            }
            this.m_StoryAnimation = FB_StoryAnimationProvider.Instance.GetDataById(id);
            if (this.m_StoryAnimation != null)
            {
                // While blood awakening is active, the server is asked to end it only if the
                // record requires that. The dismount coroutine runs only when no blood awakening
                // is active.
                if (mainPlayer.BloodAwakenId > 0)
                {
                    if (this.m_StoryAnimation.IsEndBlood)
                    {
                        CG_EndBloodAwaken_Ask message = new CG_EndBloodAwaken_Ask();
                        NetworkSystem.Instance.SendMessage(message);
                    }
                }
                else
                {
                    StartCoroutineManager.inst.StartCoroutine(this.WaitUnMount());
                }
                // The effect key combines story id, class and sex: id 300, MenPai 10, Sex 1 gives
                // 30000 + 10 + 1 - 1 = 30010.
                int id1 = ((((id * 100) + mainPlayer.MenPai) + mainPlayer.Sex) - 1);
                var storyPlayerEffect = FB_StoryPlayerEffectProvider.Instance.GetDataById(id1);
                if (storyPlayerEffect != null)
                {
                    for (int i = 0; i < storyPlayerEffect.EffectIdListLength; i++)
                    {
                        // List entries of -1 are skipped.
                        if (storyPlayerEffect.GetEffectIdList(i) != -1)
                        {
                            mainPlayer.PlayEffect(storyPlayerEffect.GetEffectIdList(i), null, null);
                        }
                    }
                }
                this.m_StoryStopDelegate = storyStopDelegate;
                this.m_Param = param;
                // Playback itself waits in this coroutine until the dismount and blood-awakening
                // conditions hold.
                StartCoroutineManager.inst.StartCoroutine(this.WaitUnMountToPlay());
                // Story 5001 also reports its start to the server with the story id as parameter.
                // OnStoryEnd sends the matching end report.
                if (id == 5001)
                {
                    //¿îÓªÉÏ±¨ ¿ªÊ¼²¥·Å¶¯»­
                    CG_PrintBehaviorLog message = new CG_PrintBehaviorLog();
                    message.LogId = (int)EPrintBehaviorLogID.ID_OPEN_XINSHOU_VIDEO;
                    message.Param = this.m_StoryAnimation.Id;
                    NetworkSystem.Instance.SendMessage(message);
                }
            }
        }
    }

    /// <summary>
    /// bLoadOver is a copy, so the loop re-reads the flag from the current main player each frame.
    /// A missing player also ends the wait.
    /// </summary>
    private IEnumerator WaitMainPlayerLoadModelOver(bool bLoadOver)
    {
        while (!bLoadOver)
        {
            yield return new WaitForEndOfFrame();
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            bLoadOver = (mainPlayer == null) || mainPlayer.bLoadModelOver;
        }
    }

    /// <summary>
    /// Yields one frame at a time until the main player's BloodAwakenId drops to 0.
    /// </summary>
    private IEnumerator WaitEndBlood()
    {
        while (Singleton<ObjManager>.Instance.MainPlayer.BloodAwakenId > 0)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Acts only when the player is mounted. It waits for the mount object to exist, then sends a
    /// ride request with Index -1. WaitUnMountToPlay then waits for MountID to reach 0.
    /// </summary>
    private IEnumerator WaitUnMount()
    {
        if (Singleton<ObjManager>.Instance.MainPlayer.MountID > 0)
        {
            while (Singleton<ObjManager>.Instance.MainPlayer.MountObj == null)
            {
                yield return new WaitForEndOfFrame();
            }
            CG_PetRideMount_Ask message = new CG_PetRideMount_Ask();
            message.Index = -1;
            NetworkSystem.Instance.SendMessage(message);
        }
    }

    /// <summary>
    /// Waits for MountID 0, then, for records with IsEndBlood, for BloodAwakenId 0. A positive
    /// delay starts WaitDelayToPlayStory, and zero or less plays at once. m_StoryAnimation is read
    /// after the waits, so it must still be set when they end.
    /// </summary>
    private IEnumerator WaitUnMountToPlay()
    {
        while (Singleton<ObjManager>.Instance.MainPlayer.MountID > 0)
        {
            yield return new WaitForEndOfFrame();
        }
        while (this.m_StoryAnimation.IsEndBlood && Singleton<ObjManager>.Instance.MainPlayer.BloodAwakenId > 0)
        {
            yield return new WaitForEndOfFrame();
        }
        float delay = this.m_StoryAnimation.Delay;
        bool isOccupationDiff = this.m_StoryAnimation.IsOccupationDiff;
        if (delay > 0f)
        {
            StartCoroutineManager.inst.StartCoroutine(this.WaitDelayToPlayStory(this.m_StoryAnimation.Id, isOccupationDiff, delay));
        }
        else
        {
            this.PlayAtOnce(this.m_StoryAnimation.Id, isOccupationDiff);
        }
    }

    private IEnumerator WaitDelayToPlayStory(int id, bool isOccupationDiff, float delay = 0f)
    {
        yield return new WaitForSeconds(delay);
        this.PlayAtOnce(id, isOccupationDiff);
    }

    /// <summary>
    /// Builds the sequence path and queues its load. Without occupation variants, id 400 gives
    /// Prefab/Story/400/Sequence. With them, MenPai 20 and Sex 1 give
    /// Prefab/Story/400_20_01/Sequence. MenPai comes from the main player, while Sex comes from the
    /// player data pool.
    /// </summary>
    private void PlayAtOnce(int id, bool isOccupationDiff)
    {
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("Prefab/Story/");
        sb.Append(id);
        if (isOccupationDiff)
        {
            sb.Append("_");
            sb.Append(Singleton<ObjManager>.Instance.MainPlayer.MenPai);
            sb.Append("_0");
            sb.Append(GameManager.gameManager.PlayerDataPool.AttrData.Sex);
        }
        sb.Append("/Sequence");
        string path = sb.ToString(); ;
        // The builder goes back to the MyStrBuilder pool here, so sb must not be used after this
        // line.
        MyStrBuilder.Recycle(sb);
        // Any running auto search is stopped before the load is queued.
        if (((GameManager.gameManager.AutoSearch != null) && GameManager.gameManager.AutoSearch.IsAutoSearching))
        {
            GameManager.gameManager.AutoSearch.Stop();
        }
        GameManager.gameManager.ABManager.AddLoadTask(new StoryAnimationLoadTask(path));
    }

    /// <summary>
    /// Receives the loaded sequence and starts it. An existing story is first stopped and released
    /// without calling the stop callback. Both cameras get their saved values back before
    /// OnStoryBegin saves them again; otherwise it would store the hidden values.
    /// </summary>
    public void OnStoryLoad(GameObject obj)
    {
        if (this.m_CurrentStoryGo != null)
        {
            this.OnlyRecycleStory();
            if (this.m_MainCamera)
            {
                this.m_MainCamera.cullingMask = this.m_nBackupMask;
            }
            if (this.m_UICamera)
            {
                this.m_UICamera.depth = this.m_UICameraDepth;
            }
        }
        this.DelayResetAnchor();
        UIManager.CloseUI(EUIWinID.StoryTime, true, false, null);
        // In the editor without asset-bundle mode, the given object is replaced by an instantiated
        // copy and the original is destroyed.
        if (EnvUtils.IsUnity_Editor() && (!EnvUtils.IsEDITOR_ABMOD()))
        {
            GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
            UnityEngine.Object.DestroyImmediate(obj);
            obj = go;
        }
        obj.name = "Sequence_" + StoryId;
        // The sequence must be the holder's first child, because the end and recycle paths locate
        // it with GetChild(0).
        this.m_CurrentStoryGo = new GameObject("Story");
        obj.transform.parent = this.m_CurrentStoryGo.transform;
        // Audio listeners inside the sequence are turned off.
        foreach (AudioListener listener in obj.GetComponentsInChildren<AudioListener>())
        {
            listener.enabled = false;
        }
        // A label setter receives the change-job level prefixed with "0" plus a value built from
        // level and MenPai. For story 600 it also gets the tag of the current season's record,
        // when that record exists.
        USSetLabel labelSetter = obj.GetComponent<USSetLabel>();
        if (labelSetter != null)
        {
            PlayerData playerDataPool = GameManager.gameManager.PlayerDataPool;
            labelSetter.SetLabel("0" + playerDataPool.ProcessingChangeJobLevel, (playerDataPool.ProcessingChangeJobLevel + playerDataPool.AttrData.MenPai).ToString());
            if (this.StoryId == 600)
            {
                FB_ShenWangZhanJiaBase data = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(playerDataPool.ZhanJiaData.CurrSeasonId);
                if (data != null)
                {
                    labelSetter.SetLabel(data.Tag);
                }
            }
        }
        obj.GetComponent<USSequencer>().Play();
        this.OnStoryBegin();
    }

    /// <summary>
    /// Switches rendering to story mode. It swaps the shader keywords, zeroes the main camera
    /// culling mask so the camera draws nothing, and drops the UI camera depth to -10, saving both
    /// values first. GameObject.Find("UI Root") must find an object, or the GetComponentInChildren
    /// call throws.
    /// </summary>
    public void OnStoryBegin()
    {

        Shader.EnableKeyword("NPCDIALOG_ON");
        Shader.DisableKeyword("FAKEOBJ_ON");
        GameObject mainCameraObj = GameManager.gameManager.ActiveScene.MainCamera != null ? GameManager.gameManager.ActiveScene.MainCamera.gameObject : null;
        if (mainCameraObj != null)
        {
            this.m_MainCamera = mainCameraObj.GetComponent<Camera>();
        }
        if (this.m_MainCamera)
        {
            this.m_nBackupMask = this.m_MainCamera.cullingMask;
            this.m_MainCamera.cullingMask = 0;
        }
        this.m_UICamera = GameObject.Find("UI Root").GetComponentInChildren<Camera>();
        if (this.m_UICamera)
        {
            this.m_UICameraDepth = this.m_UICamera.depth;
            this.m_UICamera.depth = -10f;
        }
        if ((this.m_StoryAnimation != null) && (this.m_StoryAnimation.Id == 300))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SpecialBeginWeatherToMOV, null);
        }
        if ((this.m_StoryAnimation != null) && (this.m_StoryAnimation.Id == 400))
        {
            this.SetChangeJobCombatShowDelay();
        }
        CEventManager.Instance.FireEvent(EEventType.Event_CloseTakePhotoUI, null);
        GameManager.gameManager.UnLoadSceneEffect();
    }

    /// <summary>
    /// Stores a per-class combat power delay: MenPai 10, 20, 30 and 40 map to 10.5, 11.5, 9.5 and
    /// 8.5, and any other class stores 0.
    /// </summary>
    private void SetChangeJobCombatShowDelay()
    {
        float combatPowerDelayTime = 0f;
        switch (Singleton<ObjManager>.Instance.MainPlayer.MenPai)
        {
            case 10:
                combatPowerDelayTime = 10.5f;
                break;

            case 20:
                combatPowerDelayTime = 11.5f;
                break;

            case 30:
                combatPowerDelayTime = 9.5f;
                break;

            case 40:
                combatPowerDelayTime = 8.5f;
                break;
        }
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = combatPowerDelayTime;
    }

    public bool IsCanSkip()
    {
        if (this.m_StoryAnimation == null)
        {
            return true;
        }
        return this.m_StoryAnimation.IsCanSkip;
    }

    /// <summary>
    /// Ends the current story. timeScale and both shader keywords are reset even when nothing is
    /// playing. The per-id reports, the sequencer stop and recycling happen only while a story
    /// object exists. eId is the log id reported for story 5001.
    /// </summary>
    public void OnStoryEnd(EPrintBehaviorLogID eId)
    {
        Time.timeScale = 1f;
        if (this.m_CurrentStoryGo != null)
        {
            if (this.m_StoryAnimation != null)
            {
                if (this.m_StoryAnimation.Id == 5001)
                {
                    //¿îÓªÉÏ±¨ ½áÊø²¥·Å¶¯»­
                    CG_PrintBehaviorLog message = new CG_PrintBehaviorLog();
                    message.LogId = (int)eId;
                    message.Param = this.m_StoryAnimation.Id;
                    NetworkSystem.Instance.SendMessage(message);
                }
                if (this.m_StoryAnimation.Id == 300)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_SpecialFinalWeatherToMOV, null);
                }
                if (this.m_StoryAnimation.Id == 600)
                {
                    CG_ZhanJiaMov message = new CG_ZhanJiaMov();
                    NetworkSystem.Instance.SendMessage(message);
                    GameManager.gameManager.PlayerDataPool.ZhanJiaData.IsPlayedMov = true;
                }
            }
            // Stops the sequencer before RecycleStory releases the asset and restores the cameras.
            this.m_CurrentStoryGo.transform.GetChild(0).GetComponent<USSequencer>().Stop();
            this.RecycleStory();
            this.StoryId = -1;
        }
        Shader.DisableKeyword("FAKEOBJ_ON");
        Shader.DisableKeyword("NPCDIALOG_ON");
    }

    /// <summary>
    /// Stops and releases the current story without restoring cameras, calling the stop callback or
    /// clearing the record. OnStoryLoad uses it when a new sequence replaces the old one.
    /// </summary>
    private void OnlyRecycleStory()
    {
        this.m_CurrentStoryGo.transform.GetChild(0).GetComponent<USSequencer>().Stop();
        GameManager.gameManager.ABManager.Recycle(this.m_CurrentStoryGo.transform.GetChild(0).gameObject);
        UnityEngine.Object.Destroy(this.m_CurrentStoryGo);
    }

    /// <summary>
    /// Full teardown: releases the sequence, destroys the holder and restores the saved camera
    /// values. It then calls the stop callback, clears the record and turns off the audio listeners
    /// on the UI, main and projector cameras.
    /// </summary>
    private void RecycleStory()
    {
        GameManager.gameManager.ABManager.Recycle(this.m_CurrentStoryGo.transform.GetChild(0).gameObject);
        UnityEngine.Object.Destroy(this.m_CurrentStoryGo);
        if (this.m_MainCamera)
        {
            this.m_MainCamera.cullingMask = this.m_nBackupMask;
        }
        if (this.m_UICamera)
        {
            this.m_UICamera.depth = this.m_UICameraDepth;
        }
        if (this.m_StoryStopDelegate != null)
        {
            this.m_StoryStopDelegate(this.m_Param, 1);
        }
        this.m_StoryAnimation = null;
        this.CloseAudioListner(this.m_UICamera);
        this.CloseAudioListner(Camera.main);
        this.CloseAudioListner(ProjectorManager.Instance.m_Camera);
    }

    private void CloseAudioListner(Camera vCamera)
    {
        if (vCamera)
        {
            AudioListener audioListener = vCamera.GetComponent<AudioListener>();
            if (audioListener)
            {
                audioListener.enabled = false;
            }
        }
    }

    /// <summary>
    /// Enables every UIAnchor under the current story and writes each anchor's name, transform and
    /// the current time through WriteLoadFailName. Returns at once when there is no story object.
    /// </summary>
    public void DelayResetAnchor()
    {
        if (!this.m_CurrentStoryGo)
        {
            return;
        }
        UIAnchor[] componentsInChildren = this.m_CurrentStoryGo.GetComponentsInChildren<UIAnchor>();
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            componentsInChildren[i].enabled = true;
            GfxLogicBrige.Instance.WriteLoadFailName(componentsInChildren[i].name + "," + componentsInChildren[i].transform + System.DateTime.Now.ToString());
        }
    }

    /// <summary>
    /// Triggers the continue action of the story's StoryPurseControl, if one is found.
    /// IsJumpTheInheritUI is set whenever a story object exists, even without that control.
    /// </summary>
    private void JumpTheInheritUI()
    {
        if (null != m_CurrentStoryGo)
        {
            StoryPurseControl purse = m_CurrentStoryGo.GetComponentInChildren<StoryPurseControl>();
            if (null != purse)
            {
                (purse).OnStoryContinueClick();
            }
            IsJumpTheInheritUI = true;
        }
    }

    /// <summary>
    /// Coroutine that calls JumpTheInheritUI after the given seconds. Inside it, new WaitForSeconds
    /// refers to Unity's type, not to this method.
    /// </summary>
    public IEnumerator WaitForSeconds(int seconds)
    {
        yield return new WaitForSeconds(seconds);
        JumpTheInheritUI();
    }

    /// <summary>
    /// nParam defaults to 1; RecycleStory also passes 1 explicitly.
    /// </summary>
    public delegate void StoryStopDelegate(object obj, int nParam = 1);
}
