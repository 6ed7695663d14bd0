/*
 * Keeps two sets of red-point markers, one of EUpAndRedPointType values and one of
 * ETopLeftRedPointType values, and recomputes them from player data through a list of scheduled
 * checks. CheckUpAndRedPointData marks every scheduled check as pending with a randomized start
 * time. Each Update call then runs CheckAll, which executes due checks in list order within a
 * roughly 25 ms budget and leaves the rest for later calls. Most checks read
 * GameManager.gameManager.PlayerDataPool, gate on a function-open bit, and add or remove their
 * marker through the Add/Del helpers, which fire UI events only when a set actually changes. Some
 * checks also run straight from CEventManager events hooked in the constructor, and a top-right
 * menu refresh is fired after checks ran, at most once per second.
 */
using System;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using Newtonsoft.Json;
using Shark;
using UnityEngine;

public partial class UpAndRedPointManager
{
    public float m_fTimeCheck = -1;
    public float m_fTimeCheckGap = 1;

    public bool m_bIsChecking;
    public bool m_bHasOtherCalls = false;
    /// <summary>
    /// Holds EUpAndRedPointType values cast to int; AddUpAndRedPoint and DelUpAndRedPoint keep it
    /// free of duplicates, so membership alone decides whether a point shows.
    /// </summary>
    public List<int> m_UpAndRedPointList;
    /// <summary>
    /// Same set semantics for ETopLeftRedPointType values, maintained by AddOtherRedPoint and
    /// DelOtherRedPoint.
    /// </summary>
    public List<int> m_OtherRedPointList;

    private ESelectType m_eSelectType;
    /// <summary>
    /// Scheduled checks in the order CheckAll walks them; when a pass runs out of time, entries
    /// nearer the front are the ones that got to run.
    /// </summary>
    private List<RedPointUpdate> updatelst;
    /// <summary>
    /// Time.time of the last Event_UpdateTopRightMenu, used to throttle that event to one per
    /// second.
    /// </summary>
    private float LastUpdateRightMenuTime;

    /// <summary>
    /// Set whenever a scheduled check completes in CheckAll and cleared only when the top-right
    /// menu event actually fires, so a refresh held back by the throttle is sent on a later pass.
    /// </summary>
    private bool needRefreshTopRithtMenu;

    /// <summary>
    /// Creates both marker sets, hooks handlers to CEventManager so some checks react at once to
    /// game events instead of waiting for the schedule, and builds the scheduled list.
    /// CheckDestinyUpRedPoint is hooked to two events, its own and Event_UpdateItem.
    /// </summary>
    public UpAndRedPointManager()
    {
        m_UpAndRedPointList = new List<int>();
        m_OtherRedPointList = new List<int>();
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowRedPointOnRealmBtn, ShowRealmRedPoint);
        CEventManager.Instance.RegisterEvent<bool,bool>(EEventType.Event_ShowRedPointOnRoleBtn, ShowRoleRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateEquipRed, UpdateEquipRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowRedPointOnBlood, CheckBlood);
        CEventManager.Instance.RegisterEvent(EEventType.Event_BlessingRoleRed, CheckBlessingRed);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateStarSoulRedPoint, CheckXingHun);
        CEventManager.Instance.RegisterEvent(EEventType.Event_SevenStarTabShowRedPoint, CheckSevenStarRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_DestinyUpRedPoint, CheckDestinyUpRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItem, CheckDestinyUpRedPoint);
        InitUpdateLst();
    }

    private void InitUpdateLst()
    {
        // Each entry pairs a check with the name passed to ProfilerUtil.BeginSample, so profiler
        // samples show the cost per check; adding an entry here is what puts a check on the
        // schedule.
        updatelst = new List<RedPointUpdate>();
        updatelst.Add(new RedPointUpdate(CheckRealmLevelUp, "CheckRealmLevelUp"));
        updatelst.Add(new RedPointUpdate(CheckRealmLevelUp, "CheckRealmLevelUp"));
        updatelst.Add(new RedPointUpdate(CheckEquipTunShi,  "CheckEquipTunShi"));
        updatelst.Add(new RedPointUpdate(CheckEquipRedPoint, "CheckEquipRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckShenTong,     "CheckShenTong"));
        updatelst.Add(new RedPointUpdate(CheckShenBingRedPoint,"CheckShenBingRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckBlood,        "CheckBlood"));
        updatelst.Add(new RedPointUpdate(CheckXingHun,      "CheckXingHun"));
        updatelst.Add(new RedPointUpdate(CheckCard,         "CheckCard"));
        updatelst.Add(new RedPointUpdate(CheckLevelGiftFunc,"CheckLevelGiftFunc"));
        updatelst.Add(new RedPointUpdate(CheckEquipExchangeFunc,"CheckEquipExchangeFunc"));
        updatelst.Add(new RedPointUpdate(CheckXunYang,      "CheckXunYang"));
        updatelst.Add(new RedPointUpdate(CheckShouHun,      "CheckShouHun"));
        updatelst.Add(new RedPointUpdate(CheckShenWen,      "CheckShenWen"));
        updatelst.Add(new RedPointUpdate(CheckZhanZhen,     "CheckZhanZhen"));
        updatelst.Add(new RedPointUpdate(CheckSuiCong,      "CheckSuiCong"));
        updatelst.Add(new RedPointUpdate(CheckWing,         "CheckWing"));
        updatelst.Add(new RedPointUpdate(CheckGuild,        "CheckGuild"));
        updatelst.Add(new RedPointUpdate(CheckChangeEquip,  "CheckChangeEquip"));
        updatelst.Add(new RedPointUpdate(CheckHeCheng,      "CheckHeCheng"));
        updatelst.Add(new RedPointUpdate(CheckJuHun,        "CheckJuHun"));
        updatelst.Add(new RedPointUpdate(CheckAvatar,       "CheckAvatar"));
        updatelst.Add(new RedPointUpdate(CheckShenShou,     "CheckShenShou"));
        updatelst.Add(new RedPointUpdate(CheckBenYuanRedPoint,     "CheckBenYuanRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckLingBaoRedPoint,     "CheckLingBaoRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckJieYuanRedPoint,     "CheckJieYuanRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckBlessingRed,     "CheckBlessingRed"));
        updatelst.Add(new RedPointUpdate(CheckShenPuShenPo,     "CheckShenPuShenPo"));
        updatelst.Add(new RedPointUpdate(CheckShenPuJinHua,     "CheckShenPuJinHua"));
        updatelst.Add(new RedPointUpdate(CheckLingGangRedPoint,     "CheckLingGangRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckJuHunRedPoint,     "CheckJuHunRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckEquipCollectBool,     "CheckEquipCollectBool"));
        updatelst.Add(new RedPointUpdate(CheckArtifactRedPoint,     "CheckArtifactRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckCardActiveRedPoint,     "CheckCardActiveRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckCardFetterRedPoint,     "CheckCardFetterRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckLingGangLevelRedPoint,     "CheckLingGangLevelRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckLingGangStepRedPoint,     "CheckLingGangStepRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckLingGangSkillRedPoint,     "CheckLingGangSkillRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckSevenStarRedPoint,     "CheckSevenStarRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckMarryBtnRedPoint,     "CheckMarryBtnRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckExpblessing,     "CheckExpblessing"));
        updatelst.Add(new RedPointUpdate(CheckWarPetBtnRedPoint,     "CheckWarPetBtnRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckSoulPowerRedPoint,     "CheckSoulPowerRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckQiYuanRedPoint,     "CheckQiYuanRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckJiLingRedPoint,     "CheckJiLingRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckYuanShenRedPoint,     "CheckYuanShenRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckDiamondRedPoint,     "CheckDiamondRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckShenWangDianHunt,     "CheckShenWangDianHunt"));
        updatelst.Add(new RedPointUpdate(CheckGZLYRedPoint,     "CheckGZLYRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckMaiDianStarSoul, "CheckMaiDianStarSoul"));
        updatelst.Add(new RedPointUpdate(CheckRongYaoAwake, "CheckRongYaoAwake"));
        updatelst.Add(new RedPointUpdate(CheckCollectSuit, "CheckCollectSuit"));
        updatelst.Add(new RedPointUpdate(CheckDestinyBloodRedPoint, "CheckDestinyBloodRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckLongHunRedPoint, "CheckLongHunRedPoint"));
        updatelst.Add(new RedPointUpdate(CheckQQGameRedPoint, "CheckQQGameRedPoint"));
    }

    /// <summary>
    /// Unhooks the handlers registered in the constructor, using the same generic arguments so the
    /// matching delegates are removed.
    /// </summary>
    ~UpAndRedPointManager()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowRedPointOnRealmBtn, ShowRealmRedPoint);
        CEventManager.Instance.UnRegisterEvent<bool,bool>(EEventType.Event_ShowRedPointOnRoleBtn, ShowRoleRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowRedPointOnBlood, CheckBlood);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateEquipRed, UpdateEquipRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_BlessingRoleRed, CheckBlessingRed);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateStarSoulRedPoint, CheckXingHun);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SevenStarTabShowRedPoint, CheckSevenStarRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_DestinyUpRedPoint, CheckDestinyUpRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItem, CheckDestinyUpRedPoint);
    }

    public ESelectType SelectType
    {
        get { return m_eSelectType; }
        set { m_eSelectType = value; }
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see later changes and any edit they make
    /// alters the marker set itself.
    /// </summary>
    public List<int> UpAndRedPointList
    {
        get { return m_UpAndRedPointList; }
    }

    public List<int> OtherRedPointList
    {
        get { return m_OtherRedPointList; }
    }

    /// <summary>
    /// Each call runs one time-budgeted pass of CheckAll, so a full recompute is spread across
    /// several calls.
    /// </summary>
    public void Update()
    {
        CheckAll();
    }


    /// <summary>
    /// Guards CheckAll: while the player data pool, its function-open flags, the equipped pack or
    /// the backpack item lists are not ready, no check runs and pending checks stay pending.
    /// </summary>
    bool CheckCommonCondition()
    {
        if (GameManager.gameManager.PlayerDataPool == null ||
            GameManager.gameManager.PlayerDataPool.FunctionOpen == null ||
            GameManager.gameManager.PlayerDataPool.EquipPack == null ||
            GameManager.gameManager.PlayerDataPool.EquipPack.ItemList == null ||
            GameManager.gameManager.PlayerDataPool.BackPack == null ||
            GameManager.gameManager.PlayerDataPool.BackPack.ItemList == null)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Requests a full recompute by making every entry pending. An entry that was not already
    /// pending gets UpdateTime set 0.1 to 3 s ahead, and because CheckAll needs more than 1 s past
    /// UpdateTime, it first runs 1.1 to 4 s later. An entry already pending keeps its UpdateTime,
    /// so repeated calls do not push it further back.
    /// </summary>
    public void CheckUpAndRedPointData()
    {
        foreach (var func in updatelst)
        {
            if (!func.needUpdate)
            {
                // 打散更新频率 方法每次重新检测时间
                func.UpdateTime =Time.time+UnityEngine.Random.Range(0.1f, 3f);
            }
            func.needUpdate = true;
        }
    }

    /// <summary>
    /// Runs due checks in list order under a time budget, then fires the throttled top-right menu
    /// refresh. Any exception ends the pass at once and is logged only in development builds or the
    /// editor.
    /// </summary>
    public void CheckAll()
    {
        try
        {
            if (!CheckCommonCondition())
            {
                return;
            }
            // Deadline for this pass; DateTime ticks are 100 ns, and checks not reached before it
            // are left for later calls.
            var limit = DateTime.Now.Ticks + 250000;
            for (int i= 0;i<updatelst.Count;i++)
            {
                RedPointUpdate up = updatelst[i];
                // Runs an entry only if it is pending and its UpdateTime is more than 1 s old;
                // scheduled at 10.0 with a random 2.5 s offset, UpdateTime is 12.5 and the entry
                // becomes eligible once Time.time passes 13.5.
                if (up.needUpdate && Time.time-up.UpdateTime>1.0f)
                {
                        ProfilerUtil.BeginSample(up.funcName);
                        // The finally block clears the pending flag and stamps UpdateTime even
                        // when the check throws, so a failing check is not retried until marked
                        // again; the exception still reaches the outer catch and ends the pass.
                        try
                        {
                            up.func();
                        }
                        finally
                        {
                            ProfilerUtil.EndSample();
                            up.UpdateTime = Time.time;
                            up.needUpdate = false;
                        }
                        // Reached only when the check returned normally.
                        needRefreshTopRithtMenu = true;
                   
                    // 如果超过时间片 则退出 1s = 10000000 0.025s = 250000
                    if (DateTime.Now.Ticks > limit)
                    {
                        // The deadline is tested after a check has run, so a pass with any due
                        // entry runs at least that one; unrun entries keep needUpdate and are
                        // found by a later pass, which starts again from index 0 past entries
                        // already cleared.
                        break;
                    }
                }
            }
            
            // With checks running at 5.0, 5.4 and 6.2 and the last refresh before 4.0, the event
            // fires at 5.0, the 5.4 request waits in needRefreshTopRithtMenu, and it fires again
            // at 6.2 since 1.2 s have passed.
            if (needRefreshTopRithtMenu&&Time.time-LastUpdateRightMenuTime>1.0f)
            {
                LastUpdateRightMenuTime = Time.time;
                needRefreshTopRithtMenu = false;
                CEventManager.Instance.FireEvent(EEventType.Event_UpdateTopRightMenu);
            }
        }
        catch (Exception e)
        {
            if(EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
                LogModule.ErrorLog(e.ToString());
        }
    }

    /// <summary>
    /// Gates on the FunctionOpen_名剑系统 bit like the next two LingGang checks; while the bit is clear
    /// it returns without touching Type_LingGangSkill, so a marker added earlier stays in the set.
    /// </summary>
    void CheckLingGangSkillRedPoint()
    {
        //领剑功能是否开启
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_名剑系统))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.LingGangData.CanShowSkillLevelUpRedPoint())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_LingGangSkill);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_LingGangSkill);
        }
    }

    /// <summary>
    /// Same gate; Type_LingGangStep follows LingGangData.CanShowFenJieRedPoint.
    /// </summary>
    void CheckLingGangStepRedPoint()
    {
        //领剑功能是否开启
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_名剑系统))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.LingGangData.CanShowFenJieRedPoint())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_LingGangStep);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_LingGangStep);
        }
    }

    /// <summary>
    /// Same gate read through m_FunctionOpen; Type_LingGangLevel follows CanShowLevelUpRedPoint.
    /// </summary>
    void CheckLingGangLevelRedPoint()
    {
        //领剑功能是否开启
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, (int) FunctionOpenType.FunctionOpen_名剑系统))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.m_LingGangData.CanShowLevelUpRedPoint())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_LingGangLevel);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_LingGangLevel);
        }
    }

    /// <summary>
    /// Gated on FunctionOpen_法宝系统; Type_CardFetter follows m_cardGameData.IsJiBanCanLevelUp.
    /// </summary>
    public void CheckCardFetterRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_法宝系统))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.m_cardGameData.IsJiBanCanLevelUp())
        {
            AddUpAndRedPoint((EUpAndRedPointType.Type_CardFetter));
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_CardFetter);
        }
    }

    /// <summary>
    /// Same gate as CheckCardFetterRedPoint; Type_CardActive follows CheckCardLevelRed.
    /// </summary>
    public void CheckCardActiveRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_法宝系统))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.m_cardGameData.CheckCardLevelRed())
        {
            AddUpAndRedPoint((EUpAndRedPointType.Type_CardActive));
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_CardActive);
        }
    }

    /// <summary>
    /// Type_JuHunEquiped follows JuHunData.CanEquipJuHunAny once the FunctionOpen_聚魂系统 bit is set.
    /// </summary>
    void CheckJuHunRedPoint()
    {
        //聚魂功能是否开启
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_聚魂系统))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.JuHunData.CanEquipJuHunAny())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_JuHunEquiped);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_JuHunEquiped);
        }
    }

    /// <summary>
    /// Type_ShenPuJinHua follows m_StarSoulData.CanLevelUp behind the FunctionOpen_神谱进化 bit.
    /// </summary>
    void CheckShenPuJinHua()
    {
        //神谱进化
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_神谱进化))
        {
            return;
        }

        if (GameManager.gameManager.PlayerDataPool.m_StarSoulData.CanLevelUp())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_ShenPuJinHua);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_ShenPuJinHua);
        }
    }

    /// <summary>
    /// Shares the FunctionOpen_神谱进化 gate with CheckShenPuJinHua but asks m_PetSoulStoneData about
    /// GemType.STAR stones.
    /// </summary>
    void CheckShenPuShenPo()
    {
        //神谱神魄
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_神谱进化))
        {
            return;
        }
        if (GameManager.gameManager.PlayerDataPool.m_PetSoulStoneData.CanShowRedPoint((int) GemType.STAR))
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_ShenPuShenPo);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_ShenPuShenPo);
        }
    }


    void CheckRole()
    {
    }

    /// <summary>
    /// Adds the marker only if absent and fires Event_SetAnalyzeBtnState with true only on that
    /// change, so checks that keep giving the same result send no events.
    /// </summary>
    public void AddUpAndRedPoint(EUpAndRedPointType eType)
    {
        int vType = (int) eType;
        if (!m_UpAndRedPointList.Contains(vType))
        {
            m_UpAndRedPointList.Add(vType);
            CEventManager.Instance.FireEvent(EEventType.Event_SetAnalyzeBtnState, true);
        }
    }

    /// <summary>
    /// List.Remove returns false when the value is absent, so Event_SetAnalyzeBtnState with false
    /// fires only when a marker was actually removed.
    /// </summary>
    public void DelUpAndRedPoint(EUpAndRedPointType eType)
    {
        int vType = (int) eType;
        if (m_UpAndRedPointList.Remove(vType))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SetAnalyzeBtnState, false);
        }
    }

    /// <summary>
    /// Same change-only rule for the top-left set, announced through Event_ShowRedPointOnSwitchUI.
    /// </summary>
    public void AddOtherRedPoint(ETopLeftRedPointType eType)
    {
        int vType = (int) eType;
        if (!m_OtherRedPointList.Contains(vType))
        {
            m_OtherRedPointList.Add(vType);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, true);
        }
    }

    /// <summary>
    /// Fires Event_ShowRedPointOnSwitchUI only when a value was actually removed.
    /// </summary>
    public void DelOtherRedPoint(ETopLeftRedPointType eType)
    {
        int vType = (int) eType;
        if (m_OtherRedPointList.Remove(vType))
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, true);
        }
    }

    /// <summary>
    /// This check only removes Type_HeCheng, so each scheduled run clears it.
    /// </summary>
    public void CheckHeCheng()
    {
        DelOtherRedPoint(ETopLeftRedPointType.Type_HeCheng);
    }

    /// <summary>
    /// Drives two markers from one query: Type_RealmLevelUp in the up set directly, and the
    /// top-left Type_Realm through ShowRealmRedPoint, where the promotion result is combined with
    /// other realm sources.
    /// </summary>
    public void CheckRealmLevelUp()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_修为之境))
        {
            return;
        }

        var canDo = GameManager.gameManager.PlayerDataPool.RealmData.IsCanPromote();

        if (canDo)
            AddUpAndRedPoint(EUpAndRedPointType.Type_RealmLevelUp);
        else
            DelUpAndRedPoint(EUpAndRedPointType.Type_RealmLevelUp);

        ShowRealmRedPoint(canDo);
    }

    /// <summary>
    /// Also the handler for Event_ShowRedPointOnRealmBtn. Type_Realm shows if isShow is true, if a
    /// scanned strengthen row has something to claim, or if a practice breakthrough is affordable;
    /// Event_UpdateBottomMenuRedPoint fires on every call that passes the gate.
    /// </summary>
    void ShowRealmRedPoint(bool isShow)
    {
        //直接返回
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int) FunctionOpenType.FunctionOpen_修为之境))
        {
            return;
        }

        int maxShowCount = 5;
        int count = 0;
        // Rounds the Combat_Hard mission value down to a multiple of 5 and adds 5 using integer
        // division: 0 gives 5, 7 gives (1 + 1) * 5 = 10, 10 gives 15. Only that many leading rows
        // of FB_StrengthenSubClass are scanned.
        maxShowCount = (GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.Combat_Hard) / maxShowCount + 1) * maxShowCount;
        bool showMianfeilingqu = false;
        foreach (FB_StrengthenSubClass value in FB_StrengthenSubClassProvider.Instance.ListData)
        {
            if (count >= maxShowCount)
                break;
            // Null rows are skipped but still counted toward the scan limit.
            if (value != null)
            {
                // A row triggers the point when its FlagID mission value equals 1 or one of its
                // missions has an unclaimed reward; the first hit ends the scan.
                if (GameManager.Instance.MissionManager.Missions.GetMissionDataById((EMissionDataId) value.FlagID) == 1 ||
                    WhetherHaveUnReceived(value))
                {
                    showMianfeilingqu = true;
                    break;
                }
            }

            count++;
        }
        
        // The incoming flag is folded with the other sources; CheckRealmPracticeRedPoint is
        // evaluated only when both earlier terms are false.
        isShow = (isShow || showMianfeilingqu || CheckRealmPracticeRedPoint());

        if (isShow)
            AddOtherRedPoint(ETopLeftRedPointType.Type_Realm);
        else
            DelOtherRedPoint(ETopLeftRedPointType.Type_Realm);

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// Returns true at the first mission id, skipping -1 slots, that has a FB_StrengthenBase row,
    /// appears in the CombatUpData finish list and is not yet in RealmAddAttributeID. A null finish
    /// list or attribute list makes it return false at once.
    /// </summary>
    public bool WhetherHaveUnReceived(FB_StrengthenSubClass vStrengthen)
    {
        bool canGet = false;
        for (int i = 0; i < vStrengthen.MissionIDListLength; i++)
        {
            if (vStrengthen.GetMissionIDList(i) != -1)
            {
                var t = FB_StrengthenBaseProvider.Instance.GetDataById(vStrengthen.GetMissionIDList(i));
                if(t!=null)
                {
                    // Fetched again for each mission id that has a config row.
                    var md = GameManager.gameManager.PlayerDataPool.CombatUpData.GetFinishList();
                    if (md == null)
                    {
                        return false;
                    }
                    if (md.Contains(t.ID))
                    {
                        var addList = GameManager.gameManager.PlayerDataPool.RealmAddAttributeID;
                        if (addList == null)
                        {
                            return false;
                        }
                        if (!addList.Contains(t.ID))
                        {
                            canGet = true;
                            break;
                        }
                    }
                }
            }
        }
        return canGet;
    }

    //修行判断小红点
    public bool CheckRealmPracticeRedPoint()
    {
        // True when any practice entry, existing or not yet started, can break through with items
        // already in the backpack. Config ids pack practice id, menpai and level as id * 10000 +
        // menpai * 100 + level, so keys stay distinct only while menpai and level are below 100.
        if(!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int) FunctionOpenType.FunctionOpen_修行系统))
        {
            return false;
        }

        var canBreakThrough = false;
        var menpai = GameManager.gameManager.PlayerDataPool.AttrData.MenPai;
        // Pooled list of practice ids already present, consulted by the second loop; it is cleared
        // and handed back to MyListPool before returning.
        var cache = MyListPool<int>.Get();
        var practiceDatas = GameManager.gameManager.PlayerDataPool.RealmData.RealmPracticeData;
        if (practiceDatas != null)
        {
            for (var i = 0; i < practiceDatas.Count; i++)
            {
                cache.Add(practiceDatas[i].RealmPracticeId);
                // Practice id 3, menpai 2, level 5 looks up 30205. A row qualifies when the
                // backpack holds at least CostItemCount of CostItemId and BreakThrough is not 2.
                var config = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(practiceDatas[i].RealmPracticeId * 10000 + menpai * 100 + practiceDatas[i].RealmPracticeLevel);
                if (config != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(config.CostItemId) >= config.CostItemCount && config.BreakThrough != 2)
                {
                    canBreakThrough = true;
                    break;
                }
            }
        }

        if (!canBreakThrough)
        {
            // Practice ids 1 to 5 with no entry yet are checked at level 0; id 4 with menpai 2
            // looks up 40200.
            for (var i = 1; i <= 5; i++)
            {
                if (!cache.Contains(i))
                {
                    var config = FB_RealmPracticeLevelUpProvider.Instance.GetDataById(i * 10000 + menpai * 100);
                    if (config != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(config.CostItemId) >= config.CostItemCount && config.BreakThrough != 2)
                    {
                        canBreakThrough = true;
                        break;
                    }
                }
            }
        }

        cache.Clear();
        MyListPool<int>.Recycle(cache);
        return canBreakThrough;
    }

    /// <summary>
    /// Handler for Event_ShowRedPointOnRoleBtn. Type_Role shows when the caller asks for it or
    /// HonorData still has achievement rewards, Type_Role_New follows IsHasNewTitle alone, and the
    /// bottom menu is told to refresh either way.
    /// </summary>
    private void ShowRoleRedPoint(bool isShowAchv, bool isCheckTitle)
    {
        var m_AchvReward = !GameManager.gameManager.PlayerDataPool.HonorData.IsNoMoreAchvReward();
        var m_hasNewTitle = GameManager.gameManager.PlayerDataPool.HonorData.IsHasNewTitle();

        if (isShowAchv || m_AchvReward)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_Role);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_Role);
        }

        if (m_hasNewTitle)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_Role_New);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_Role_New);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// Has no function-open gate, so Type_ShenBing is updated whenever this runs.
    /// </summary>
    public void CheckShenBingRedPoint()
    {
        if (GameManager.gameManager.PlayerDataPool.m_ArtifactData.ShenBingCanLevelUp())
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_ShenBing);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_ShenBing);
        }
    }

    /// <summary>
    /// Scans the backpack for two totals: temp6 adds UseParam times stack count for items with
    /// ClassID 12, and temp3 counts equipment meeting every quality, menpai, star, RMBAttribute and
    /// grade condition listed. The marker shows when temp6 reaches 60000 or temp3 exceeds 30; three
    /// stacks of UseParam 25000 give 75000 and show it, while exactly 30 matching items alone do
    /// not.
    /// </summary>
    public void CheckEquipTunShi()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_装备吞噬))
        {
            return;
        }

        List<CItem> bags = GameManager.gameManager.PlayerDataPool.m_oBackPack.m_Items;
        int temp3 = 0;
        long temp6 = 0;
        for (int i = 0; i < bags.Count; i++)
        {
            CItem temp = bags[i];
            if (temp != null)
            {
                if (temp.m_vItemInfo != null || temp.GetCommonItemTab != null)
                {
                    if (temp.m_vItemInfo.ClassID == 12)
                    {
                        temp6 += temp.m_vItemInfo.UseParam * temp.m_nItemCount;
                    }

                    if (temp.IsEquipMent() && temp.m_vItemInfo.Quality >= 3 && temp.m_vItemInfo.MenPaiRequire != -1 &&
                        temp.StartCount <= 1 && temp.m_vEquipInfo.RMBAttribute <= -1 && temp.GetQuality() <= (int) (EquipLevel.Arcane + 1))
                    {
                        temp3++;
                    }
                }
            }
        }

        if (temp6 >= 60000||temp3>30)
        {
            AddUpAndRedPoint(EUpAndRedPointType.Type_EquipTunShi);
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_EquipTunShi);
        }

        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
    }

    /// <summary>
    /// Builds the top-left Type_Equip marker from eight sources and the up-set Type_XiLian marker
    /// from the wash source alone. Every helper is called before the OR, so all of them run on each
    /// call.
    /// </summary>
    public void CheckEquipRedPoint()
    {
        var canDo = CheckEquipQH();
        var canInlay = CheckInlayRedPoint();
        var canFusion = CheckEquipFusionRedPoint();
        var canSuitStone = CheckSuiStoneRedPoint();
        bool canwashRedPoint = false;
        // Above level 400 with XiLianPanelOpen set, the wash source is forced off and
        // IsXiLianRedPoint is not called.
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level > 400 &&
            GameManager.gameManager.PlayerDataPool.XiLianPanelOpen)
        {
            canwashRedPoint = false;
        }
        else
        {
            canwashRedPoint = IsXiLianRedPoint();
        }

        var canGhost = CheckEquipGhostRedPoint();
        var canZhuhun = CheckEquipZhuHun();
        var ShenZhuangBool = CheckShenZhuangEquipBool();
        ///以上满足任意一条件，装备按钮出现红点
        if (canDo || canInlay || canFusion || canSuitStone || canwashRedPoint || canGhost || canZhuhun|| ShenZhuangBool)
        {
            AddOtherRedPoint(ETopLeftRedPointType.Type_Equip);
        }
        else
        {
            DelOtherRedPoint(ETopLeftRedPointType.Type_Equip);
        }

        //只有洗练的红点加在导航按钮上
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateBottomMenuRedPoint);
        if (canwashRedPoint)
        {
            AddUpAndRedPoint((EUpAndRedPointType.Type_XiLian));
        }
        else
        {
            DelUpAndRedPoint(EUpAndRedPointType.Type_XiLian);
        }
    }

    /// <summary>
    /// Returns true at the first equipped slot stone that is below level 15, has next-level data,
    /// passes EquipSetStoneManager.CheckCanSetStone for its hole, and whose two level-up item costs
    /// are both covered by the backpack. Equipped items whose component has no entry in
    /// m_EquipSuitStoneData are skipped.
    /// </summary>
    public bool CheckSuiStoneRedPoint()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen,
            (int) FunctionOpenType.FunctionOpen_装备套装))
        {
            return false;
        }

        var soltStoneDict = GameManager.gameManager.PlayerDataPool.m_EquipSuitStoneData;
        var equipBag = GameManager.gameManager.PlayerDataPool.m_oEquipPack;
        var backBag = GameManager.gameManager.PlayerDataPool.m_oBackPack;
        var bagItems = equipBag.m_Items;
        for (var i = 0; i < bagItems.Count; i++)
        {
            var tempItem = bagItems[i];
            var compId = equipBag.GetEquipComponetByGuId(tempItem.m_nItemGuid);
            if (soltStoneDict.TryGetValue(compId, out var soltStoneDatas))
            {
                //无需判断应该为精炼. 镶嵌所需道具.
                var equipSetDatas = FB_EquipSetStoneProvider.Instance.ListData;
                for (int j = 0; j < soltStoneDatas.Count; j++)
                {
                    var stoneData = soltStoneDatas[j];
                    // Asks for level + 1 of slot j, so the costs read below are those of the next
                    // upgrade.
                    var nextLevelData = GameManager.gameManager.m_EquioSetStoneManger.GetEquipSlotSetAttrData(
                        compId, j, stoneData.Level + 1, true, equipSetDatas);
                    if (nextLevelData != null&&stoneData.Level<15)
                    {
                        var data1 = nextLevelData.GetLevelUpItemIdList(0);
                        var data2 = nextLevelData.GetLevelUpItemIdList(1);
                        var count1 = nextLevelData.GetLevelUpItemCountList(0);
                        var count2 = nextLevelData.GetLevelUpItemCountList(1);
                        var haveCount1 = backBag.GetItemCountByDataId(data1);
                        var haveCount2 = backBag.GetItemCountByDataId(data2);
                        if (EquipSetStoneManager.CheckCanSetStone(equipBag.GetEquipedItemByComponent(compId),stoneData.HoleIndex)
                            && haveCount1 >= count1
                            && haveCount2 >= count2)
                        {
                            return true;
                        }
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Counts backpack items with ClassID 4 that beat the equipped item of the same component; a
    /// single one is enough to show Type_ChangeEquip.
    /// </summary>
    public void CheckChangeEquip()
    {
        var itemList = GameManager.gameManager.PlayerDataPool.m_oBackPack.m_Items;
        // vEquipList is reused across calls; it is cleared at the end so the next call starts from
        // an empty list.
        if (vEquipList == null)
            vEquipList = new List<CItem>();
        for (int i = 0; i < itemList.Count; i++)
        {
            CItem item = itemList[i];
            // Items lacking both item info and a common item table are logged and skipped.
            if (item.m_vItemInfo == null && item.GetCommonItemTab == null)
            {
                LogModule.ErrorLog("不存在的 item classID");
                continue;
            }

            if (item.m_vItemInfo.ClassID != 4)
                continue;
            vEquipList.Add(item);
        }

        int haveStronger = 0;
        for (int i = 0; i < vEquipList.Count; i++)
        {
            if (IsBetterThenEquiped(vEquipList[i]))
                haveStronger++;
        }

        if (haveStronger > 0)
            AddUpAndRedPoint(EUpAndRedPointType.Type_ChangeEquip);
        else
            DelUpAndRedPoint(EUpAndRedPointType.Type_ChangeEquip);

        vEquipList.Clear();
    }

    /// <summary>
    /// Scratch list for CheckChangeEquip, empty between calls.
    /// </summary>
    private List<CItem> vEquipList;

    private Dictionary<int, int> m_suitItemsDict;

    /// <summary>
    /// Used by CheckChangeEquip: true when some equipped item shares the candidate's EquipAttr
    /// component other than COMP_Shendezi, the candidate passes CanEquipItem, and its combat value
    /// is strictly higher. A candidate with no EquipAttr row, or whose component has nothing
    /// equipped, returns false.
    /// </summary>
    public static bool IsBetterThenEquiped(CItem vItem)
    {
        bool canChangeBool = false;

        var equips = GameManager.gameManager.PlayerDataPool.m_oEquipPack.m_Items;
        var it1 = FB_EquipAttrProvider.Instance.GetDataById(vItem.m_nItemId);
        if (it1 != null)
        {
            for (int i = 0; i < equips.Count; i++)
            {
                var it2 = FB_EquipAttrProvider.Instance.GetDataById(equips[i].m_nItemId);
                if (it2 != null)
                {
                    // Equal combat value does not count as better; the first equipped item that
                    // passes all conditions ends the search.
                    if (it1.Component == it2.Component && it1.Component != (int) ///同部件
                        (EquipComponent.COMP_Shendezi) && CanEquipItem(vItem) //可以穿
                        && vItem.GetCombatValue() > equips[i].GetCombatValue() //战力高
                    )
                    {
                        canChangeBool = true;
                        break;
                    }
                }
            }
        }

        return canChangeBool;
    }
}
