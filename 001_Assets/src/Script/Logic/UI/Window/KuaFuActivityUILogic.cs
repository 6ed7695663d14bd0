/*
 * Drives the in-match HUD for the chicken-battle cross-server activity: score labels, the
 * energy-mushroom and fight-chicken timers, the match countdown, the start tip and the spectator
 * ("guard") camera mode. Awake binds widgets by list index, registers six CEventManager handlers
 * and builds the panel once. Later server events either rebuild the panel (UpdatePanel) or apply
 * partial sync messages (UpdateLeft). Update then redraws the running timers from the end times
 * those handlers store in fields. Open and close events toggle m_bIsOpen, which gates Update. The
 * close event also undoes the cosmetic hiding and guard state that UpdatePanel and GuardModel set
 * up.
 */
using Common;
using Games;
using Games.GlobeDefine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// 小鸡大作战
/// </summary>
public class KuaFuActivityUILogic : ComponentBase
{
    #region 数据
    /// <summary>
    /// Re-reads the main player from ObjManager on every access instead of caching it, so the
    /// current scene object is returned.
    /// </summary>
    private Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }
    /// <summary>
    /// Fetched from the shared player data pool on each access; InitLeft, UpdateLeft and
    /// SetActivityScorePanel stop early when it is null.
    /// </summary>
    private KuaFuActivityData PlayerKuaFuActivityData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.KuaFuActivityData;
        }
    }

    #endregion
    #region Unity回调
    /// <summary>
    /// InitAttr must run before InitPanel, because InitPanel writes to the widget fields InitAttr
    /// assigns; handlers are registered before the first panel build.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        // ExistTime of vehicle row 101 becomes the denominator of the fight-chicken progress bar;
        // if the row is missing it stays 0.
        var fightChickenData = FB_VehicleProvider.Instance.GetDataById(101);
        if (fightChickenData != null)
        {
            m_fightChickenExistTotalTime = fightChickenData.ExistTime;
        }
        HandleOnEnable();
        InitPanel();

        // Registers a frame-type update timer through the base class; the timers in Update redraw
        // only when their seconds component changes, so they rely on frequent calls.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    #endregion
    #region 事件处理
    /// <summary>
    /// Registers the six event handlers; OnDestroy must remove exactly the same event, delegate and
    /// generic-type pairs.
    /// </summary>
    private void HandleOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_InitKuaFuActivityPanel, UpdatePanel);
        // Partial sync messages for scores and timers arrive here; full rebuilds come through
        // Event_InitKuaFuActivityPanel instead.
        CEventManager.Instance.RegisterEvent<Shark.GC_ChickenLittlePlayingSync>(EEventType.Event_UpdateKuaFuPoint, UpdateLeft);
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenKuaFuUI, OnUIOpen);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseKuaFuUI, OnUIClose);
        CEventManager.Instance.RegisterEvent<List<long>>(EEventType.Event_GetChickenLittleGuardData, GuardModel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChickenLittleGameOver, OnGameOver);
    }
    /// <summary>
    /// Mirrors HandleOnEnable one-for-one, so events raised after destruction do not reach this
    /// component's widgets.
    /// </summary>
    public override void OnDestroy()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitKuaFuActivityPanel, UpdatePanel);
        CEventManager.Instance.UnRegisterEvent<Shark.GC_ChickenLittlePlayingSync>(EEventType.Event_UpdateKuaFuPoint, UpdateLeft);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenKuaFuUI, OnUIOpen);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseKuaFuUI, OnUIClose);
        CEventManager.Instance.UnRegisterEvent<List<long>>(EEventType.Event_GetChickenLittleGuardData, GuardModel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChickenLittleGameOver, OnGameOver);
    }
    //拿属性
    private void InitAttr()
    {
        // The indices below are positional slots of the component's attribute list; reordering the
        // list or the code mislinks widgets.
        AttributeList m_list = GetAttrList();
        m_countDownPanel = m_list.m_lstGameObj[0];
        m_chickenLittleLeftPanel = m_list.m_lstGameObj[1];
        m_guardPanel = m_list.m_lstGameObj[2];
        m_backBtnGo = m_list.m_lstGameObj[3];
        m_fightChickenTimeShow = m_list.m_lstGameObj[4];
        // Slot 5 must carry a UISprite, whose fillAmount Update uses as the fight-chicken progress
        // bar.
        m_fightChickenProgressBar = m_list.m_lstGameObj[5].GetComponent<UISprite>();

        List<UILabel> labelList = m_list.m_lstLabel;
        m_chickenScore = labelList[0];
        m_eagleScore = labelList[1];
        m_energyMushroomTime = labelList[2];
        m_fightingChickenState = labelList[3];
        m_playDesc = labelList[4];
        m_countDown = labelList[5];
        m_curGuardPlayerName = labelList[6];
        m_gameStartTip = labelList[7];

        List<UIButton> BtnList = m_list.m_lstUIButton;
        // Button slots 0 to 3 map to help, previous guard target, next guard target and exit.
        BtnList[0].onClick.Add(new EventDelegate(OnClickDescBtn));
        BtnList[1].onClick.Add(new EventDelegate(OnClcikChangeLeftPlayerView));
        BtnList[2].onClick.Add(new EventDelegate(OnClcikChangeRightPlayerView));
        BtnList[3].onClick.Add(new EventDelegate(OnExitBtnClick));

        // The HUD starts closed, so Update does nothing until Event_OpenKuaFuUI arrives.
        m_bIsOpen = false;
    }
    #endregion
    #region 刷新
    public override void Update()
    {
        if (!m_bIsOpen) return;
        // Throttles the match-countdown refresh to at most once per half second of game time.
        if (Time.time >= m_FixedTime)
        {
            TheFixeUpdate();
            m_FixedTime = Time.time + 0.5f;
        }
        //吃鸡持续时间倒计时
        if (m_isInFightChickenTiming)
        {
            // CurServerTime is scaled by 10000, turning milliseconds into 100 ns DateTime ticks;
            // end times are built with the same scaling, so the difference is the real time
            // remaining.
            var timeSpan = fightChickenEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
            // Recomputes only when the seconds component changes, so the bar moves about once per
            // second.
            if (m_lastFightChickenSecond != timeSpan.Seconds)
            {
                if (timeSpan.TotalSeconds > 0)
                {
                    // Fraction of the total duration left, e.g. 12.5 s remaining of an ExistTime
                    // of 25 gives fillAmount 0.5.
                    m_fightChickenProgressBar.fillAmount = (float)(timeSpan.TotalSeconds / m_fightChickenExistTotalTime);
                }
                else
                {
                    // Once the end time passes, timing stops and the bar's container is hidden
                    // until UpdateLeftChickenLittle starts a new period.
                    m_isInFightChickenTiming = false;
                    m_fightChickenTimeShow.SetActive(false);
                }
            }

            m_lastFightChickenSecond = timeSpan.Seconds;
        }
        // The energy-mushroom countdown below runs only while m_isStartTime is set by
        // InitLeftChickenLittle or a sync message.
        if (!m_isStartTime) return;
        var timeSpan2 = m_endTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
        if (m_lastSecond != timeSpan2.Seconds)
        {
            // Uses the Minutes and Seconds components with zero padding; e.g. 1 min 5 s left gives
            // "01" and "05", which are formatted through dictionary entry 30004003.
            if (timeSpan2.Minutes > 0)
            {
                var builder = MyStrBuilder.Get();
                if (timeSpan2.Minutes < 10)
                {
                    builder.Append("0");
                }
                builder.Append(timeSpan2.Minutes);
                var timeString = builder.ToString();
                MyStrBuilder.Recycle(builder);
                builder = MyStrBuilder.Get();
                if (timeSpan2.Seconds < 10)
                {
                    builder.Append("0");
                }
                builder.Append(timeSpan2.Seconds);
                var secondString = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_energyMushroomTime.text = StrDictionary.GetClientDictionaryString(30004003, timeString, secondString);
            }
            else if (timeSpan2.Seconds > 0)
            {
                var builder = MyStrBuilder.Get();
                if (timeSpan2.Seconds < 10)
                {
                    builder.Append("0");
                }
                builder.Append(timeSpan2.Seconds);
                var secondString = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_energyMushroomTime.text = StrDictionary.GetClientDictionaryString(30004003, "00", secondString);
            }
            else
            {
                // At zero or below (negative spans have non-positive components), the countdown
                // stops and the label keeps its last text.
                m_isStartTime = false;
            }
            m_lastSecond = timeSpan2.Seconds;
        }
    }
    /// <summary>
    /// Called from Update every half second while open; only the match countdown needs this coarse
    /// refresh.
    /// </summary>
    private void TheFixeUpdate()
    {
        UpdateTimeLabel();
    }
    /// <summary>
    /// ui打开
    /// </summary>
    private void OnUIOpen()
    {
        // Clearing this flag makes the next UpdatePanel hide pets and cosmetic effects again for
        // this opening.
        m_bIsOpen = true;
        isInitStarSoulAndEffect = false;
    }
    /// <summary>
    /// ui关闭
    /// </summary>
    private void OnUIClose()
    {
        // Stops Update; the steps below undo the state UpdatePanel and GuardModel set up.
        m_bIsOpen = false;
        // Restores hidden pets, avatars and effects only if a previous call actually hid them.
        if (isSetHideMask)
        {
            SetStarSoulAndShouHuActive(false);
        }
        if (m_isGuarding)
        {
            m_isGuarding = false;
        }
        // -1 in the data pool marks that no guard target is selected.
        if (GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid > 0)
        {
            GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid = -1;
        }
    }
    #endregion
    #region 初始化面板事件
    /// <summary>
    /// 初始化面板
    /// </summary>
    private void InitPanel()
    {
        // Shared by Awake and UpdatePanel; it refreshes the left scores and the countdown but not
        // the start tip or the cosmetic hiding.
        SetActivityScorePanel();
        InitLeft();
        InitTopRight();
    }
    /// <summary>
    /// Full rebuild on Event_InitKuaFuActivityPanel; it also plays the start tip through
    /// InitCenter.
    /// </summary>
    private void UpdatePanel()
    {
        InitPanel();
        // Hides cosmetics at most once per UI opening, since SetStarSoulAndShouHuActive(true) sets
        // the flag that OnUIOpen clears.
        if (!isInitStarSoulAndEffect)
        {
            SetStarSoulAndShouHuActive(true);
        }
        InitCenter();
    }
    /// <summary>
    /// With true, hides pets, star souls and guardians through ObjManager masks and strips activity
    /// avatars and GZLY/dragon-soul effects from listed players; with false, it clears the masks
    /// and re-shows those visuals. isSetHideMask records which state is applied.
    /// </summary>
    private void SetStarSoulAndShouHuActive(bool isActive)
    {
        if (isActive)
        {
            isInitStarSoulAndEffect = true;
        }
        isSetHideMask = isActive;
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.WarPet, isActive);
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.StarSoul, isActive);
        Singleton<ObjManager>.Instance.SetHideMask(GameDefine_Globe.HideMask.ShouHu, isActive);
        // Without the data pool's id list, only the global masks change.
        if (GameManager.gameManager.PlayerDataPool.ChickenLittleObjIdList != null)
        {
            var idList = GameManager.gameManager.PlayerDataPool.ChickenLittleObjIdList;
            var objMgr = ObjManager.GetInstance();
            var mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;

            for (var i = 0; i < idList.Count; i++)
            {
                if (mainPlayer.ServerID == idList[i])
                {
                    // Integer division of the job id, e.g. ChangeJobId 23 gives 23/10 - 1 = 1.
                    var usePlayerBodyId = (GameManager.gameManager.PlayerDataPool.ChangeJobId / 10) - 1;
                    //隐藏幻化
                    mainPlayer.HideActivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId, usePlayerBodyId);
                    // Each visual is hidden first and shown again only when restoring, so a false
                    // call hides and then re-applies it.
                    if (!isActive)
                    {
                        mainPlayer.ShowAvtivityAvatar(GameManager.gameManager.PlayerDataPool.ActivityAvatarData.CurActiveActivityAvatarId, usePlayerBodyId);
                    }
                    //隐藏归泽灵羽特效
                    mainPlayer.HideGZLYEffect(GameManager.gameManager.PlayerDataPool.GuiZeLingYuData.CurSuitId);
                    if (!isActive)
                    {
                        mainPlayer.ShowGZLYEffect(GameManager.gameManager.PlayerDataPool.GuiZeLingYuData.CurSuitId);
                    }
                    //隐藏龙魂特效
                    mainPlayer.HideGZLYEffect(GameManager.gameManager.PlayerDataPool.LongHunData.CurSuitId);
                    if (!isActive)
                    {
                        mainPlayer.ShowGZLYEffect(GameManager.gameManager.PlayerDataPool.LongHunData.CurSuitId);
                    }
                }
                else
                {
                    // Listed players not currently in the scene are skipped.
                    var ownerObj = objMgr.FindObjCharacterInScene(idList[i]);

                    if (ownerObj != null)
                    {
                        Games.LogicObj.Obj_OtherPlayer otherPlayer = ownerObj as Games.LogicObj.Obj_OtherPlayer;
                        // Sums job level and sect before dividing, e.g. 20 + 3 gives 23/10 - 1 =
                        // 1.
                        var usePlayerBodyId = ((otherPlayer.BaseAttr.ChangeJobLevel + otherPlayer.MenPai) / 10) - 1;
                        //隐藏幻化
                        otherPlayer.HideActivityAvatar(otherPlayer.BaseAttr.ActicityAvatarId, usePlayerBodyId);
                        if (!isActive)
                        {
                            otherPlayer.ShowAvtivityAvatar(otherPlayer.BaseAttr.ActicityAvatarId, usePlayerBodyId);
                        }
                        //隐藏归泽灵羽特效
                        otherPlayer.HideGZLYEffect(otherPlayer.BaseAttr.GZLYEffectId);
                        if (!isActive)
                        {
                            otherPlayer.ShowGZLYEffect(otherPlayer.BaseAttr.GZLYEffectId);
                        }
                        //隐藏龙魂特效
                        otherPlayer.HideGZLYEffect(otherPlayer.BaseAttr.LongHunEffectId);
                        if (!isActive)
                        {
                            otherPlayer.ShowGZLYEffect(otherPlayer.BaseAttr.LongHunEffectId);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 显示活动面板
    /// </summary>
    private void SetActivityScorePanel()
    {
        // No activity data leaves the left panel in its current state.
        if (PlayerKuaFuActivityData == null)
        {
            return;
        }
        // Hides the left panel first, so any other activity id leaves it hidden.
        CloseAllLeftPanel();

        if (PlayerKuaFuActivityData.KuaFuActivityId == (int)KuaFuActivityType.KFATYPE_CHICKEN_LITTLE)
        {
            m_chickenLittleLeftPanel.SetActive(true);
        }
    }
    private void CloseAllLeftPanel()
    {
        m_chickenLittleLeftPanel.SetActive(false);
    }
    /// <summary>
    /// 刷新中央
    /// </summary>
    public void InitCenter()
    {
        // Runs CloseUI as a coroutine owned by this component, so the tip hides itself after a
        // delay.
        AddAndProcessCoroutine(CloseUI());
    }
    /// <summary>
    /// Picks the tip text by identity, with chicken and egg sharing one entry, then shows it for 3
    /// seconds; other identities keep the previous text.
    /// </summary>
    public IEnumerator CloseUI()
    {
        if (PlayerKuaFuActivityData.CurPlayerIdentity == (int)ChickenLittlePlayerIdentityType.CEPIT_CHICKEN ||
            PlayerKuaFuActivityData.CurPlayerIdentity == (int)ChickenLittlePlayerIdentityType.CEPIT_EGG)
        {
            m_gameStartTip.text = StrDictionary.GetClientDictionaryString(152052);
        }
        else if (PlayerKuaFuActivityData.CurPlayerIdentity == (int)ChickenLittlePlayerIdentityType.CEPIT_EAGLE)
        {
            m_gameStartTip.text = StrDictionary.GetClientDictionaryString(152051);
        }
        m_gameStartTip.gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        m_gameStartTip.gameObject.SetActive(false);
    }

    private void InitLeft()
    {
        if (PlayerKuaFuActivityData == null)
        {
            return;
        }

        if (PlayerKuaFuActivityData.KuaFuActivityId == (int)KuaFuActivityType.KFATYPE_CHICKEN_LITTLE)
        {
            InitLeftChickenLittle();
        }
    }
    private void InitLeftChickenLittle()
    {
        m_fightChickenTimeShow.SetActive(false);

        // Table row 1 supplies the starting chicken and eagle counts until sync messages overwrite
        // them.
        var chickenLittleBaseData = FB_ActivityChickenBaseProvider.Instance.GetDataById(1);
        m_chickenScore.text = chickenLittleBaseData.ChickenNum.ToString();
        m_eagleScore.text = chickenLittleBaseData.EagleNum.ToString();

        // A positive stored start time resumes the mushroom countdown after a rebuild; otherwise
        // the countdown flag is left as it was.
        if (PlayerKuaFuActivityData.StartEnergyMushroomTime > 0)
        {
            m_endTime = new DateTime(PlayerKuaFuActivityData.StartEnergyMushroomTime * 10000L);
            m_isStartTime = true;
        }

        // The bracketed hex prefix is an NGUI color tag that colours the rest of the label.
        m_fightingChickenState.text = "[5FFFB9]" + StrDictionary.GetClientDictionaryString(152033);

        if (PlayerKuaFuActivityData.CurPlayerIdentity == (int)ChickenLittlePlayerIdentityType.CEPIT_CHICKEN ||
            PlayerKuaFuActivityData.CurPlayerIdentity == (int)ChickenLittlePlayerIdentityType.CEPIT_EGG)
        {
            m_playDesc.text = StrDictionary.GetClientDictionaryString(152035);
        }
        else if (PlayerKuaFuActivityData.CurPlayerIdentity == (int)ChickenLittlePlayerIdentityType.CEPIT_EAGLE)
        {
            m_playDesc.text = StrDictionary.GetClientDictionaryString(152034);
        }

        // Sets the initial countdown text; UpdateTimeLabel later refreshes it every half second.
        m_countDown.text = UITool.GetLeftTimeMinAndSec(PlayerKuaFuActivityData.EndTime);

        // Guard panels start hidden; only GuardModel shows them.
        m_guardPanel.SetActive(false);
        m_backBtnGo.SetActive(false);
    }
    /// <summary>
    /// Applies sync messages only while the chicken-battle activity is active.
    /// </summary>
    private void UpdateLeft(Shark.GC_ChickenLittlePlayingSync msg)
    {
        if (PlayerKuaFuActivityData == null)
        {
            return;
        }
        if (PlayerKuaFuActivityData.KuaFuActivityId == (int)KuaFuActivityType.KFATYPE_CHICKEN_LITTLE)
        {
            UpdateLeftChickenLittle(msg);
        }
    }
    private void UpdateLeftChickenLittle(Shark.GC_ChickenLittlePlayingSync msg)
    {
        // Only fields flagged as Specified in the message are applied, so absent fields keep their
        // last shown values.
        if (msg.ChickenNumSpecified)
        {
            m_chickenScore.text = msg.ChickenNum.ToString();
        }
        if (msg.EagleNumSpecified)
        {
            m_eagleScore.text = msg.EagleNum.ToString();
        }

        if (msg.IsEnergyMushroomSpecified)
        {
            // While the mushroom is held, the countdown stops and the label shows a status string
            // instead of a time.
            if (msg.IsEnergyMushroom)
            {
                m_isStartTime = false;
                var builder = MyStrBuilder.Get();
                builder.Append("[5FFFB9]");
                builder.Append(StrDictionary.GetClientDictionaryString(152032));
                var stateString = builder.ToString();
                MyStrBuilder.Recycle(builder);
                m_energyMushroomTime.text = stateString;
            }
            else if (msg.EnergyMushroomTime >= 0)
            {
                // A non-negative time restarts the countdown against the new end, using the same
                // millisecond-to-tick scaling as Update.
                m_endTime = new DateTime(msg.EnergyMushroomTime * 10000L);
                m_isStartTime = true;
            }
        }

        // The fight state is shown with one of two color-tagged dictionary strings.
        if (msg.IsBattleChickenSpecified)
        {
            var builder = MyStrBuilder.Get();
            if (msg.IsBattleChicken)
            {
                builder.Append("[FF5D6B]");
                builder.Append(StrDictionary.GetClientDictionaryString(152032));
            }
            else
            {
                builder.Append("[5FFFB9]");
                builder.Append(StrDictionary.GetClientDictionaryString(152033));
            }
            var stateString = builder.ToString();
            MyStrBuilder.Recycle(builder);
            m_fightingChickenState.text = stateString;
        }

        // Starts the fight-chicken progress timer when a future end time arrives.
        if (msg.EnergyChickenTimeSpecified)
        {
            //正在吃鸡中，不做任何处理
            if (m_isInFightChickenTiming)
            {
                // While a period is running, new end times are ignored until Update ends it.
                return;
            }
            // An end time at or before the current server time hides the bar.
            if (msg.EnergyChickenTime > ServerTimeHelper.CurServerTime)
            {
                fightChickenEndTime = new DateTime(msg.EnergyChickenTime * 10000L);
                var timeSpan2 = fightChickenEndTime - new DateTime(ServerTimeHelper.CurServerTime * 10000);
                // Repeats the comparison at tick scale, so the bar is shown only when time
                // actually remains.
                if (timeSpan2.TotalSeconds > 0)
                {
                    m_fightChickenTimeShow.SetActive(true);
                    m_isInFightChickenTiming = true;
                }
                else
                {
                    m_isInFightChickenTiming = false;
                    m_fightChickenTimeShow.SetActive(false);
                }
            }
            else
            {
                m_isInFightChickenTiming = false;
                m_fightChickenTimeShow.SetActive(false);
            }
        }

    }
    /// <summary>
    /// 刷新左上角
    /// </summary>
    private void InitTopRight()
    {
        // Refreshes the match countdown at panel build without waiting for the first half-second
        // tick.
        UpdateTimeLabel();
    }
    private void UpdateTimeLabel()
    {
        // A negative EndTime means no countdown, so the panel is hidden.
        if (PlayerKuaFuActivityData.EndTime < 0)
        {
            m_countDownPanel.SetActive(false);
            return;
        }
        m_countDownPanel.SetActive(true);

        string curTime = UITool.GetLeftTimeMinAndSec(PlayerKuaFuActivityData.EndTime);
        UIManager.SetLabel(m_countDown, curTime);
    }

    //守护
    private void GuardModel(List<long> playerGuidList)
    {
        // Enters spectator mode: focuses the camera on the first listed player and stores that
        // guid as the current guard target.
        m_isGuarding = true;
        m_playerGuardList.Clear();
        // The handler keeps the event's list itself, so the left and right buttons cycle over it.
        m_playerGuardList = playerGuidList;
        m_curSelectPlayerIndex = 0;

        // Reads element 0, so the event must carry at least one guid; if that player is not in the
        // scene, the mode flag is set but no panel or camera change happens.
        Games.LogicObj.Obj_OtherPlayer otherPlayer = Singleton<ObjManager>.Instance.FindOtherPlayerInScene(m_playerGuardList[0]);

        if (otherPlayer != null)
        {
            m_curGuardPlayerName.text = otherPlayer.BaseAttr.RoleName;
            m_guardPanel.SetActive(true);
            m_backBtnGo.SetActive(true);

            // IsSetOtherTarget marks the camera as following someone other than the main player;
            // ExitScene clears it.
            CameraLogic.Instance.IsSetOtherTarget = true;
            CameraLogic.Instance.SetTarget(otherPlayer.ObjTransform);
            CameraLogic.Instance.ResetCameraPosition(otherPlayer.ObjTransform.position, true, 7f);

            GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid = m_playerGuardList[0];
        }
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    private void OnGameOver()
    {
        // Hides only the guard panels; the camera and m_isGuarding stay as they are until
        // ExitScene or UI close.
        if (m_isGuarding)
        {
            m_guardPanel.SetActive(false);
            m_backBtnGo.SetActive(false);
        }
    }
    /// <summary>
    /// 点击玩法说明
    /// </summary>
    private void OnClickDescBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Opens UI 532 only if it is not already open.
        if (UIManager.GetUIByUIInfo(532) == null)
        {
            UIManager.ShowUI(532);
        }
    }
    /// <summary>
    /// 左边切换守护人信息
    /// </summary>
    private void OnClcikChangeLeftPlayerView()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // With zero or one guard target there is nothing to cycle, though the click sound still
        // plays.
        if (m_playerGuardList.Count <= 1) return;
        if (m_curSelectPlayerIndex == 0)
        {
            // Wraps backwards, e.g. with three targets, index 0 goes to 2.
            m_curSelectPlayerIndex = m_playerGuardList.Count - 1;
        }
        else
        {
            m_curSelectPlayerIndex--;
        }

        Games.LogicObj.Obj_OtherPlayer otherPlayer = Singleton<ObjManager>.Instance.FindOtherPlayerInScene(m_playerGuardList[m_curSelectPlayerIndex]);

        if (otherPlayer != null)
        {
            m_curGuardPlayerName.text = otherPlayer.BaseAttr.RoleName;
            CameraLogic.Instance.SetTarget(otherPlayer.ObjTransform);
            CameraLogic.Instance.ResetCameraPosition(otherPlayer.ObjTransform.position, true, 7f);

            // Keeps the data pool's guard target in step with the camera target.
            GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid = m_playerGuardList[m_curSelectPlayerIndex];
        }
    }
    /// <summary>
    /// 右边切换守护人信息
    /// </summary>
    private void OnClcikChangeRightPlayerView()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_playerGuardList.Count <= 1) return;
        // Wraps forwards, e.g. with three targets, index 2 goes to 0.
        if (m_curSelectPlayerIndex == m_playerGuardList.Count - 1)
        {
            m_curSelectPlayerIndex = 0;
        }
        else
        {
            m_curSelectPlayerIndex++;
        }

        Games.LogicObj.Obj_OtherPlayer otherPlayer = Singleton<ObjManager>.Instance.FindOtherPlayerInScene(m_playerGuardList[m_curSelectPlayerIndex]);

        if (otherPlayer != null)
        {
            m_curGuardPlayerName.text = otherPlayer.BaseAttr.RoleName;
            CameraLogic.Instance.SetTarget(otherPlayer.ObjTransform);
            CameraLogic.Instance.ResetCameraPosition(otherPlayer.ObjTransform.position, true, 7f);

            GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid = m_playerGuardList[m_curSelectPlayerIndex];
        }
    }
    #endregion
    #region 退出场景
    /// <summary>
    /// 退出场景按钮
    /// </summary>
    public void OnExitBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Clicks during loading are ignored, as is a scene class with no table row.
        if (LoadingWindow.IsLoading) return;
        var _FB_ScenceClass = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if (_FB_ScenceClass == null)
        {
            return;
        }
        ExitScene();
    }
    /// <summary>
    /// 退出场景
    /// </summary>
    public void ExitScene()
    {
        // Stops pending movement before the exit request is sent.
        if (vMainPlayer != null)
        {
            vMainPlayer.CancelAllMoveOpt();
        }
        // Returns the camera to the main player and clears the guard target and panels before
        // leaving.
        if (m_isGuarding)
        {
            CameraLogic.Instance.IsSetOtherTarget = false;
            CameraLogic.Instance.SetTarget(vMainPlayer.ObjTransform);
            CameraLogic.Instance.ResetCameraPosition(vMainPlayer.ObjTransform.position, true, 7f);

            GameManager.gameManager.PlayerDataPool.ChickenLittleCurGuardTargetGuid = -1;

            m_isGuarding = false;
            m_guardPanel.SetActive(false);
            m_backBtnGo.SetActive(false);
        }

        // Sends the cross-server end request with OptRequest 0; the scene change itself is left to
        // the server's reply.
        var msg = new Shark.CG_OptOnCSEnd();
        msg.OptRequest = 0;
        Shark.NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion
    #region 变量
    private GameObject m_countDownPanel; //倒计时面板
    private GameObject m_chickenLittleLeftPanel; //小鸡大作战
    private GameObject m_guardPanel; //守护界面
    private GameObject m_backBtnGo; //退出观战按钮
    private UILabel m_chickenScore; //吃鸡积分
    private UILabel m_eagleScore; //老鹰积分
    private UILabel m_energyMushroomTime; //能量菇持有者
    private UILabel m_fightingChickenState; //吃鸡状态
    private UILabel m_playDesc; //玩法描述
    private UILabel m_countDown; //倒计时
    private UILabel m_curGuardPlayerName; //当前守护人名字
    private UILabel m_gameStartTip; //游戏开始提示

    /// <summary>
    /// Container for the fight-chicken progress bar, shown while m_isInFightChickenTiming holds.
    /// </summary>
    private GameObject m_fightChickenTimeShow;
    private UISprite m_fightChickenProgressBar;
    /// <summary>
    /// Guids that can be spectated, replaced by GuardModel and indexed by m_curSelectPlayerIndex.
    /// </summary>
    private List<long> m_playerGuardList = new List<long>();

    /// <summary>
    /// Next Time.time at which TheFixeUpdate may run.
    /// </summary>
    private float m_FixedTime = 0f;
    private bool m_bIsOpen = false; //是否打开UI
    /// <summary>
    /// True while the energy-mushroom countdown toward m_endTime is running.
    /// </summary>
    private bool m_isStartTime = false;
    /// <summary>
    /// Last seconds component drawn; -1 forces the first redraw.
    /// </summary>
    private int m_lastSecond = -1;
    private int m_lastFightChickenSecond = -1;
    /// <summary>
    /// Energy-mushroom end time at tick scale.
    /// </summary>
    private DateTime m_endTime;
    private bool m_isGuarding = false;
    private int m_curSelectPlayerIndex = 0;//当前选择守护位置
    /// <summary>
    /// True while the cosmetic hiding from SetStarSoulAndShouHuActive(true) is in effect.
    /// </summary>
    private bool isSetHideMask = false;
    /// <summary>
    /// End of the current fight-chicken period at tick scale.
    /// </summary>
    private DateTime fightChickenEndTime;
    private bool m_isInFightChickenTiming;
    /// <summary>
    /// Total period length in seconds, used to turn remaining time into a fill fraction.
    /// </summary>
    private int m_fightChickenExistTotalTime;
    /// <summary>
    /// Set when cosmetics are hidden for the current opening, and cleared by OnUIOpen.
    /// </summary>
    private bool isInitStarSoulAndEffect;
    #endregion
}
