/*
 * Keeps the player's realm state: the big and small level, the cached table row for the current
 * big level, and practice levels by id. UpdateData applies a level update and reloads the cached
 * row when the big level changes. It also updates the main player and fires UI and red-point
 * events. IsCanPromote decides the red point from the cached row, a mission data gate and the
 * backpack item count, and OnItemChange runs that check again when items change.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;
using Games.LogicObj;

public class RealmData
{
    public eBigLevel BigLevel;
    public eSmallLevel SmallLevel { get; set; }
    private int SectionID;
    public int FinishNum { get; set; }
    public int TargetNum { get; set; }
    public List<SMDRealmPracticeData> RealmPracticeData;
    public int ItemSelectId = -1;

    /// <summary>
    /// The numeric form of BigLevel, the same value that the table lookups match against
    /// AdvancedLevel.
    /// </summary>
    public int Level
    {
        get { return (int)BigLevel; }
    }

    /// <summary>
    /// 当前境界数据 : 这个是纯缓存数据
    /// </summary>
    public FB_AdvancedBase AdvancedData { get; set; }

    /// <summary>
    /// Resets the levels to their first values and drops the cached row, so the next UpdateData
    /// loads it again. FinishNum, TargetNum, ItemSelectId and SectionID are left as they are.
    /// </summary>
    public void CleanUp()
    {
        RealmPracticeData = new List<SMDRealmPracticeData>();
        BigLevel = eBigLevel.BlPigSword;
        SmallLevel = eSmallLevel.PinOne;
        AdvancedData = null;
    }

    /// <summary>
    /// A linear scan of the table that returns the first row whose AdvancedLevel equals the big
    /// level, or null when no row matches.
    /// </summary>
    public static FB_AdvancedBase GetAdvancedDataByLevel(eBigLevel bigLevel)
    {
        List<FB_AdvancedBase> listData = FB_AdvancedBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_AdvancedBase advancedData = listData[i];
            if (advancedData.AdvancedLevel == (int)bigLevel)
                return advancedData;
        }
        return null;
    }

    public static FB_AdvancedBase GetAdvancedDataByLevel(int bigLevel, int smallLevel)
    {
        List<FB_AdvancedBase> listData = FB_AdvancedBaseProvider.Instance.ListData;
        for (int i = 0; i < listData.Count; i++)
        {
            FB_AdvancedBase advancedData = listData[i];
            if (advancedData.AdvancedLevel == bigLevel)
                return advancedData;
        }
        return null;
    }

    /// <summary>
    /// Merges instead of replacing: known ids get the new level, unknown ids are appended, and
    /// entries missing from vData stay.
    /// </summary>
    public void InitRealmPracticeData(List<SMDRealmPracticeData> vData)
    {
        for (int i = 0; i < vData.Count; i++)
        {
            UpdateRealmPracticeData(vData[i].RealmPracticeId, vData[i].RealmPracticeLevel);
        }
    }

    public void UpdateRealmPracticeData(int id, int level)
    {
        if (RealmPracticeData == null)
        {
            RealmPracticeData = new List<SMDRealmPracticeData>();
        }

        bool isExist = false;
        // The loop does not stop at a match, so every entry with this id is updated.
        for (int i = 0; i < RealmPracticeData.Count; i++)
        {
            if (RealmPracticeData[i].RealmPracticeId == id)
            {
                isExist = true;
                RealmPracticeData[i].RealmPracticeLevel = level;
            }
        }

        if (!isExist)
        {
            SMDRealmPracticeData data = new SMDRealmPracticeData();
            data.RealmPracticeId = id;
            data.RealmPracticeLevel = level;
            RealmPracticeData.Add(data);
        }
    }

    public void UpdateData(bool isInit, eBigLevel bigLevel, eSmallLevel smallLevel, int exp, int addExp)
    {
        this.SectionID = GameManager.Instance.MissionManager.Missions.GetMissionDataById(EMissionDataId.DID_MAIN_CUR_TASK_ID);
        // The old levels are saved before they are overwritten, so the checks below can compare
        // against them.
        eBigLevel OldBigLevel = BigLevel;
        eSmallLevel OldSmallLevel = SmallLevel;

        BigLevel = bigLevel;
        SmallLevel = smallLevel;

        // The tip and the sound play only for a big-level change outside the initial load.
        if (!isInit && OldBigLevel != BigLevel)
        {
            MessageTipManager.ShowTips(11716);
            GameManager.gameManager.SoundManager.PlaySoundEffect(21002);
        }

        // The cached row is reloaded, and the main player updated, only on first use or a
        // big-level change. A change to the small level alone leaves the main player's SmallLevel
        // as it was.
        if (AdvancedData == null || OldBigLevel != BigLevel)
        {
            AdvancedData = RealmData.GetAdvancedDataByLevel(BigLevel);
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateMainPropertyPanelRealmLevel, BigLevel);

            //修改本地玩家境界数据
            if (ObjManager.GetInstance().MainPlayer != null)
            {
                ObjManager.GetInstance().MainPlayer.BaseAttr.BigLevel = BigLevel;
                ObjManager.GetInstance().MainPlayer.BaseAttr.SmallLevel = SmallLevel;
                ObjManager.GetInstance().MainPlayer.m_playerHeadInfo.UpdateJingJie(AdvancedData.Name, bigLevel);
            }
        }
        //更新境界界面
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRealmLevel, false, BigLevel, SmallLevel);

        if (ObjManager.Instance.MainPlayer != null)
            ChanConnector.GameRealmLevelEvent(BigLevel.ToString(), ObjManager.Instance.MainPlayer.GUID.ToString());
        // The promote check runs after AdvancedData is refreshed, so it sees the row for the new
        // big level.
        bool bCan = IsCanPromote();
        //更新红点系统
        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();
        //红点系统
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, bCan);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRealmBtn, bCan);
        CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRealmPanel, bCan);
    }


    public bool IsCanPromote()
    {
        if (null == AdvancedData)
            return false;

        if (IsAllFullLevel())
            return false;

        FB_StrengthenSubClass vStrengthenSubClass = FB_StrengthenSubClassProvider.Instance.GetDataById(AdvancedData.ID);
        int nStrengthenSubClassValue = -1;
        if (vStrengthenSubClass != null)
        {
            nStrengthenSubClassValue = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)vStrengthenSubClass.FlagID);
        }

        // Passes when there is no subclass row (value -1) or when its mission data is above zero;
        // a value of 0 blocks promotion.
        bool bSureGo = (nStrengthenSubClassValue == -1) || nStrengthenSubClassValue > 0;

        // An ItemID of -1 means no item cost; otherwise the backpack must hold at least PayItem of
        // that item.
        if (AdvancedData.ItemID != -1)
        {
            return ((GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(AdvancedData.ItemID) >= AdvancedData.PayItem) && bSureGo);
        }
        else
        {
            return bSureGo;
        }
    }

    public void Promote(GC_RealmPromote_Ret vMsg)
    {
        if (vMsg.result != 0)
        {
            // Maps a nonzero result to tip id 11711 + result - 1, so result 1 shows 11711 and
            // result 2 shows 11712.
            MessageTipManager.ShowTips(11711 + vMsg.result - 1);
        }
    }

    public bool IsAllFullLevel()
    {
        // Full once the numeric big level reaches the row count; with 10 rows, BigLevel 10 counts
        // as full.
        return (int)BigLevel >= FB_AdvancedBaseProvider.Instance.ListData.Count;
    }

    public void OnItemChange()
    {
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateRealmItemCost);

        // The red-point events fire only once a row is cached, while the item-cost event above
        // always fires.
        if (AdvancedData != null)
        {
            bool bCan = IsCanPromote();
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, bCan);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRealmBtn, bCan);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRealmPanel, bCan);
        }
    }
}
