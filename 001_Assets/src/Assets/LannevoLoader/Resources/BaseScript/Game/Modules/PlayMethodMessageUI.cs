/*
 * Shows a one-line broadcast banner on a random timer and on request. Each frame, Update first
 * hides a banner that has been visible for 4 seconds. While the player's level is at or below the
 * server limit, it then counts down a random 180–300 second timer. When the timer runs out,
 * CreatePlayMethodMessage queues a table message that matches the player's level, and
 * UpdateShoutMessage dequeues the oldest queued chat and shows it. Event chats of type 0 skip the
 * queue and show at once. m_isOnShow and m_EndTime are shared between the timed path and the event
 * path, and they make sure only one banner shows at a time.
 */
using System.Collections;
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class PlayMethodMessageUI : ComponentBase
{
    GameObject m_Main;
    UILabel m_Label;
    UISprite m_BgIcon;
    /// <summary>
    /// Chats waiting to be shown, in arrival order; both event chats and timer-generated chats land
    /// here.
    /// </summary>
    private Queue<PlayMethodChat> m_ChatQueue = new Queue<PlayMethodChat>();

    private CommonEffect m_Effect;
    private bool m_isOnShow = false;

    private float m_TotalTime;
    /// <summary>
    /// Seconds the current banner has been visible; UpdateShoutEnd hides it at 4.
    /// </summary>
    private float m_EndTime;

    //消息数量
    private int m_MessageCount = 10;
    //属性面板
    AttributeList m_AttriList;
    /// <summary>
    /// Result of GetMessage; null means no table entry matched the player's level.
    /// </summary>
    private FB_PlayMethodBroadcast m_CacheData = null;

    public override void Awake()
    {
        InitAttr();

        m_ChatQueue.Clear();

        m_TotalTime = RandomHelper.Instance.Range(180, 300);

        Clear();

        // Replaces the default of 10 with the table size, so the modulo in GetMessage and
        // CreatePlayMethodMessage wraps over the whole table.
        m_MessageCount = FB_PlayMethodBroadcastProvider.Instance.ListData.Count;

        // Registers the Event_AddPlayMethodChat listener here; OnDestroy removes it through
        // OnDisable.
        OnEnable();

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    //初始化参数
    private void InitAttr()
    {
        m_AttriList = GetAttrList();
        m_Main = m_AttriList.m_lstGameObj[0];
        m_Label = m_AttriList.m_lstLabel[0];
        m_BgIcon = m_AttriList.m_lstSprite[0];
        m_Effect = CheckAndAddComp<CommonEffect>(m_AttriList.m_lstGameObj[1]);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        OnDisable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, int, ChatInfo>(EEventType.Event_AddPlayMethodChat, AddPlayMethodChat);
    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, int, ChatInfo>(EEventType.Event_AddPlayMethodChat, AddPlayMethodChat);
    }

    /// <summary>
    /// 帧更新
    /// </summary>
    public override void Update()
    {
        // Runs before the level check, so a banner that is already showing still times out after
        // the player passes the level limit.
        UpdateShoutEnd();

        if(GameManager.gameManager.PlayerDataPool.AttrData.Level> GameManager.gameManager.ServerCfg.PlayMethodBroadcastLimit)
        {
            return;
        }

        if (m_TotalTime <= 0)
        {
            int randomTime = RandomHelper.Instance.Range(180, 300);
            m_TotalTime = randomTime;
            UpdateShoutMessage();

            return;
        }

        m_TotalTime -= Time.deltaTime;
    }

    #region PlayMethodChat

    //添加聊天信息
    private void AddPlayMethodChat(int nType, int nId,ChatInfo vChat)
    {
        // Type 0 replaces whatever banner is showing and restarts its 4-second window; every other
        // type waits in the queue.
        if (nType==0)
        {
            //主界面
            GameManager.gameManager.ChatManager.AddMianSystemMsgByPlayMothod(vChat);

            m_EndTime = 0f;

            ReSetShoutMessage(vChat.Contents);
            m_isOnShow = true;
            m_Main.SetActive(m_isOnShow);

            // The text has already been copied into the label and the main system chat, so the
            // ChatInfo is returned to its pool.
            vChat.Recycle();

            return;
        }

        //Chat面板
        PlayMethodChat chat = new PlayMethodChat( nType,nId, vChat);
        m_ChatQueue.Enqueue(chat);
    }

    #endregion

    #region Message逻辑

    //拿到要发送的信息,只在添加信息的时候调用
    private void GetMessage(int nId)
    {
        m_CacheData = null;
        for (int i = 0; i < m_MessageCount; i++)
        {
            // Tries ids starting at nId and wraps around; with 10 messages and nId 9 it checks 9,
            // 0, 1 … 8 and keeps the first one whose MinLvl..MaxLvl range contains the player's
            // level.
            var data = FB_PlayMethodBroadcastProvider.Instance.GetDataById((nId + i) % m_MessageCount);
            if (data.MinLvl <= GameManager.gameManager.PlayerDataPool.AttrData.Level
                && data.MaxLvl >= GameManager.gameManager.PlayerDataPool.AttrData.Level)
            {
                m_CacheData = data;
                return;
            }
        }
    }

    //添加Message
    private void CreatePlayMethodMessage()
    {
        // Starts after the last shown id, so broadcasts rotate through the table instead of
        // repeating.
        int nextId = (PlayerPreferenceData.LastPlayMethodMessageID + 1) % m_MessageCount;
        GetMessage(nextId);

        if (m_CacheData == null)
        {
            // No entry matches the level, so the entry with id 0 is queued as a fallback.
            m_CacheData = FB_PlayMethodBroadcastProvider.Instance.GetDataById(0);

            string SytemInfo = StrDictionary.GetClientDictionaryString(m_CacheData.StrDic);

            ChatInfo SystemInfo = ChatTool.AllocChat();
            SystemInfo.Init(SytemInfo, false, null);
            AddPlayMethodChat(1, 0, SystemInfo);
            return;
        }

        string PalyMethodInfo = StrDictionary.GetClientDictionaryString(m_CacheData.StrDic);

        ChatInfo MethodInfo = ChatTool.AllocChat();
        MethodInfo.Init(PalyMethodInfo, false, null);

        nextId = m_CacheData.ID;

        AddPlayMethodChat(1, nextId, MethodInfo);
    }

    //通知更新玩法系统Message
    private void UpdateShoutMessage()
    {
        //读图过程中不飘人话
        if (LoadingWindow.IsLoading)
        {
            return;
        }

        //如果已经在显示中 就不弹出内容
        if (m_isOnShow)
        {
            return;
        }

        //玩法系统本身生成一条信息
        CreatePlayMethodMessage();

        //如果队列没有信息 就不弹出内容
        if (m_ChatQueue.Count == 0)
        {
            return;
        }
        PlayMethodChat chat = m_ChatQueue.Dequeue();

        if (chat == null)
        {
            return;
        }

        // A chat that fails the limit has already been dequeued, so it is dropped and the saved id
        // is not advanced.
        if (!CheckLimit(chat.Type))
        {
            return;
        }

        if(chat.ID!=-1)
        {
            // Saving the id makes the next CreatePlayMethodMessage continue from the entry after
            // this one.
            PlayerPreferenceData.LastPlayMethodMessageID = chat.ID;
        }

        GameManager.gameManager.ChatManager.AddMianSystemMsgByPlayMothod(chat.ChatUnit);

        ReSetShoutMessage(chat.ChatUnit.Contents);
        m_isOnShow = true;
        m_Main.SetActive(m_isOnShow);

        chat.ChatUnit.Recycle();
    }

    // 显示4秒后结束 只调整可见性
    private void UpdateShoutEnd()
    {
        //存在显示中
        if (m_isOnShow)
        {
            m_EndTime += Time.deltaTime;

            if (m_EndTime >= 4f)
            {
                Clear();
                m_isOnShow = false;
                m_Main.SetActive(m_isOnShow);
                m_EndTime = 0f;

                m_Effect.EffectInactive();//特效停止
            }
        }
    }

    //检查限制
    private bool CheckLimit(int nType)
    {
        //信息类型是玩法消息
        if(nType==1)
        {
            //界面打开时不显示
            if (UIManager.GetUIByUIInfo(222) != null || UIManager.GetUIByUIInfo(490))
            {
                return false;
            }

            //scene判断
            if (GameManager.gameManager.RunningScene == 55 || GameManager.gameManager.RunningScene == 101 || GameManager.gameManager.RunningScene == 100)
            {
                return false;
            }
        }

        return true;
    }
    #endregion

    #region UI逻辑
    public void ReSetShoutMessage(string msg)
    {
        Clear();
        UIManager.SetLabel(m_Label, msg);

        // The effect starts one frame later, once the new text has been set; a 400×50 background
        // gives a 400×40 effect.
        AddAndProcessCoroutine(PlayEffect());
    }

    IEnumerator PlayEffect()
    {
        yield return new WaitForEndOfFrame();

        m_Effect.EffectActive(m_BgIcon.width, (int)(m_BgIcon.height * 0.8f));
    }

    /// <summary>
    /// 清空模块
    /// </summary>
    private void Clear()
    {
        m_Label.text = "";
    }
    #endregion

    #region 数据结构
    public class PlayMethodChat
    {
        public int Type { get; set; }
        public int ID { get; set; }
        public ChatInfo ChatUnit { get; set; }

        public PlayMethodChat(int nType, int nId,ChatInfo vChat)
        {
            Type = nType;
            ID = nId;
            ChatUnit = vChat;
        }
    }
    #endregion
}
