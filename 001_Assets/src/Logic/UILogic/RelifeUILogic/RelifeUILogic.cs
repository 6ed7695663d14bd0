/*
 * Drives the death and revive panel. Awake binds widgets from an attribute list, then picks which
 * revive options to show from the running scene, the player's level and any copy-scene limit, and
 * fills in the remaining free Nirvana uses or a price. Update runs from a frame timer: it closes
 * the panel once the main player is alive and, every 0.3 seconds, refreshes countdowns measured
 * from PlayerDataPool.LastDeathTime. Each revive button plays a sound and starts a coroutine that
 * sends a CG_Player_ReLive message with a type code after 0.8 seconds. Events registered in
 * OnEnable let other code close the panel or sync the auto-relive checkbox, and OnDestroy reopens
 * UI 28 unless a shortcut button has opened another panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Framework.Event;
using Framework.ResourcesLoader;
using Games.ImpactModle;
using Shark;
using SharkCoder;
using UnityEngine;

public class RelifeUILogic : ComponentBase
{
    /// <summary>
    /// Widget binding must run first because every later step reads fields set in InitAttr. Both
    /// copy-scene labels start hidden and are shown only when limit data exists, and the scene
    /// branches below may hide them again.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        m_bIsShowMainUI = true;
        m_NoviceCopySceneLabel.gameObject.SetActive(false);
        m_CommonCopySceneLabel.gameObject.SetActive(false);
        m_CopySceneLimit = false;
        // Without scene data, m_TotalTime keeps its default of 300 seconds and the copy-scene
        // limit is skipped.
        FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        if (dataById != null)
        {
            m_TotalTime = dataById.AutoReliveTime;
            // Only scene type 2 reads a copy-scene relive limit, keyed by the player's CopySceneId
            // rather than by the scene id.
            if (dataById.Type == 2)
            {
                FB_CopySceneLimit copySceneLimitData = FB_CopySceneLimitProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CopySceneId);
                if (copySceneLimitData != null)
                {
                    m_NoviceCopySceneLabel.gameObject.SetActive(true);
                    m_CommonCopySceneLabel.gameObject.SetActive(true);
                    // ReliveTimes picks the label text: 0 shows a fixed dictionary string, a
                    // negative value blanks both labels, and a positive value shows used/limit.
                    if (copySceneLimitData.ReliveTimes == 0)
                    {
                        m_NoviceCopySceneLabel.text = StrDictionary.GetClientDictionaryString(1662000, new object[0]);
                        m_CommonCopySceneLabel.text = StrDictionary.GetClientDictionaryString(1662000, new object[0]);
                    }
                    else if (copySceneLimitData.ReliveTimes < 0)
                    {
                        m_NoviceCopySceneLabel.text = "";
                        m_CommonCopySceneLabel.text = "";
                    }
                    else
                    {
                        // Example: 2 revives used against ReliveTimes 3 gives the prefix followed
                        // by " : 2/3". The limit flag stays false because 2 < 3. The builder comes
                        // from the MyStrBuilder pool and goes back right after ToString.
                        StringBuilder stringBuilder = MyStrBuilder.Get();
                        stringBuilder.Append(StrDictionary.GetClientDictionaryString(1662001, new object[0]));
                        stringBuilder.Append(" : ");
                        stringBuilder.Append(GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CopySceneRelive));
                        stringBuilder.Append("/");
                        stringBuilder.Append(copySceneLimitData.ReliveTimes);
                        string reliveTimesText = stringBuilder.ToString();
                        MyStrBuilder.Recycle(stringBuilder);
                        m_NoviceCopySceneLabel.text = reliveTimesText;
                        m_CommonCopySceneLabel.text = reliveTimesText;
                        // Once used revives reach the limit, m_CopySceneLimit stops Update from
                        // running the withdraw countdown and the Nirvana button countdown.
                        if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_CopySceneRelive) >= copySceneLimitData.ReliveTimes)
                        {
                            m_CopySceneLimit = true;
                        }
                    }
                }
            }
        }
        // Branch order: scene 101 and scene 54 are matched first, then boss-home scenes, then
        // players below level 60, and everyone else gets the withdraw plus Nirvana layout. Each
        // branch toggles the same set of panels so that one layout stays visible.
        int runningScene = GameManager.gameManager.RunningScene;
        if (runningScene != 101)
        {
            if (runningScene != 54)
            {
                if (GameDefineCopyScene.IsBossHomeScene(GameManager.gameManager.RunningScene))
                {
                    // Boss-home layout: only the boss-home panel is shown, and the killer's name
                    // is passed into its dictionary string.
                    m_Withdraw.SetActive(false);
                    m_Novice.SetActive(false);
                    m_Nirvana.SetActive(false);
                    m_BossHome.SetActive(true);
                    m_GuildBattle.SetActive(false);
                    m_CommonDieDesc.gameObject.SetActive(false);
                    m_CommonCopySceneLabel.gameObject.SetActive(false);
                    m_AutoRelive.SetActive(false);
                    m_TiredDeath.SetActive(false);
                    m_CheckBoxAutoRelive.SetActive(false);
                    m_BossHomeDieLabel.text = StrDictionary.GetClientDictionaryString(1662002, new object[]
                    {
                        GameManager.gameManager.PlayerDataPool.KillerName
                    });
                }
                else if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level < 60)
                {
                    // Novice layout for players under level 60: only the novice panel is shown,
                    // and the checkbox is hidden, so InitAutoRelive is skipped below.
                    m_Withdraw.SetActive(false);
                    m_Novice.SetActive(true);
                    m_Nirvana.SetActive(false);
                    m_BossHome.SetActive(false);
                    m_GuildBattle.SetActive(false);
                    m_CommonDieDesc.gameObject.SetActive(false);
                    m_CommonCopySceneLabel.gameObject.SetActive(false);
                    m_AutoRelive.SetActive(false);
                    m_TiredDeath.SetActive(false);
                    m_CheckBoxAutoRelive.SetActive(false);
                    m_NoviceDescLabel.text = StrDictionary.GetClientDictionaryString(12131, new object[0]);
                }
                else
                {
                    // Default layout: withdraw and Nirvana options, the power-up shortcut, and the
                    // auto-relive checkbox.
                    m_AddPower.SetActive(true);
                    m_Withdraw.SetActive(true);
                    m_Novice.SetActive(false);
                    m_Nirvana.SetActive(true);
                    m_BossHome.SetActive(false);
                    m_GuildBattle.SetActive(false);
                    m_NoviceCopySceneLabel.gameObject.SetActive(false);
                    m_NoviceDieDesc.gameObject.SetActive(false);
                    m_CommonDieDesc.gameObject.SetActive(true);
                    m_AutoRelive.SetActive(false);
                    m_TiredDeath.SetActive(false);
                    m_CheckBoxAutoRelive.SetActive(true);
                    // Nirvana uses are read from mission data. When CheckRefreshTime returns a
                    // value other than the stored refresh time, the stored count is treated as 0
                    // for this display.
                    int nirvanaCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_NirvanaRelive);
                    int missionDataById = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_MissionRefreshTime);
                    int dataTime = TimeCheckHelp.CheckRefreshTime(missionDataById);
                    if (missionDataById != dataTime)
                    {
                        nirvanaCount = 0;
                    }
                    // Below 3 uses, the label shows free uses left out of m_TotalNirvanaCount
                    // inside the color tag, so 1 use gives "2/3". Otherwise it shows a price. The
                    // label moves to a different height for each of the two texts.
                    if (nirvanaCount < 3)
                    {
                        m_NirvanaCountLabel.text = string.Concat(new object[]
                        {
                            StrDictionary.GetClientDictionaryString(1662004, new object[0]),
                            color,
                            m_TotalNirvanaCount - nirvanaCount,
                            "/",
                            m_TotalNirvanaCount
                        });
                        m_NirvanaCountLabel.transform.localPosition = new Vector3(m_NirvanaCountLabel.transform.localPosition.x, 74f, m_NirvanaCountLabel.transform.localPosition.z);
                    }
                    else
                    {
                        // Prices come from RevivePrice row 2, looked up with the key nirvanaCount
                        // - 2, which is at least 1 here. Example with ranges [1,3,6]: 5 uses gives
                        // key 3, which equals index 1; 7 uses gives key 5, which lies between 3
                        // and 6, so index 1 again; 10 uses gives key 8, past the last start, so
                        // index 2. A key below the first start matches nothing and leaves cost
                        // unchanged.
                        FB_RevivePrice revivePrice = FB_RevivePriceProvider.Instance.GetDataById(2);
                        if (revivePrice != null)
                        {
                            for (int i = 0; i < revivePrice.PriceRangeListLength; i++)
                            {
                                if (nirvanaCount - 2 == revivePrice.GetPriceRangeList(i))
                                {
                                    cost = revivePrice.GetPriceList(i);
                                    break;
                                }
                                if (nirvanaCount - 2 > revivePrice.GetPriceRangeList(i) && (i + 1 >= revivePrice.PriceRangeListLength || nirvanaCount - 2 < revivePrice.GetPriceRangeList(i + 1)))
                                {
                                    cost = revivePrice.GetPriceList(i);
                                    break;
                                }
                            }
                        }
                        // cost is a field, so OnClickWithdrawBtn later shows whatever value this
                        // lookup left, or 0 if no lookup ran.
                        m_NirvanaCountLabel.text = string.Concat(new object[]
                        {
                            StrDictionary.GetClientDictionaryString(1662005, new object[0]),
                            cost,
                            StrDictionary.GetClientDictionaryString(1662006, new object[0])
                        });
                        m_NirvanaCountLabel.transform.localPosition = new Vector3(m_NirvanaCountLabel.transform.localPosition.x, 62f, m_NirvanaCountLabel.transform.localPosition.z);
                    }
                    m_NirvanaBtnLabel.text = StrDictionary.GetClientDictionaryString(1662007, new object[0]);
                    // With auto relive on and less than 10 seconds since death, the button label
                    // gains a "(n)" countdown. Update keeps ticking it down and restores the plain
                    // text at 0.
                    if (GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.GuajiGameAutoRelive))
                    {
                        // LastDeathTime is used directly as DateTime ticks. Server time is
                        // multiplied by 10000, the number of ticks in a millisecond, to bring it
                        // into the same unit.
                        TimeSpan timeSpan = new DateTime(GameManager.gameManager.PlayerDataPool.LastDeathTime).AddSeconds(10.0) - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
                        if (timeSpan.TotalSeconds > 0.0)
                        {
                            StringBuilder nirvanaWaitBuilder = MyStrBuilder.Get();
                            nirvanaWaitBuilder.Append(StrDictionary.GetClientDictionaryString(1662007, new object[0]));
                            nirvanaWaitBuilder.Append("(");
                            // The cast truncates, so 9.7 seconds left shows as "(9)".
                            nirvanaWaitBuilder.Append((int)timeSpan.TotalSeconds);
                            nirvanaWaitBuilder.Append(")");
                            string nirvanaWaitText = nirvanaWaitBuilder.ToString();
                            MyStrBuilder.Recycle(nirvanaWaitBuilder);
                            m_NirvanaBtnLabel.text = nirvanaWaitText;
                        }
                    }
                }
            }
            else
            {
                // Scene 54 layout: only the auto-relive panel, whose countdown Update drives.
                // m_ScaleObj is hidden here, and m_AddPower is hidden further down.
                m_Withdraw.SetActive(false);
                m_Novice.SetActive(false);
                m_Nirvana.SetActive(false);
                m_BossHome.SetActive(false);
                m_GuildBattle.SetActive(false);
                m_CommonDieDesc.gameObject.SetActive(false);
                m_CommonCopySceneLabel.gameObject.SetActive(false);
                m_AutoRelive.SetActive(true);
                m_ScaleObj.SetActive(false);
                m_TiredDeath.SetActive(false);
                m_CheckBoxAutoRelive.SetActive(false);
            }
        }
        else
        {
            // Scene 101 layout: withdraw and Nirvana as in the default layout, but the common
            // death text names the killer and the copy-scene label gets its own string.
            m_Withdraw.SetActive(true);
            m_Novice.SetActive(false);
            m_Nirvana.SetActive(true);
            m_BossHome.SetActive(false);
            m_GuildBattle.SetActive(false);
            m_CommonDieDesc.gameObject.SetActive(true);
            m_CommonCopySceneLabel.gameObject.SetActive(true);
            m_AutoRelive.SetActive(false);
            m_TiredDeath.SetActive(false);
            m_CheckBoxAutoRelive.SetActive(true);
            m_CommonDieDesc.text = StrDictionary.GetClientDictionaryString(1662002, new object[]
            {
                GameManager.gameManager.PlayerDataPool.KillerName
            });
            m_CommonCopySceneLabel.text = StrDictionary.GetClientDictionaryString(2040559, new object[0]);
            // Same rule as the default layout: a count that does not match the current refresh
            // time is shown as 0.
            int usedNirvanaCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_NirvanaRelive);
            int missionDataById2 = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_MissionRefreshTime);
            int dataTime2 = TimeCheckHelp.CheckRefreshTime(missionDataById2);
            if (missionDataById2 != dataTime2)
            {
                usedNirvanaCount = 0;
            }
            if (usedNirvanaCount < 3)
            {
                m_NirvanaCountLabel.text = string.Concat(new object[]
                {
                    StrDictionary.GetClientDictionaryString(1662004, new object[0]),
                    color,
                    m_TotalNirvanaCount - usedNirvanaCount,
                    "/",
                    m_TotalNirvanaCount
                });
                m_NirvanaCountLabel.transform.localPosition = new Vector3(m_NirvanaCountLabel.transform.localPosition.x, 74f, m_NirvanaCountLabel.transform.localPosition.z);
            }
            else
            {
                FB_RevivePrice revivePrice = FB_RevivePriceProvider.Instance.GetDataById(2);
                // A missing price row here logs an error and leaves the count label's text and
                // position as they were.
                if (revivePrice == null)
                {
                    LogModule.ErrorLog("該界面出錯, 沒有配置復活價格, 請檢查表 RevivePrice !", new object[0]);
                }
                else
                {
                    // An entry matches when the key is at least its range start and either below
                    // the next start or the entry is the last one. Example with ranges [1,3,6] and
                    // 5 uses: key 3 fails at index 0, because 3 is not below 3, and matches index
                    // 1.
                    for (int j = 0; j < revivePrice.PriceRangeListLength; j++)
                    {
                        if (usedNirvanaCount - 2 >= revivePrice.GetPriceRangeList(j) && (j + 1 >= revivePrice.PriceRangeListLength || usedNirvanaCount - 2 < revivePrice.GetPriceRangeList(j + 1)))
                        {
                            cost = revivePrice.GetPriceList(j);
                            break;
                        }
                    }
                    m_NirvanaCountLabel.text = string.Concat(new object[]
                    {
                        StrDictionary.GetClientDictionaryString(1662005, new object[0]),
                        cost,
                        StrDictionary.GetClientDictionaryString(1662006, new object[0])
                    });
                    m_NirvanaCountLabel.transform.localPosition = new Vector3(m_NirvanaCountLabel.transform.localPosition.x, 62f, m_NirvanaCountLabel.transform.localPosition.z);
                }
            }
            m_NirvanaBtnLabel.text = StrDictionary.GetClientDictionaryString(1662007, new object[0]);
            if (GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.GuajiGameAutoRelive))
            {
                TimeSpan timeSpan2 = new DateTime(GameManager.gameManager.PlayerDataPool.LastDeathTime).AddSeconds(10.0) - new DateTime(ServerTimeHelper.CurServerTime * 10000L);
                if (timeSpan2.TotalSeconds > 0.0)
                {
                    StringBuilder nirvanaBtnBuilder = MyStrBuilder.Get();
                    nirvanaBtnBuilder.Append(StrDictionary.GetClientDictionaryString(1662007, new object[0]));
                    nirvanaBtnBuilder.Append("(");
                    nirvanaBtnBuilder.Append((int)timeSpan2.TotalSeconds);
                    nirvanaBtnBuilder.Append(")");
                    string nirvanaBtnText = nirvanaBtnBuilder.ToString();
                    MyStrBuilder.Recycle(nirvanaBtnBuilder);
                    m_NirvanaBtnLabel.text = nirvanaBtnText;
                }
            }
        }
        // Each of the three effect buttons gets its own child instance of the m_effect object.
        GameObject[] effectButtons = m_effectButtons;
        foreach (GameObject parent in effectButtons)
        {
            NGUITools.AddChild(parent, m_effect, true);
        }
        // Only layouts that show the checkbox sync its hook sprite here. OnEnable, called just
        // below, runs InitAutoRelive again in every case.
        if (m_CheckBoxAutoRelive.activeSelf)
        {
            InitAutoRelive();
        }
        // Scene 54 hides the power-up shortcut after all layout code has run.
        if (GameManager.gameManager.RunningScene == 54)
        {
            m_AddPower.SetActive(false);
        }
        // OnEnable is called explicitly so that event registration and cache clearing happen
        // within Awake. The frame timer created next is what drives Update.
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Binds widgets by index from this object's AttributeList. The order of m_lstGameObj,
    /// m_lstLabel, m_lstSprite and m_lstUIButton in the prefab must match these indices, or the
    /// wrong widgets get wired or an index goes out of range.
    /// </summary>
    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        m_Novice = m_AttriList.m_lstGameObj[0];
        m_NoviceDieDesc = m_AttriList.m_lstLabel[0];
        m_NoviceDescLabel = m_AttriList.m_lstLabel[1];
        m_NoviceCopySceneLabel = m_AttriList.m_lstLabel[2];
        m_Withdraw = m_AttriList.m_lstGameObj[1];
        m_WithdrawSprite = m_AttriList.m_lstSprite[0];
        m_WithdrawTimeLabel = m_AttriList.m_lstLabel[3];
        m_WithdrawDescLabel = m_AttriList.m_lstLabel[4];
        m_Nirvana = m_AttriList.m_lstGameObj[2];
        m_NirvanaSprite = m_AttriList.m_lstSprite[1];
        m_CheckBoxHook = m_AttriList.m_lstSprite[2];
        m_NirvanaCountLabel = m_AttriList.m_lstLabel[5];
        m_NirvanaDescLabel = m_AttriList.m_lstLabel[6];
        m_NirvanaBtnLabel = m_AttriList.m_lstLabel[7];
        m_CommonCopySceneLabel = m_AttriList.m_lstLabel[8];
        m_CommonDieDesc = m_AttriList.m_lstLabel[9];
        m_BossHome = m_AttriList.m_lstGameObj[3];
        m_BossHomeDieLabel = m_AttriList.m_lstLabel[10];
        m_BossHomeTimeLabel = m_AttriList.m_lstLabel[11];
        m_GuildBattle = m_AttriList.m_lstGameObj[4];
        m_GuildBattleDieLabel = m_AttriList.m_lstLabel[12];
        m_GuildBattleTimeLabel = m_AttriList.m_lstLabel[13];
        m_AutoRelive = m_AttriList.m_lstGameObj[5];
        m_AutoReliveLabel = m_AttriList.m_lstLabel[14];
        m_TiredDeath = m_AttriList.m_lstGameObj[6];
        m_TiredDeathTimeLabel = m_AttriList.m_lstLabel[15];
        m_TiredDeathCostLabel = m_AttriList.m_lstLabel[16];
        // These three buttons each receive a copy of m_effect in Awake.
        m_effectButtons = new GameObject[3];
        m_effectButtons[0] = m_AttriList.m_lstGameObj[7];
        m_effectButtons[1] = m_AttriList.m_lstGameObj[8];
        m_effectButtons[2] = m_AttriList.m_lstGameObj[9];
        m_effect = m_AttriList.m_lstGameObj[10];
        m_AddPower = m_AttriList.m_lstGameObj[11];
        m_CheckBoxAutoRelive = m_AttriList.m_lstGameObj[12];
        m_ScaleObj = m_AttriList.m_lstGameObj[13];
        // Button index to handler: 0 novice, 1 withdraw, 2 Nirvana, 3 boss home, 4 guild battle, 5
        // to 7 the shortcuts, 9 the revive button inside the tired-death panel, and 11 the
        // auto-relive checkbox. Indices 8 and 10 both close the tired-death panel.
        m_AttriList.m_lstUIButton[0].onClick.Add(new EventDelegate(delegate()
        {
            OnClickNoviceBtn();
        }));
        m_AttriList.m_lstUIButton[1].onClick.Add(new EventDelegate(delegate()
        {
            OnClickWithdrawBtn();
        }));
        m_AttriList.m_lstUIButton[2].onClick.Add(new EventDelegate(delegate()
        {
            OnClickNirvanaBtn();
        }));
        m_AttriList.m_lstUIButton[3].onClick.Add(new EventDelegate(delegate()
        {
            OnClickBossHomeBtn();
        }));
        m_AttriList.m_lstUIButton[4].onClick.Add(new EventDelegate(delegate()
        {
            OnClickGuildBattleBtn();
        }));
        m_AttriList.m_lstUIButton[5].onClick.Add(new EventDelegate(delegate()
        {
            BeStrongBtnOnClick();
        }));
        m_AttriList.m_lstUIButton[6].onClick.Add(new EventDelegate(delegate()
        {
            EquipSBtnOnClick();
        }));
        m_AttriList.m_lstUIButton[7].onClick.Add(new EventDelegate(delegate()
        {
            ExpBtnOnClick();
        }));
        m_AttriList.m_lstUIButton[8].onClick.Add(new EventDelegate(delegate()
        {
            OnClickTiredDeathCloseBtn();
        }));
        m_AttriList.m_lstUIButton[9].onClick.Add(new EventDelegate(delegate()
        {
            OnClickReliveButton();
        }));
        m_AttriList.m_lstUIButton[10].onClick.Add(new EventDelegate(delegate()
        {
            OnClickTiredDeathCloseBtn();
        }));
        m_AttriList.m_lstUIButton[11].onClick.Add(new EventDelegate(delegate()
        {
            OnAutoReliveBtnClick();
        }));
    }

    /// <summary>
    /// Syncs the checkbox, clears the UI cache, and subscribes to the close-panel and
    /// Event_UpdateGuaJiSet events. OnDisable removes the same pair.
    /// </summary>
    public override void OnEnable()
    {
        InitAutoRelive();
        UIManager.ClearAllCacheUI();
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseRelifeUI, new Action(CloseRelifeUI));
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateGuaJiSet, new Action<int, int>(UpdateAutoRelive));
    }

    public override void OnDisable()
    {
        // Removal relies on delegate equality: a new Action over the same instance method compares
        // equal to the one registered in OnEnable.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseRelifeUI, new Action(CloseRelifeUI));
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateGuaJiSet, new Action<int, int>(UpdateAutoRelive));
    }

    /// <summary>
    /// Unsubscribes first, then reopens UI 28 only when no shortcut button has cleared
    /// m_bIsShowMainUI.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        if (m_bIsShowMainUI)
        {
            // After UI 28 opens, events are fired by scene: 55 shows the ladder main UI, 57 the
            // offline competition one and 600 the ChiJi one, and each is closed in other scenes.
            // The ground click effect prefab is then loaded, hidden and handed to GuestureHandler.
            UIManager.ShowUI(28, delegate (bool apSync, object[] avParam)
            {
                CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicInit, null);
                if (GameManager.gameManager.RunningScene == 55)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowLadderMainUI, null);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CloseLadderMainUI, null);
                }
                if (GameManager.gameManager.RunningScene == 57)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowOfflineCompetitionMainUI, null);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CloseOfflineCompetitionMainUI, null);
                }
                if (GameManager.gameManager.RunningScene == 600)
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_ShowChiJiMainUI, null);
                }
                else
                {
                    CEventManager.Instance.FireEvent(EEventType.Event_CloseChiJiMainUI, null);
                }
                GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask("Prefab/Effect/WSPlayer/WSPublic/WS_efx_groundOnClick", delegate (GameObject instGo, object p1, object p2, object p3)
                {
                    instGo.SetActive(false);
                    GuestureHandler.instance.clickEffect_last = instGo;
                }, GameManager.gameManager.GameSettingManager.GroupPointRoot, null, null, null));
            }, new object[0]);
        }
    }

    /// <summary>
    /// The alive check runs every frame before the throttle, so the panel closes as soon as the
    /// player is alive.
    /// </summary>
    public override void Update()
    {
        if (!Singleton<ObjManager>.Instance.MainPlayer.IsDie())
        {
            CloseRelifeUI();
            return;
        }
        // Subtracting 0.3 instead of resetting to 0 keeps the average period at 0.3 seconds even
        // when frames overshoot it.
        m_fUpdateTime += Time.deltaTime;
        if (m_fUpdateTime < 0.3f)
        {
            return;
        }
        m_fUpdateTime -= 0.3f;
        // Elapsed time since death, using the same tick conversion as in Awake.
        TimeSpan timeSpan = new TimeSpan((long)ServerTimeHelper.CurServerTime * 10000L - GameManager.gameManager.PlayerDataPool.LastDeathTime);
        if (m_TiredDeath.activeSelf)
        {
            // The tired-death panel closes itself 60 seconds after death. Its label is rewritten
            // only when elapsed seconds differ from the last value written.
            if (60.0 - timeSpan.TotalSeconds <= 0.0)
            {
                OnClickTiredDeathCloseBtn();
            }
            else if (m_lastTotalSecond != timeSpan.TotalSeconds)
            {
                m_TiredDeathTimeLabel.text = ((60.0 - timeSpan.TotalSeconds > 0.0) ? ((int)(60.0 - timeSpan.TotalSeconds)).ToString() : "0");
                m_lastTotalSecond = timeSpan.TotalSeconds;
            }
        }
        if (m_AutoRelive.activeSelf)
        {
            // Seconds until auto revive, counted down from 7 and clamped at 0. For example, 2.6
            // seconds elapsed gives 5.
            int autoReliveSeconds = 7 - (int)timeSpan.TotalSeconds;
            m_AutoReliveLabel.text = ((autoReliveSeconds > 0) ? autoReliveSeconds.ToString() : "0");
        }
        // Countdowns for withdraw, boss home and guild battle run only while the copy-scene limit
        // is not reached and a death time is recorded.
        if (m_Withdraw.activeSelf || m_BossHome.activeSelf || m_GuildBattle.activeSelf)
        {
            if (!m_CopySceneLimit && GameManager.gameManager.PlayerDataPool.LastDeathTime > 0L)
            {
                // Example: m_TotalTime 300 with 65.4 seconds elapsed leaves 235 seconds, shown as
                // "3:55" inside the color tag, which "[-]" closes. Once elapsed time reaches
                // m_TotalTime, the labels keep their last text.
                if (timeSpan.TotalSeconds < (double)m_TotalTime)
                {
                    int minutes = (m_TotalTime - (int)timeSpan.TotalSeconds) / 60;
                    int seconds = (m_TotalTime - (int)timeSpan.TotalSeconds) % 60;
                    // m_lastSecond skips rebuilding the strings when the second has not changed
                    // since the previous 0.3-second tick.
                    if (m_lastSecond != seconds)
                    {
                        if (seconds >= 10)
                        {
                            StringBuilder stringBuilder = MyStrBuilder.Get();
                            stringBuilder.Append(color);
                            stringBuilder.Append(minutes);
                            stringBuilder.Append(":");
                            stringBuilder.Append(seconds);
                            stringBuilder.Append("[-]");
                            stringBuilder.Append(StrDictionary.GetClientDictionaryString(1662008, new object[0]));
                            string timeText = stringBuilder.ToString();
                            MyStrBuilder.Recycle(stringBuilder);
                            m_WithdrawTimeLabel.text = timeText;
                            m_BossHomeTimeLabel.text = timeText;
                            m_GuildBattleTimeLabel.text = timeText;
                        }
                        else
                        {
                            // Under 10 seconds, the withdraw and boss-home labels insert ":0", so
                            // 295 seconds elapsed gives "0:05". The guild-battle text is built
                            // separately with ":" alone.
                            StringBuilder paddedTimeBuilder = MyStrBuilder.Get();
                            paddedTimeBuilder.Append(color);
                            paddedTimeBuilder.Append(minutes);
                            paddedTimeBuilder.Append(":0");
                            paddedTimeBuilder.Append(seconds);
                            paddedTimeBuilder.Append("[-]");
                            paddedTimeBuilder.Append(StrDictionary.GetClientDictionaryString(1662008, new object[0]));
                            string paddedTimeText = paddedTimeBuilder.ToString();
                            MyStrBuilder.Recycle(paddedTimeBuilder);
                            m_WithdrawTimeLabel.text = paddedTimeText;
                            m_BossHomeTimeLabel.text = paddedTimeText;
                            StringBuilder guildBattleTimeBuilder = MyStrBuilder.Get();
                            guildBattleTimeBuilder.Append(color);
                            guildBattleTimeBuilder.Append(minutes);
                            guildBattleTimeBuilder.Append(":");
                            guildBattleTimeBuilder.Append(seconds);
                            guildBattleTimeBuilder.Append("[-]");
                            guildBattleTimeBuilder.Append(StrDictionary.GetClientDictionaryString(1662008, new object[0]));
                            string guildBattleTimeText = guildBattleTimeBuilder.ToString();
                            MyStrBuilder.Recycle(guildBattleTimeBuilder);
                            m_GuildBattleTimeLabel.text = guildBattleTimeText;
                        }
                        m_lastSecond = seconds;
                    }
                }
                // The Nirvana button countdown started in Awake continues here while its text
                // differs from the plain string. It counts 10 seconds from death and restores the
                // plain text at 0. Because this check sits inside the copy-scene limit condition,
                // it stops when that limit is reached.
                if (m_NirvanaBtnLabel.text != StrDictionary.GetClientDictionaryString(1662007, new object[0]))
                {
                    int nirvanaWaitSeconds = 10 - (int)timeSpan.TotalSeconds;
                    if (nirvanaWaitSeconds <= 0)
                    {
                        m_NirvanaBtnLabel.text = StrDictionary.GetClientDictionaryString(1662007, new object[0]);
                    }
                    else
                    {
                        StringBuilder nirvanaBtnBuilder = MyStrBuilder.Get();
                        nirvanaBtnBuilder.Append(StrDictionary.GetClientDictionaryString(1662007, new object[0]));
                        nirvanaBtnBuilder.Append("(");
                        nirvanaBtnBuilder.Append(nirvanaWaitSeconds);
                        nirvanaBtnBuilder.Append(")");
                        string nirvanaBtnText = nirvanaBtnBuilder.ToString();
                        MyStrBuilder.Recycle(nirvanaBtnBuilder);
                        m_NirvanaBtnLabel.text = nirvanaBtnText;
                    }
                }
            }
        }
        // Any tip UI opened while this panel is up is closed on the next throttled tick.
        if (UIManager.Instance().GetTipUICount() > 0)
        {
            UIManager.CloseAllTipUI();
        }
    }

    private void OnClickBackToHomeButton()
    {
    }

    /// <summary>
    /// Relive type codes sent by the handlers: 2 novice, 1 withdraw (6 in scene 101), 3 Nirvana and
    /// the tired-death revive button, 4 boss home, and 6 guild battle.
    /// </summary>
    public void OnClickNoviceBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        AddAndProcessCoroutine(SendReliveCommand(2));
    }

    public void OnClickWithdrawBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        FB_SceneClass dataById = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.RunningScene);
        // In scenes flagged TiredDeath, impact 1005100 with 5 or more stacks within 60 seconds of
        // death opens the tired-death panel instead of sending a revive. That panel's revive
        // button then sends type 3.
        if (dataById != null && dataById.TiredDeath)
        {
            TimeSpan timeSpan = new TimeSpan((long)ServerTimeHelper.CurServerTime * 10000L - GameManager.gameManager.PlayerDataPool.LastDeathTime);
            List<ClientImpactInfo> clientImpactInfo = GameManager.gameManager.PlayerDataPool.ClientImpactInfo;
            for (int i = 0; i < clientImpactInfo.Count; i++)
            {
                if (clientImpactInfo[i].ImpactId == 1005100 && clientImpactInfo[i].OverLayCount >= 5 && timeSpan.TotalSeconds < 60.0)
                {
                    m_TiredDeath.SetActive(true);
                    m_TiredDeathTimeLabel.text = ((60.0 - timeSpan.TotalSeconds > 0.0) ? ((int)(60.0 - timeSpan.TotalSeconds)).ToString() : "0");
                    // Shows the cost field as set by the price lookup in Awake, or 0 if no lookup
                    // ran.
                    m_TiredDeathCostLabel.text = StrDictionary.GetClientDictionaryString(1662009, new object[]
                    {
                        cost
                    });
                    return;
                }
            }
        }
        if (GameManager.gameManager.RunningScene == 101)
        {
            AddAndProcessCoroutine(SendReliveCommand(6));
            return;
        }
        AddAndProcessCoroutine(SendReliveCommand(1));
    }

    public void OnClickNirvanaBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        AddAndProcessCoroutine(SendReliveCommand(3));
    }

    public void OnClickBossHomeBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        AddAndProcessCoroutine(SendReliveCommand(4));
    }

    public void OnClickGuildBattleBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        AddAndProcessCoroutine(SendReliveCommand(6));
    }

    public void OnClickReliveButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        AddAndProcessCoroutine(SendReliveCommand(3));
    }

    public void OnClickTiredDeathCloseBtn()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        m_TiredDeath.SetActive(false);
    }

    /// <summary>
    /// The 0.8-second wait runs inside AddAndProcessCoroutine. Each click starts its own coroutine,
    /// so every click sends its own message.
    /// </summary>
    private IEnumerator SendReliveCommand(int Type)
    {
        yield return new WaitForSeconds(0.8f);
        CG_Player_ReLive cg_Player_ReLive = new CG_Player_ReLive();
        cg_Player_ReLive.Type = Type;
        cg_Player_ReLive.Auto = false;
        NetworkSystem.Instance.SendMessage(cg_Player_ReLive);
        yield break;
    }

    /// <summary>
    /// Called by Update once the player is alive and by the close event. If UI 28 already exists it
    /// is simply shown; otherwise it is loaded with OnShowMainUI as its callback and UI 293 is
    /// opened as well.
    /// </summary>
    public void CloseRelifeUI()
    {
        UIManager.ClearAllCacheUI();
        UIManager.CloseUI(75, true, false, null, new object[0]);
        if (UIManager.GetUIByUIInfo(28) != null)
        {
            UIManager.ShowMainUI();
            return;
        }
        UIManager.ShowUI(28, new UILoadTask.OnOpenUIDelegate(OnShowMainUI), new object[0]);
        UIManager.ShowUI(293, null, new object[0]);
    }

    /// <summary>
    /// Repeats part of OnDestroy's callback: it fires the minimap init event and reloads the ground
    /// click effect for GuestureHandler.
    /// </summary>
    private void OnShowMainUI(bool bSucc, object[] param)
    {
        CEventManager.Instance.FireEvent(EEventType.Event_MiniMapLogicInit, null);
        GameManager.gameManager.ABManager.AddLoadTask(new PrefabLoadTask("Prefab/Effect/WSPlayer/WSPublic/WS_efx_groundOnClick", delegate (GameObject instGo, object p1, object p2, object p3)
        {
            instGo.SetActive(false);
            GuestureHandler.instance.clickEffect_last = instGo;
        }, GameManager.gameManager.GameSettingManager.GroupPointRoot, null, null, null));
    }

    /// <summary>
    /// Clears m_bIsShowMainUI so that OnDestroy does not reopen UI 28 over the panel opened here.
    /// When bit m_JingJieOpenId of FunctionOpen is set, UI 46 opens; otherwise UI 142 opens with
    /// cached entry 4.
    /// </summary>
    public void BeStrongBtnOnClick()
    {
        m_bIsShowMainUI = false;
        if (BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, m_JingJieOpenId))
        {
            UIManager.ShowUI(46, delegate (bool apSync, object[] avParam)
            {
                UIManager.AddCacheUIInfo(1);
                CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
            }, new object[0]);
            return;
        }
        UIManager.AddCacheUIInfoToUI(142, 4);
        UIManager.ShowUI(142, delegate (bool apSync, object[] avParam)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
        }, new object[0]);
    }

    /// <summary>
    /// Opens UI 142 with cached entry 4, then adds cache entry 100 once it has loaded.
    /// </summary>
    public void EquipSBtnOnClick()
    {
        m_bIsShowMainUI = false;
        UIManager.ClearAllCacheUI();
        UIManager.AddCacheUIInfoToUI(142, 4);
        UIManager.ShowUI(142, delegate (bool apSync, object[] avParam)
        {
            UIManager.AddCacheUIInfo(100);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
        }, new object[0]);
    }

    /// <summary>
    /// Opens UI 142 with cached entry 101, and adds entry 101 again once it has loaded.
    /// </summary>
    public void ExpBtnOnClick()
    {
        m_bIsShowMainUI = false;
        UIManager.ClearAllCacheUI();
        UIManager.AddCacheUIInfoToUI(142, 101);
        UIManager.ShowUI(142, delegate (bool apSync, object[] avParam)
        {
            UIManager.AddCacheUIInfo(101);
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchPanel, null);
        }, new object[0]);
    }

    /// <summary>
    /// Shows the hook sprite when the auto-relive setting is on.
    /// </summary>
    public void InitAutoRelive()
    {
        m_CheckBoxHook.gameObject.SetActive(GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.GuajiGameAutoRelive));
    }

    /// <summary>
    /// Only flips the setting. The hook sprite is updated by UpdateAutoRelive or InitAutoRelive,
    /// not by this method.
    /// </summary>
    public void OnAutoReliveBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        GameManager.gameManager.GameSettingManager.SetGuaJiParam(EGuaJiGameSetType.GuajiGameAutoRelive, !GameManager.gameManager.IsGuaJiOpen(EGuaJiGameSetType.GuajiGameAutoRelive));
    }

    /// <summary>
    /// Only setting type 9 is handled; bit 9 of the packed value decides whether the hook shows.
    /// </summary>
    private void UpdateAutoRelive(int nType, int nGuaJieValue)
    {
        if (nType == 9)
        {
            m_CheckBoxHook.gameObject.SetActive(BitOperator.GetBitFlag(nGuaJieValue, nType));
        }
    }

    private GameObject m_Novice;

    private UILabel m_NoviceDieDesc;

    private UILabel m_NoviceDescLabel;

    private UILabel m_NoviceCopySceneLabel;

    private GameObject m_Withdraw;

    private UISprite m_WithdrawSprite;

    private UILabel m_WithdrawTimeLabel;

    private UILabel m_WithdrawDescLabel;

    private GameObject m_Nirvana;

    private UISprite m_NirvanaSprite;

    private UILabel m_NirvanaCountLabel;

    private UILabel m_NirvanaDescLabel;

    private UILabel m_NirvanaBtnLabel;

    private UILabel m_CommonCopySceneLabel;

    private UILabel m_CommonDieDesc;

    private GameObject m_BossHome;

    private UILabel m_BossHomeDieLabel;

    private UILabel m_BossHomeTimeLabel;

    private GameObject m_GuildBattle;

    private UILabel m_GuildBattleDieLabel;

    private UILabel m_GuildBattleTimeLabel;

    private GameObject m_AutoRelive;

    private UILabel m_AutoReliveLabel;

    private GameObject m_TiredDeath;

    private UILabel m_TiredDeathTimeLabel;

    private UILabel m_TiredDeathCostLabel;

    private GameObject[] m_effectButtons;

    private GameObject m_effect;

    private GameObject m_AddPower;

    /// <summary>
    /// Public, unlike the other widgets, but bound in InitAttr from object index 12 like the rest.
    /// </summary>
    public GameObject m_CheckBoxAutoRelive;

    private UISprite m_CheckBoxHook;

    /// <summary>
    /// Withdraw countdown length in seconds. Awake replaces it with the scene's AutoReliveTime when
    /// scene data exists.
    /// </summary>
    private int m_TotalTime = 300;

    /// <summary>
    /// Free Nirvana uses; the count label shows this value minus the uses already spent.
    /// </summary>
    private int m_TotalNirvanaCount = 3;

    /// <summary>
    /// NGUI color tag placed before the countdown and count text.
    /// </summary>
    private string color = "[5fffb9]";

    /// <summary>
    /// Set in Awake when used copy-scene revives reach the limit, which turns off the Update
    /// countdowns.
    /// </summary>
    private bool m_CopySceneLimit;

    /// <summary>
    /// Bit index checked in PlayerDataPool.FunctionOpen by BeStrongBtnOnClick.
    /// </summary>
    private int m_JingJieOpenId = 69;

    /// <summary>
    /// Price from the RevivePrice lookup in Awake, also shown in the tired-death cost text.
    /// </summary>
    private int cost;

    /// <summary>
    /// Last seconds value written to the countdown labels; -1 forces the first write.
    /// </summary>
    private int m_lastSecond = -1;

    /// <summary>
    /// Last elapsed-seconds value written to the tired-death label; -1 forces the first write.
    /// </summary>
    private double m_lastTotalSecond = -1.0;

    private AttributeList m_AttriList;

    private GameObject m_ScaleObj;

    /// <summary>
    /// Time accumulated toward the next 0.3-second Update tick.
    /// </summary>
    private float m_fUpdateTime;

    /// <summary>
    /// Cleared by the shortcut buttons so that OnDestroy skips reopening UI 28.
    /// </summary>
    private bool m_bIsShowMainUI = true;
}
