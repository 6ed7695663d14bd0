using System;
using System.Collections;
using System.Collections.Generic;
using Shark;

public class FriendContainer
{
    private List<FriendUnit> m_RecentList = new List<FriendUnit>();
    private Dictionary<int, List<long>> m_FriendGroup = new Dictionary<int, List<long>>();
    private Dictionary<long, FriendUnit> m_FriendDict = new Dictionary<long, FriendUnit>();
    private List<long> m_NoReadMsgList = new List<long>();
    private Dictionary<long, SMDFriendSendItemRecord> m_SendItemRecords = new Dictionary<long, SMDFriendSendItemRecord>();

    public List<long> NoReadMsgList { get { return m_NoReadMsgList; } }

    private List<long> m_beAddedFriendMsgList = new List<long>();
    public List<long> BeAddedFriendMsgList { get { return m_beAddedFriendMsgList; } }

    public List<FriendUnit> RecentList { get { return m_RecentList; } }
    public Dictionary<long, FriendUnit> FriendDict { get { return m_FriendDict; } }
    public Dictionary<int, List<long>> FriendGroup { get { return m_FriendGroup; } }
    
    public FriendContainer(SMDFriend vSmdFriend)
    {
        m_FriendGroup.Add(0, new List<long>());
        m_FriendGroup.Add(5, new List<long>());
        List<SMDFriendUnit> tFriends = vSmdFriend.Friends;
        for (int i = 0; i < tFriends.Count; i++)
        {
            SMDFriendUnit tSMDFriendUnit = tFriends[i];
            AddFriend(tSMDFriendUnit);
        }
        for (int i = 0; i < vSmdFriend.SendItemRecord.Count; i++)
        {
            SMDFriendSendItemRecord tSendItemRecord = vSmdFriend.SendItemRecord[i];
            SetSendItemRecord(tSendItemRecord);
        }
    }

    public void SetSendItemRecord(SMDFriendSendItemRecord vSendItemRecord)
    {
        if (vSendItemRecord != null)
        {
            long guid = vSendItemRecord.Guid;
            if (guid > 0)
            {
                if (m_SendItemRecords.ContainsKey(guid))
                {
                    m_SendItemRecords[guid] = vSendItemRecord;
                    return;
                }
                m_SendItemRecords.Add(guid, vSendItemRecord);
                return;
            }
        }
    }

    public int GetSendItemCount(long lGuid)
    {
        SMDFriendSendItemRecord record;
        if (m_SendItemRecords.TryGetValue(lGuid, out record))
        {
            return record.SendCount;
        }
        return 0;
    }

    private void AddFriendToGroup(int nGroup, long lGuid)
    {
        List<long> tGroupList = MyListPool<long>.Get();
        if (!m_FriendGroup.ContainsKey(nGroup))
        {
            m_FriendGroup.Add(nGroup, tGroupList);
        }
        else
        {
            tGroupList = m_FriendGroup[nGroup];
        }
        tGroupList.Add(lGuid);
    }

    public void AddFriend(SMDFriendUnit vSmdFriendUnit)
    {
        if (vSmdFriendUnit.Member.Guid == -1)
        {
            return;
        }
        int tGroup = vSmdFriendUnit.Group;
        FriendUnit tFU = new FriendUnit(vSmdFriendUnit);
        if (tGroup > 0 && tGroup < 5)
        {
            AddFriendToGroup(0, tFU.Guid);
        }
        AddFriendToGroup(tGroup, tFU.Guid);
        m_FriendDict[tFU.Guid] = tFU;
    }

    public int GetFrienCount()
    {
        int nCount = 0;
        IDictionaryEnumerator it = (IDictionaryEnumerator)m_FriendDict.GetEnumerator();
        while (it.MoveNext())
        {
            FriendUnit tSFriendData = it.Value as FriendUnit;
            if (tSFriendData.Group == 0)
            {
                nCount++;
            }
        }
        return nCount;
    }

    public void DelFriend(long lGuid)
    {
        m_FriendDict.Remove(lGuid);
        for (int i = 0; i < m_RecentList.Count; i++)
        {
            if (m_RecentList[i].Guid == lGuid)
            {
                m_RecentList[i].FriendPoint = 0;
            }
        }
        Dictionary<int, List<long>>.Enumerator it = m_FriendGroup.GetEnumerator();
        while (it.MoveNext())
        {
            it.Current.Value.Remove(lGuid);
        }
    }

    public void AddToBeAddedList(long guid)
    {
        if (guid != 1)
        {
            m_beAddedFriendMsgList.Add(guid);
        }
    }

    public void RemoveBeAddedList(long guid)
    {
        m_beAddedFriendMsgList.Remove(guid);
    }

    public void RemoveGroup(int nGroup)
    {
        List<long> tList = m_FriendGroup[nGroup];
        m_FriendGroup.Remove(nGroup);
        MyListPool<long>.Recycle(tList);
    }

    public void UpdateRecentToFriend(SMDFriendUnit vSmdFriendUnit)
    {
        for (int i = 0; i < RecentList.Count; i++)
        {
            if (RecentList[i].Guid == vSmdFriendUnit.Member.Guid)
            {
                RecentList[i].InitData(vSmdFriendUnit);
                break;
            }
        }
    }

    public void UpdateFriendUnit(SMDFriendUnit vSmdFriendUnit)
    {
        long lGuid = vSmdFriendUnit.Member.Guid;
        m_FriendDict[lGuid].InitData(vSmdFriendUnit);
    }

    public void UpdateFriendList(List<SMDFriendUnit> vSmdFriendUnitList)
    {
        for(int i = 0; i < vSmdFriendUnitList.Count; i++)
        {
            SMDFriendUnit tSmdFriendUnit = vSmdFriendUnitList[i];
            long lGuid = tSmdFriendUnit.Member.Guid;
            if (m_FriendDict.ContainsKey(lGuid))
            {
                m_FriendDict[lGuid].InitData(tSmdFriendUnit);
            }
        }
    }

    public void UpdateRecentList(List<SMDFriendUnit> vSmdFriendUnitList)
    {
        Dictionary<long, SMDFriendUnit> tSFDict = new Dictionary<long,SMDFriendUnit>();

        for(int i = 0; i < vSmdFriendUnitList.Count; i++)
        {
            tSFDict.Add(vSmdFriendUnitList[i].Member.Guid,vSmdFriendUnitList[i]);
        }

        for (int i = 0; i < m_RecentList.Count; i++)
        {
            FriendUnit tFU = m_RecentList[i];
            tFU.IsOnline = false;
            if (tSFDict.ContainsKey(tFU.Guid))
            {
                tFU.InitData(tSFDict[tFU.Guid]);
            }
        }
    }

    public bool IsFriend(long lGuid)
    {
        return m_FriendDict.ContainsKey(lGuid);
    }

    public bool IsFriendByGroup(long lGuid)
    {
        return m_FriendGroup[0].Contains(lGuid);
    }

    // 是否是黑名单
    // 在黑名单
    public bool IsBlackList(long lGuid)
    {
        if (m_FriendGroup[5].Contains(lGuid))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool IsBlackNameByGroup(long lGuid)
    {
        return m_FriendGroup[5].Contains(lGuid);
    }

    public bool IsRecent(long lGuid)
    {
        for (int i = 0; i < m_RecentList.Count; i++)
        {
            if (m_RecentList[i].Guid == lGuid)
            {
                return true;
            }
        }
        return false;
    }

    public FriendUnit GetFriendUnit(long lGuid)
    {
        FriendUnit tFriendUnit;
        if (m_FriendDict.TryGetValue(lGuid, out tFriendUnit))
        {
            return tFriendUnit;
        }
        for (int i = 0; i < m_RecentList.Count; i++)
        {
            if (m_RecentList[i].Guid == lGuid)
            {
                return m_RecentList[i];
            }
        }
        return null;
    }

    public void AddRecent(FriendUnit vFriendUnit)
    {
        if (!m_RecentList.Contains(vFriendUnit))
        {
            m_RecentList.Add(vFriendUnit);
            if (m_RecentList.Count > 20)
            {
                GameManager.gameManager.FriendManager.DelRecentRequest(m_RecentList[0].Guid);
                m_RecentList.RemoveAt(0);
            }
            GameManager.gameManager.FriendManager.SaveRecent();
        }
    }

    public bool IsRecentOnTop(long lGuid)
    {
        if(m_RecentList.Count <= 0)
        {
            return false;
        }
        return m_RecentList[m_RecentList.Count - 1].Guid == lGuid;
    }

    public void DelRecent(FriendUnit vFriendUnit)
    {
        m_RecentList.Remove(vFriendUnit);
    }

    public FriendUnit GetRecentFriendUnit(long lGuid)
    {
        for (int i = 0; i < m_RecentList.Count; i++)
        {
            if (lGuid == m_RecentList[i].Guid)
            {
                return m_RecentList[i];
            }
        }
        return null;
    }

    public void GetSortRecentList(long lTopGuid)
    {
        List<FriendUnit> rList = MyListPool<FriendUnit>.Get();
        List<FriendUnit> onLineList = MyListPool<FriendUnit>.Get(); ;
        List<FriendUnit> outLineList = MyListPool<FriendUnit>.Get();

        for (int i = 0; i < m_RecentList.Count; i++)
        {
            if (m_RecentList[i].IsOnline)
            {
                onLineList.Add(m_RecentList[i]);
            }
            else
            {
                outLineList.Add(m_RecentList[i]);
            }
        }
        for (int i = onLineList.Count; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(onLineList[j + 1].Guid))
                {
                    FriendUnit tFU = onLineList[j];
                    onLineList[j] = onLineList[j + 1];
                    onLineList[j + 1] = tFU;
                }
            }
        }
        if (lTopGuid != -1)
        {
            int count = -1;
            for (int i = 0; i < onLineList.Count; i++)
            {
                if (onLineList[i].Guid == lTopGuid)
                {
                    count = i;
                    break;
                }
            }
            if (count != -1)
            {
                FriendUnit tFU = onLineList[count];
                if (onLineList.Count > 1)
                {
                    for (int i = count; i >= 1; i--)
                    {
                        onLineList[i] = onLineList[i - 1];
                    }

                }
                onLineList[0] = tFU;
            }

        }

        outLineList.Sort((left, right) => {
            bool tLeftNoRead = GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(left.Guid);
            bool tRightNoRead = GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(right.Guid);
            if (tLeftNoRead == tRightNoRead)
            {
                return 0;
            }
            else
            {
                return tLeftNoRead ? -1 : 1;
            }
        });

        for (int i = outLineList.Count; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(outLineList[j + 1].Guid))
                {
                    FriendUnit tFU = outLineList[j];
                    outLineList[j] = outLineList[j + 1];
                    outLineList[j + 1] = tFU;
                }
            }
        }
        if (lTopGuid != -1)
        {
            int count = -1;
            for (int i = 0; i < outLineList.Count; i++)
            {
                if (outLineList[i].Guid == lTopGuid)
                {
                    count = i;
                    break;
                }
            }
            if (count != -1)
            {
                FriendUnit tFU = outLineList[count];
                if (outLineList.Count > 1)
                {
                    for (int i = count; i >= 1; i--)
                    {
                        outLineList[i] = outLineList[i - 1];
                    }

                }
                outLineList[0] = tFU;
            }
        }

        if (onLineList.Count > 0)
        {
            for (int j = 0; j < onLineList.Count; j++)
            {
                rList.Add(onLineList[j]);
            }
        }

        if (outLineList.Count > 0)
        {
            for (int j = 0; j < outLineList.Count; j++)
            {
                rList.Add(outLineList[j]);
            }
        }
        m_RecentList.Clear();
        m_RecentList.AddRange(rList);
        if (FriendManager.CacheSelectRecent > 0)
        {
            for (int k = 0; k < m_RecentList.Count; k++)
            {
                if (m_RecentList[k].Guid == FriendManager.CacheSelectRecent)
                {
                    m_RecentList[k].IsSelect = true;
                }
            }
        }
        MyListPool<FriendUnit>.Recycle(rList);
        MyListPool<FriendUnit>.Recycle(onLineList);
        MyListPool<FriendUnit>.Recycle(outLineList);
    }

    public List<FriendUnit> GetSortFriendList(EFriendGroup vGroup)
    {
        List<FriendUnit> rList = MyListPool<FriendUnit>.Get();
        List<FriendUnit> onLineList = null;
        List<FriendUnit> outLineList = null;
        List<long> tGuidList = null;
        switch (vGroup)
        {
            case EFriendGroup.t1:
                tGuidList = FriendGroup[(int)EFriendGroup.t1];
                break;
            case EFriendGroup.Black:
                tGuidList = FriendGroup[(int)EFriendGroup.Black];
                break;
        }
        GetOnLineList(tGuidList, out onLineList);
        GetOutLineList(tGuidList, out outLineList);
        if (onLineList.Count > 0)
        {
            for (int i = 0; i < onLineList.Count; i++)
            {
                rList.Add(onLineList[i]);
            }
        }

        if (outLineList.Count > 0)
        {
            for (int i = 0; i < outLineList.Count; i++)
            {
                rList.Add(outLineList[i]);
            }
        }
        MyListPool<FriendUnit>.Recycle(onLineList);
        MyListPool<FriendUnit>.Recycle(outLineList);
        return rList;
    }

    public List<FriendUnit> GetSortFriendList()
    {
        List<FriendUnit> rList = MyListPool<FriendUnit>.Get();
        List<FriendUnit> onLineList = null;
        List<long> tGuidList = null;
        tGuidList = FriendGroup[(int)EFriendGroup.t1];
        GetDiffOnLineList(tGuidList, out onLineList);
        if (onLineList.Count > 0)
        {
            for (int i = 0; i < onLineList.Count; i++)
            {
                rList.Add(onLineList[i]);
            }
        }
        return rList;
    }

    private void GetDiffOnLineList(List<long> vGuidList, out List<FriendUnit> vList)
    {
        vList = MyListPool<FriendUnit>.Get();
        IDictionaryEnumerator it = (IDictionaryEnumerator)FriendDict.GetEnumerator();
        while (it.MoveNext())
        {
            FriendUnit tSFriendData = it.Value as FriendUnit;
            for (int i = 0; i < vGuidList.Count; i++)
            {
                if (vGuidList[i] == tSFriendData.Guid && tSFriendData.IsOnline && tSFriendData.Sex != GameManager.gameManager.PlayerDataPool.AttrData.Sex && tSFriendData.Level >= 180)
                {
                    vList.Add(tSFriendData);
                }
            }
        }
        for (int i = vList.Count; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(vList[j + 1].Guid))
                {
                    FriendUnit tFU = vList[j];
                    vList[j] = vList[j + 1];
                    vList[j + 1] = tFU;
                }
            }
        }

        if (GameManager.gameManager.FriendManager.CacheFriendGuid != -1)
        {
            int count = -1;
            for (int i = 0; i < vList.Count; i++)
            {
                if (vList[i].Guid == GameManager.gameManager.FriendManager.CacheFriendGuid)
                {
                    count = i;
                    break;
                }
            }
            if (count != -1)
            {
                FriendUnit tFU = vList[count];
                if (vList.Count > 1)
                {
                    for (int i = count; i >= 1; i--)
                    {
                        vList[i] = vList[i - 1];
                    }

                }
                vList[0] = tFU;
            }
        }
    }

    private void GetOnLineList(List<long> vGuidList, out List<FriendUnit> vList)
    {
        vList = MyListPool<FriendUnit>.Get();
        IDictionaryEnumerator it = (IDictionaryEnumerator)FriendDict.GetEnumerator();
        while (it.MoveNext())
        {
            FriendUnit tSFriendData = it.Value as FriendUnit;
            for (int i = 0; i < vGuidList.Count; i++)
            {
                if (vGuidList[i] == tSFriendData.Guid && tSFriendData.IsOnline)
                {
                    vList.Add(tSFriendData);
                }
            }
        }
        for (int i = vList.Count; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(vList[j + 1].Guid))
                {
                    FriendUnit tFU = vList[j];
                    vList[j] = vList[j + 1];
                    vList[j + 1] = tFU;
                }
            }
        }

        if (GameManager.gameManager.FriendManager.CacheFriendGuid != -1)
        {
            int count = -1;
            for (int i = 0; i < vList.Count; i++)
            {
                if (vList[i].Guid == GameManager.gameManager.FriendManager.CacheFriendGuid)
                {
                    count = i;
                    break;
                }
            }
            if (count != -1)
            {
                FriendUnit tFU = vList[count];
                if (vList.Count > 1)
                {
                    for (int i = count; i >= 1; i--)
                    {
                        vList[i] = vList[i - 1];
                    }

                }
                vList[0] = tFU;
            }
        }
    }

    private void GetOutLineList(List<long> vGuidList, out List<FriendUnit> vList)
    {
        vList = MyListPool<FriendUnit>.Get();
        IDictionaryEnumerator it = (IDictionaryEnumerator)FriendDict.GetEnumerator();
        while (it.MoveNext())
        {
            FriendUnit tSFriendData = it.Value as FriendUnit;
            for (int i = 0; i < vGuidList.Count; i++)
            {
                if (vGuidList[i] == tSFriendData.Guid && !tSFriendData.IsOnline)
                {
                    vList.Add(tSFriendData);
                }
            }
        }
        for (int i = vList.Count; i > 0; i--)
        {
            for (int j = 0; j < i - 1; j++)
            {
                if (GameManager.gameManager.FriendManager.NoReadCountDict.ContainsKey(vList[j + 1].Guid))
                {
                    FriendUnit tFU = vList[j];
                    vList[j] = vList[j + 1];
                    vList[j + 1] = tFU;
                }
            }
        }
        if (GameManager.gameManager.FriendManager.CacheFriendGuid != -1)
        {
            int count = -1;
            for (int i = 0; i < vList.Count; i++)
            {
                if (vList[i].Guid == GameManager.gameManager.FriendManager.CacheFriendGuid)
                {
                    count = i;
                    break;
                }
            }
            if (count != -1)
            {
                FriendUnit tFU = vList[count];
                if (vList.Count > 1)
                {
                    for (int i = count; i >= 1; i--)
                    {
                        vList[i] = vList[i - 1];
                    }

                }
                vList[0] = tFU;
            }
        }
    }

    public void SetFriendIsOnLine(long lGuid)
    {
        FriendUnit tSFriendData;
        if (m_FriendDict.TryGetValue(lGuid, out tSFriendData))
        {
            tSFriendData.IsOnline = true;
        }
    }

    public void SetFriendIsOutLine(long lGuid)
    {
        FriendUnit tSFriendData;
        if (m_FriendDict.TryGetValue(lGuid, out tSFriendData))
        {
            tSFriendData.IsOnline = false;
        }
    }
}
