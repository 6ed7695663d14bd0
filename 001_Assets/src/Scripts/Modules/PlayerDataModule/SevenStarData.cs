/*
 * Holds the server's list of seven star entries and decides which one can show a red point for
 * activation or level-up. The sync methods replace the list, append to it or swap entries in it,
 * and the getters scan it by Id. Level config rows are keyed as id*10000 + level, so star 3 at
 * level 5 reads row 30005. IsRedCanActiveOrLvUp() is gated by a function-open bit and returns the
 * first config Id whose per-id check passes, or -1.
 */
using System.Collections.Generic;
using Shark;

public class SevenStarData
{
    private List<Shark.SMDSevenStartLevelUpData> m_DicSevenDataList;//服务器数据
    /// <summary>
    /// Exposes the stored list reference. After SyncSevenStarData assigns the message's list, a
    /// reference taken earlier is no longer the stored list.
    /// </summary>
    public List<Shark.SMDSevenStartLevelUpData> SevenDataList => m_DicSevenDataList;


    public Shark.SMDSevenStartLevelUpData GetSevenDatabyId(int sid)
    {
        if (SevenDataList == null)
            return null;

        for (int i = 0; i < SevenDataList.Count; i++)
        {
            var item = SevenDataList[i];
            if (item != null && item.Id == sid)
            {
                return item;
            }
        }
        return null;
    }

    public bool IsSevenStarLvMaxById(int sId, int ssLv)
    {
        // Looks for the row of the next level: for sId 2 and ssLv 4 the key is 20005. A missing
        // row means max level, but level 0 never counts as max.
        int par = sId * 10000 + (ssLv + 1);
        var cfg = FB_SevenStartBaseLevelUpProvider.Instance.GetDataById(par);
        if (null == cfg && ssLv != 0)
            return true;

        return false;
    }

    public int IsRedCanActiveOrLvUp()
    {
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.m_FunctionOpen, 521))
        {
            return -1;
        }

        var cfgList = FB_SevenStartBaseProvider.Instance.GetData();
        foreach (KeyValuePair<int, Shark.FB_SevenStartBase> itemKV in cfgList)
        {
            var item = itemKV.Value; ;
            if (item != null && IsRedCanActiveOrLvUp(item.Id))
            {
                return item.Id;
            }
        }
        return -1;
    }

    public bool IsRedCanActiveOrLvUp(int ssId)
    {
        if (ssId == 7)//如有7星勇士激活，需要全部开启才行
        {
            var datalist = GameManager.gameManager.SevenStarData.SevenDataList;
            if (datalist == null || datalist.Count < 6)
                return false;
        }

        var sevenSData = GetSevenDatabyId(ssId);
        // With no server entry the star is not yet active, so the level 1 row supplies the
        // activation cost. For example, ssId 4 reads row 40001.
        int par = ssId * 10000 + (sevenSData == null ? (1) : sevenSData.Level);
        var dataBaseLvup = FB_SevenStartBaseLevelUpProvider.Instance.GetDataById(par);

        // The cost check runs first. A missing row skips it, and a bag count below CostItemCount
        // blocks the red point.
        if (dataBaseLvup != null && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataBaseLvup.CostItemId) < dataBaseLvup.CostItemCount)
        {
            return false;
        }

        // A star that is not active, and has enough items or no cost row, can be activated.
        if (sevenSData == null)
        {
            return true;
        }
        else
        {
            // An active star needs its current-level row plus a next-level row, which
            // IsSevenStarLvMaxById confirms.
            if (dataBaseLvup != null && !GameManager.gameManager.SevenStarData.IsSevenStarLvMaxById(ssId, sevenSData.Level))
            {
                return true;
            }
        }

        return false;
    }

    public SevenStarData()
    {
        m_DicSevenDataList = new List<Shark.SMDSevenStartLevelUpData>();
        CleanUp();
    }

    public void SyncSevenStarData(Shark.SMDSevenStartData msg)
    {
        if (msg == null || msg.SevenStartLevelData == null)
        {
            return;
        }

        m_DicSevenDataList.Clear();
        List<Shark.SMDSevenStartLevelUpData> dataList = msg.SevenStartLevelData;
        if (null == dataList)
            return;
        // From here the stored list is the message's own list object, not a copy.
        m_DicSevenDataList = dataList;
    }

    public void SyncSevenStarDataById(Shark.SMDSevenStartLevelUpData msg)
    {
        if (msg == null)
            return;
        // Appends without looking for an existing Id, and GetSevenDatabyId returns the first match
        // it finds.
        m_DicSevenDataList.Add(msg);
    }

    public void SyncSevenStarLvUpDataById(Shark.SMDSevenStartLevelUpData msg)
    {
        if (msg == null)
            return;

        for (int i = 0; i < m_DicSevenDataList.Count; i++)
        {
            // Replaces every entry with a matching Id. An Id that is not in the list is not added.
            if (m_DicSevenDataList[i].Id == msg.Id)
                m_DicSevenDataList[i] = msg;
        }
    }

    private void CleanUp()
    {
        m_DicSevenDataList.Clear();
    }

}
