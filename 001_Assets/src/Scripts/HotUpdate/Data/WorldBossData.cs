/*
 * Holds the client-side world boss state: server boss records in two index-aligned lists, the
 * followed-boss list, per-boss damage rankings with the main player's own damage, and TuTeng and
 * ShenShi timers. Server updates come in through Init, AddNewDieBoss, RefreshWanMoDaoBoss and the
 * damage setters, and UI code reads them through lookups such as IsBossDie and GetDamageList.
 * Attempt counts come from mission data values packed as refresh stamp * 100 + count and are
 * compared with caps taken from VIP tables. Teleports run RequestGotoWorldBoss, then
 * GotoBossScene, then ExitSceneGotoBoss, and a confirm box can pause the chain and resume it
 * through a callback that carries a PositionData. Scene point resets run RequestDelScenePoint,
 * then ShowDelScenePointPanel, then DelScenePoint, and end in a network message.
 */
using System.Collections.Generic;
using UnityEngine;
using Games.LogicObj;
using Games.Item;
using Shark;
using GameLoader.Utils;
using Games.MissionCtrl;
using Games.UpAndRedPoint;
using TableConfig;

/// <summary>
/// The constructor calls CleanUp, so a new instance starts with empty boss lists, no damage data,
/// and -1 for the go-to boss id and the TuTeng timestamps.
/// </summary>
public class WorldBossData
{
    // 世界首领的刷新方式（FB_WorldBoss.RefreshType）；代码里没有定值，0 留给表里的默认（按时刷新）
    public enum REFRESH_TYPE
    {
        AFTER_DEATH = 1,
    }

    /// <summary>
    /// Boss ids, index-aligned with m_DicWorldBossDataValues. Every lookup scans this list and
    /// reads the value at the same index, so any add or replace must touch both lists together. The
    /// lookup loops never break, so if an id appears twice the entry at the later index wins.
    /// </summary>
    private List<int> m_DicWorldBossDataKeys = new List<int>();
    /// <summary>
    /// Server records, one per id in m_DicWorldBossDataKeys at the same index.
    /// </summary>
    private List<SMDBossData> m_DicWorldBossDataValues = new List<SMDBossData>();
    /// <summary>
    /// Records whose AttentionInfo.AttentionUser is non-empty. RefreshWanMoDaoBoss and
    /// AttentionWorldBoss keep at most one entry per BossId, but Init adds every qualifying record
    /// without a duplicate check.
    /// </summary>
    private List<SMDBossData> m_WorldAttentionList = new List<SMDBossData>();
    /// <summary>
    /// Boss ids added by AddAttentionList with no duplicates, and removed again when AddNewDieBoss
    /// reports that boss's death.
    /// </summary>
    private List<int> m_WorldAttentionedList = new List<int>();
    private Queue<int> m_ShowAttentionList = new Queue<int>();
    /// <summary>
    /// -1 means no target boss; CleanUp resets it to -1.
    /// </summary>
    private int m_nGoToBossId = -1;

    /// <summary>
    /// The list and queue accessors hand out the live collections, so a caller that modifies them
    /// changes this object's state directly.
    /// </summary>
    public List<int> DicWorldBossDataKeys
    {
        get { return m_DicWorldBossDataKeys; }
    }

    public List<SMDBossData> DicWorldBossDataValues
    {
        get { return m_DicWorldBossDataValues; }
    }

    public List<SMDBossData> WorldAttentionList
    {
        get { return m_WorldAttentionList; }
    }

    public List<int> WorldAttentionedList
    {
        get { return m_WorldAttentionedList; }
    }

    public Queue<int> ShowAttentionList
    {
        get { return m_ShowAttentionList; }
    }

    public int GoToBossId
    {
        get
        {
            return m_nGoToBossId;
        }
        set
        {
            m_nGoToBossId = value;
        }
    }

    /// <summary>
    /// Carrier passed through message box callbacks. While RequestGotoWorldBoss owns it, IntParam
    /// holds bossId * 10 plus a one-digit flag, and GotoBossScene rewrites it to the plain boss id.
    /// A null Point means go to the boss itself; otherwise Point gives a target position.
    /// </summary>
    public class PositionData
    {
        public int IntParam { get; set; }
        public AutoSearchPoint Point { get; set; }
    }

    // 等待伤害回馈的事件数据
    private Dictionary<int, List<WorldBossDamageUnit>> m_DicDamage = new Dictionary<int, List<WorldBossDamageUnit>>();
    // 等待伤害回馈的事件数据
    private Dictionary<int, long> m_DicMainPlayerDamage = new Dictionary<int, long>();

    //土藤开始时间
    private long m_lTuTengRefreshTime = -1;

    /// <summary>
    /// End timestamp of the current TuTeng, in the same units as ServerTimeHelper.CurServerTime. It
    /// stays -1 until SetTuTengTime is called, so GetTuTengState returns 0 by default.
    /// </summary>
    private long m_lTuTengLifeTime = -1;

    /// <summary>
    /// Scene instance and X/Z position are only set through their properties here, and
    /// ClearPosition resets all three to 0.
    /// </summary>
    private int m_nSceneInstId;

    private float m_fPosX;

    private float m_fPosZ;

    //土藤是否激活了
    private bool m_IsTuTengActive = false;

    /// <summary>
    /// Exposed through IsPiaoMiaoCount; CleanUp resets it to false.
    /// </summary>
    private bool m_IsPiaoMiaoCount = false;

    //魔羞原次数死亡列表
    private List<int> m_MXYPersonBossDieList = new List<int>();

    public bool IsPiaoMiaoCount
    {
        get { return m_IsPiaoMiaoCount; }
        set { m_IsPiaoMiaoCount = value; }
    }

    public List<int> MXYPersonBossDieList
    {
        get { return m_MXYPersonBossDieList; }
    }

    public int SceneInstId
    {
        get { return m_nSceneInstId; }
        set { m_nSceneInstId = value; }
    }

    public float PosX
    {
        get { return m_fPosX; }
        set { m_fPosX = value; }
    }

    public float PosZ
    {
        get { return m_fPosZ; }
        set { m_fPosZ = value; }
    }

    /// <summary>
    /// Read-only outside the class; SetTuTengTime and CleanUp are the only writers.
    /// </summary>
    public long TuTengRefreshTime
    {
        get { return m_lTuTengRefreshTime; }
    }

    public long TuTengLifeTime
    {
        get { return m_lTuTengLifeTime; }
    }

    /// <summary>
    /// C# runs every field initializer, including those declared further down, before this body, so
    /// all the lists CleanUp touches already exist.
    /// </summary>
    public WorldBossData()
    {
        CleanUp();
    }

    /// <summary>
    /// Resets the boss, attention, damage and timer state. m_lShenShiTuTengTimeList and m_TimeIndex
    /// get new list instances instead of being cleared, so a list obtained earlier through
    /// ShenShiTuTengTimeList keeps its old contents. m_TuTengList, m_lShenShiBossTimeList,
    /// m_ShowAttentionList and the scene/position fields are left as they are.
    /// </summary>
    private void CleanUp()
    {
        m_DicWorldBossDataKeys.Clear();
        m_DicWorldBossDataValues.Clear();
        m_WorldAttentionedList.Clear();
        m_WorldAttentionList.Clear();
        m_nGoToBossId = -1;
        m_lTuTengRefreshTime = -1;
        m_lTuTengLifeTime = -1;
        m_lShenShiTuTengTimeList = new List<long>();
        m_TimeIndex = new List<int>();
        m_IsTuTengActive = false;
        m_IsPiaoMiaoCount = false;
        CleanUpDamageData();
        m_MXYPersonBossDieList.Clear();
        m_CurSceneWorldBosTabs.Clear();
    }

    /// <summary>
    /// Public so damage rankings can be dropped on their own, without resetting boss records.
    /// </summary>
    public void CleanUpDamageData()
    {
        m_DicDamage.Clear();
        m_DicMainPlayerDamage.Clear();
    }

    /// <summary>
    /// Rebuilds the id/record lists and the followed list from the server list, keeping the
    /// server's order. m_WorldAttentionedList is not cleared, so bosses already marked as notified
    /// stay marked across a re-init.
    /// </summary>
    public void Init(List<SMDBossData> list)
    {
        m_DicWorldBossDataKeys.Clear();
        m_DicWorldBossDataValues.Clear();
        m_WorldAttentionList.Clear();

        SMDBossData vData;
        for (int i = 0; i < list.Count; i++)
        {
            vData = list[i];
            m_DicWorldBossDataKeys.Add(vData.BossId);
            m_DicWorldBossDataValues.Add(vData);
            // Each record needs a non-null AttentionInfo with an AttentionUser list; a null one
            // throws here.
            if (vData.AttentionInfo.AttentionUser.Count > 0)
            {
                m_WorldAttentionList.Add(vData);
            }
        }
    }

    /// <summary>
    /// Table rows whose SceneID matches the current scene class.
    /// ChangeCurSceneWorldBossTabsOnEnterScene fills it and CleanUp empties it.
    /// </summary>
    public List<FB_WorldBoss> m_CurSceneWorldBosTabs = new List<FB_WorldBoss>();

    //土藤的List
    public List<TuTengOccupyStateData> m_TuTengList = new List<TuTengOccupyStateData>();

    // 传送神石峡谷神墓的按钮时间戳
    private List<long> m_lShenShiTuTengTimeList = new List<long>();

    public List<long> ShenShiTuTengTimeList
    {
        get { return m_lShenShiTuTengTimeList; }
    }
    public List<int> m_TimeIndex = new List<int>();

    //神石峡谷神墓BOSS的刷新情况
    private List<int> m_lShenShiBossTimeList = new List<int>();
    /// <summary>
    /// Holds role base ids that SetShenShiBossTime adds on create events and removes on delete
    /// events.
    /// </summary>
    public List<int> ShenShiBossTimeList
    {
        get { return m_lShenShiBossTimeList; }
    }

    /// <summary>
    /// 初始化土藤数据列表
    /// </summary>
    /// <param name="list"></param>
    public void SetTuTengList(List<TuTengOccupyStateData> list)
    {
        // Clears and refills the same list instance, so code holding m_TuTengList keeps seeing
        // current data, and later changes to the caller's list do not reach it.
        m_TuTengList.Clear();
        m_TuTengList.AddRange(list);
    }

    /// <summary>
    /// Flips State for every entry with this ObjId: 1 becomes 0, and any other value, 2 for
    /// example, becomes 1. The minimap event fires with nObj even when no entry matched.
    /// </summary>
    public void ChangeTuTengList(int nObj)
    {
        for (int i = 0; i < m_TuTengList.Count; i++)
        {
            if (m_TuTengList[i].ObjId == nObj)
            {
                if (m_TuTengList[i].State == 1)
                {
                    m_TuTengList[i].State = 0;
                }
                else
                {
                    m_TuTengList[i].State = 1;
                }
            }
        }

        CEventManager.Instance.FireEvent(EEventType.Event_ChangeMiniMapTuTengEffect, nObj);
    }

    /// <summary>
    /// 设置神石峡谷土藤时间
    /// </summary>
    /// <param name="TimeList"></param>
    public void SetShenShiTuTengTime(List<long> TimeList)
    {
        // Copies the values into the existing list. SetShenShiTuTengTimeById writes into it by
        // index, and GetShenShiTuTengStage only reports a stage when it holds exactly 6 entries.
        m_lShenShiTuTengTimeList.Clear();
        for (int i = 0; i < TimeList.Count; i++)
        {
            m_lShenShiTuTengTimeList.Add(TimeList[i]);
        }
    }

    /// <summary>
    /// 土藤刷新和死亡的时间
    /// </summary>
    /// <param name="lRefreshTime"></param>
    /// <param name="lLifeTime"></param>
    public void SetTuTengTime(long lRefreshTime, long lLifeTime)
    {
        // Both values are compared with ServerTimeHelper.CurServerTime by GetTuTengState and
        // GetTuTengLeftTime.
        m_lTuTengRefreshTime = lRefreshTime;
        m_lTuTengLifeTime = lLifeTime;
    }

    /// <summary>
    /// 设置土藤是否激活
    /// </summary>
    /// <param name="lActive"></param>
    public void SetTuTengActive(bool lActive)
    {
        // Decides whether GetTuTengState and GetShenShiTuTengStage return 1 (inactive) or 2
        // (active) while a TuTeng is still alive.
        m_IsTuTengActive = lActive;
    }

    /// <summary>
    /// When vData.BossId is already known, the stored record is updated in place by copying over
    /// its respawn time, Data, kill list and first-kill info. Objects that already hold that
    /// record, such as entries in m_WorldAttentionList, therefore see the new values without being
    /// replaced.
    /// </summary>
    public void AddNewDieBoss(SMDBossData vData, bool isFirstKill = false)
    {
        SMDBossData newData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (vData.BossId == m_DicWorldBossDataKeys[i])
            {
                newData = m_DicWorldBossDataValues[i];
            }
        }

        if (newData == null)
        {
            newData = new SMDBossData();
            newData.AttentionInfo = new SMDBossAttention();
            newData.AttentionInfo.BossId = vData.BossId;
            m_DicWorldBossDataKeys.Add(vData.BossId);
            m_DicWorldBossDataValues.Add(vData);
        }

        newData.BossId = vData.BossId;
        newData.RespawnTime = vData.RespawnTime;
        newData.Data = vData.Data;
        // KillInfo and FirstKillInfo.KillUsers are cleared and refilled rather than reassigned, so
        // lists returned earlier by GetBossKillInfo stay the live ones. FirstKillInfo must be
        // non-null on both records.
        newData.KillInfo.Clear();
        newData.KillInfo.AddRange(vData.KillInfo);
        newData.FirstKillInfo.BossId = vData.BossId;
        newData.FirstKillInfo.KillTime = vData.FirstKillInfo.KillTime;
        newData.FirstKillInfo.KillUsers.Clear();
        newData.FirstKillInfo.KillUsers.AddRange(vData.FirstKillInfo.KillUsers);
        // A death removes the id from the notified list, so AddAttentionList can add it again for
        // the next spawn.
        m_WorldAttentionedList.Remove(vData.BossId);

        // The first-kill event fires only after the record is updated, only when the player's
        // level reaches client config 8004's Param, and only when an FB_WorldBossLike row exists.
        // Example: level 50 with Param 60 returns before the event.
        if (isFirstKill)
        {
            // 等级不足，不显示世界首杀
            int level = GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level;
            FB_ClientConfig config = FB_ClientConfigProvider.Instance.GetDataById(8004);
            if (level < config.Param)
            {
                return;
            }

            FB_WorldBossLike bossData = FB_WorldBossLikeProvider.Instance.GetDataById(newData.BossId);
            if (bossData == null)
            {
                LogModule.ErrorLog("BossFirstKillPanel Show Failed, Check FB_WorldBossLike Data");
                return;
            }

            CEventManager.Instance.FireEvent(EEventType.Event_InitBossFirstKillLikeOpen, newData.BossId);
        }
    }

    /// <summary>
    /// Marks every stored boss whose table row lies in nSceneId as alive by setting RespawnTime to
    /// -1. For any non-negative server time, IsBossDie then returns false. Ids with no table row
    /// are skipped.
    /// </summary>
    public void RefreshWorldBoss(int nSceneId)
    {
        FB_WorldBoss vTable;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            vTable = FB_WorldBossProvider.Instance.GetDataById(m_DicWorldBossDataKeys[i]);
            if (vTable != null && vTable.SceneID == nSceneId)
            {
                m_DicWorldBossDataValues[i].RespawnTime = -1;
            }
        }
    }

    /// <summary>
    /// Same as RefreshWorldBoss, but it also requires the table row's Id to equal nBossId, so at
    /// most that one boss id is reset.
    /// </summary>
    public void RefreshWorldBossOneBoss(int nSceneId, int nBossId)
    {
        FB_WorldBoss vTable;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            vTable = FB_WorldBossProvider.Instance.GetDataById(m_DicWorldBossDataKeys[i]);
            if (vTable != null && vTable.SceneID == nSceneId && vTable.Id == nBossId)
            {
                m_DicWorldBossDataValues[i].RespawnTime = -1;
            }
        }
    }

    /// <summary>
    /// Upserts each incoming record by BossId, replacing the stored object with vData rather than
    /// copying fields into it. It then syncs m_WorldAttentionList by BossId: the record is added
    /// when it has attention users and is not listed yet, and removed when it has none.
    /// </summary>
    public void RefreshWanMoDaoBoss(List<SMDBossData> vList)
    {
        SMDBossData vData;
        for (int i = 0; i < vList.Count; ++i)
        {
            vData = vList[i];
            int index = -1;
            if (m_DicWorldBossDataKeys.Contains(vData.BossId))
            {
                index = m_DicWorldBossDataKeys.IndexOf(vData.BossId);
            }

            if (index != -1)
            {
                m_DicWorldBossDataValues[index] = vData;
            }
            else
            {
                m_DicWorldBossDataKeys.Add(vData.BossId);
                m_DicWorldBossDataValues.Add(vData);
            }

            if (vData.AttentionInfo.AttentionUser.Count > 0)
            {
                if (m_WorldAttentionList.FindIndex(a => a.BossId == vData.BossId) < 0)
                {
                    m_WorldAttentionList.Add(vData);
                }
            }
            else
            {
                int n = m_WorldAttentionList.FindIndex(a => a.BossId == vData.BossId);
                if (n >= 0)
                {
                    m_WorldAttentionList.RemoveAt(n);
                }
            }
        }
    }

    /// <summary>
    /// The last element of the server list is not a ranking row; its Damage field carries the main
    /// player's own damage. It is removed before the list itself, now mutated, is stored. Example:
    /// [A 900, B 700, tail 300] stores [A, B] with own damage 300. An empty list stores own damage
    /// 0.
    /// </summary>
    public void InitDamageList(int nWorldBossId, List<WorldBossDamageUnit> list)
    {
        long nMainPlayerId = 0;
        if (list.Count > 0)
        {
            nMainPlayerId = list[list.Count - 1].Damage;
            list.RemoveAt(list.Count - 1);
        }
        if (m_DicDamage.ContainsKey(nWorldBossId))
        {
            m_DicDamage[nWorldBossId] = list;
        }
        else
        {
            m_DicDamage.Add(nWorldBossId, list);
        }
        m_DicMainPlayerDamage[nWorldBossId] = nMainPlayerId;
    }

    /// <summary>
    /// Same storage as InitDamageList, but the player's own damage arrives as a separate argument
    /// and the list is stored unchanged.
    /// </summary>
    public void SetQXDamageList(int nWorldBossId, List<WorldBossDamageUnit> list, long selfDamage)
    {
        if (m_DicDamage.ContainsKey(nWorldBossId))
        {
            m_DicDamage[nWorldBossId] = list;
        }
        else
        {
            m_DicDamage.Add(nWorldBossId, list);
        }
        m_DicMainPlayerDamage[nWorldBossId] = selfDamage;
    }

    /// <summary>
    /// Sorts by Damage from high to low, reads the main player's damage before trimming, then keeps
    /// only the top 5. A player ranked below fifth still gets their own damage recorded. Example: 7
    /// units with the player sixth at 120 stores 5 units and own damage 120. If the player is
    /// absent, own damage is 0.
    /// </summary>
    public void InitCreateNpcDamageList(int nWorldBossId, List<WorldBossDamageUnit> list)
    {
        list.Sort((vUnit1, vUnit2) =>
        {
            return vUnit1.Damage > vUnit2.Damage ? -1 : 1;
        });

        long damage = 0;
        for (int i = 0; i < list.Count; i++)
        {
            // Matches ranking rows to the local player by ServerID, so ObjManager's MainPlayer
            // must exist when this runs.
            if (list[i].ObjId == Singleton<ObjManager>.Instance.MainPlayer.ServerID)
            {
                damage = list[i].Damage;
                break;
            }
        }
        if (list.Count > 5)
        {
            list.RemoveRange(5, list.Count - 5);
        }
        if (m_DicDamage.ContainsKey(nWorldBossId))
        {
            m_DicDamage[nWorldBossId] = list;
        }
        else
        {
            m_DicDamage.Add(nWorldBossId, list);
        }
        m_DicMainPlayerDamage[nWorldBossId] = damage;
    }

    /// <summary>
    /// Updates follow state locally. AttentionUser is cleared, and when following one placeholder
    /// user is added, because IsAttentioned and Init only test whether that list is non-empty. The
    /// record is then added to or removed from m_WorldAttentionList by BossId. An unknown id does
    /// nothing.
    /// </summary>
    public void AttentionWorldBoss(int nBossId, bool bAdd)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return;
        }
        vData.AttentionInfo.AttentionUser.Clear();
        if (bAdd)
        {
            vData.AttentionInfo.AttentionUser.Add(new SMDBossAttentionUser());
            if (m_WorldAttentionList.FindIndex(a => a.BossId == nBossId) < 0)
            {
                m_WorldAttentionList.Add(vData);
            }
        }
        else
        {
            int index = m_WorldAttentionList.FindIndex(a => a.BossId == nBossId);
            if (index >= 0)
            {
                m_WorldAttentionList.RemoveAt(index);
            }
        }
    }

    /// <summary>
    /// Affects only bosses in nSceneId whose table RefreshType is Other_WanMoMiJie. Ids listed in
    /// list become alive (-1), and every other such boss gets a respawn time of now +
    /// WorldBossCDTime. Example: list {3} with stored bosses 3 and 4 leaves 3 alive and 4 dead
    /// until the cooldown ends.
    /// </summary>
    public void RefreshWanMoMiJingBoss(int nSceneId, List<int> list)
    {
        FB_WorldBoss data;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            data = FB_WorldBossProvider.Instance.GetDataById(m_DicWorldBossDataKeys[i]);
            if (data != null && data.RefreshType == (int)WorldBossRefreshType.Other_WanMoMiJie && data.SceneID == nSceneId)
            {
                long time = list.Contains(m_DicWorldBossDataKeys[i]) ? -1 : ServerTimeHelper.CurServerTime + XianDongWorldBossList.WorldBossCDTime;
                m_DicWorldBossDataValues[i].RespawnTime = time;
            }
        }
    }

    /// <summary>
    /// Returns -1 both for an unknown id and for a boss marked alive, so callers cannot tell those
    /// two cases apart from this value.
    /// </summary>
    public long GetBossRespawnTime(int nBossId)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return -1;
        }
        return vData.RespawnTime;
    }

    /// <summary>
    /// A boss counts as dead while its RespawnTime is at or after the current server time; an
    /// unknown id counts as alive. Example: at time 1000, respawn 1200 or 1000 gives true, and
    /// respawn -1 gives false.
    /// </summary>
    public bool IsBossDie(int nBossId)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return false;
        }
        if (vData.RespawnTime >= ServerTimeHelper.CurServerTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the stored object itself, or null for an unknown id.
    /// </summary>
    public SMDBossFirstKillInfo GetBossFirstKillInfo(int nBossId)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return null;
        }
        return vData.FirstKillInfo;
    }

    /// <summary>
    /// Returns the stored list, or null for an unknown id. AddNewDieBoss later refills this same
    /// list instance.
    /// </summary>
    public List<SMDBossKillInfo> GetBossKillInfo(int nBossId)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return null;
        }
        return vData.KillInfo;
    }

    /// <summary>
    /// Ignores duplicates; AddNewDieBoss removes the id again when that boss dies.
    /// </summary>
    public void AddAttentionList(int nBossId)
    {
        if (!m_WorldAttentionedList.Contains(nBossId))
        {
            m_WorldAttentionedList.Add(nBossId);
        }
    }

    /// <summary>
    /// True only for a known boss whose AttentionUser list is non-empty; AttentionWorldBoss and
    /// server records set that list.
    /// </summary>
    public bool IsAttentioned(int nBossId)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return false;
        }
        return vData.AttentionInfo.AttentionUser.Count > 0;
    }

    /// <summary>
    /// Returns the record's Data field, or 0 when the id is unknown.
    /// </summary>
    public int GetWorldBossData(int nBossId)
    {
        SMDBossData vData = null;
        for (int i = 0; i < m_DicWorldBossDataKeys.Count; ++i)
        {
            if (m_DicWorldBossDataKeys[i] == nBossId)
            {
                vData = m_DicWorldBossDataValues[i];
            }
        }
        if (vData == null)
        {
            return 0;
        }
        return vData.Data;
    }

    /// <summary>
    /// Maps a tire id to a mission data id and a cap. It returns the count GetCount reads for the
    /// current refresh period, and callers treat count &gt;= nMax as exhausted. When no cap can be
    /// found, nMax stays -1 and the result is -1; this covers an unknown nTireId, a missing VIP
    /// row, and a VIP level outside the row.
    /// </summary>
    public int GetWorldBossTireCount(int nTireId, out int nMax)
    {
        nMax = -1;
        EMissionDataId eMDId = EMissionDataId.EMDI_OWNER_PRIVILEGE_TCBOSS_ATTEND_TIMES;
        switch (nTireId)
        {
            case 1:
                {
                    eMDId = EMissionDataId.EMDI_OWNER_PRIVILEGE_TCBOSS_ATTEND_TIMES;
                    // Cap = 3, plus the VIP row 34 bonus at the player's VIP level when it is
                    // positive, plus client config 1123's Param once for each enabled privilege
                    // unit matching privilege row 22. Example: bonus 2, Param 1 and one matching
                    // unit give 6.
                    nMax = 3;
                    FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(34);
                    if (vipLimit != null)
                    {
                        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if ((nVLvl >= 0) && (nVLvl < vipLimit.VIPListLength) && (vipLimit.GetVIPList(nVLvl) > 0))
                        {
                            nMax += vipLimit.GetVIPList(nVLvl);
                        }
                    }

                    int nAddNum = 0;
                    FB_ClientConfig clientConfig = FB_ClientConfigProvider.Instance.GetDataById(1123);
                    if (clientConfig != null)
                    {
                        nAddNum = clientConfig.Param;
                    }
                    FB_teQuanEnum teQuan = FB_teQuanEnumProvider.Instance.GetDataById(22);
                    List<SMDPrivilegeUnit> PrivilegeUnitList = GameManager.gameManager.PlayerDataPool.PrivilegeUnitList;
                    if (teQuan != null)
                    {
                        for (int i = 0; i < PrivilegeUnitList.Count; i++)
                        {
                            if ((PrivilegeUnitList[i].Id == teQuan.Id) && PrivilegeUnitList[i].Enabled)
                            {
                                nMax += nAddNum;
                            }
                        }
                    }
                }
                break;
            case 2:
                {
                    // The cap comes straight from VIP row 23 at the player's VIP level. The same
                    // pattern applies to tire ids 5, 6 and 10 with their own VIP rows.
                    eMDId = EMissionDataId.EMDI_OWNER_MOXIANGYA_BOSS_ATTEND_TIME;
                    FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(23);
                    if (vipLimit != null)
                    {
                        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if ((nVLvl >= 0) && (nVLvl < vipLimit.VIPListLength))
                        {
                            nMax = vipLimit.GetVIPList(nVLvl);
                        }
                    }
                    break;
                }
            case 3: // 桃源洞天boss
                eMDId = EMissionDataId.EMDI_OWNER_TAOYUAN_BOSS_ATTEND_TIME;
                nMax = 3;
                break;
            case 4: // 牧羞原boss
                eMDId = (EMissionDataId)85;
                nMax = 2;
                break;
            case 5: // 热气球
                {
                    eMDId = EMissionDataId.EMDI_OWNER_ATTEND_BALLOON_COUNT;
                    FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(15);
                    if (vipLimit != null)
                    {
                        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if ((nVLvl >= 0) && (nVLvl < vipLimit.VIPListLength))
                        {
                            nMax = vipLimit.GetVIPList(nVLvl);
                        }
                    }
                    break;
                }
            case 6:
                {
                    eMDId = (EMissionDataId)1265;
                    FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(22);
                    if (vipLimit != null)
                    {
                        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if ((nVLvl >= 0) && (nVLvl < vipLimit.VIPListLength))
                        {
                            nMax = vipLimit.GetVIPList(nVLvl);
                        }
                    }
                    break;
                }
            // 飘渺圣殿次数
            case 7:
                eMDId = EMissionDataId.EMDI_Get_PIAOMIAOSHENGDIAN_BUCKLE_BOSS_COUNT;
                nMax = 3;
                break;
            // 神石峡谷雄关
            case 8:
                {
                    FB_CopySceneLimit fB_CopySceneLimit = FB_CopySceneLimitProvider.Instance.GetDataById(1701);//魔王殿
                    eMDId = EMissionDataId.EMDI_SHENMO_Count;
                    if (fB_CopySceneLimit != null)
                    {
                        // Cap = 3 plus the low two digits of the mission data named by copy-scene
                        // limit row 1701's BuyAttendTimesMDID. Example: a stored value ending in
                        // 05 gives 8. Unlike GetCount, this does not check the refresh stamp. If
                        // row 1701 is missing, the cap stays -1.
                        int buyCountkey = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)fB_CopySceneLimit.BuyAttendTimesMDID) % 100;
                        nMax = 3 + buyCountkey;
                    }
                }
                break;
            case 9:
                eMDId = (EMissionDataId)2162;
                nMax = 3;
                break;
            case 10:
                {
                    eMDId = EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT;
                    FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(18);
                    if (vipLimit != null)
                    {
                        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                        if ((nVLvl >= 0) && (nVLvl < vipLimit.VIPListLength))
                        {
                            nMax = vipLimit.GetVIPList(nVLvl);
                        }
                    }
                }
                break;
            case 11:
                eMDId = EMissionDataId.EMD_OWNER_YIXIAOXIONG_SHENHAI_COUNT;
                nMax = 3;
                break;
            // 魔尊神秘商店刷新次数
            case 12:
                {
                    //计算刷新次数
                    eMDId = EMissionDataId.EMDI_WANMOMIJIE_REFRESHCOUNT;
                    // The cap is the refresh count bought in the current day. The stored value is
                    // stamp * 100 + count, and a stamp that differs from CheckRefreshTime's result
                    // means the purchases belong to an earlier day, so the cap is 0. Example:
                    // 1902703 has stamp 19027 and count 3.
                    int buyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_REFRESH_MOZUN_COUNT);
                    int timeNow = TimeCheckHelp.CheckRefreshTime(buyCount, ERefreshType.ERT_PerDay);
                    int remainCount = 0;
                    if ((buyCount / 100) != timeNow)
                    {
                        remainCount = 0;
                    }
                    else
                    {
                        remainCount = buyCount % 100;
                    }

                    nMax = remainCount;
                }
                break;
        }

        // An unresolved cap, or a mission data id of -1, yields -1 instead of a count.
        if ((nMax < 0) || ((int)eMDId == -1))
        {
            return -1;
        }
        return GetCount(eMDId);
    }

    /// <summary>
    /// Only FreeBoss-class rows with Tired equal to 6 have a personal cap. Every other row returns
    /// 0 and leaves nMax at -1. The cap is 3 for ids 11002, 11001 and 11015 and 5 for all others,
    /// and the count is read through GetCount from the row's KillCountMDid.
    /// </summary>
    public int GetFreeBossSelfTireCount(FB_WorldBoss data, out int nMax)
    {
        nMax = -1;
        if (data == null)
        {
            return 0;
        }

        // Class / 100 gives the boss category used throughout this class. Example: Class 1203
        // gives category 12.
        if (data.Class / 100 != (int)WorldBossClass.FreeBoss)
        {
            return 0;
        }

        if (data.Tired != 6)
        {
            return 0;
        }

        EMissionDataId eMDId = (EMissionDataId)(-1);
        if (data.Id == 11002 || data.Id == 11001 || data.Id == 11015) //云臾瞳、龙抬头
        {
            nMax = 3;
        }
        else
        {
            nMax = 5;
        }
        eMDId = (EMissionDataId)data.KillCountMDid;
        if (nMax < 0 || (int)eMDId == -1)
        {
            return -1;
        }
        return GetCount(eMDId);
    }

    /// <summary>
    /// Mission data packs refresh stamp * 100 + count. When the stamp differs from what
    /// CheckRefreshTime returns for it, the count belongs to an earlier period and 0 is returned.
    /// Example: 4521807 has stamp 45218 and count 7, so it returns 7 if the stamp is still current
    /// and 0 otherwise. The packing limits counts to 0..99.
    /// </summary>
    public int GetCount(EMissionDataId id)
    {
        int buyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(id);
        int index = buyCount / 100;
        int timeNow = TimeCheckHelp.CheckRefreshTime(index);
        if (index != timeNow)
        {
            return 0;
        }
        return buyCount % 100;
    }

    /// <summary>
    /// Same decoding as GetCount, but a stale period returns 3 instead of 0, so a new period starts
    /// from a full allowance. The value counts remaining joins, and callers block when it is &lt;=
    /// 0.
    /// </summary>
    public int GetFreeBossCanJoinCount(EMissionDataId id)
    {
        int buyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(id);
        int index = buyCount / 100; // 刷新时间截取
        int timeNow = TimeCheckHelp.CheckRefreshTime(index);
        if (index != timeNow)
        {
            return 3;
        }
        return buyCount % 100;
    }

    /// <summary>
    /// 获取魔羞原最大可参与次数
    /// </summary>
    /// <returns></returns>
    public int GetMXYCallengeMaxCount()
    {
        // The cap comes from VIP row 8 at the player's VIP level and is 0 when that row is
        // missing. The other Get...MaxCount methods below follow the same pattern with rows 14,
        // 16, 18 and 32.
        int nMax = 0;
        FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(8);
        if (vipLimit != null)
        {
            int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            if ((nVLvl >= 0) || (nVLvl < vipLimit.VIPListLength))
            {
                nMax = vipLimit.GetVIPList(nVLvl);
            }
        }
        return nMax;
    }

    /// <summary>
    /// 获取魔羞原单人挑战最大参与次数
    /// </summary>
    /// <returns></returns>
    public int GetMXYPersonMaxCount()
    {
        // RequestGotoWorldBoss uses this fixed cap of 1 for VIPefBoss attempts.
        return 1;
    }

    public void InitMoXiangYaPersonBossDieList(List<int> list)
    {
        // Stores the caller's list itself, so later changes by either side, including CleanUp's
        // Clear, are visible to both.
        m_MXYPersonBossDieList = list;
    }

    /// <summary>
    /// 获取飘渺圣殿最大参与次数
    /// </summary>
    /// <returns></returns>
    public int GetPiaoMiaoShengDianCount()
    {
        int nCount = 0;
        FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(14);
        if (vipLimit != null)
        {
            int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            if ((nVLvl >= 0) || (nVLvl < vipLimit.VIPListLength))
            {
                nCount = vipLimit.GetVIPList(nVLvl);
            }
        }
        return nCount;
    }

    // 异洛最大参与次数
    public int GetYiLuoZhanJingMaxCount()
    {
        int nMax = 0;
        FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(16);
        if (vipLimit != null)
        {
            int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            if ((nVLvl >= 0) || (nVLvl < vipLimit.VIPListLength))
            {
                nMax = vipLimit.GetVIPList(nVLvl);
            }
        }
        return nMax;
    }

    /// <summary>
    /// 获取太初古矿最大可参与次数
    /// </summary>
    /// <returns></returns>
    public int GetTaiChuGuKuangMaxCount()
    {
        int nMax = 0;
        FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(18);
        if (vipLimit != null)
        {
            int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            if ((nVLvl >= 0) || (nVLvl < vipLimit.VIPListLength))
            {
                nMax = vipLimit.GetVIPList(nVLvl);
            }
        }
        return nMax;
    }

    /// <summary>
    /// 获取魔尊最大可参与次数
    /// </summary>
    /// <returns></returns>
    public int GetShenMoMaxCount()
    {
        int nMax = 0;
        FB_VIPLimit vipLimit = FB_VIPLimitProvider.Instance.GetDataById(32);
        if (vipLimit != null)
        {
            int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
            if ((nVLvl >= 0) || (nVLvl < vipLimit.VIPListLength))
            {
                nMax = vipLimit.GetVIPList(nVLvl);
            }
        }
        return nMax;
    }

    /// <summary>
    /// Returns the stored ranking list, or null when no data exists for this id.
    /// </summary>
    public List<WorldBossDamageUnit> GetDamageList(int nId)
    {
        List<WorldBossDamageUnit> damageList;
        if (m_DicDamage.TryGetValue(nId, out damageList))
        {
            return damageList;
        }
        return null;
    }

    /// <summary>
    /// Returns 0 when no own damage has been recorded for this id.
    /// </summary>
    public long GetMainPlayerDamage(int nId)
    {
        long nValue;
        if (m_DicMainPlayerDamage.TryGetValue(nId, out nValue))
        {
            return nValue;
        }
        return 0;
    }

    /// <summary>
    /// Returns the main player's zero-based rank in the stored list; nIndex is incremented before
    /// the test, so it always equals i. It returns -1 when the player or the list is absent, which
    /// includes players cut off by the top-5 trim in InitCreateNpcDamageList.
    /// </summary>
    public int GetMainPlayerIndex(int nId)
    {
        int nIndex = -1;
        int nMainPlayerID = Singleton<ObjManager>.Instance.MainPlayer.ServerID;
        List<WorldBossDamageUnit> vList;
        if (m_DicDamage.TryGetValue(nId, out vList))
        {
            for (int i = 0; i < vList.Count; ++i)
            {
                ++nIndex;
                if (vList[i].ObjId == nMainPlayerID)
                {
                    return nIndex;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Reads AwardState from the main player's ranking row; it is false when the boss or the
    /// player's row is missing.
    /// </summary>
    public bool GetMainPlayerAwardState(int nId)
    {
        bool nAwardState = false;
        int nMainPlayerID = Singleton<ObjManager>.Instance.MainPlayer.ServerID;
        List<WorldBossDamageUnit> vList;
        if (m_DicDamage.TryGetValue(nId, out vList))
        {
            for (int i = 0; i < vList.Count; ++i)
            {
                if (vList[i].ObjId == nMainPlayerID)
                {
                    nAwardState = vList[i].AwardState;
                    break;
                }
            }
        }
        return nAwardState;
    }

    /// <summary>
    /// Returns the ObjId at rank nIndex, or -1 for an unknown boss, a null list, or an index
    /// outside 0..Count-1.
    /// </summary>
    public int GetDamageIndexObjId(int nId, int nIndex)
    {
        if (!m_DicDamage.ContainsKey(nId))
        {
            return -1;
        }
        List<WorldBossDamageUnit> vList = m_DicDamage[nId];
        if (vList == null)
        {
            return -1;
        }
        if (nIndex < 0 || nIndex >= vList.Count)
        {
            return -1;
        }
        return vList[nIndex].ObjId;
    }

    //自由boss小界面红点提示
    public bool CanShowFreePersonBossRedPoint()
    {
        // Checks come in priority order: the WorldBoss function bit must be open, then a pending
        // equip exchange wins outright. After that, any FreeBoss row at or below the player's
        // level lights the point if its kill flag is unset, or if its shared count is under the
        // cap, free joins (mission data 2117) remain, and its personal count is under the personal
        // cap.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpen.Edt_WorldBoss))
        {
            return false;
        }
        bool showRedPoint = false;

        //优先绿装领取提示
        if (GameManager.gameManager.UpAndRedPointManager.CheckEquipExchange())
        {
            showRedPoint = true;
            return showRedPoint;
        }

        List<FB_WorldBoss> worldBossList = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < worldBossList.Count; i++)
        {
            if( worldBossList[i].Class / 100 == (int)WorldBossClass.FreeBoss
                && GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= worldBossList[i].LevelLimit)
            {
                EMissionFlagId id = (EMissionFlagId)worldBossList[i].WorldBossKillMFid;
                // An unset WorldBossKillMFid flag is enough for the red point; the attempt counts
                // are not consulted.
                if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(id))
                {
                    showRedPoint = true;
                    break;
                }
                if (worldBossList[i].Tired > 0)
                {
                    int nTotalCount = 0;
                    int nLeftCount = GetWorldBossTireCount(worldBossList[i].Tired, out nTotalCount);
                    int nLeftBossCount = GetFreeBossCanJoinCount((EMissionDataId)2117);
                    // nLeftCount is a used count. When GetWorldBossTireCount fails, both values
                    // are -1 and -1 < -1 is false, so that boss lights nothing.
                    if (nLeftCount < nTotalCount && nLeftBossCount > 0)
                    {
                        int nSelfTotal = 0; 
                        int nSelfLeeftCount = GetFreeBossSelfTireCount(worldBossList[i], out nSelfTotal);
                        if (nSelfLeeftCount < nSelfTotal)
                        {
                            showRedPoint = true;
                            break;
                        }
                    }
                }
                
            }
        }
        return showRedPoint;
    }

    public bool CanShowRedPoint()
    {
        // Only TeQuanBoss rows with CostItemID >= 0 are examined, after the Boss function bit is
        // confirmed open. Such a row lights the point when mission data 1850 is positive or when
        // the backpack holds at least CostNum of its cost item, provided its attempts are not used
        // up.
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)EFunctionOpen.Edt_Boss))
        {
            return false;
        }
        bool showRedPoint = false;
        List<FB_WorldBoss> worldBossList = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < worldBossList.Count; i++)
        {
            if (worldBossList[i].Class / 100 == (int)WorldBossClass.TeQuanBoss)
            {
                //1.引导提示
                if (worldBossList[i].CostItemID >= 0)
                {
                    if (worldBossList[i].Tired > 0)
                    {
                        int totalCount = 0;
                        int leftCount = GetWorldBossTireCount(worldBossList[i].Tired, out totalCount);
                        if (leftCount >= totalCount)
                        {
                            // This break ends the whole scan, so TeQuanBoss rows after the first
                            // exhausted one are never checked.
                            break;
                        }
                    }
                    if (GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1850) > 0)
                    {
                        showRedPoint = true;
                        break;
                    }
                    //2.包裹有道具
                    if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId((int)worldBossList[i].CostItemID) >= worldBossList[i].CostNum)
                    {
                        showRedPoint = true;
                        break;
                    }
                }
            }
        }
        return showRedPoint;
    }

    /// <summary>
    /// Returns 0 once the life time is reached (also while it is still the initial -1), 1 while
    /// alive but inactive, and 2 while alive and active.
    /// </summary>
    public int GetTuTengState()
    {
        long curServerTime = ServerTimeHelper.CurServerTime;
        if (curServerTime >= m_lTuTengLifeTime)
        {
            return 0;
        }

        if (!m_IsTuTengActive)
        {
            return 1;
        }

        return 2;
    }

    /// <summary>
    /// 土藤的剩余时间
    /// </summary>
    /// <returns></returns>
    public long GetTuTengLeftTime()
    {
        // Returns 0 once the refresh time has passed. If the life time has passed but the refresh
        // time has not, it counts down to the refresh; otherwise it counts down to the end of
        // life. Example: refresh 5000 and life 3000 give 1500 at time 3500 and 1000 at time 2000.
        long curServerTime = ServerTimeHelper.CurServerTime;
        if (curServerTime > m_lTuTengRefreshTime)
        {
            return 0;
        }
        if (curServerTime > m_lTuTengLifeTime)
        {
            return m_lTuTengRefreshTime - curServerTime;
        }

        return m_lTuTengLifeTime - curServerTime;
    }

    public void GetShenShiTuTengTime(int index)
    {
    }

    #region BOSS传送请求

    /// <summary>
    /// 请求传送boss
    /// </summary>
    /// <param name="nId"></param>
    /// <param name="vPoint"></param>
    public void RequestGotoWorldBoss(int nId, AutoSearchPoint vPoint = null)
    {
        // An id with no FB_WorldBoss row is ignored silently. Every early return below shows a tip
        // or a box instead of teleporting, and only the last line starts the GotoBossScene chain.
        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (vData == null)
        {
            return;
        }

        PositionData param = new PositionData();
        // The trailing digit is 0 here, and the VIP-cost branch below sets it to 1. GotoBossScene
        // reads a non-zero digit as a request to skip the exit notice. Example: boss 6003 gives
        // 60030, or 60031 after the cost confirm.
        param.IntParam = (nId * 10);
        param.Point = vPoint;

        // Scene class 101 blocks the request with tip 14207.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == 101)
        {
            MessageTipManager.ShowTips(14207);
            return;
        }
        // When the player is already in the boss's scene and in instance 0, or the boss is in a
        // treasure war scene, no teleport message is sent: the main player is asked to move to the
        // boss and the boss panels are closed.
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == vData.SceneID && (GameManager.gameManager.PlayerDataPool.CurSceneInstId == 0 || vData.SceneID == CTreasureWarManager.TreasureSceneId || vData.SceneID == CTreasureWarManager.TreasureSceneId2))
        {
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if (mainPlayer != null)
            {
                mainPlayer.RequestGotoBoss(nId);
            }
            UIManager.CloseUI(UIInfo.BossRankPanelNew);
            UIManager.CloseUI(UIInfo.WorldBossOldPanel);
            UIManager.CloseUI(UIInfo.TipGotoWorldBossUI, true);
            UIManager.CloseUI(UIInfo.WanMoDaoWorldBoss, true);
            UIManager.CloseUI(UIInfo.BossRankingList, true);
            return;
        }

        FB_SceneClass fB_SceneClass = FB_SceneClassProvider.Instance.GetDataById(vData.SceneID);
        // The target scene's level limit applies to every boss class, before any class-specific
        // check.
        if (fB_SceneClass != null && fB_SceneClass.LevelLimit > GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level)
        {
            MessageTipManager.ShowTips(11002, Utils.GetLvlString(fB_SceneClass.LevelLimit, true));
            return;
        }

        int nClass = vData.Class / 100;
        // For personal boss categories, including category 140, a player in a team gets a box
        // whose OK calls the team manager's quit-and-go with nId. The boss row's own level limit
        // is checked next.
        if ((nClass == (int)WorldBossClass.TeQuanBoss) || (nClass == (int)WorldBossClass.VIPefBoss) || (nClass == (int)WorldBossClass.FreeBoss) || (nClass == 140))
        {
            Obj_MainPlayer mainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
            if ((mainPlayer != null) && mainPlayer.IsInTeam())
            {
                string strTemp = StrDictionary.GetClientDictionaryString(1062);
                MessageBoxLogic.CloseBox();
                MessageBoxLogic.OpenOKCancelBox(strTemp, null, GameManager.gameManager.TeamManager.RequestQuitTeamGoToPersonBoss, null, nId);
                return;
            }

            if (vData.LevelLimit > GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level)
            {
                MessageTipManager.ShowTips(11170);
                return;
            }
        }

        int nVLvl1 = GameManager.gameManager.PlayerDataPool.VipLvl;
        // When VIP is below the boss's VIPLimit: class 2 below VIP 4 and class 6 below VIP 1 get a
        // recharge prompt. Any other class except TeQuanBoss gets a MoneyCost confirm box whose OK
        // resumes at GotoBossScene with the digit set to 1.
        if (nVLvl1 < vData.VIPLimit)
        {
            //1.旷世boss 
            if ((nClass == 2) && (nVLvl1 < 4))
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                UIManager.ShowUI(UIInfo.TipRecharge, TipRecharge.OnOpenUI, new object[] { StrDictionary.GetClientDictionaryString(11174), vData.VIPLimit });
                return;
            }
            //2.西帝VIP不足提示
            if ((nClass == 6) && (nVLvl1 < 1))
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                UIManager.ShowUI(UIInfo.TipRecharge, TipRecharge.OnOpenUI, new object[] { StrDictionary.GetClientDictionaryString(11183), vData.VIPLimit });
                return;
            }
            if (nClass != (int)WorldBossClass.TeQuanBoss)
            {
                GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
                param.IntParam = (nId * 10 + 1);
                string nContentTemp = StrDictionary.GetClientDictionaryString(11163, vData.MoneyCost);
                MessageBoxLogic.CloseBox();
                MessageBoxLogic.OpenOKCancelBox(nContentTemp, null, GotoBossScene, null, param);
                return;
            }
        }

        // Class 110 bosses whose kill flag is unset skip all attempt checks and go straight to
        // GotoBossScene.
        if (nClass == 110)
        {
            EMissionFlagId id = (EMissionFlagId)vData.WorldBossKillMFid;
            if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(id))
            {
                GotoBossScene(param);
                return;
            }
        }

        // The count and cap start from GetWorldBossTireCount on the row's Tired id, and several
        // classes then replace them with their own mission data and VIP-based cap. Count >= cap
        // blocks the teleport.
        if (nClass == (int)WorldBossClass.TeQuanBoss || nClass == (int)WorldBossClass.MoXiangYaBoss 
            || nClass == (int)WorldBossClass.PiaoMiaoShengDian || nClass == (int)WorldBossClass.YiLuoBoss 
            || nClass == (int)WorldBossClass.FreeBoss || nClass == (int)WorldBossClass.VIPefBoss 
            || nClass == (int)WorldBossClass.TaiChuGuKuang)
        {
            int nMax = 0;
            int nLeftCount = GetWorldBossTireCount(vData.Tired, out nMax);
            if (nClass == (int)WorldBossClass.MoXiangYaBoss)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_MXY_CALLENGE_COUNT);
                nMax = GetMXYCallengeMaxCount();
            }
            else if (nClass == (int)WorldBossClass.VIPefBoss)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_Get_BOSS_CALLENGE_COUNT);
                nMax = GetMXYPersonMaxCount();
            }
            else if (nClass == (int)WorldBossClass.PiaoMiaoShengDian)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_Get_PIAOMIAOSHENGDIAN_COUNT);
                nMax = GetPiaoMiaoShengDianCount();
            }
            else if (nClass == (int)WorldBossClass.YiLuoBoss)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_YILUO_TENGUI_BOSS_COUNT);
                nMax = GetYiLuoZhanJingMaxCount();
            }
            else if (nClass == (int)WorldBossClass.TaiChuGuKuang)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
                nMax = GetTaiChuGuKuangMaxCount();
            }
            else if (nClass == (int)WorldBossClass.FreeBoss)
            {
                // A FreeBoss with shared attempts left still needs at least one free join from
                // EMDI_OWNER_BOSS_ATTEND_COUNT and a personal count under its own cap.
                if (nLeftCount < nMax)
                {
                    int nLeftFreeCount = GetFreeBossCanJoinCount(EMissionDataId.EMDI_OWNER_BOSS_ATTEND_COUNT);
                    if (nLeftFreeCount <= 0)
                    {
                        MessageTipManager.ShowTips(2020225);
                        return;
                    }
                    int nSelfMax = 0;
                    int nSelfLeftCount = GetFreeBossSelfTireCount(vData, out nSelfMax);
                    if (nSelfLeftCount >= nSelfMax)
                    {
                        MessageTipManager.ShowTips(2020221);
                        return;
                    }
                }
            }
            // When attempts are used up, TeQuanBoss below VIP 6 gets a recharge prompt naming VIP
            // 6 and FreeBoss gets tip 2020223. Every other case, including TeQuanBoss at VIP 6 or
            // above, gets tip 46005.
            if (nLeftCount >= nMax)
            {
                //vip不足，跳转到vip界面
                if (nClass == (int)WorldBossClass.TeQuanBoss)
                {
                    if (GameManager.gameManager.PlayerDataPool.VipLvl < 6)
                    {
                        UIManager.ShowUI(UIInfo.TipRecharge, TipRecharge.OnOpenUI, new object[] { StrDictionary.GetClientDictionaryString(2020204), 6 });
                        return;
                    }
                }
                else if (nClass == (int)WorldBossClass.FreeBoss)
                {
                    MessageTipManager.ShowTips(2020223);
                    return;
                }
                MessageTipManager.ShowTips(46005);
                return;
            }
        }
        // The digit is still 0 here unless a branch above changed it, so GotoBossScene may show
        // the exit notice.
        GotoBossScene(param);
    }

    /// <summary>
    /// 请求可刷新魔尊傳送
    /// </summary>
    /// <param name="nBossId"></param>
    public void GoToWanMoDao(int nBossId, bool isBoss)
    {
        // Checks the scene level limit, the other-world state and battle-scene exits, then either
        // asks to confirm leaving the current scene or sends the request at once. isBoss is
        // carried in the sign of the id passed on, because the callback takes a single object.
        int bossId = nBossId;
        FB_WorldBoss data = FB_WorldBossProvider.Instance.GetDataById(bossId);
        if (data == null)
        {
            return;
        }

        FB_SceneClass info = FB_SceneClassProvider.Instance.GetDataById(data.SceneID);
        if (GameManager.gameManager.PlayerDataPool.AttrData.Level < info.LevelLimit)//如果不满足传送条件
        {
            MessageTipManager.ShowTips(1135);
            return;
        }

        if (Utils.IsInOtherWorld(false, 0))
        {
            if (GameManager.gameManager.RunningScene == data.SceneID)
            {
                if (info != null)
                {
                    MessageTipManager.ShowTips(1170077, info.Name);
                }
            }
            else
            {
                MessageTipManager.ShowTips(46318);
            }
            return;
        }

        int sceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        if (data.SceneID != sceneId || (GameManager.gameManager.PlayerDataPool.CurSceneInstId > 0))
        {
            if (FB_SceneClassProvider.Instance.GetDataById(sceneId).Type == (int)SceneType.Battle)
            {
                MessageTipManager.ShowTips(10204);
                return;
            }
        }

        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;

        FB_SceneClass nSceFBS = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        if ((nSceFBS != null && nSceFBS.ExitTextID > 0) && IsNeedNotick(nSceFBS.SceneID, nVLvl))
        {
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(nSceFBS.ExitTextID), null, ExitSceneGotoWanMoDap, null, isBoss ? bossId : -1 * bossId, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1672020), StrDictionary.GetClientDictionaryString(1990002));
            return;
        }
        // Example: bossId 305 with isBoss false passes -305; ExitSceneGotoWanMoDap then sends
        // BossId 305 with Type 0.
        ExitSceneGotoWanMoDap(isBoss ? bossId : -1 * bossId);
    }

    public static void ExitSceneGotoWanMoDap(object nId)
    {
        // Static so it can serve as a message box callback. The argument must be a boxed int,
        // otherwise the cast throws. The sign decides Type: positive gives 1, and zero or negative
        // gives 0.
        int param = (int)nId;
        CG_GoToWanMoDao vNetData = new CG_GoToWanMoDao();
        vNetData.BossId = Mathf.Abs(param);
        vNetData.Type = param > 0 ? 1 : 0;
        NetworkSystem.Instance.SendMessage(vNetData);

        // Each panel is closed only if it is currently open.
        if (UIManager.GetUIByUIInfo(UIInfo.WanMoDaoWorldBoss) != null)
        {
            UIManager.CloseUI(UIInfo.WanMoDaoWorldBoss, true);
        }
        if (UIManager.GetUIByUIInfo(UIInfo.TipGotoWorldBossUI) != null)
        {
            UIManager.CloseUI(UIInfo.TipGotoWorldBossUI, true);
        }
    }

    private static void GotoBossScene(object param)
    {
        // Decodes the PositionData from RequestGotoWorldBoss. Example: 60031 gives boss 6003 with
        // isBoss false. IntParam is rewritten to the plain id because ExitSceneGotoBoss sends
        // IntParam as BossId. A non-PositionData argument is ignored.
        PositionData posData = param as PositionData;
        if (posData == null)
        {
            return;
        }
        int bossId = posData.IntParam / 10;
        bool isBoss = ((posData.IntParam % 10) > 0) ? false : true;
        posData.IntParam = (bossId);

        FB_WorldBoss vData = FB_WorldBossProvider.Instance.GetDataById(bossId);
        if (vData == null)
        {
            return;
        }

        int nClass = vData.Class / 100;
        int sceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        // Leaving for another scene or instance is refused while the current scene class is a
        // Battle scene.
        if (vData.SceneID != sceneId || (GameManager.gameManager.PlayerDataPool.CurSceneInstId > 0))
        {
            if (FB_SceneClassProvider.Instance.GetDataById(sceneId).Type == (int)SceneType.Battle)
            {
                MessageTipManager.ShowTips(10204);
                return;
            }
        }

        // Mission data 1850 is read once and governs both the TeQuanBoss item prompt and the money
        // check below.
        int nMissionData = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)1850);
        // 体权BOSS 6001->6011 进度 检查BOSS物品是否符合 进度1 符合直接挑战
        if (vData.CostItemID > 0)
        {
            // Bosses with a cost item open TipGotoWorldBossUI with posData instead of teleporting.
            // A TeQuanBoss skips this prompt once mission data 1850 is non-zero.
            if (nClass == (int)WorldBossClass.TeQuanBoss)
            {
                if (nMissionData == 0)
                {
                    UIManager.ShowUI(UIInfo.TipGotoWorldBossUI, TipGotoWorldBossUILogic.OnShowUI, new object[] { posData });
                    return;
                }
            }
            else
            {
                UIManager.ShowUI(UIInfo.TipGotoWorldBossUI, TipGotoWorldBossUILogic.OnShowUI, new object[] { posData });
                return;
            }
        }

        // 等级检测&&银两检测
        int nVLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
        // When VIP is below the limit, currency type 21 plus Gold must cover MoneyCost, otherwise
        // the recharge UI opens. A TeQuanBoss skips this check when mission data 1850 is positive.
        if (nClass != (int)WorldBossClass.TeQuanBoss || nMissionData <= 0)
        {
            if (nVLvl < vData.VIPLimit)
            {
                PlayerData.MONEY cash = GameManager.gameManager.PlayerDataPool.Money;
                if (cash.GetMoneyByType(21) + cash.GetMoneyByType((int)MONEYTYPE.Gold) < vData.MoneyCost)
                {
                    UIManager.ShowUI(UIInfo.TipRecharge, null);
                    return;
                }
            }
        }

        FB_SceneClass nSceFBS = FB_SceneClassProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.CurSceneClassId);
        // The exit notice appears only when the flag digit was 0, the current scene has exit text,
        // and IsNeedNotick holds for it. OK on the notice resumes at ExitSceneGotoBoss.
        if ((nSceFBS != null && nSceFBS.ExitTextID > 0) && isBoss && IsNeedNotick(nSceFBS.SceneID, nVLvl))
        {
            int nContent = nSceFBS.ExitTextID;
            string strContent = StrDictionary.GetClientDictionaryString(nContent);
            MessageBoxLogic.CloseBox();
            MessageBoxLogic.OpenOKCancelBox(strContent, null, ExitSceneGotoBoss, null, posData, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1672020), StrDictionary.GetClientDictionaryString(1990002));
            return;
        }
        ExitSceneGotoBoss(posData);
    }

    public static void ExitSceneGotoBoss(object param)
    {
        // Sends a go-to-boss request by id when Point is null, and a go-to-position request
        // carrying the boss id and Point's X/Z otherwise, then closes the boss panels.
        PositionData posData = param as PositionData;
        if (posData == null)
        {
            return;
        }

        if (posData.Point == null)
        {
            CG_RequestGoToWorldBoss netData = new CG_RequestGoToWorldBoss();
            netData.BossId = posData.IntParam;
            NetworkSystem.Instance.SendMessage(netData);
        }
        else
        {
            CG_GoToPosition netData = new CG_GoToPosition();
            netData.BossId = posData.IntParam;
            netData.PosX = posData.Point.PosX;
            netData.PosZ = posData.Point.PosZ;
            NetworkSystem.Instance.SendMessage(netData);
        }
        UIManager.CloseUI(UIInfo.WorldBossOldPanel);
        UIManager.CloseUI(UIInfo.TipGotoWorldBossUI, true);
    }

    #endregion

    /// <summary>
    /// Only the first table row with SceneID nScene is examined. It needs a notice when it has a
    /// cost item or a VIPLimit above nVip, and a scene with no row returns false. Example: VIPLimit
    /// 3 returns true for VIP 2 and false for VIP 5.
    /// </summary>
    public static bool IsNeedNotick(int nScene, int nVip)
    {
        List<FB_WorldBoss> listBossData = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < listBossData.Count; i++)
        {
            if (listBossData[i].SceneID == nScene)
            {
                if (listBossData[i].CostItemID > 0)
                {
                    return true;
                }
                if (listBossData[i].VIPLimit <= nVip)
                {
                    break;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the Id of the first table row in nSceneId, or -1 when there is none.
    /// </summary>
    public static int GetWorldBossIdBySceneId(int nSceneId)
    {
        int bossId = -1;
        List<FB_WorldBoss> listBossData = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < listBossData.Count; i++)
        {
            if (listBossData[i].SceneID == nSceneId)
            {
                bossId = listBossData[i].Id;
                break;
            }
        }
        return bossId;
    }

    /// <summary>
    /// 清除切换所需的数据
    /// </summary>
    public void ClearPosition()
    {
        // Resets to 0, not -1, so a cleared state reads as instance 0 at the origin.
        SceneInstId = 0;
        PosX = 0;
        PosZ = 0;
    }


    /// <summary>
    /// 请求重置场景boss传送位置
    /// </summary>
    public void RequestDelScenePoint()
    {
        // Picks the first table row found in the current scene. The counts default to TaiChu in
        // the TaiChuSiKuang scene and to YiLuo everywhere else, and the row's class can override
        // them; SMMY/SMMZG also switch the VIP row and string id. At the cap a VIP upgrade message
        // is shown; below it a cost confirm leads to ShowDelScenePointPanel.
        int nLeftCount = 0;
        int nMax = 0, nVipCodeId = 0, nStringMarkId = 0;
        int nSceneId = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        FB_WorldBoss worldBoss = null;
        foreach (var vTable in FB_WorldBossProvider.Instance.GetData())
        {
            if (vTable.Value.SceneID == nSceneId)
            {
                worldBoss = vTable.Value;
                break;
            }
        }
        //太初古矿
        if (nSceneId == CTaiChuSiKuangManager.TaiChuSiKuangSceneId)
        {
            nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
            nMax = GetTaiChuGuKuangMaxCount();
            nVipCodeId = 18;
            nStringMarkId = 4707;
        }
        //异洛天境
        else
        {
            nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_YILUO_TENGUI_BOSS_COUNT);
            nMax = GetYiLuoZhanJingMaxCount();
            nVipCodeId = 16;
            nStringMarkId = 25600;
        }

        if (worldBoss != null)
        {
            //太初古矿
            if (worldBoss.Class / 100 == (int)WorldBossClass.TaiChuGuKuang)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
                nMax = GetTaiChuGuKuangMaxCount();
            }
            //异洛天境
            else if (worldBoss.Class / 100 == (int)WorldBossClass.YiLuoBoss)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_OWNER_YILUO_TENGUI_BOSS_COUNT);
                nMax = GetYiLuoZhanJingMaxCount();
            }
            // 魔渊 魔嶂谷 魔窟
            else if (worldBoss.Class / 100 == (int)WorldBossClass.SMMY || worldBoss.Class / 100 == (int)WorldBossClass.SMMZG)
            {
                nLeftCount = GetCount(EMissionDataId.EMDI_REFRESH_MOZUN_COUNT);
                nMax = GetShenMoMaxCount();
                nVipCodeId = 32;
                nStringMarkId = 26811;
            }
        }

        //如果刷新次数达到上限,则弹出提示
        if (nLeftCount >= nMax)
        {
            // Finds the lowest VIP level whose cap exceeds the current one. Example: caps
            // [1,1,2,2,3] at VIP 1 give level 2 with cap 2 and message 2030639. At VIP 4 no level
            // is higher, nNextVipLvl stays -1, and message 2030640 is used.
            FB_VIPLimit fB_vip = FB_VIPLimitProvider.Instance.GetDataById(nVipCodeId);
            if (worldBoss != null)
            {
                int vLvl = GameManager.gameManager.PlayerDataPool.VipLvl;
                if (vLvl >= 0)
                {
                    string strContent = "";
                    if (vLvl < fB_vip.VIPListLength)
                    {
                        int nCount = fB_vip.GetVIPList(vLvl);
                        int nNextVip = nCount;
                        int nNextVipLvl = -1;
                        for (int i = 0; i < fB_vip.VIPListLength; i++)
                        {
                            if (fB_vip.GetVIPList(i) > nCount)
                            {
                                nNextVipLvl = i;
                                nNextVip = fB_vip.GetVIPList(i);
                                break;
                            }
                        }
                        if (nNextVipLvl > vLvl)
                        {
                            strContent = StrDictionary.GetClientDictionaryString(2030639, vLvl, nCount, nNextVipLvl, nNextVip);
                        }
                        else
                        {
                            strContent = StrDictionary.GetClientDictionaryString(2030640, nCount);
                        }
                        MessageBoxLogic.OpenOKCancelBox(strContent, StrDictionary.GetClientDictionaryString(nStringMarkId), CloseMessagePanel, null);
                        return;
                    }
                }
            }
            else
            {
                MessageTipManager.ShowTips(46300);
            }
            return;
        }
        //如果刷新次数不是上限，则计算消耗。
        else
        {
            int nNedTimes = 0;
            int dungeonId = 0;
            if (worldBoss != null)
            {
                if (worldBoss.Class / 100 == (int)WorldBossClass.TaiChuGuKuang)
                {
                    dungeonId = 7000;
                }
                else if (worldBoss.Class / 100 == ((int)WorldBossClass.YiLuoBoss))
                {
                    dungeonId = 5000;
                }
            }
            // The required item count comes from the FB_PackageUnlock row at dungeonId + the
            // current count. Example: YiLuo with count 2 reads row 5002. A missing row means 0
            // items are needed.
            FB_PackageUnlock fB_PackageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(dungeonId + nLeftCount);
            if (fB_PackageUnlock != null)
            {
                nNedTimes = fB_PackageUnlock.ItemNum;
            }
            if (worldBoss != null)
            {
                if (worldBoss.Class / 100 == (int)WorldBossClass.TaiChuGuKuang)
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(30150017, nNedTimes),
                        StrDictionary.GetClientDictionaryString(30150008), ShowDelScenePointPanel, null);
                    return;
                }

                if (worldBoss.Class / 100 == ((int)WorldBossClass.YiLuoBoss))
                {
                    MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(25602, nNedTimes, worldBoss.BossMoney),
                        StrDictionary.GetClientDictionaryString(25600), ShowDelScenePointPanel, null);
                    return;
                }

                if (worldBoss.Class / 100 == (int)WorldBossClass.SMMY || worldBoss.Class / 100 == (int)WorldBossClass.SMMZG)
                {
                    // SMMY/SMMZG bosses show their own buy-count confirm, built by GetBuyCount.
                    GetBuyCount();
                    return;
                }
            }
        }
    }

    //获得魔尊刷新次数
    private void GetBuyCount()
    {
        // Decodes today's bought refresh count as in GetWorldBossTireCount case 12. Unless it
        // equals the VIP row 32 cap at the player's level, the text shows the cost from the
        // FB_ShenMoJiangYuBuyTimesCost row at that count and FB_MopUpBase row 18's count. Example:
        // count 2 reads cost row 2. Otherwise the confirm opens with empty text.
        int vipLevel = GameManager.gameManager.PlayerDataPool.VipLvl;
        FB_VIPLimit fB_vip = FB_VIPLimitProvider.Instance.GetDataById(32);
        if (fB_vip == null)
        {
            return;
        }
        //计算刷新次数
        int buyCount = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_REFRESH_MOZUN_COUNT);
        int timeNow = TimeCheckHelp.CheckRefreshTime(buyCount, ERefreshType.ERT_PerDay);
        int remainCount = 0;
        if ((buyCount / 100) != timeNow)
        {
            remainCount = 0;
        }
        else
        {
            remainCount = buyCount % 100;
        }

        string strContent = string.Empty;
        if (remainCount != fB_vip.GetVIPList(vipLevel)) //当观察到可刷新次数达到上限时，“剩余”不能红色显示，刷新次数正常绿色显示即可。
        {
            FB_MopUpBase refreshNeedCount = FB_MopUpBaseProvider.Instance.GetDataById(18);
            if (refreshNeedCount == null)
            {
                return;
            }
            FB_ShenMoJiangYuBuyTimesCost needMoneyCost = FB_ShenMoJiangYuBuyTimesCostProvider.Instance.GetDataById(remainCount);
            if (needMoneyCost != null)
            {
                strContent = StrDictionary.GetClientDictionaryString(26803, needMoneyCost.CostMoneyValue, Utils.GetMoneyName((MONEYTYPE)needMoneyCost.CostMoneyType), refreshNeedCount.GetCountMaxList(remainCount));
            }
            else
            {
                strContent = StrDictionary.GetClientDictionaryString(26804, refreshNeedCount.GetCountMaxList(remainCount));
            }
        }

        MessageBoxLogic.OpenOKCancelBox(strContent,
           StrDictionary.GetClientDictionaryString(26811), ShowDelScenePointPanel, null);
    }

    private void CloseMessagePanel()
    {

    }

    public void ShowDelScenePointPanel()
    {
        // Picks the first table row that belongs to the current scene's family: TaiChu, ShenMo or
        // YiLuo. SMMY/SMMZG rows go straight to DelScenePoint without an item check. The others
        // compare backpack items against the FB_PackageUnlock requirement for the current count.
        FB_WorldBoss data = null;
        List<FB_WorldBoss> listBossData = FB_WorldBossProvider.Instance.ListData;
        for (int i = 0; i < listBossData.Count; i++)
        {
            //太初古矿
            if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == CTaiChuSiKuangManager.TaiChuSiKuangSceneId)
            {
                if (!Utils.IsInTaiChuGuKuang(listBossData[i].SceneID))
                {
                    continue;
                }
                data = listBossData[i];
                break;
            }
            // 魔尊相关
            else if (Utils.IsShenMoPanel(GameManager.gameManager.PlayerDataPool.CurSceneClassId))
            {
                if (!Utils.IsShenMoPanel(listBossData[i].SceneID))
                {
                    continue;
                }
                data = listBossData[i];
                break;
            }
            //异洛天境
            else
            {
                if (Utils.IsInYiLuoZhanJing(listBossData[i].SceneID))
                {
                    data = listBossData[i];
                    break;
                }
            }

        }
        if (data == null)
        {
            return;
        }
        int nLeftTimes = 0;
        int nHaveItemCnt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId((int)data.CostItemID);
        int nNedTimes = 0;
        int dungeonId = 0;
        if (data != null)
        {
            //太初
            if (data.Class / 100 == (int)WorldBossClass.TaiChuGuKuang)
            {
                nLeftTimes = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
                dungeonId = 7000;
            }
            //异洛
            else if (data.Class / 100 == (int)WorldBossClass.YiLuoBoss)
            {
                nLeftTimes = GetCount(EMissionDataId.EMDI_OWNER_YILUO_TENGUI_BOSS_COUNT);
                dungeonId = 5000;
            }
            // 魔尊神秘商店
            else if (data.Class / 100 == (int)WorldBossClass.SMMY || data.Class / 100 == (int)WorldBossClass.SMMZG)
            {
                DelScenePoint(data.Id);
                return;
            }
        }
        FB_PackageUnlock fB_PackageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(dungeonId + nLeftTimes);
        if (fB_PackageUnlock != null)
        {
            nNedTimes = fB_PackageUnlock.ItemNum;
        }
        // When items are short, the tip UI opens in its delete mode with the boss id, so the
        // shortfall can be handled there.
        if (nHaveItemCnt < nNedTimes)
        {
            UIManager.ShowUI(UIInfo.TipGotoWorldBossUI, TipGotoWorldBossUILogic.OnShowUIWithDel, new object[] { data.Id });
            return;
        }

        DelScenePoint(data.Id);
    }




    /// <summary>
    /// Closes the tip UI, then recomputes the item requirement because state may have changed while
    /// a box was open. Missing items must be covered by currency 21 plus Gold at MoneyCost each.
    /// Example: need 5, have 2 and MoneyCost 20 require 60. It then sends the reset or buy message
    /// for the boss's class.
    /// </summary>
    public void DelScenePoint(int nId)
    {
        UIManager.CloseUI(UIInfo.TipGotoWorldBossUI, true);
        FB_WorldBoss worldBoss = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (worldBoss == null)
        {
            return;
        }
        int nLeftTimes = 0;
        int nHaveItemCnt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId((int)worldBoss.CostItemID);
        int nNedTimes = 0;
        int dungeonId = 0;
        if (worldBoss != null)
        {
            //太初
            if (worldBoss.Class / 100 == (int)WorldBossClass.TaiChuGuKuang)
            {
                nLeftTimes = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
                dungeonId = 7000;
            }
            //异洛
            else if (worldBoss.Class / 100 == ((int)WorldBossClass.YiLuoBoss))
            {
                nLeftTimes = GetCount(EMissionDataId.EMDI_OWNER_YILUO_TENGUI_BOSS_COUNT);
                dungeonId = 5000;
            }
        }

        FB_PackageUnlock fB_PackageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(dungeonId + nLeftTimes);
        if (fB_PackageUnlock != null)
        {
            nNedTimes = fB_PackageUnlock.ItemNum;
        }
        if (nHaveItemCnt < nNedTimes)
        {
            PlayerData.MONEY cash = GameManager.gameManager.PlayerDataPool.Money;
            int buyCount = nNedTimes - nHaveItemCnt;
            if (cash.GetMoneyByType(21) + cash.GetMoneyByType((int)MONEYTYPE.Gold) < worldBoss.MoneyCost * buyCount)
            {
                MessageTipManager.ShowTips(3103);
                return;
            }
        }
        if (worldBoss != null)
        {
            //太初
            if (worldBoss.Class / 100 == (int)WorldBossClass.TaiChuGuKuang)
            {
                CG_ResetShenShiKuangMaiScenePoint netData = new CG_ResetShenShiKuangMaiScenePoint();
                NetworkSystem.Instance.SendMessage(netData);
                return;
            }
            //异洛
            else if (worldBoss.Class / 100 == ((int)WorldBossClass.YiLuoBoss))
            {
                CG_ResetYiLuoZhanJingScenePoint netData = new CG_ResetYiLuoZhanJingScenePoint();
                NetworkSystem.Instance.SendMessage(netData);
                return;
            }
            // 魔渊&魔嶂谷
            else if (worldBoss.Class / 100 == (int)WorldBossClass.SMMY || worldBoss.Class / 100 == (int)WorldBossClass.SMMZG)
            {
                CG_ShenMoJiangYuBuyKillBossTire_Ask netData = new CG_ShenMoJiangYuBuyKillBossTire_Ask();
                NetworkSystem.Instance.SendMessage(netData);
            }
        }
    }

    /// <summary>
    /// Copies every table row and removes those outside the current scene class. The --i after
    /// RemoveAt makes the next pass test the element that shifted into the removed slot.
    /// </summary>
    public void ChangeCurSceneWorldBossTabsOnEnterScene()
    {
        m_CurSceneWorldBosTabs.Clear();
        int curSceneID = GameManager.gameManager.PlayerDataPool.CurSceneClassId;
        m_CurSceneWorldBosTabs.AddRange(FB_WorldBossProvider.Instance.ListData);
        for (int i = 0; i < m_CurSceneWorldBosTabs.Count; ++i)
        {
            if (m_CurSceneWorldBosTabs[i].SceneID != curSceneID)
            {
                m_CurSceneWorldBosTabs.RemoveAt(i);
                --i;
            }
        }

    }


    /// <summary>
    /// TaiChu-only version of ShowDelScenePointPanel. It picks the first TaiChu row, and when items
    /// are short it hands ShenShiKuangMaiDelScenePoint to the tip UI as its OK callback.
    /// </summary>
    public void ShowShenShiKuangMaiDelScenePointPanel()
    {
        FB_WorldBoss data = null;
        foreach (var vTable in FB_WorldBossProvider.Instance.GetData())
        {
            //太初古矿
            if (Utils.IsInTaiChuGuKuang(vTable.Value.SceneID))
            {
                data = vTable.Value;
                break;
            }
        }
        if (data == null)
        {
            return;
        }
        int nLeftTimes = 0;
        nLeftTimes = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
        int nHaveItemCnt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId((int)data.CostItemID);
        int nNedTimes = 0;
        int dungeonId = 7000;
        FB_PackageUnlock fB_PackageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(dungeonId + nLeftTimes);
        if (fB_PackageUnlock != null)
        {
            nNedTimes = fB_PackageUnlock.ItemNum;
        }
        if (nHaveItemCnt < nNedTimes)
        {
            UIManager.ShowUI(UIInfo.TipGotoWorldBossUI, TipGotoWorldBossUILogic.OnShowUIWithDel, new object[] { data.Id, new TipGotoWorldBossUILogic.OnOkBtnClick(ShenShiKuangMaiDelScenePoint) });
            return;
        }

        ShenShiKuangMaiDelScenePoint(data.Id);
    }


    /// <summary>
    /// TaiChu-only version of DelScenePoint. After the same item and money check it always sends
    /// the TaiChu scene point reset.
    /// </summary>
    public void ShenShiKuangMaiDelScenePoint(int nId)
    {
        UIManager.CloseUI(UIInfo.TipGotoWorldBossUI, true);
        FB_WorldBoss worldBoss = FB_WorldBossProvider.Instance.GetDataById(nId);
        if (worldBoss == null)
        {
            return;
        }
        int nLeftTimes = 0;
        nLeftTimes = GetCount(EMissionDataId.EMDI_OWNER_TAICHU_GUKUANG_BOSS_COUNT);
        int nHaveItemCnt = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId((int)worldBoss.CostItemID);
        int nNedTimes = 0;
        int dungeonId = 7000;
        FB_PackageUnlock fB_PackageUnlock = FB_PackageUnlockProvider.Instance.GetDataById(dungeonId + nLeftTimes);
        if (fB_PackageUnlock != null)
        {
            nNedTimes = fB_PackageUnlock.ItemNum;
        }
        if (nHaveItemCnt < nNedTimes)
        {
            PlayerData.MONEY cash = GameManager.gameManager.PlayerDataPool.Money;
            int buyCount = nNedTimes - nHaveItemCnt;
            if (cash.GetMoneyByType(21) + cash.GetMoneyByType((int)MONEYTYPE.Gold) < worldBoss.MoneyCost * buyCount)
            {
                MessageTipManager.ShowTips(3103);
                return;
            }
        }
        CG_ResetShenShiKuangMaiScenePoint netData = new CG_ResetShenShiKuangMaiScenePoint();
        NetworkSystem.Instance.SendMessage(netData);
    }
    /// <summary>
    /// 设置神石峡谷boss时间
    /// </summary> 
    public void SetShenShiBossTime(int Type, int RoleBaseId)
    {
        // Delete events remove the id and Create events add it only if absent, so the list holds
        // no duplicates. Other event types are ignored.
        if (Type == (int)EffectFlushType.EFT_Delete)
        {
            m_lShenShiBossTimeList.Remove(RoleBaseId);
        }
        if (Type == (int)EffectFlushType.EFT_Create)
        {
            if (!m_lShenShiBossTimeList.Contains(RoleBaseId))
                m_lShenShiBossTimeList.Add(RoleBaseId);
        }
    }
    /// <summary>
    /// 根据换图索引设置土藤传送时间
    /// </summary> 
    public void SetShenShiTuTengTimeById(int Index, long Time)
    {
        // Out-of-range indexes are ignored. The list's size comes from SetShenShiTuTengTime and is
        // fixed until the next call or CleanUp.
        if (Index < 0 || Index >= m_lShenShiTuTengTimeList.Count)
        {
            return;
        }
        m_lShenShiTuTengTimeList[Index] = Time;
    }
    /// <summary>
    /// 根据地图刷新0不显示 1灰色 2正常
    /// </summary> 
    public int GetShenShiTuTengStage(int Index)
    {
        // Requires exactly 6 stored times, and each of the three TaiChu scenes reads at a
        // different offset: Index, Index + 1 and Index + 2. Example: Index 1 in the second scene
        // reads entry 2. Index must keep the offset below 6. Any other scene, or an expired time,
        // returns 0.
        long curServerTime = ServerTimeHelper.CurServerTime;
        if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == CTaiChuSiKuangManager.TaiChuSiKuangSceneId
            && ShenShiTuTengTimeList.Count == 6 && ShenShiTuTengTimeList[Index] > curServerTime)
        {
            if (!m_IsTuTengActive)
            {
                return 1;
            }

            return 2;
        }
        else if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == CTaiChuSiKuangManager.TaiChuSiKuangSceneId2
               && ShenShiTuTengTimeList.Count == 6 && ShenShiTuTengTimeList[Index + 1] > curServerTime)
        {
            if (!m_IsTuTengActive)
            {
                return 1;
            }

            return 2;
        }
        else if (GameManager.gameManager.PlayerDataPool.CurSceneClassId == CTaiChuSiKuangManager.TaiChuSiKuangSceneId3
             && ShenShiTuTengTimeList.Count == 6 && ShenShiTuTengTimeList[Index + 2] > curServerTime)
        {
            if (!m_IsTuTengActive)
            {
                return 1;
            }

            return 2;
        }
        return 0;
    }
}
