/*
 * Keeps the inlay panel's selection (equipment, stone, hole index and mode) and turns it into
 * CG_EquipSuitStone_Ask requests: Type 0 inlays a stone and Type 1 levels one up.
 * UpdateEquipSetStone applies an incoming stone update to PlayerDataPool, fires the panel events
 * and reruns the red-point checks. It reads the stone back through GetEquipSetStone from the
 * cached equipment and hole. The other methods are lookups over PlayerDataPool.EquipSuitStoneData
 * and the FB_EquipSetStone and FB_EquipSetStoneGroupAttr config lists: per-level rows, quality
 * colours, group tiers from summed stone levels, "(active/total)" counters and eligibility checks.
 * CacheSelectEquip and CacheSelectHoleIndex must be set before LevelUp, OnInsertHole,
 * GetEquipSetStone or GetNextLevel, because those methods read the fields without setting them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening;
using Shark;
using UnityEngine.UI;
using Games.Item;

public class EquipSetStoneManager
{
    //保存当前镶嵌的装备
    private CItem m_CacheSelectEquip;
    //保存当前镶嵌的宝石
    private CItem m_CacheSelectStone;
    //选择镶嵌的孔的索引下标
    private int m_CacheSelectHoleIndex = -1;
    //缓存下之前是装备分解开启的面板
    private long m_CacheSelectEquipGuidBySwitchPanel = -1;

    /// <summary>
    /// Filled on first use by the static CheckCanSetStone. It maps a slot index 0..11 to a group
    /// number, and other methods build local arrays with the same twelve values.
    /// </summary>
    private static int[] typeIndexes;

    //词条来源于宝石突破 实际是飘字
    public string CacheTipMessage { get; set; }

    public long CacheSelectEquipGuidBySwitchPanel
    {
        get { return m_CacheSelectEquipGuidBySwitchPanel; }
        set { m_CacheSelectEquipGuidBySwitchPanel = value; }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so a caller holding it sees each rebuild done by
    /// UpdateSkillAttr.
    /// </summary>
    public Dictionary<int, int> SkillAddDict
    {
        get { return m_SkillAddDict; }
    }

    //强化后的强化等级词缀
    private Dictionary<int, int> m_SkillAddDict = new Dictionary<int, int>();

    //true 镶嵌 false 强化,镶嵌分解强化类型缓存
    private bool m_CacheEnOrUnEquip;

    //是否镶嵌或分解强化
    //true == 镶嵌
    //false == 强化
    public bool CacheEnOrUnEquip
    {
        get { return m_CacheEnOrUnEquip; }
        set { m_CacheEnOrUnEquip = value; }
    }

    public int CacheSelectHoleIndex
    {
        get { return m_CacheSelectHoleIndex; }
        set { m_CacheSelectHoleIndex = value; }
    }

    public CItem CacheSelectEquip
    {
        get { return m_CacheSelectEquip; }
        set { m_CacheSelectEquip = value; }
    }

    public CItem CacheSelectStone
    {
        get { return m_CacheSelectStone; }
        // A null assignment is ignored, so the cached stone cannot be cleared through this
        // property, and ClearData leaves it in place too.
        set
        {
            if (value == null)
            {
                return;
            }

            m_CacheSelectStone = value;
        }
    }

    public void LevelUp()
    {
        //发送消息 进制强化
        CG_EquipSuitStone_Ask msg = new CG_EquipSuitStone_Ask();
        // Type 1 requests a level-up, where OnInsertHole sends Type 0. The Component field carries
        // the slot number resolved from the cached equipment's GUID, so CacheSelectEquip must be
        // non-null here.
        msg.Type = 1;
        msg.Index = m_CacheSelectHoleIndex;
        msg.Component = GameManager.gameManager.PlayerDataPool.EquipPack
            .GetEquipComponetByGuId(m_CacheSelectEquip.ItemGuid);
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Resets only the mode, equipment and hole; the cached stone, CacheTipMessage and the
    /// switch-panel GUID keep their values.
    /// </summary>
    public void ClearData()
    {
        CacheEnOrUnEquip = false;
        CacheSelectEquip = null;
        CacheSelectHoleIndex = -1;
    }

    /**
	 * 镶嵌孔
	 */
    public void OnInsertHole()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21024, 1f);

        //发送消息 进制镶嵌
        CG_EquipSuitStone_Ask msg = new CG_EquipSuitStone_Ask();
        // Same request shape as LevelUp with Type 0; the sound plays before the send whatever the
        // outcome.
        msg.Type = 0;
        msg.Index = m_CacheSelectHoleIndex;
        msg.Component = GameManager.gameManager.PlayerDataPool.EquipPack
                            .GetEquipComponetByGuId(m_CacheSelectEquip.ItemGuid);

        NetworkSystem.Instance.SendMessage(msg);
    }

    public void UpdateEquipSetStone(int nComponent, int nIndex, SMDSuitStone vStone)
    {
        // A fixed tip is shown only when the incoming stone is above level 1, so a fresh level-1
        // inlay gets no tip.
        if (vStone.Level > 1)
        {
            MessageTipManager.ShowTips(2070021);
        }

        if (!string.IsNullOrEmpty(CacheTipMessage))
        {
            // The queued message is shown once and then emptied, so the next update does not
            // repeat it.
            MessageTipManager.ShowTips(CacheTipMessage);
            CacheTipMessage = string.Empty;
        }
        // The hole is cached before the data is stored and the events fire, so that
        // GetEquipSetStone below reads this hole's new stone.
        m_CacheSelectHoleIndex = nIndex;

        // Stored before any event fires, so listeners that read PlayerDataPool see the new stone.
        GameManager.gameManager.PlayerDataPool.UpdateEquipSuitData(nComponent, nIndex, vStone); //存数据

        // ------------ 更新面板UI表现 ---------------------
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateholeByInsertStone, 1);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateEquipByInsertStone);
        // Also depends on CacheSelectEquip still being set; if it is null, GetEquipSetStone logs
        // an error and the effect event receives null.
        var equipSetStone = GetEquipSetStone();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateStoneEffect,
                                         equipSetStone, false);
        GameManager.gameManager.UpAndRedPointManager.CheckEquipRedPoint();


        bool ReturnRedPoint = this.EquipSetStoneRedPointCheck();
        CEventManager.Instance.FireEvent(EEventType.Event_CheckEquipSetStoneRedPoint, ReturnRedPoint);
    }

    public void UpdateSkillAttr(List<SkillAddtion> vSkillList)
    {
        // The dictionary is rebuilt from scratch, so an empty list leaves it empty.
        m_SkillAddDict.Clear();
        for (int i = 0; i < vSkillList.Count; i++)
        {
            SkillAddtion skillAdd = vSkillList[i];
            // A repeated SkillBaseId keeps the later entry; for example, [(5,1),(5,3)] gives
            // {5:3}.
            if (m_SkillAddDict.ContainsKey(skillAdd.SkillBaseId))
            {
                m_SkillAddDict[skillAdd.SkillBaseId] = skillAdd.SkillAddLevel;
            }
            else
            {
                m_SkillAddDict.Add(skillAdd.SkillBaseId, skillAdd.SkillAddLevel);
            }
        }
    }

    public bool EquipSetStoneRedPointCheck()
    {
        return GameManager.gameManager.UpAndRedPointManager.CheckSuiStoneRedPoint();
    }

    #region ------------------------------ 功能函数 ------------------------------

    /// <summary>
    /// True when any stone in the list has the given Id; a null or empty list gives false.
    /// </summary>
    private bool CheckSameStone(List<EquipSetStone> vList, int nStoneId)
    {
        List<EquipSetStone> vEquipSetStoneList = vList;
        if (vEquipSetStoneList == null || vEquipSetStoneList.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < vEquipSetStoneList.Count; i++)
        {
            if (vEquipSetStoneList[i].Id == nStoneId)
            {
                return true;
            }
        }

        return false;
    }

    public string GetQualityColor(int nLevel)
    {
        // Levels are grouped into bands that pick colour indexes 1..5; for example, level 6 falls
        // in the 5..7 band and gets index 3. Level 0, negative levels and levels above 16 all get
        // index 0.
        switch (nLevel)
        {
            case 1:
            case 2:
                return ColorManager.EquipSetStoneColor[1];
            case 3:
            case 4:
                return ColorManager.EquipSetStoneColor[2];
            case 5:
            case 6:
            case 7:
                return ColorManager.EquipSetStoneColor[3];
            case 8:
            case 9:
            case 10:
                return ColorManager.EquipSetStoneColor[4];
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
                return ColorManager.EquipSetStoneColor[5];
            default:
                return ColorManager.EquipSetStoneColor[0];
        }
    }

    /// <summary>
    /// Linear search that returns the first row whose EquipType and Level match and whose StoneType
    /// matches, with a negative stoneType matching any stone type. Returns null when no row fits.
    /// </summary>
    public FB_EquipSetStone GetEquipSlotSetAttrData(int equipType, int stoneType, int level,
        bool isFromForLoop = false, List<FB_EquipSetStone> equipSetStone = null)
    {
        // A caller-supplied list is used only when isFromForLoop is true. CheckEquipSlotStone
        // passes the list it already fetched this way; in every other case the provider's full
        // list is read.
        if (!isFromForLoop || (isFromForLoop && equipSetStone == null))
        {
            equipSetStone = FB_EquipSetStoneProvider.Instance.ListData;
        }

        for (int i = 0; i < equipSetStone.Count; i++)
        {
            if (equipSetStone[i].EquipType == equipType)
            {
                if (equipSetStone[i].StoneType == stoneType || stoneType < 0)
                {
                    if (equipSetStone[i].Level == level)
                    {
                        return equipSetStone[i];
                    }
                }
            }
        }

        return null;
    }

    public EquipSetStone GetEquipSetStone()
    {
        if (m_CacheSelectEquip == null || m_CacheSelectEquip.ItemGuid <= 0)
        {
            LogModule.ErrorLog("m_CacheSelectEquip is Null Or ItemGuid <= 0");
            return null;
        }

        // Only holes 0 and 1 exist per slot, so any other index is logged and rejected before it
        // is used to index the slot list.
        if (m_CacheSelectHoleIndex < 0 || m_CacheSelectHoleIndex > 1)
        {
            LogModule.ErrorLog("m_CacheSelectHoleIndex is " + m_CacheSelectHoleIndex);
            return null;
        }

        int equipType = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(
            m_CacheSelectEquip.ItemGuid);

        // The slot number comes from a GUID lookup in EquipPack, and the hole index then picks
        // that slot's stone.
        return GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(equipType)[m_CacheSelectHoleIndex];
    }

    /// <summary>
    /// 获取玩家已经镶嵌的装备石
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<EquipSetStone>> GetStoneDict()
    {
        // Groups every inlaid stone across all slots by stone Id, skipping Id <= 0 (empty holes).
        // The lists are new, but they hold the stored EquipSetStone objects themselves.
        var stoneDict = new Dictionary<int, List<EquipSetStone>>();

        foreach (var item in GameManager.gameManager.PlayerDataPool.EquipSuitStoneData)
        {
            List<EquipSetStone> filteredList = (List<EquipSetStone>)item.Value;

            for (int i = 0; i < filteredList.Count; i++)
            {
                if (filteredList[i].Id > 0)
                {
                    List<EquipSetStone> stoneList;
                    if (!stoneDict.ContainsKey(filteredList[i].Id))
                    {
                        stoneList = new List<EquipSetStone>();
                        stoneDict.Add(filteredList[i].Id, stoneList);
                    }
                    else
                    {
                        stoneList = stoneDict[filteredList[i].Id];
                    }

                    stoneList.Add(filteredList[i]);
                }
            }
        }

        return stoneDict;
    }

    /// <summary>
    /// Previews a level-up of the cached hole on cloned data and reports which rank that stone
    /// would reach among all stones sharing nItemId. For example, if the real levels are [5,3,3]
    /// and a level-3 stone is raised, the preview is [5,4,3]. They first differ at position 2, so
    /// nRealSuiNum is 2 and the method returns 4. If the slot or the Id is absent, it returns 0
    /// with nRealSuiNum 0.
    /// </summary>
    public int GetNextLevel(int nItemId, int nSuitNum, out int nRealSuiNum)
    {
        nRealSuiNum = 0;
        var selectStoneDict = new Dictionary<int, List<EquipSetStone>>();
        foreach (var item in GameManager.gameManager.PlayerDataPool.EquipSuitStoneData)
        {
            int key = item.Key;
            List<EquipSetStone> dataList = item.Value;
            // Each stone is cloned into a pooled list so the simulated raise below never changes
            // the stored slot data.
            List<EquipSetStone> cloneList = MyListPool<EquipSetStone>.Get();

            for (int i = 0; i < dataList.Count; i++)
            {
                EquipSetStone Clone = new EquipSetStone(dataList[i]);
                cloneList.Add(Clone);
            }

            selectStoneDict.Add(key, cloneList);
        }

        int equipSlot = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(
            m_CacheSelectEquip.ItemGuid);

        if (selectStoneDict.ContainsKey(equipSlot))
        {
            #region -------------- 找到镶嵌位置所属的片区，把这个数据置为下一级 --------------

            int level = selectStoneDict[equipSlot][m_CacheSelectHoleIndex].Level;
            // The level is capped at 15; for example, 3 becomes 4, and both 14 and 15 become 15.
            int MaxLevel = 15;
            if (level + 1 < MaxLevel)
            {
                level++;
            }
            else
            {
                level = MaxLevel;
            }
            // The third argument is derived as slot * 2 + hole; for example, slot 4 and hole 1
            // give 9.
            selectStoneDict[equipSlot][m_CacheSelectHoleIndex].SetStoneData(
                selectStoneDict[equipSlot][m_CacheSelectHoleIndex].Id, level,
                equipSlot * 2 + m_CacheSelectHoleIndex);

            #endregion

            #region -------------- 把临时词条与实体词条对比，找出一样的部分 ---------------

            // Regroups the cloned stones by Id, skipping empty holes, in the same way GetStoneDict
            // groups the real ones.
            var otherStoneDict = new Dictionary<int, List<EquipSetStone>>();
            foreach (var item in selectStoneDict)
            {
                List<EquipSetStone> stoneDatas = item.Value;

                for (int i = 0; i < stoneDatas.Count; i++)
                {
                    if (stoneDatas[i].Id <= 0)
                    {
                        continue;
                    }

                    List<EquipSetStone> stoneList;
                    if (!otherStoneDict.ContainsKey(stoneDatas[i].Id))
                    {
                        stoneList = MyListPool<EquipSetStone>.Get();
                        otherStoneDict.Add(stoneDatas[i].Id, stoneList);
                    }
                    else
                    {
                        stoneList = otherStoneDict[stoneDatas[i].Id];
                    }

                    stoneList.Add(stoneDatas[i]);
                }
            }

            #endregion

            EquipSetStone vStone = null;
            if (otherStoneDict.ContainsKey(nItemId))
            {
                // GetStoneDict builds fresh lists, so sorting here does not reorder the stored
                // slot data. The raise keeps the stone's Id, so both dictionaries hold nItemId
                // with lists of equal length.
                List<EquipSetStone> defaultList = GetStoneDict()[nItemId];
                defaultList.Sort((holeLeft, holeRight) => holeRight.Level - holeLeft.Level);
                List<EquipSetStone> CurList = otherStoneDict[nItemId];
                CurList.Sort((holeLeft, holeRight) => holeRight.Level - holeLeft.Level);

                for (int i = 0; i < defaultList.Count; i++)
                {
                    if (defaultList[i].Level != CurList[i].Level)
                    {
                        nRealSuiNum = i + 1;
                        break;
                    }
                }

                // If no level differs, the first rank is used.
                if (nRealSuiNum == 0)
                {
                    nRealSuiNum = 1;
                }

                return CurList[nRealSuiNum - 1].Level;
            }
            else
            {
                // On this path the pooled lists are handed back to MyListPool before the method
                // falls through and returns 0.
                foreach (var item in otherStoneDict)
                {
                    MyListPool<EquipSetStone>.Recycle(item.Value);
                }
                otherStoneDict.Clear();
            }
        }

        foreach (var item in selectStoneDict)
        {
            MyListPool<EquipSetStone>.Recycle(item.Value);
        }
        selectStoneDict.Clear();
        return 0;
    }

    /// <summary>
    /// 参数4，参数5，show都是要展示的数据
    /// 当前是找<参数4,和参数5>这两个数据，0是参数4，2是参数5，1是现有数据
    /// </summary>
    /// <param name="equipType"></param>
    /// <param name="stoneType"></param>
    /// <returns></returns>
    public (FB_EquipSetStoneGroupAttr showRuneAtr, int currentLevel, FB_EquipSetStoneGroupAttr
        bottomRuneAtr) GetSuitedTab(int equipType, int stoneType)
    {
        // The sum of the levels in hole stoneType over every slot in equipType's group gives the
        // tier. Only slots that pass CheckCanActiveGroupAttr are counted. equipType here is a slot
        // index, and typeIndexes turns it into the group.
        FB_EquipSetStoneGroupAttr vGroupAttrOne = null; // 0
        int total = 0;                                  // 1
        FB_EquipSetStoneGroupAttr vGroupAttrTwo = null; // 2
        int[] typeIndexes = { 1, 2, 3, 1, 2, 2, 2, 2, 3, 3, 0, 0 };

        var dict = GameManager.gameManager.PlayerDataPool.EquipSuitStoneData;
        foreach (var item in dict)
        {
            if (typeIndexes[equipType] == typeIndexes[item.Key])
            {
                if (CheckCanActiveGroupAttr(item.Key, stoneType))
                {
                    // item.Value is indexed by hole, so stoneType is used as the hole index.
                    total += item.Value[stoneType].Level;
                }
            }
        }

        List<FB_EquipSetStoneGroupAttr> vDatas = FB_EquipSetStoneGroupAttrProvider.Instance.ListData;
        // Rows are taken in list order: each row at or below total becomes the current tier, and
        // the first row above it becomes the next tier and ends the scan. For example, with rows
        // at 10, 20 and 30 and a total of 25, the result is (row20, 25, row30). A total of 5 gives
        // (null, 5, row10), and 35 gives (row30, 35, null).
        for (int i = 0; i < vDatas.Count; ++i)
        {
            if (typeIndexes[equipType] == vDatas[i].EquipType &&
                stoneType == vDatas[i].StoneType)
            {
                if (vDatas[i].Level <= total)
                {
                    vGroupAttrOne = vDatas[i];
                }
                else
                {
                    vGroupAttrTwo = vDatas[i];
                    break;
                }
            }
        }

        return (vGroupAttrOne, total, vGroupAttrTwo);
    }

    public (FB_EquipSetStoneGroupAttr first, int second, FB_EquipSetStoneGroupAttr third)
        OtherPlayerGetSuitedTab(List<EquipSetStone> vlist)
    {
        int equipType = -1;
        int stoneType = -1;

        FB_EquipSetStoneGroupAttr vGroupAttrOne = null;
        FB_EquipSetStoneGroupAttr vGroupAttrTwo = null;
        int total = 0;

        // An empty list returns (null, 0, null) without any lookup.
        if (vlist.Count <= 0)
            return (vGroupAttrOne, total, vGroupAttrTwo);


        // The first stone's Id alone picks the group and the stone type from six fixed Ids; any
        // other Id returns (null, 0, null).
        if (vlist[0].Id == 103200002)
        {
            equipType = 1;
            stoneType = 0;
        }
        else if (vlist[0].Id == 103200003)
        {
            equipType = 2;
            stoneType = 0;
        }
        else if (vlist[0].Id == 103200004)
        {
            equipType = 3;
            stoneType = 0;
        }
        else if (vlist[0].Id == 103200011)
        {
            equipType = 1;
            stoneType = 1;
        }
        else if (vlist[0].Id == 103200012)
        {
            equipType = 2;
            stoneType = 1;
        }
        else if (vlist[0].Id == 103200013)
        {
            equipType = 3;
            stoneType = 1;
        }
        else
        {
            return (vGroupAttrOne, total, vGroupAttrTwo);
        }

        // Sums every non-null stone with no activation check, unlike GetSuitedTab; the tier scan
        // after it works the same way.
        for (int k = 0; k < vlist.Count; k++)
        {
            if (vlist[k] != null)
            {
                total = total + vlist[k].Level;
            }
        }

        List<FB_EquipSetStoneGroupAttr> vDatas = FB_EquipSetStoneGroupAttrProvider.Instance.ListData;
        for (int i = 0; i < vDatas.Count; ++i)
        {
            if (equipType == vDatas[i].EquipType && stoneType == vDatas[i].StoneType)
            {
                if (vDatas[i].Level <= total)
                {
                    vGroupAttrOne = vDatas[i];
                }
                else
                {
                    vGroupAttrTwo = vDatas[i];
                    break;
                }
            }
        }

        return (vGroupAttrOne, total, vGroupAttrTwo);
    }

    /// <summary>
    /// Returns a new list of every group row for equipType's group and stoneType, in provider
    /// order; equipType is a slot index, as in GetSuitedTab.
    /// </summary>
    public List<FB_EquipSetStoneGroupAttr> GetEquipSetStoneGroupAttrList(int equipType, int stoneType)
    {
        List<FB_EquipSetStoneGroupAttr> vDatas = new List<FB_EquipSetStoneGroupAttr>();
        int[] typeIndexes = { 1, 2, 3, 1, 2, 2, 2, 2, 3, 3, 0, 0 };
        List<FB_EquipSetStoneGroupAttr> tempList = FB_EquipSetStoneGroupAttrProvider.Instance.ListData;
        for (int i = 0; i < tempList.Count; ++i)
        {
            if (tempList[i].EquipType == typeIndexes[equipType] && tempList[i].StoneType == stoneType)
            {
                vDatas.Add(tempList[i]);
            }
        }

        return vDatas;
    }

    /// <summary>
    /// 获取石头对用的词条类型
    /// </summary>
    /// <param name="nStoneId"></param>
    /// <returns></returns>
    public int GetFirstComponentByStoneId(int nStoneId)
    {
        // Returns the EquipType of the first config row whose level-up item list contains
        // nStoneId, or -1 when no row contains it.
        List<FB_EquipSetStone> vDatas = FB_EquipSetStoneProvider.Instance.ListData;
        for (int i = 0; i < vDatas.Count; ++i)
        {
            for (int j = 0; j < vDatas[i].LevelUpItemIdListLength; ++j)
            {
                if (vDatas[i].GetLevelUpItemIdList(j) == nStoneId)
                {
                    return vDatas[i].EquipType;
                }
            }
        }

        return -1;
    }

    public static string GetNameOfGroup(int stoneType, int equipType)
    {
        // Joins three client strings whose ids are offset by the arguments; for example, stoneType
        // 1 and equipType 2 read 2070003, 2070006 and then 2070004.
        return StrDictionary.GetClientDictionaryString(2070002 + stoneType) +
               StrDictionary.GetClientDictionaryString(2070004 + equipType) +
               StrDictionary.GetClientDictionaryString(2070004);
    }

    /// <summary>
    /// Here equipType is a group number compared against the values of typeIndexes, not a slot
    /// index. totalNum counts the slots in that group: 2 for groups 0 and 1, 5 for group 2 and 3
    /// for group 3. vCount counts those slots whose hole stoneType holds a stone above level 0 that
    /// can also be activated; for example, three such slots in group 2 give "(3/5)".
    /// </summary>
    public string GetCountStringOfGroup(int stoneType, int equipType)
    {
        int vCount = 0;
        int totalNum = 0;
        int[] typeIndexes = { 1, 2, 3, 1, 2, 2, 2, 2, 3, 3, 0, 0 };
        for (int i = 0; i < typeIndexes.Length; ++i)
        {
            if (typeIndexes[i] == equipType)
            {
                var stones = GameManager.gameManager.PlayerDataPool.GetEquipSuitStone(i);
                if (stones != null && stones.Count > stoneType && stones[stoneType].Level > 0)
                {
                    if (CheckCanActiveGroupAttr(i, stoneType))
                    {
                        ++vCount;
                    }
                }

                ++totalNum;
            }
        }

        // The builder is borrowed from the pool and handed back after ToString, so it must not be
        // used after Recycle.
        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append("(");
        strBuilder.Append(vCount);
        strBuilder.Append("/");
        strBuilder.Append(totalNum);
        strBuilder.Append(")");
        var result = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return result;
    }

    public string OtherPlayerGetCountStringOfGroup(int stoneType, int equipType, ShowItem nItemShow)
    {
        int vCount = 0;
        int totalNum = 0;

        // The loop only ever picks list number stoneType, so vCount is that list's Count, or 0
        // when there are fewer lists.
        for (int i = 0; i < nItemShow.EquipSuitDataList.Count; i++)
        {
            if (i == stoneType)
            {
                vCount = nItemShow.EquipSuitDataList[i].Count;
            }
        }

        int[] typeIndexes = { 1, 2, 3, 1, 2, 2, 2, 2, 3, 3, 0, 0 };
        for (int i = 0; i < typeIndexes.Length; ++i)
        {
            if (typeIndexes[i] == equipType)
            {
                ++totalNum;
            }
        }

        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append("(");
        strBuilder.Append(vCount);
        strBuilder.Append("/");
        strBuilder.Append(totalNum);
        strBuilder.Append(")");
        var result = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        return result;
    }

    /// <summary>
    /// 物品是否能镶嵌
    /// </summary>
    /// <param name="stoneIndex">哪个孔，0,1</param>
    /// <returns></returns>
    public bool CheckCanSetStone(int stoneIndex = -1)
    {
        // -1 时代表使用默认值，点击镶嵌孔时使用默认值
        if (stoneIndex == -1)
        {
            // -1 falls back to the cached hole; any other value is passed through to the static
            // check as given.
            stoneIndex = CacheSelectHoleIndex;
        }
        return CheckCanSetStone(CacheSelectEquip, stoneIndex);
    }

    /// <summary>
    /// 物品是否能镶嵌
    /// </summary>
    /// <param name="equip">挂在身上的装备</param>
    /// <param name="stoneIndex">哪个孔，0,1</param>
    /// <returns></returns>
    public static bool CheckCanSetStone(CItem equip, int stoneIndex)
    {
        // The checks run in order and the first match decides. Null, non-equipment or a hole
        // outside 0..1 gives false. Group 3 or IsShenZhuang gives true, as does an attribute Id
        // whose ten-thousands digit is 8. Otherwise hole 0 needs quality >= 5 and at least 2
        // stars, and hole 1 also needs JieLvl >= 7.
        if (equip == null || !equip.IsEquipMent() || stoneIndex < 0 || stoneIndex > 1)
        {
            return false;
        }
        if (equip.m_vEquipInfo == null && equip.GetEquipAttrTab == null)
        {
            return false;
        }
        if (typeIndexes == null)
        {
            typeIndexes = new int[] { 1, 2, 3, 1, 2, 2, 2, 2, 3, 3, 0, 0 };
        }
        #region 日月
        // The group is taken from m_vEquipInfo.Component directly, not from a GUID lookup in
        // EquipPack as the instance methods do.
        if (typeIndexes[equip.m_vEquipInfo.Component] == 3)
        {
            return true;
        }
        #endregion

        #region 套装装备
        if (equip.GetEquipAttrTab.IsShenZhuang)
        {
            return true;
        }
        #endregion

        int quality = -1;
        if (equip.m_vItemInfo != null)
        {
            quality = equip.m_vItemInfo.Quality;
        }
        else
        {
            quality = equip.GetQuality();
        }

        int nStar = equip.StartCount;

        #region 武器
        // Id % 100000 / 10000 isolates the ten-thousands digit; for example, Id 1283456 gives
        // 83456 / 10000 = 8.
        if (equip.GetEquipAttrTab.Id % 100000 / 10000 == 8)
        {
            return true;
        }
        #endregion

        if (stoneIndex==0)
        {
           return quality >= 5 && nStar >= 2;
        }

        int fabaoLevel = -1;
        fabaoLevel = equip.m_vEquipInfo.JieLvl;
        return quality >= 5 && nStar >= 2 && fabaoLevel >= 7;
    }

    /// <summary>
    /// 物品是否能激活套装词条组
    /// </summary>
    /// <returns></returns>
    public bool CheckCanActiveGroupAttr(int component, int stoneType = -1)
    {
        // An empty slot yields a null item, and the static check then returns false.
        return CheckCanActiveGroupAttr(
            GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipedItemByComponent(component),
            stoneType);
    }

    /// <summary>
    /// 物品是否能激活套装词条组
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    public static bool CheckCanActiveGroupAttr(CItem equip, int stoneType = -1)
    {
        if (equip == null || !equip.IsEquipMent())
        {
            return false;
        }

        // Hole type 0 passes for any equipment. Other types pass on group-3 slots, or on slots 0
        // and 3 when RMBAttribute > 0. Otherwise they need quality >= 5 and an attribute-table
        // StarCount of at least 3.
        if (stoneType == 0)
        {
            return true;
        }
        int[] typeIndexes = { 1, 2, 3, 1, 2, 2, 2, 2, 3, 3, 0, 0 };
        int equipSlot = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(
            equip.ItemGuid);
        if (typeIndexes[equipSlot] == 3)
        {
            return true;
        }

        //防具和腰带，充值材料可激活
        if (equipSlot == 3 || equipSlot == 0)
        {
            if (equip.GetEquipAttrTab.RMBAttribute > 0)
            {
                return true;
            }
        }
        return equip.GetQuality() >= 5 && equip.GetEquipAttrTab.StarCount >= 3;
    }

    /// <summary>
    /// 物品是否能激活套装词条组
    /// </summary>
    /// <returns></returns>
    public bool OhterPlayerCheckCanActiveGroupAttr(CItem equip)
    {
        return OtherPlayerCheckCanActiveGroupAttr(equip);
    }

    /// <summary>
    /// 物品是否能激活套装词条组
    /// </summary>
    /// <param name="equip"></param>
    /// <returns></returns>
    public static bool OtherPlayerCheckCanActiveGroupAttr(CItem equip)
    {
        // The slot comes from the attribute table's Component, not from the local EquipPack.
        // Components 2 and 8 pass; all others need quality >= 5 and StartCount >= 2.
        if (equip == null)
        {
            return false;
        }

        if (equip.GetEquipAttrTab.Component == 2 || equip.GetEquipAttrTab.Component == 8)
        {
            return true;
        }

        return equip.GetQuality() >= 5 && equip.StartCount >= 2;
    }

    //筛选已穿戴的的排好序的装备
    private List<int> GetEquipedComonents()
    {
        // Lists the attribute-table Component of every item in EquipPack, sorted ascending with
        // duplicates kept.
        List<int> vlist = new List<int>();
        List<CItem> equipList = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
        for (int i = 0; i < equipList.Count; i++)
        {
            vlist.Add(equipList[i].GetEquipAttrTab.Component);
        }

        vlist.Sort((left, right) => { return left - right; });
        return vlist;
    }

    /// <summary>
    /// 检测装备身上镶嵌的石头是否可以升阶
    /// </summary>
    /// <param name="item">物品</param>
    /// <returns>true:有石头可以升阶</returns>
    public static bool CheckEquipSlotStone(CItem item)
    {
        // Returns true as soon as one hole of the item's slot is below level 15, has a config row
        // for the next level and passes CheckCanSetStone, with both level-up materials held in the
        // backpack. The hole index is used as the stone type for the row lookup. A slot with no
        // stone data returns false.
        var suitStoneData = GameManager.gameManager.PlayerDataPool.EquipSuitStoneData;
        //计算当前物品的类型
        var equipType = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipComponetByGuId(item.ItemGuid);
        if (suitStoneData.TryGetValue(equipType, out var slitStones))
        {
            var configDatas = FB_EquipSetStoneProvider.Instance.ListData;
            for (int slotId = 0; slotId < slitStones.Count; ++slotId)
            {
                var stone = slitStones[slotId];
                // 找出槽位能不能升级，材料是不是已经足够
                var config = GameManager.gameManager.EquipSetStoneManager.GetEquipSlotSetAttrData(equipType, 
                    slotId, stone.Level + 1, true, configDatas);
                if (config != null && stone.Level < 15)
                {
                    //魔粹的类型
                    var itemId1 = config.GetLevelUpItemIdList(0);
                    //寰晶的类型
                    var itemId2 = config.GetLevelUpItemIdList(1);
                    //魔粹升级到下一级需要的数量
                    var needItemCount1 = config.GetLevelUpItemCountList(0);
                    //寰晶升级到下一级需要的数量
                    var needItemCount2 = config.GetLevelUpItemCountList(1);
                    //当前拥有的魔粹的数量
                    var ownItemCount1 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId1);
                    //当前拥有的寰晶的数量
                    var ownItemCount2 = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId2);
                    //如果物品能镶嵌 && // 魔粹足够 && // 寰晶足够
                    if (CheckCanSetStone(item, slotId) && ownItemCount1 >= needItemCount1 && ownItemCount2 >= needItemCount2)
                    {
                        return true;

                    }


                }
            }
        }

        return false;
    }

    #endregion
}
