/*
 * Keeps a pooled list of chat messages in arrival order, capped at a maximum count. When the list
 * is full, adding a message evicts and recycles the oldest one. The list is taken from MyListPool
 * in the constructor and handed back in Dispose, so the container should not be used after
 * disposal. Enqueue and Dequeue treat the list as a first-in, first-out queue.
 */
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// 聊天信息容器
/// </summary>
public class ChatContainer : System.IDisposable
{
    /// <summary>
    /// 聊天信息列表
    /// </summary>
    private List<ChatInfo> m_ChatInfoList;
    public List<ChatInfo> ChatInfoList
    {
        get { return m_ChatInfoList; }
    }

    /// <summary>
    /// 最大缓存个数
    /// </summary>
    private int m_MaxCount = 100;
    public int MaxCount
    {
        get { return m_MaxCount; }
    }
   
    public void Dispose()
    {
        MyListPool<ChatInfo>.Recycle(m_ChatInfoList);
    }

    #region CleanUp
    public ChatContainer()
    {
        m_ChatInfoList = MyListPool<ChatInfo>.Get();
        CleanUp();
    }

    public void CleanUp()
    {
        for (int i = 0; i < m_ChatInfoList.Count; i++)
        {
            m_ChatInfoList[i].CleanUp();
        }
        m_ChatInfoList.Clear();
        // Resets the cap to 100, so any earlier SetMaxCount value is lost.
        m_MaxCount = 100;
    }

    public ChatInfo GetChatInfoByIndex(int nIndex)
    {
        // An out-of-range index returns null instead of throwing.
        if (nIndex < 0 || nIndex >= m_ChatInfoList.Count)
        {
            return null;
        }
        return m_ChatInfoList[nIndex];
    }

    public void RemoveChatInfo(int nIndex)
    {
        if (nIndex < 0 || nIndex >= m_ChatInfoList.Count)
        {
            return;
        }
        ChatInfo chatInfo = m_ChatInfoList[nIndex];
        m_ChatInfoList.Remove(chatInfo);
        chatInfo.Recycle();
    }

    public void SetMaxCount(int nMax)
    {
        m_MaxCount = nMax;
    }

    public int GetCount()
    {
        return m_ChatInfoList.Count;
    }
    #endregion

    /// <summary>
    /// 添加指定聊天信息
    /// </summary>
    /// <param name="vChatInfo"></param>
    public void AddChatInfo(ChatInfo vChatInfo)
    {
        // The same instance added twice is stored only once.
        if(m_ChatInfoList.Contains(vChatInfo))
        {
            return;
        }
        // Only one entry is evicted per add. With a cap of 100 and 100 entries, the oldest is
        // recycled and the count stays 100. If the cap is lowered below the current count, the
        // count does not shrink.
        if (m_ChatInfoList.Count >= m_MaxCount)//如果超过最大缓存 移除最先聊天信息
        {
            ChatInfo info = m_ChatInfoList.First();
            m_ChatInfoList.Remove(info);
            info.Recycle();
        }
        m_ChatInfoList.Add(vChatInfo);

        //系统消息需要保存留做[消息]页使用
        if (vChatInfo.Channal == Shark.EChannalType.System)
        {
            // The save runs after the message is stored.
            GameManager.gameManager.FriendManager.SaveSysMsg();
        }
    }

    /// <summary>
    /// Unlike AddChatInfo, this skips the duplicate check and the system-message save.
    /// </summary>
    public void AddFriendSysMsg(ChatInfo vChatInfo)
    {
        if (m_ChatInfoList.Count >= m_MaxCount)//如果超过最大缓存 移除最先聊天信息
        {
            ChatInfo info = m_ChatInfoList.First();
            m_ChatInfoList.Remove(info);
            info.Recycle();
        }
        m_ChatInfoList.Add(vChatInfo);
    }

    /// <summary>
    /// 添加指定聊天容器
    /// </summary>
    /// <param name="vChatContainer"></param>
    public void AddChatInfo(ChatContainer vChatContainer)
    {
        // Entries move here without cap or duplicate checks. The source is cleared without
        // recycling them, since this list now holds them.
        m_ChatInfoList.AddRange(vChatContainer.ChatInfoList);
        vChatContainer.ClearChatInfo();
    }

    /// <summary>
    /// 清除聊天信息
    /// </summary>
    public void ClearChatInfo()
    {
        m_ChatInfoList.Clear();
    }

    #region 队列模拟
    public void Enqueue(ChatInfo vChatInfo)
    {
        AddChatInfo(vChatInfo);
    }

    public ChatInfo Dequeue()
    {
        // Returns null when the list is empty. The removed message is not recycled, so the caller
        // is left holding it.
        if (m_ChatInfoList.Count <= 0)
        {
            return null;
        }
        ChatInfo info= m_ChatInfoList.First();
        m_ChatInfoList.Remove(info);
        return info;
    }
    #endregion
}
