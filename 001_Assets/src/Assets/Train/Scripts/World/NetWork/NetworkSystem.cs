/*
 * Runs the client's networking on top of the shared NetWorkHelper instance: Init wires that
 * helper's connect, disconnect and data callbacks back into this singleton and fills a
 * MessageDispatch table that maps each received message type to a static handler. Outgoing
 * messages are only queued by SendMessage. TickMSg drains that queue after pulling received data;
 * in the editor it runs inline from Tick, and elsewhere it runs in a loop on one thread-pool
 * worker that OnRecvMessage starts. Received messages enter a concurrent queue through PushMsg,
 * and Tick dispatches them on the main thread in ProcessMsg under a per-frame time budget.
 * Disconnect reasons are stored as a string and handled in the next Tick by OnDisconnected, which
 * chooses between resetting, reconnecting, returning to the main server or showing a dialog. Init
 * must run before Tick. Tick also sends pings, whose pongs feed the round-trip and clock-offset
 * averages in OnPong.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

using UnityEngine;
using Lidgren.Network;
using UI;

/** 
 * 网络系统管理类
 * 负责管理客户端的网络连接。
 * 网络收发在独立线程中进行，因此网络模块和主线程访问共享数据时需格外注意。
 */
namespace Shark
{
    /// <summary>
    /// One process-wide instance, held in s_Instance, sits between game code and
    /// NetWorkHelper.Instance. Several fields below are written on one thread and read on another:
    /// the main thread runs Tick, and outside the editor a thread-pool worker runs ReceiveMsg. The
    /// comments on those fields say which side writes and which reads, so keep that split when
    /// changing them.
    /// </summary>
    public class NetworkSystem
    {
        /// <summary>
        /// Compared as ints against NetWorkHelper.Instance.m_GuestType in OnConnected. Type_Normal
        /// is 0, and that is the value OnDisconnected writes back after returning to the main
        /// server.
        /// </summary>
        public enum EGuestType
        {
            Type_Normal,
            /// <summary>
            /// When a session exists, OnConnected answers a connect in this mode with
            /// CG_SwitchServer, carrying host and guest sessions, instead of a session reconnect.
            /// </summary>
            Type_Ladder,
            /// <summary>
            /// With this guest type and a non-empty session, OnConnected queues neither
            /// CG_SwitchServer nor CG_ReconnectWithSession.
            /// </summary>
            Type_LadderBack
        }

        /// <summary>
        /// Created by the static field initializer, so the private constructor runs the first time
        /// the type is touched, before any Init call. As a result, merely reading Instance already
        /// forces NetWorkHelper.Instance.IsConnected to false.
        /// </summary>
        private static NetworkSystem s_Instance = new NetworkSystem();
        public static NetworkSystem Instance { get { return s_Instance; }}

        /// <summary>
        /// InternalPing sets this when it queues a ping, and PushMsg clears it when any message at
        /// all arrives. Tick shows the connecting UI while it stays set for more than 4000 past
        /// WaitMsgTime. It is written on whichever thread calls PushMsg and read on the main
        /// thread.
        /// </summary>
        public bool IsWaitMsg;
        /// <summary>
        /// CurLocalTime stamp taken only when IsWaitMsg goes from false to true. Later pings sent
        /// while still waiting do not move it, so the 4000 limit in Tick counts from the first
        /// unanswered ping.
        /// </summary>
        public long WaitMsgTime;

        /// <summary>
        /// Cleared by Reset and by the silent-reconnect path in ReceiveMsg.
        /// </summary>
        public bool IsExitOption = false;

        /// <summary>
        /// Tick calls InternalPing only while this flag and the helper's connected flag are both
        /// true. Reset and the silent-reconnect path in ReceiveMsg clear it.
        /// </summary>
        public bool IsLogin = false;
        /// <summary>
        /// Cleared by Init, by Reset and by the silent-reconnect path.
        /// </summary>
        public bool IsSendLogin { set; get; }

        /// <summary>
        /// This is this class's own copy. OnConnected and OnDisconnected read and write
        /// NetWorkHelper.Instance.m_GuestType instead, so changing this property does not affect
        /// which reconnect message is sent.
        /// </summary>
        public int m_GuestType { set; get; }

        // 是否可以处理消息
        public bool CanProcessMsg
        {
            // When false, ProcessMsg returns without dequeuing, so received messages pile up in
            // m_QueuePair in arrival order until it is set back to true. It also suppresses the
            // 4000-wait connecting indicator in Tick.
            get { return m_bCanProcessMsg;}
            set { m_bCanProcessMsg = value;}
        }
        /// <summary>
        /// Defaults to true, so dispatch works from the first Tick without anyone enabling it.
        /// </summary>
        private bool m_bCanProcessMsg = true;

        private bool _isInited;
        
        // 网络层，底层网络基类
        private NetWorkHelper m_NetWorkHelper;

        public List<object> m_CacheObjs = new List<object>();
        public List<object> m_AddOrDelMission = new List<object>();

        /// <summary>
        /// Bound in Init to NetWorkHelper.Instance.OnRecvMessage and invoked by TickMSg on every
        /// pass. It stays null until Init has run. On the worker thread the resulting exception
        /// starts the silent reconnect cycle; in the editor it escapes from Tick.
        /// </summary>
        private System.Action m_ActOnRecMessage;
        public const string MSG_LOG_KEY = "MsgLog_KEY";

        /// <summary>
        /// Set before OnRecvMessage queues the ReceiveMsg worker and cleared by ReceiveMsg after
        /// its loop exits. OnRecvMessage starts a worker only while it is false, so at most one
        /// worker loop runs at a time.
        /// </summary>
        private bool UseThreadReceiveMsg = false;
        /// <summary>
        /// Holds outgoing messages. SendMessage enqueues from any thread, and SendMsg dequeues
        /// inside TickMSg on the worker or, in the editor, on the main thread; the concurrent queue
        /// lets both sides work at once. ClearQueuedMsg swaps in a fresh queue, which drops
        /// anything still pending.
        /// </summary>
        private ConcurrentQueue<object> sendMsgQueue = new ConcurrentQueue<object>();
        /// <summary>
        /// Latest disconnect reason. It is written by the helper's disconnect callback and by
        /// ReceiveMsg once its retries run out, and consumed on the main thread by
        /// DealDisconnectReason. It holds a single value, so when two reasons arrive before the
        /// next Tick, only the later one is handled.
        /// </summary>
        private string mDisconnectReson = string.Empty;
        /// <summary>
        /// ReceiveMsg sets this after each silent reconnect attempt, and Tick clears it and closes
        /// the connecting UI on the main thread. Volatile, so the main thread sees the worker's
        /// write without a lock.
        /// </summary>
        private volatile bool m_bCloseConnectingPending = false;
        /// <summary>
        /// Per-frame budget for ProcessMsg in DateTime ticks of 100 ns: 1000000 / 3 = 333333 ticks,
        /// about 33.3 ms. OnConnected replaces it with the Param of client config entry 20104
        /// whenever that entry exists.
        /// </summary>
        private long PROCESS_MSG_DURATION = 1000000 / 3;

        /// <summary>
        /// Starts true and is set to false by OnConnected. ReceiveMsg prints it together with
        /// IsConnected when its loop ends.
        /// </summary>
        public bool IsTrytoResetClient = true;
        /// <summary>
        /// Printed at the start of the exception line that ReceiveMsg logs before entering
        /// reconnect mode.
        /// </summary>
        public string errorMsg = string.Empty;

        int m_DelayNum = 2;

        // 网络系统构造函数
        private NetworkSystem ()
        {
            // Field initializers, including m_Dispatch and both queues, have already run by the
            // time this body executes, so they are usable from here on.
            NetWorkHelper.Instance.IsConnected = false;
        }

        // 网络模块初始化
        public bool Init()
        {
            // Must run once before Tick starts moving traffic. It creates and initialises the
            // serializer, registers the whole handler table, clears connection and session state
            // on the shared helper, and installs the callbacks the helper uses to report back. It
            // returns true unconditionally, so callers cannot detect a failed setup from the
            // result.
            m_Serialize = new ProtoNetSerialize();

            GlobalVariables.Instance.IsClient = true;
            // 网络层初始化：创建网络端点
            m_Serialize.Init();
            // Handlers are registered before the helper callbacks below are installed, so the
            // dispatch table is complete before the first message can reach m_QueuePair.
            InitMessageHandler();
            // Leaves the helper disconnected and IsSendLogin cleared, the same state that Reset
            // produces.
            NetWorkHelper.Instance.IsConnected = false;
            IsSendLogin = false;

            // With both sessions empty, the first OnConnected after Init sends no reconnect or
            // switch message.
            NetWorkHelper.Instance.Session = "";
            NetWorkHelper.Instance.TargetSession = "";
            // The helper invokes this when a connection is established. OnConnected then updates
            // flags and, if a session survives, queues a reconnect message.
            NetWorkHelper.Instance.m_ActOnConnect = () =>
            {
                OnConnected();
            };
            // Only records the reason. All UI and reset work happens later in OnDisconnected, on
            // the main thread, when DealDisconnectReason runs at the start of the next Tick.
            NetWorkHelper.Instance.m_ActOnDisConnect = str=>
            {
                mDisconnectReson = str;
            };
            // Each message the helper hands over goes straight into m_QueuePair without being
            // dispatched. ProcessMsg dispatches it later on the main thread.
            NetWorkHelper.Instance.m_ActProcessData = msg =>
            {
                PushMsg(msg);
            };
            // Gives the helper the dialog defined below for reporting connect failures.
            NetWorkHelper.Instance.ShowConnectFail = ShowConnectFail;
            // Resets with the session cleared, so a connect that follows this reset starts without
            // reconnect messages.
            NetWorkHelper.Instance.ResetConnect = () => { Reset(true); };

            // Captures the NetWorkHelper.Instance object as it is at Init. TickMSg calls this
            // delegate at the start of every receive-and-send pass.
            m_ActOnRecMessage = NetWorkHelper.Instance.OnRecvMessage;
            return true;
        }

        /// <summary>
        /// Resets with the session cleared, closes the connection-error UI and opens an OK box
        /// titled by dictionary string 11150, with a button labelled by 11153. Reset(true) has just
        /// emptied Session, so the OK handler's session test passes unless a new session is set
        /// before the press. In that case a non-zero RunningScene decides whether the player is
        /// sent back to login.
        /// </summary>
        public void ShowConnectFail(string desc)
        {
            string title = StrDictionary.GetClientDictionaryString(11150);
            string btn = StrDictionary.GetClientDictionaryString(11153);
            Reset(true);
            UIManager.CloseUI(UIInfo.ConnectError_UI);
            MessageBoxLogic.OpenOKBox(title + ":" + desc,null,()=>
            {
                MessageBoxLogic.CloseBox();
                if (GameManager.gameManager.RunningScene != 0 && string.IsNullOrEmpty(NetWorkHelper.Instance.Session))
                {
                    // Order used on the way back to login: play the sound, drop cached UI, log out
                    // through ChanConnector, then switch to the login screen.
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
                    UIManager.ClearAllCacheUI();
                    ChanConnector.StartLogout();
                    GameManager.Instance.BackToLogin();
                }
            }
            ,NGUIText.Alignment.Center, btn);
        }

        /// <summary>
        /// Shows the connecting UI before asking the helper to connect. Reset, Tick (after a silent
        /// reconnect) or OnRecvMessage (once traffic flows) closes it again.
        /// </summary>
        public void ConnectServer(string ip, int port)
        {
            ChanConnector.CustomizedEvent("NetworkSystem.ConnectServer", "", "");
            
            UIManager.ShowUI(UIInfo.ConnectingUI);
            Debug.Log("ConnectServer:" + ip + ":" + port);
            NetWorkHelper.Instance.ConnectServer(ip,port);
        }

        /// <summary>
        /// Returns to the main server. It fires Event_SwitchServer first, so listeners run before
        /// anything changes, then clears the guest address, makes the main server current and
        /// connects. OnDisconnected uses it for Del_For_Replaced away from the main server and for
        /// Del_For_LadderMatchEnd.
        /// </summary>
        public void ConnectBackServer()
        {
            CEventManager.Instance.FireEvent(EEventType.Event_SwitchServer);
            NetWorkHelper.Instance.GuestServerIp = string.Empty;
            NetWorkHelper.Instance.GuestServerPort = 0;
            NetWorkHelper.Instance.SetMainServer2CurrentServer();
            NetWorkHelper.Instance.ConnectServer();
        }

        /// <summary>
        /// Connects again to whatever address is current, which after SwitchToGuestServer is the
        /// guest rather than the main server. ReceiveMsg calls it from the worker thread during
        /// silent reconnects.
        /// </summary>
        public void ClientReconnect()
        {
            NetWorkHelper.Instance.ConnectServer(NetWorkHelper.Instance.CurrentServerIp, NetWorkHelper.Instance.CurrentServerPort);
        }
        /// <summary>
        /// Sets both the guest and the current address to the target, so a later ClientReconnect
        /// returns to this guest server. TargetSession, which OnConnected sends as the host session
        /// in ladder mode, is taken from hostSession here.
        /// </summary>
        public void SwitchToGuestServer(string ip, int port, string hostSession)
        {
            NetWorkHelper.Instance.GuestServerIp = ip;
            NetWorkHelper.Instance.GuestServerPort = port;
            NetWorkHelper.Instance.CurrentServerPort = port;
            NetWorkHelper.Instance.CurrentServerIp = ip;
            //考虑到断线重连后主session可能就变了，因此记录当时交换时的session
            NetWorkHelper.Instance.HostSession = hostSession;
            NetWorkHelper.Instance.TargetSession = hostSession;

            ConectGuestServer();
        }

        /// <summary>
        /// Private forwarder to the helper; SwitchToGuestServer is its caller in this class.
        /// </summary>
        private void ConectGuestServer()
        {
            NetWorkHelper.Instance.ConectGuestServer();
        }

        //返回true=离开主服务器 否则Session服返回false
        public bool IsLeaveMainServer()
        {
            return NetWorkHelper.Instance.IsLeaveMainServer();
        }

        // 每帧运行一次
        public void Tick()
        {
            // Main-thread per-frame driver. The order is fixed: pending disconnect reasons are
            // handled first, then the worker's request to close the connecting UI, then the
            // wait-timeout check. These three run even while disconnected. Receiving, sending,
            // dispatch and pinging happen only when NettyWorkHelper reports a connected tcpClient.
            DealDisconnectReason();
            if (m_bCloseConnectingPending)
            {
                // The flag is cleared before the close. If the worker sets it again meanwhile, the
                // next Tick closes the UI again instead of losing the request.
                m_bCloseConnectingPending = false;
                UIManager.CloseUI(UIInfo.ConnectingUI);
            }
            // Example: with WaitMsgTime 10000 and CurLocalTime 14001, 14000 < 14001, so the
            // connecting UI appears because no message has cleared IsWaitMsg since the ping.
            // Turning off CanProcessMsg suppresses this check.
            if (IsWaitMsg && CanProcessMsg && WaitMsgTime + 4000 < ServerTimeHelper.CurLocalTime)
            {
                UIManager.ShowUI(UIInfo.ConnectingUI);
            }
            // This gate checks NettyWorkHelper's tcpClient, not NetWorkHelper's IsConnected flag.
            // Without a connected client nothing is received, sent or dispatched, and messages
            // already in m_QueuePair wait for a later Tick.
            if (NettyWorkHelper.Instance.tcpClient == null || !NettyWorkHelper.Instance.tcpClient.Connected)
            {
                return;
            }

            // 1. 接收底层消息
            ProfilerUtil.BeginSample("OnRecvMessage");
            // Outside the editor this only starts the worker if none is running; the receiving and
            // sending then happen on that worker.
            OnRecvMessage();
            ProfilerUtil.EndSample();

            // 2. 分派消息给UI和场景，消息响应和处理
            ProfilerUtil.BeginSample("ProcessMsg");
            // Dispatch always happens here on the main thread, whichever thread filled
            // m_QueuePair.
            ProcessMsg();
            ProfilerUtil.EndSample();

            // Pings also need a logged-in state and the helper's own connected flag, on top of the
            // tcpClient test above.
            if (IsLogin && NetWorkHelper.Instance.IsConnected)
                InternalPing();
        }
        // 发送消息
        public bool RealSendMessage(object msg)
        {
            // Never sends directly and never fails. The message waits in sendMsgQueue until the
            // next TickMSg pass, which runs on the worker or, in the editor, inside Tick.
            sendMsgQueue.Enqueue(msg);
            return true;
        }
        /// <summary>
        /// Behaves the same as RealSendMessage. Both always return true, so callers cannot learn
        /// from the result that the connection is down.
        /// </summary>
        public bool SendMessage(object msg)
        {
            RealSendMessage(msg);
            return true;
		}	

        //----------------------------------------
        //角色切换界面
        /*  角色登录，由角色切换界面选择登录角色
         *  1. 界面逻辑调用这里，发送选择角色消息
         *  2. 构造一个角色登录消息，包含角色GUID，放入发送队列
         */
        public void SelectRole(string charName, long guid, int nRoleLevel)
        {
            // The select command is only queued, so the preferences written below are stored
            // before the request reaches the server. Nothing in this method rolls them back if the
            // selection later fails.
            ChanConnector.CustomizedEvent("CG_SelectChar", "", "");

            CG_SelectChar cmd = new CG_SelectChar();
            cmd.SelectCharGuid = guid;
            // Passes the role guid and the account's server id to ChanConnector as decimal
            // strings.
            ChanConnector.RoleLoginRequested(guid.ToString(), GameManager.gameManager.LoginInfo.AccData.m_nServerId.ToString());
            PushNotificationConnector.requestRegistrationID();
            // Instance is this same singleton; the command goes into sendMsgQueue and leaves on
            // the next TickMSg pass.
            Instance.SendMessage(cmd);

            PushNotificationConnector.addLocalNotifications();

            // Keeps the chosen role's name, level and guid in local preferences.
            GfxPlayerPrefsData.RoleName = charName;
            GfxPlayerPrefsData.LastLevel = nRoleLevel;
            GfxPlayerPrefsData.CurGuid = guid;
            
            ChanConnector.SetUserId(guid.ToString());

            QKDot.Instance.RecordDot("SendSelectRoleMsg");
        }

        //创建角色
        public void CreateRole(string username, SMDKneadFaceFinalData sdmDData)
        {
            // Builds CG_CreateChar from the creation template id currently set in the knead-face
            // data, queues it, then applies client-side effects based on that template. The
            // request is queued before the template lookup, so a missing template skips only the
            // local follow-up, not the request.
            int nCreateId = GameManager.gameManager.PlayerDataPool.KneadFaceData.CurCreatePlayerId;

            CG_CreateChar cmd = new CG_CreateChar();
            cmd.CreateId = nCreateId;
            cmd.CharName = username;

            cmd.platformId = ChanConnector.GetPlatformEnName();
            cmd.platformName = ChanConnector.GetPlatformCnName();
            cmd.channelId = ChanConnector.GetChannelId();
            cmd.channelName = ChanConnector.GetChannelName();
            cmd.deviceId = SystemInfo.deviceUniqueIdentifier;
            cmd.deviceName = SystemInfo.deviceModel;
            cmd.MacAddress = GfxLogicBrige.Instance.MacAddr;

            // A null face payload is replaced with a default instance, so the message never
            // carries null in that field.
            cmd.KneadFaceFinalData = sdmDData == null ? new SMDKneadFaceFinalData() : sdmDData;
            
            // Platform split: Android also fills armType, with "2" when EnvUtils reports an IL2CPP
            // ARM64 build and "1" otherwise. iPhone and every other platform leave armType as the
            // message constructed it.
            if (Application.platform == RuntimePlatform.Android)
            {
                cmd.deviceId = "3";
                cmd.deviceName = "android device";
                cmd.armType = $"{(EnvUtils.IsIl2CPP_ARM64() ? 2 : 1)}";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                cmd.deviceId = "4";
                cmd.deviceName = "iOS device";
            }
            else
            {
                cmd.deviceId = "5";
                cmd.deviceName = "other device";
            }
            Instance.SendMessage(cmd);

            // Resets the stored char-list request time to 0 right after the create request is
            // queued.
            PlayerPreferenceData.LastDateRequestCharList = 0;

            // Looks up the template with the same nCreateId sent to the server. If it is missing,
            // the error is logged and the method returns, skipping the MenPai update, the preload,
            // the button lock, the sound stop and the analytics dot.
            FB_CreatePlayer _CreatePlayerData = FB_CreatePlayerProvider.Instance.GetDataById(nCreateId);
            if (_CreatePlayerData == null)
            {
                LogModule.ErrorLog("Data null ! CurCreatePlayerId : " + nCreateId);
                return;
            }

            // Sets the player's MenPai from the template at once, without waiting for the server's
            // reply to the create request.
            GameManager.Instance.PlayerDataPool.AttrData.MenPai = _CreatePlayerData.MenPai;

            FB_CharModel _CreatePlayerModel = FB_CharModelProvider.Instance.GetDataById(_CreatePlayerData.CharModelID);
            if (_CreatePlayerModel == null)
            {
                LogModule.ErrorLog("CharModel null");
            }

            // The character model's resource is queued for preload only in asset-bundle mode.
            if (GameManager.gameManager.ABManager.IsABMod)
            {
                PreloadRsTask _pt = new PreloadRsTask(_CreatePlayerModel.ResPath,30);
                GameManager.gameManager.ABManager.AddLoadTask(_pt);
            }

            // Locks the select-role buttons and stops the creation screen's preview sound once the
            // request is on its way.
            SelectRoleUILogic.LockButton();
            CreateRoleUILogic.StopPreSound();

            QKDot.Instance.RecordDot("SendCreateRoleMsg");

        }

        //用于界面关闭，清除数据
        public void Reset(bool resetSession = true)
        {
            // Marks the helper disconnected before telling it to disconnect, then clears the login
            // and wait flags and closes the connecting UI. With resetSession false, Session and
            // TargetSession survive, so the next OnConnected can send CG_ReconnectWithSession for
            // a normal guest type. OnDisconnected uses that form for Del_For_Error.
            NetWorkHelper.Instance.IsConnected = false;
            NetWorkHelper.Instance.Disconnect();
            if (resetSession)
            {
                NetWorkHelper.Instance.Session = "";
                NetWorkHelper.Instance.TargetSession = "";
            }
            IsExitOption = false;
            IsLogin = false;
            IsWaitMsg = false;
            IsSendLogin = false;
            UIManager.CloseUI(UIInfo.ConnectingUI);
        }

        //用于消息服务器时间同步和延迟获取
        public void OnPong(long sendPingTime,long sendPongTime)
        {
            // Hands both stamps to ServerTimeHelper. Unlike the three-argument overload, it keeps
            // no ping statistics here.
            ServerTimeHelper.UpdateTime(sendPingTime,sendPongTime);
        }

        // 此方法用于PC客户端的网络延迟测试
        public void OnPong(long time, long sendPingTime, long sendPongTime)
        {
            //防止时间更改
            if(time < sendPingTime || time - sendPingTime > 180000)
            {
                // Guards against clock changes: a receive time earlier than the send time, or more
                // than 180000 after it, clears the averages and the sample counter and discards
                // the sample.
                TimeUtility.AverageRoundtripTime = 0;
                TimeUtility.RemoteTimeOffset = 0;
                m_PingPongNumber = 0;
                return;
            }
            // The counter is at least 1 before the division below, so that division never divides
            // by zero. The first valid sample after a reset makes it 1.
            m_PingPongNumber++;
            long roundtripTime = time - sendPingTime;// 消息往返时间 = 本地接收消息时间 - 本地发送消息时间
            // The first sample seeds the average with half the round trip. For example, a round
            // trip of 200 seeds 100.
            if(TimeUtility.AverageRoundtripTime == 0)
            {
                TimeUtility.AverageRoundtripTime = roundtripTime / 2;
            }
            else if (TimeUtility.AverageRoundtripTime - roundtripTime > 1000)
            {
                // If the average exceeds the new sample by more than 1000, the new sample gets
                // weight 0.7 and the average drops quickly. Average 2000 and sample 500 give 600 +
                // 350 = 950.
                TimeUtility.AverageRoundtripTime = (long)(TimeUtility.AverageRoundtripTime * 0.3f + roundtripTime * 0.7f);
            }
            else
            {
                // Otherwise the average moves slowly toward the sample. Average 100 and sample 300
                // give 70 + 90 = 160.
                TimeUtility.AverageRoundtripTime = (long)(TimeUtility.AverageRoundtripTime * 0.7f + roundtripTime * 0.3f);
            }
            
            // Logged at error level on every accepted pong, not only on failures.
            Debug.LogErrorFormat("RoundtripTime:{0} AverageRoundtripTime:{1}", roundtripTime, TimeUtility.AverageRoundtripTime);
            // 服务端计算的时间差异 = sendPongTime - ((sendPingTime + time) / 2)
           long timeDifferental = sendPongTime + roundtripTime / 2 - time;

            // Running mean of the offsets: the previous mean times (n - 1), plus the new offset,
            // divided by n, using integer division. Example: ping sent at 1000, pong stamped 5150,
            // received at 1200. The round trip is 200, the offset is 5150 + 100 - 1200 = 4050, and
            // as the first sample the mean becomes 4050.
            TimeUtility.RemoteTimeOffset = (TimeUtility.RemoteTimeOffset * (m_PingPongNumber - 1) + timeDifferental) / m_PingPongNumber;

            // The reported ping is half the smoothed average. After the seed sample that is a
            // quarter of the first round trip: 200 seeds 100, which gives a ping of 50. Going
            // through the PingRec getter creates the record, which is why m_PingRec can be used
            // directly on the next line.
            PingRec.m_Ping = TimeUtility.AverageRoundtripTime / 2;
            m_PingRec.m_TimeDifferental = TimeUtility.RemoteTimeOffset;

            // The stored previous value moves only when the new ping is within 50 of it, and then
            // the ping interval widens from 2 * 1000 to 10 * 1000. A jump of 50 or more leaves
            // both unchanged. Starting from 0, the first change needs a ping below 50.
            if (Mathf.Abs(m_nProviousPingValue - m_PingRec.m_Ping) < 50)
            {
                m_nProviousPingValue = m_PingRec.m_Ping;
                m_PingInterval = 10 * 1000;
            }
        }

        public double GetServerTime()
        {
            return TimeUtility.GetServerMilliseconds(true);
        }

        /*  同步玩家朝向： 该方法为空实现
         */
        public void SyncFaceDirection(float face_direction)
        {
        }

        /*  通知服务器使玩家朝某方向移动： 该方法为空实现
         */
        public void SyncPlayerMoveStart(float dir)
        {
        }
        
        /*  通知服务器玩家停止移动： 该方法为空实现
         */
        public void SyncPlayerMoveStop()
        {
        }

        //  同步主角释放技能： 该方法为空实现
        public void SyncPlayerSkill(int skillId)
        {
        }

        // 向服务器发送主角终止技能请求： 该方法为空实现
        public void SyncPlayerStopSkill(int skillId) { }
        /*  向服务器发送点击地面请求： 该方法为空实现
         */
        public void SyncPlayerMoveToPos(Vector3 target_pos)
        {
        }

        //----------------------------------------

        #region 消息绑定
        // 注册消息处理函数
        private void RegisterMsgHandler(Type msgtype, MessageDispatch.MsgHandler handler)
        {
            // Every registration goes into the single m_Dispatch that ProcessMsg uses, keyed by
            // the message's Type.
            m_Dispatch.RegisterHandler(msgtype,handler);
        }

        // 游戏开始的时候被调用，建立各种消息码到消息处理函数的映射
        private void InitMessageHandler()
        {
            // Called once from Init. Each line pairs the runtime Type of a received message object
            // with a static handler, and ProcessMsg invokes that handler for each dequeued object
            // of the type. Msg_Pong is registered for the reply side of the Msg_Ping that
            // InternalPing queues.
            RegisterMsgHandler(typeof(Msg_Pong), MsgPongHandler.Execute);

            // World-sync entries cover scene entry, player and NPC creation, teleport, ground
            // movement, object deletion and flying state. Like every handler here, they run one
            // message at a time on the main thread, in queue order.
            RegisterMsgHandler(typeof(GC_ENTER_SCENE), GCEnterSceneHandler.Execute);
            RegisterMsgHandler(typeof(GC_CREATE_PLAYER), GCCreatePlayerHandler.Execute);
            RegisterMsgHandler(typeof(GC_TELEMOVE), GCTeleMove.Execute);
            RegisterMsgHandler(typeof(GC_CREATE_NPC), GCCreateMonster.Execute);
            RegisterMsgHandler(typeof(GC_MOVE), GCMove.Execute);
            RegisterMsgHandler(typeof(GC_STOP), GCStop.Execute);
            RegisterMsgHandler(typeof(GC_DELETE_OBJ), GCDeleteObj.Execute);//删除物体
            RegisterMsgHandler(typeof(GC_RET_USE_SKILL), GC_RET_USE_SKILLHandler.Execute);
            RegisterMsgHandler(typeof(GC_FLYSTATE), GCFlyState.Execute);
            RegisterMsgHandler(typeof(GC_FLYMOVE), GCFlyMove.Execute);
            RegisterMsgHandler(typeof(GC_FLYSTOPMOVE), GCFlyStopMove.Execute);

            RegisterMsgHandler(typeof(GC_FLYANIMSTATE), GCFlyAnimState.Execute);
            //------------------------------------------------


            //战斗相关的消息--------------------------------------
            RegisterMsgHandler(typeof(GC_DetailHealsAndDamages), GCDetailHealthsAndDamage.Execute);
            // A handler that throws does not stop later messages. ProcessMsg catches the
            // exception, logs it only in the editor or development builds, and moves on.
            RegisterMsgHandler(typeof(GC_SelectTarget_Ret), GC_SelectTarget_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncSelectTargetAttr), GC_SyncSelectTargetAttrHandler.Execute);
            RegisterMsgHandler(typeof(GC_BroadCastAttr), GCBroadCastAttrHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncAttr), GC_SyncAttrHandler.Execute);
            RegisterMsgHandler(typeof(GC_Dash_Skill), GC_Dash_Skill_Handler.Execute);
            RegisterMsgHandler(typeof(GC_Impact_Miss), GC_Impact_Miss_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DispatchEventList), GCDispatchEventListHandler.Execute);
            RegisterMsgHandler(typeof(GC_Buff_Add), GC_Buff_Add_Handler.Execute);
            RegisterMsgHandler(typeof(GC_Buff_End), GC_Buff_End_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ShowBuff_Effect), GC_ShowBuff_Effect_Handler.Execute);
            RegisterMsgHandler(typeof(GC_EndBuff_Effect), GC_EndBuff_Effect_Handler.Execute);
            RegisterMsgHandler(typeof(GC_TrapTriggerEffect), GC_TrapTriggerEffectHandler.Execute);
            RegisterMsgHandler(typeof(GC_MoveSpeedChange), GC_MoveSpeedChangeHandler.Execute);
            RegisterMsgHandler(typeof(GC_UserLevelUp), GCUserLevelUpHandler.Execute);
            RegisterMsgHandler(typeof(GC_PlayDropEff), GC_PlayDropEffHandler.Execute);
            RegisterMsgHandler(typeof(GC_GainExp), GCGainExpHandler.Execute);
            RegisterMsgHandler(typeof(GC_OffLineExp), GC_OffLineExpHandler.Execute);
            RegisterMsgHandler(typeof(GC_DetailAttribute), GCDetailAttribHandler.Execute);
            RegisterMsgHandler(typeof(GC_DetailAttribute_Other), GCDetailAttrib_OtherHandler.Execute);
            RegisterMsgHandler(typeof(GC_Buff_UpdateAttr), GC_Buff_UpdateAttr_Handler.Execute);
            RegisterMsgHandler(typeof(GC_Impact_Hit), GC_Impact_Hit_Handler.Execute);
            RegisterMsgHandler(typeof(GC_JiFei), GC_JiFei_Handler.Execute);
            RegisterMsgHandler(typeof(GC_JiFei_End), GC_JiFei_End_Handler.Execute);
            //-------------------------------------------------------

            //物品相关的消息--------------------------------------
            RegisterMsgHandler(typeof(GC_ItemList), GCItemListHandler.Execute);
            RegisterMsgHandler(typeof(GC_Add_ITEM), GCAddItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_Delet_ITEM), GCDeleteItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_USE_ITEM_RET), GCUseItemRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SplitItem_Ret), GC_SplitItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_Add_BackPack_Capacity_Ret), GCAddBackPackCapacityRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SortItemBag_Ret), GC_SortItemBagRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddTmpItem), GC_AddTmpItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteTmpItem), GC_DeleteTmpItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_DROPITEM_INFO), GCDropItemInfoHandler.Execute);
            //--------------------------------------------------
            
            //任务相关--------------------------------------------
            RegisterMsgHandler(typeof(GC_Sync_MissionList), GCSyncMissionList.Execute);
            RegisterMsgHandler(typeof(GC_AddMission), GCAddMission.Execute);
            RegisterMsgHandler(typeof(GC_DelMission), GCDelMission.Execute);
            RegisterMsgHandler(typeof(GC_SetMissionState), GCSetMissionState.Execute);
            RegisterMsgHandler(typeof(GC_SetMissionParam), GCSetMissionParam.Execute);
            RegisterMsgHandler(typeof(GC_Sync_MissionCommitFlag), GCSyncMissionCommitFlag.Execute);
            
            //------------------------------------------------

            //技能相关--------------------------------------------
            RegisterMsgHandler(typeof(GC_UpgradeSkillLevel_Ret), GC_UpgradeSkillLevel_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpgradeShenTongLevel_Ret), GC_UpgradeShenTongLevel_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_Skill_Finish), GC_Skill_FinishHandler.Execute);
            //---------------------------------------------------
            RegisterMsgHandler(typeof(GC_UserBaseData), GCUserBaseDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_UserByteData), GCUserByteDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateCoolDown), GCUpdateCooldownHandler.Execute);
            RegisterMsgHandler(typeof(GC_CDTIME_UPDATE), GC_CDTIME_UPDATEHandler.Execute);
            RegisterMsgHandler(typeof(GC_Charge_Over), GC_Charge_Over_Handler.Execute);

            //角色卡牌数据
            RegisterMsgHandler(typeof(GC_Update_Card_Data), GC_Update_Card_Data_Handler.Execute);
            //角色羁绊升级
            RegisterMsgHandler(typeof(GC_JiBan_LevelUp_Ret), GC_JiBan_LevelUp_Ret_Handler.Execute);
            //角色 武魂 相关操作结果
            RegisterMsgHandler(typeof(GC_OperateResult), GC_OperateResultHandler.Execute);
            //角色 任务
            RegisterMsgHandler(typeof(GC_Sync_MD), GCSyncMissionMD.Execute);
            RegisterMsgHandler(typeof(GC_Sync_MF), GCSyncMissionMF.Execute);



            RegisterMsgHandler(typeof(GC_Create_Trap), GC_Create_Trap_Handler.Execute);
            //闪卡点升级
            RegisterMsgHandler(typeof(GC_StarPicture_Challenge_Ret), GC_StarPicture_Challenge_Handler.Execute);
            //转颜色
            RegisterMsgHandler(typeof(GC_StarPicture_Lighten_Ret), GC_StarPicture_Lighten_Handler.Execute);
            //请求重置闪卡（展示结果）
            RegisterMsgHandler(typeof(GC_StarPicture_Redraw_Ret), GC_StarPicture_Redraw_Handler.Execute);
            //保存重置结果
            RegisterMsgHandler(typeof(GC_StarPicture_SaveRedrawResult_Ret), GC_StarPicture_SaveRedrawResult_Handler.Execute);

            RegisterMsgHandler(typeof(GC_Sync_Coin), GCSyncCoinHandler.Execute);
            

            RegisterMsgHandler(typeof(GC_Create_GroupPoint), GCCreateGroupPointHandler.Execute);
            RegisterMsgHandler(typeof(GC_StarSoulLevelUp), GC_StarSoulLevelUpHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddHunJiangJiBan_Ret), GC_AddHunJiangJiBan_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_HunJiangJiBanLevelUp_Ret), GC_HunJiangJiBanLevelUp_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SendHunJiangJuHunInfo), GC_SendHunJiangJuHunInfo_Handler.Execute);
            RegisterMsgHandler(typeof(GC_HunJiangJuHun_Ret), GC_HunJiangJuHun_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_HunJiangShangZhen_Ret), GC_HunJiangShangZhen_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UnLockHunJiangShangZhen_Ret), GC_UnLockHunJiangShangZhen_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_RefreshHunJiangJiBanAllInState), GC_RefreshHunJiangJiBanAllInState_Handler.Execute);
            RegisterMsgHandler(typeof(GC_HunJiangRongLian_Ret), GC_HuNGC_HunJiangRongLian_Handler.Execute);

            // GC_SYNC_POS shares the dispatch path with the movement types above; position updates
            // are applied only when ProcessMsg reaches them, not when the bytes arrive.
            RegisterMsgHandler(typeof(GC_SYNC_POS), GC_SYNC_POS_Handler.Execute);
 
            RegisterMsgHandler(typeof(GC_Skill_Progress_Bar), GCSkillProgressbarHandler.Execute);
            //装备
            RegisterMsgHandler(typeof(GC_Equiped_Equip), GC_Equiped_EquipHandler.Execute);
            RegisterMsgHandler(typeof(GC_EQUIP_ITEM_RET), GC_EQUIP_ITEM_RETHandler.Execute);
            RegisterMsgHandler(typeof(GC_UNEQUIP_ITEM_RET), GC_UNEQUIP_ITEM_RETHandler.Execute);
            RegisterMsgHandler(typeof(GC_RealmPromote_Ret), GC_RealmPromote_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_CombatUpGetReward_Ret), GC_CombatUpGetRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_CombatUpGetAttribute_Ret), GC_CombatUpGetAttributeHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddNewFinishTarget), GC_AddNewFinishTargetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateRealmData), GC_UpdateRealmDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_RealmPractice), GC_RealmPracticeHandler.Execute);

            //摇杆速度调整
            RegisterMsgHandler(typeof(GC_FlySpeedUpRet), GCFlySpeedUpRetHandler.Execute);

            //商城消息
            RegisterMsgHandler(typeof(GC_FreeGift_Ret), GC_FreeGift_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShopBuy_Ret), GC_ShopBuy_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShopSell_Ret), GC_ShopSell_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RetShopGoods), GCRetShopGoodsHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShopRefresh_Ret), GC_ShopRefresh_RetHandler.Execute);

            // Name-paired with the requests built by this class: CreateRole queues CG_CreateChar
            // and SelectRole queues CG_SelectChar. The entries for their results are these and the
            // login types further down.
            RegisterMsgHandler(typeof(GC_CharList), GCCharListHandler.Execute);
            RegisterMsgHandler(typeof(GC_RetCreateChar), GCRetCreateCharHandler.Execute);

            //变身消息
            RegisterMsgHandler(typeof(GC_BianShenStatus), GCBianShenStatsHandler.Execute);

            //技能信息
            RegisterMsgHandler(typeof(GC_RefreshSkillList), GCRefreshSkillListHandler.Execute);
            //摇杆方向
            RegisterMsgHandler(typeof(GC_ChangeFaceDir), GC_Change_FaceDir_Handler.Execute);
            
            //邪神装备强化
            RegisterMsgHandler(typeof(GC_GodEquipStrengthen_Ret), GC_GodEquipStrengthen_RetHandler.Execute);
            // 装备
            RegisterMsgHandler(typeof(GC_EquipSopList), GC_EquipSopListHandler.Execute);

            // Transmit and the world-transfer entries registered later both arrive through the
            // same queue as everything else.
            RegisterMsgHandler(typeof(GC_TRANSMIT), GCTransmitHandler.Execute);

            RegisterMsgHandler(typeof(GC_WingPractise_Ret), GC_WingPractise_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WingChange_Ret), GC_WingChange_RetHandler.Execute);
            
            //宝石合成
            RegisterMsgHandler(typeof(GC_DiamondQuickCompound_Ret), GC_DiamondQuickCompound_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DiamondNormalCompound_Ret), GC_DiamondNormalCompound_RetHandler.Execute);

            //聊天
            RegisterMsgHandler(typeof(GC_MakeGodWordCharmRet), GC_MakeGodWordCharmRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChatClickUrl_Ret), GC_ChatClickUrl_RetHandler.Execute);
            //聊天消息
            RegisterMsgHandler(typeof(GC_ChatGetMsg), GC_ChatGetMsgHandler.Execute);
            //系统广播消息
            RegisterMsgHandler(typeof(GC_SystemBroadcastMsg), GC_SystemBroadcastMsgHandler.Execute);
            //语音聊天
            RegisterMsgHandler(typeof(GC_SendSoundData), GC_SendSoundDataHandler.Execute);
            //清空聊天缓存
            RegisterMsgHandler(typeof(GC_CleanChat), GC_CleanChatHandler.Execute);

            //宝石镶嵌
            RegisterMsgHandler(typeof(GC_DiamondInlay_Ret), GC_DiamondInlay_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DiamondTakeOff_Ret), GC_DiamondTakeOff_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DimensionIdChange), GCDimensionIdChangeHandler.Execute);

            RegisterMsgHandler(typeof(GC_TattooLeveUp), GC_TattooLevelUpHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipExAttrSop_Ret), GC_EquipExAttrSop_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipExAttrSopSave_Ret), GC_EquipExAttrSopSave_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipExAttrExtend_Ret), GC_EquipExAttrExtend_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipExAttrChange_Ret), GC_EquipExAttrChange_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipHandMade_Ret), GC_EquipHandMade_RetHandler.Execute);


            RegisterMsgHandler(typeof(GC_MissionRoundResponse), GCMissionRoundResponseHandler.Execute);

            RegisterMsgHandler(typeof(GC_LifeSkillLearn_Ret), GC_LifeSkillLearn_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LifeSkillMake_Ret), GC_LifeSkillMake_RetHandler.Execute);

            //好友相关
            RegisterMsgHandler(typeof(GC_FriendOffline), GCFriendOfflineHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddFriend), GCAddFriendHandler.Execute);
            RegisterMsgHandler(typeof(GC_DelFriend), GCDelFriendHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncFriends), GCSyncFriendsHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateFriendUnit), GCUpdateFriendUnitHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateFriendList), GCUpdateFriendListHandler.Execute);

            //剧情
            RegisterMsgHandler(typeof(GC_StoryEvent), GCStoryEventHandler.Execute);
            RegisterMsgHandler(typeof(GC_MoneyChange_Ret), GC_MoneyChange_RetHandler.Execute);

            //好友搜索
            RegisterMsgHandler(typeof(GC_SearchFriend_Ret), GC_SearchFriendRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncFriendSendItemRecord), GC_SyncFriendSendItemRecordHandler.Execute);
            //坐骑
            RegisterMsgHandler(typeof(GC_PetAddExp_Ret), GC_PetAddExp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_PetSetSelMountIdx_Ret), GC_PetSetSelMountIdx_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_PetGetMount), GC_PetGetMountHandler.Execute);
            RegisterMsgHandler(typeof(GC_PetRideMount_Ret), GC_PetRideMount_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_PetGetOffMount_Ret), GC_PetGetOffMount_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenPetSystem), GC_OpenPetSystemHandler.Execute);
            RegisterMsgHandler(typeof(GC_LearnPetMountSkill_Ret), GC_LearnPetMountSkill_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_GetNewPetMoutSkill), GC_GetNewPetMoutSkillHandler.Execute);
            RegisterMsgHandler(typeof(GC_DelPetMount), GC_DelPetMount_RetHandler.Execute);
            //帮会相关
            RegisterMsgHandler(typeof(GC_GetAllGuildData_Ret), GC_GetAllGuildData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_CreateGuild_Ret), GC_CreateGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SearchGuild_Ret), GC_SearchGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetAllGuildMembersData_Ret), GC_GetAllGuildMembersData_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_Sync_GuildBaseData), GC_Sync_GuildBaseDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_ApplyPlayerGuild_Ret), GC_ApplyPlayerGuild_RetHandler.Execute);


            RegisterMsgHandler(typeof(GC_QuitGuild_Ret), GC_QuitGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGuildInheritor_Ret), GC_GetGuildInheritor_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_QuickApplyGuild_Ret), GC_QuickApplyGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SetGuildWx_Ret), GC_SetGuildWX_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SetGuildDesc_Ret), GC_SetGuildDesc_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_EnterGuildScene_Ret), GC_EnterGuildScene_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGuildProposers_Ret), GC_GetGuildProposers_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ClearGuildProposers_Ret), GC_ClearGuildProposers_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_SetGuildAutoAccept_Ret), GC_SetGuildAutoAccept_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGuildAnnouncement_Ret), GC_GetGuildAnnouncement_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangePositionGuild_Ret), GC_ChangePositionGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DeletePlayerGuild_Ret), GC_DeletePlayerGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddPlayerGuild_Ret), GC_AddPlayerGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RefusePlayerGuild_Ret), GC_RefusePlayerGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DisbandGuild_Ret), GC_DisbandGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenTemporaryIncantationUI_Ret), GC_OpenTemporaryIncantationUI_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_TemporaryIncantationDonation_Ret), GC_TemporaryIncantationDonation_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_TemporaryIncantation_Ret), GC_TemporaryIncantation_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenTemporaryIncantationrecord_Ret), GC_OpenTemporaryIncantationrecord_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetDividend_Ret), GC_GetDividend_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpgradePlayerFormation_Ret), GC_UpgradePlayerFormation_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpgradeGuild_Ret), GC_UpgradeGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_InvitePlayerGuild_Ret), GC_InvitePlayerGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_InviteGuildToPlayer_Ret), GC_InviteGuildToPlayer_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SendGuildDinnerQuestion), GC_SendGuildDinnerQuestionHandler.Execute);
            RegisterMsgHandler(typeof(GC_AnswerGuildDinnerQuestion_Ret), GC_AnswerGuildDinnerQuestion_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGuildBossData_Ret), GC_GetGuildBossData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DonateGuildBossItem_Ret), GC_DonateGuildBossItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_StartGuildBoss_Ret), GC_StartGuildBoss_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GuildBossStart), GC_GuildBossStart_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DonateGuildFood_Ret), GC_DonateGuildFood_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GuildDinnerEnroll_Ret), GC_GuildDinnerEnroll_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ClickGuildDinnerUrl_Ret), GC_ClickGuildDinnerUrl_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AgreeInviteGuild_Ret), GC_AgreeInviteGuild_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AgreeInviteGuildToPlayer_Ret), GC_AgreeInviteGuildToPlayer_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetNewBaseAttr_Ret), GC_GetNewBaseAttr_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGuildLuckyPacket_Ret), GC_GetGuildLuckyPacket_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGlobalLuckyPacket_Ret), GC_GetGlobalLuckyPacket_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SendVipGuildLuckyPacket_Ret), GC_SendVipGuildLuckyPacket_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SendSystemGuildLuckyPacket_Ret), GC_SendSystemGuildLuckyPacket_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpGuildLuckyPacket_Ret), GC_OpGuildLuckyPacket_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SetGuildName_Ret), GC_SetGuildName_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddGuild), GC_AddGuild_RetHandler.Execute);
            //邮件
            RegisterMsgHandler(typeof(GC_Sync_MailData), GC_Sync_MailDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_NewMailNotify), GC_NewMailNotifyHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetMailAttachment_Ret), GC_GetMailAttachment_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LeaveForMailNpc_Ret), GC_LeaveForMailNpc_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AuctionStall_Ret), GC_AuctionStall_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AuctionCaredItemGuids), GC_AuctionCaredItemGuidsHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetAuctionCaredItems_Ret), GC_GetAuctionCaredItems_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SearchAuctionItem_Ret), GC_SearchAuctionItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetAuctionItemPrice_Ret), GC_GetAuctionItemPrice_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AuctionDealRecord_Ret), GC_AuctionDealRecord_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AfterBuy), GC_AfterBuy_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SyncAuctionCheckTimeData), GC_SyncAuctionCheckTimeData_Handler.Execute);

            //晶石
            RegisterMsgHandler(typeof(GC_SelectStarSkyIndex_Ret), GC_SelectStarSkyIndex_RetHandler.Execute);
            //转换仇敌
            RegisterMsgHandler(typeof(GC_EnemyChanged), GC_EnemyChanged_Handler.Execute);
            //成就
            RegisterMsgHandler(typeof(GC_RetAchievement), GC_RetAchievement_Handler.Execute);
            RegisterMsgHandler(typeof(GC_NewAchievement), GC_NewAchievement_Handler.Execute);
            RegisterMsgHandler(typeof(GC_RetAchievementAward), GC_RetAchievementAward_Handler.Execute);
            //3v3 队伍
            RegisterMsgHandler(typeof(GC_JoinTeam), GC_JoinTeamHandler.Execute);
            RegisterMsgHandler(typeof(GC_QuitTeam), GC_QuitTeamHandler.Execuet);
            // Team membership, leader changes, team formation and team ship messages, grouped
            // after the 3v3 comment above.
            RegisterMsgHandler(typeof(GC_DismissTeam), GC_DismissTeamHandler.Execute);
            RegisterMsgHandler(typeof(GC_TeamApplicant), GC_TeamApplicantHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddTeamMember), GC_AddTeamMemberHandler.Execute);
            RegisterMsgHandler(typeof(GC_TeamInvite), GC_TeamInviteHandler.Execute);
            RegisterMsgHandler(typeof(GC_LeaderChange), GC_LeaderChangeHandler.Execute);
            RegisterMsgHandler(typeof(GC_MemberPosChange), GC_MemberPosChangeHandler.Execute);
            RegisterMsgHandler(typeof(GC_UserBecomeLeader), GC_UserBecomeLeaderHandler.Execute);
            RegisterMsgHandler(typeof(GC_LearnNewZhenFa_Ret), GC_LearnNewZhenFa_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ImproveZhenFa_Ret), GC_ImproveZhenFa_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeZhenFa_Ret), GC_ChangeZhenFa_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateTeamMemInfo), GC_UpdateTeamMemInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestTeamPlatformData_Ret), GC_RequestTeamPlatformData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestTeamCountInfo_Ret), GC_RequestTeamCountInfo_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeTeamTarget_Ret), GC_ChangeTeamTarget_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_TeamResult), GC_TeamResultHandler.Execute);
            RegisterMsgHandler(typeof(GC_SelectTeamShip_Ret), GC_SelectTeamShip_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetTeamShip), GC_GetTeamShipHandler.Execute);
            RegisterMsgHandler(typeof(GC_AskBoardTeamShip), GC_AskBoardTeamShipHandler.Execute);
            RegisterMsgHandler(typeof(GC_BoardTeamShip_Ret), GC_BoardTeamShip_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetOffTeamShip), GC_GetOffTeamShipHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetOffTeamShipFly), GC_GetOffTeamShipFlyHandler.Execute);
            RegisterMsgHandler(typeof(GC_TeamShipFly), GC_TeamShipFlyHandler.Execute);
            //称号
            RegisterMsgHandler(typeof(GC_RetTitle), GC_RetTitle_Handler.Execute);
            RegisterMsgHandler(typeof(GC_NewTitle), GC_NewTitle_Handler.Execute);
            RegisterMsgHandler(typeof(GC_RetChangeTitle), GC_RetChangeTitle_Handler.Execute);

            RegisterMsgHandler(typeof(GC_TeamFollow_Ret), GC_TeamFollow_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UserAutoMatch_Ret), GC_UserAutoMatch_RetHandler.Execute);
            //下山问道
            RegisterMsgHandler(typeof(GC_RetTowerData), GC_RetTowerData_Handler.Execute);
            // Copy-scene start, end and result messages follow. If several arrive in one frame,
            // they can be split across Ticks by the ProcessMsg time budget.
            RegisterMsgHandler(typeof(GC_CopySceneEnd), GCCopySceneEndHandler.Execute);

            RegisterMsgHandler(typeof(GC_CopySceneStart), GCCopySceneStartHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShowCSItemBox), GCShowCSAwardBoxHandler.Execute);

            RegisterMsgHandler(typeof(GC_RetRequestCopyScene), GCRetRequestCopySceneHandler.Execute);
            RegisterMsgHandler(typeof(GC_GatherTeamMem), GCGatherTeamMemHandler.Execute);
            RegisterMsgHandler(typeof(GC_Tips), GCTipsHandler.Execute);

            RegisterMsgHandler(typeof(GC_GetCSRank), GC_GetCSRankHandler.Execute);

            RegisterMsgHandler(typeof(GC_EquipSetStoneRet), GC_EquipSetStoneRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateEquip), GC_UpdateEquipHandler.Execute);

            RegisterMsgHandler(typeof(GC_RefreshSkillAddtion), GC_RefreshSkillAddtionHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdatePoses), GC_UpdatePosesHandler.Execute);

            RegisterMsgHandler(typeof(GC_WorldTrans), GCWorldTransHandler.Execute);

            RegisterMsgHandler(typeof(GC_RetTeamerPosits), GC_RetTeamerPosits_Handler.Execute);

            RegisterMsgHandler(typeof(GC_BossCallTheRoll), GC_BossCallTheRoll_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BossTip), GC_BossTip_Handler.Execute);

            RegisterMsgHandler(typeof(GC_InitWorldBossData), GC_InitWorldBossDataHandler.Execute);

            RegisterMsgHandler(typeof(GC_CSprocess), GC_CSprocess_Handler.Execute);
            RegisterMsgHandler(typeof(GC_CloseCSprocess), GC_CloseCSprocess_Handler.Execute);

            RegisterMsgHandler(typeof(GC_TimeLimitActivity_Ret), GC_TimeLimitActivity_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_TreasureMapRet), GC_TreasureMapRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AbandonMission), GC_AbandonMissionHandler.Execute);

            //排行榜
            RegisterMsgHandler(typeof(GC_RankListRet), GC_RankListHandler.Execute);
            //查看玩家信息
            RegisterMsgHandler(typeof(GC_RankViewPlayerInfo), GC_RankViewPlayerInfoHandler.Execute);

            RegisterMsgHandler(typeof(GC_GetPvpRankData_Ret), GC_GetPvpRankData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetPvpReward), GC_GetPvpReward_RetHandler.Execute);

            //跨服战
            RegisterMsgHandler(typeof(GC_PvpEnroll_Ret), GC_PvpEnroll_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_PvpMatch_Ret), GC_PvpMatch_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_PvpMatchCancel_Ret), GC_PvpMatchCancel_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_PvpBattleResult), GC_PvpBattleResultHandler.Execute);
            RegisterMsgHandler(typeof(GC_PvpChatMessage), GC_PvpChatMessageHandler.Execute);
            RegisterMsgHandler(typeof(GC_Sync_PvpMatchState), GC_Sync_PvpMatchState_Handler.Execute);
            RegisterMsgHandler(typeof(GC_PvpEnd), GC_PvpEnd_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LuanZhanEnd), GC_LuanZhanEnd_Handler.Execute);

            RegisterMsgHandler(typeof(GC_ShowAlertTip), GC_ShowAlertTip_Handler.Execute);

            RegisterMsgHandler(typeof(GC_ShowPuzzleNext), GC_ShowPuzzleNextHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShowPuzzleEnd), GC_ShowPuzzleEndHandler.Execute);

            // Msg_Lua is registered by a single generic type, so every Msg_Lua object reaches the
            // same handler whatever it carries.
            RegisterMsgHandler(typeof(Msg_Lua), Msg_LuaHandler.Execute);
            // Login result; the queue-status type registered next covers the waiting state before
            // that result.
            RegisterMsgHandler(typeof(GC_LOGIN_RET), GCLoginRetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ResetCamera), GC_ResetCamera_Handler.Execute);
            // 排队模块 2016年9月16日
            RegisterMsgHandler(typeof(GC_LOGIN_QUEUE_STATUS), GCLoginQueueStatusHandler.Execute);

            RegisterMsgHandler(typeof(GC_ZhuQueTeamInfo), GC_ZhuQueTeamInfoHandler.Execute);
            
            // 2016年9月29日技能系统中临时技能消息处理
            RegisterMsgHandler(typeof(GC_AddTmpSkill), GC_AddTmpSkillHandler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteTmpSkill), GC_DeleteTmpSkillHandler.Execute);

            RegisterMsgHandler(typeof(GC_ActiveRewardJudge), GC_ActiveRewardJudgeHandler.Execute);
            RegisterMsgHandler(typeof(GC_BloodDecompose_Ret), GC_BloodDecompose_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BloodMis_Ret), GC_BloodMis_RetHandler.Execute);

            // 2016年10月20日
            RegisterMsgHandler(typeof(GC_ChangePkModel), GC_ChangePkModelHandler.Execute);

            // 2016年11月10日 重连消息处理
            RegisterMsgHandler(typeof(GC_ReconnectWithSession_Ret), GC_ReconnectWithSession_Ret_handler.Execute);
            // Story-scene data arrives after the reconnect result type registered just above, but
            // that only matters if the server sends them in that order; dispatch keeps queue order
            // only.
            RegisterMsgHandler(typeof(GC_SyncStorySceneData), GC_SyncStorySceneData_Handler.Execute);

            // 2016年1月11号增加系统模块解锁
            RegisterMsgHandler(typeof(GC_SyncFunctionOpen), GC_SyncFunctionOpen_Handler.Execute);
            // 2016年12月1日充值消息
            RegisterMsgHandler(typeof(GC_CreateOrder_Ret), GC_CreateOrder_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BillingCallback_Ret), GC_BillingCallback_RetHandler.Execute);

            //时装
            RegisterMsgHandler(typeof(GC_UpdateAvatarUnit), GC_UpdateAvatarUnitHandler.Execute);
            RegisterMsgHandler(typeof(GC_DelAvatarUnit), GC_DelAvatarUnitHandler.Execute);
            RegisterMsgHandler(typeof(GC_SetAvatar_Ret), GC_SetAvatar_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnEquipAvater_Ret), GC_UnEquipAvater_RetHandler.Execute);

            //自动战斗
            RegisterMsgHandler(typeof(GC_TellAutoCombat), GC_TellAutoCombat_Handler.Execute);
            //广播神邪点数
            RegisterMsgHandler(typeof(GC_GuildBattlePoint), GC_GuildBattlePointHandler.Execute); 
            //限时时装经验
            RegisterMsgHandler(typeof(GC_AvatarAddExp), GC_AvatarAddExpHandler.Execute); 
            //宝箱
            RegisterMsgHandler(typeof(GC_OpenServerBox_Ret), GC_OpenServerBox_RetHandler.Execute);

            //自动寻路
            RegisterMsgHandler(typeof(GC_TellAutoSearch), GC_TellAutoSearchHandler.Execute);

           
            //角色复活
            RegisterMsgHandler(typeof(GC_ReLiveByChangeScene), GC_ReLiveByChangeScene_Handler.Execute);//非原地复活
            RegisterMsgHandler(typeof(GC_Player_ReLive), GC_Player_Relive_Handler.Execute);//原地复活

            RegisterMsgHandler(typeof(GC_GuildBattleFlagChange), GC_GuildBattleFlagChangeHandler.Execute);

            RegisterMsgHandler(typeof(GC_GuildBattleEnd), GC_GuildBattleEndHandler.Execute);//帮战
            RegisterMsgHandler(typeof(GC_GuildBattleInfo), GC_GuildBattleInfoHandler.Execute);

            RegisterMsgHandler(typeof(GC_GuildDefenceBattleEnd), GC_GuildDefenceBattleEndHandler.Execute);//攻城战结束
            RegisterMsgHandler(typeof(GC_GuildDefenceState), GC_GuildDefenceStateHandler.Execute);//攻城战状态
            RegisterMsgHandler(typeof(GC_GuildGasRefiningState), GC_GuildGasRefiningStateHandler.Execute);//抢夺功德信息

            RegisterMsgHandler(typeof(GC_RefreshGuideCollection), GC_RefreshGuideCollectionHandler.Execute);
            RegisterMsgHandler(typeof(GC_GuideCollection), GC_GuideCollectionHandler.Execute);
            RegisterMsgHandler(typeof(GC_GuideCollectionRanking), GC_GuideCollectionRankingHandler.Execute);

            //祝福buff结果
            RegisterMsgHandler(typeof(GC_RequestGuildBlessInfo), GC_RequestGuildBlessInfoHandler.Execute);

            RegisterMsgHandler(typeof(GC_RequestChampionReward), GC_RequestChampionRewardHandler.Execute);

            RegisterMsgHandler(typeof(GC_AssignGuildBattleReward_Ret), GC_AssignGuildBattleReward_RetHandler.Execute);

            //翅膀相关
            RegisterMsgHandler(typeof(GC_UpdateWingUnit), GC_UpdateWingUnitHandler.Execute);
            RegisterMsgHandler(typeof(GC_DelWingUnit), GC_DelWingUnitHandler.Execute);
            //技能取消
            RegisterMsgHandler(typeof(GC_SkillProgressBarFinish), GC_ProgressbarFinishHandler.Execute);
            
            //飞行
            RegisterMsgHandler(typeof(GC_FlyStateResult), GC_FlyStateResultHandler.Execute);

            ////角色选择
            RegisterMsgHandler(typeof(GC_SelectAvatar), GC_SelectAvatarHandler.Execute);
            RegisterMsgHandler(typeof(GC_MonsterPlayAnima), GC_MonsterPlayAnimaHandler.Execute);
            
            ////显示升级UI
            RegisterMsgHandler(typeof(GC_ShowConfirmUI), GCShowConfirmUIHandler.Execute);
            RegisterMsgHandler(typeof(GC_CopySceneFinish), GC_CopySceneFinish_Handler.Execute);
            //移除addcdtimeskillid
            RegisterMsgHandler(typeof(GC_RemoveCDTime), GC_RemoveCDTimeHandler.Execute);
            //重置fly
            RegisterMsgHandler(typeof(GC_ResetFlyState), GC_ResetFlyStateHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddWarehouseItem), GC_AddWarehouseItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteWarehouseItem), GC_DeleteWarehouseItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_TowerFirstTimeReward_Ret), GC_TowerFirstTimeReward_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_StopProgressSkill), GC_StopProgressSkillHandler.Execute);
            //增加金钱上限
            RegisterMsgHandler(typeof(GC_MoneyLimitMsg), GC_MonetLimitMsgHandler.Execute);

            //开启宝箱
            RegisterMsgHandler(typeof(GC_OpenCSItemBox_Ret), GC_OpenCSItemBox_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyCardPacket_Ret), GC_BuyCardPacket_RetHandler.Execute);

            // 强化
            RegisterMsgHandler(typeof(GC_StrengthenEquipQH_Ret), GCStrengthenEquipQH.Execute);
            // 装备打造刻印
            RegisterMsgHandler(typeof(GC_EquipPartZhuHun_Ret), GC_EquipPartZhuHun_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_XianYuZhiYiUnlockOrLevel), GC_XianYuZhiYiUnlockOrLevel_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeXianYuZhiYi), GC_DecomposeXianYuZhiYi_Handler.Execute);

            // 解封之日
            RegisterMsgHandler(typeof(GC_FunctionPerpare_Ret), GC_FunctionPerpare_Ret_Handler.Execute);

            //添加debuff
            RegisterMsgHandler(typeof(GC_OnDebuff), GC_OnDebuffHandler.Execute);
            RegisterMsgHandler(typeof(GC_RefreshAllBuff), GC_RefreshAllBuffHandler.Execute);

            RegisterMsgHandler(typeof(GC_SyncTeamInfo), GC_SyncTeamInfoHandler.Execute);

            // Name-paired with the reconnect flow. After OnConnected queues
            // CG_ReconnectWithSession, this type and GC_ReconnectWithSession_Ret are dispatched
            // like any other message, on the main thread.
            RegisterMsgHandler(typeof(GC_ReconnectSyncData), GC_ReconnectSyncDataHandler.Execute);

            ////婚姻
            RegisterMsgHandler(typeof(GC_RequestMarry_Ask), GC_RequestMarryHandler.Execute);
            RegisterMsgHandler(typeof(GC_InitMyHunLiId), GC_InitMyHunLiIdHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestDivorce_Ask), GC_RequestDivorceHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeMarryScene_Ret), GC_ChangeMarryScene_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_CreateMarryWuNv_Ret), GC_CreateMarryWuNv_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateMarrySceneValue), GC_UpdateMarrySceneValueHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestDivorce_Ret), GC_RequestDivorce_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MarrySuccess), GC_MarrySuccessHandler.Execute);
            RegisterMsgHandler(typeof(GC_MarryBroadCast), GC_MarryBroadCastHandler.Execute);
            RegisterMsgHandler(typeof(GC_DivorceSuccess), GC_DivorceSuccessHandlere.Execute);
            RegisterMsgHandler(typeof(GC_MyMarry_Ret), GC_MyMarry_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestMarry_Ret), GC_RequestMarry_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OrderWedding_Ret), GC_OrderWedding_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ApplyJoinHunLi_Ret), GC_ApplyJoinHunLi_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_InviteGuest_Ret), GC_InviteGuest_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddWeddingMaxNum_Ret), GC_AddWeddingMaxNum_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateYuYueList_Ret), GC_UpdateYuYueList_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_HunLiInfo), GC_HunLiInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateMarryBinKeInfo), GC_UpdateMarryBinKeInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_BaiTang_Ask), GC_BaiTang_AskHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenYaoQingBinKePanel_Ret), GC_OpenYaoQingBinKePanel_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateMarryXiTangTime), GC_UpdateMarryXiTangTimeHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateMarryBaiTang), GC_UpdateMarryBaiTangHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyOrSignMarryGift_Ret), GC_BuyOrSignMarryGift_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AskForMarryGift), GC_AskForMarryGift_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MarryXinWuLevelUp_Ret), GC_MarryXinWuLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChooseListQingYuan), GC_ChooseListQingYuan_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BuyMarryShop), GC_BuyMarryShop_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MarryShopData), GC_MarryShopData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MarryMissionData), GC_MarryMissionData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ReceiveMarryReward), GC_ReceiveMarryReward_RetHandler.Execute);

            //获取服务器配置
            RegisterMsgHandler(typeof(GC_ServerConfig), GCServerConfigHandler.Execute);

            //答题同步数据
            RegisterMsgHandler(typeof(GC_SynActivityQuestionData), GC_SynActivityQuestionDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShowQuestionUI), GC_ShowQuestionUIHandler.Execute);
            RegisterMsgHandler(typeof(GC_AnswerQuestion_Ret), GC_AnswerQuestion_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ActivityQuestionEnd), GC_ActivityQuestionEndHandler.Execute);
            RegisterMsgHandler(typeof(GC_SynAnswerInfoToAlluser), GC_SynAnswerInfoToAlluserHandler.Execute);

            RegisterMsgHandler(typeof(GC_GetSameSceneUserInfo), GC_GetSameSceneUserInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_MemberUrgeTeamLeader), GC_MemberUrgeTeamLeaderHandler.Execute);

            RegisterMsgHandler(typeof(GC_wish_ret), GC_wish_retHandler.Execute);

            //使用元素飞行器
            RegisterMsgHandler(typeof(GC_UseFlyShoe_Ret), GC_UseFlyShoe_RetHandler.Execute);

            //记忆挑战
            RegisterMsgHandler(typeof(GC_MemoryChallenge_Ret), GC_MemoryChallenge_Ret_Handler.Execute);

            //英雄ng
            RegisterMsgHandler(typeof(GC_YingYanLevelStart_Ret), GC_YingYanLevelStart_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_YingYanLevelEnd_Ret), GC_YingYanLevelEnd_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_YingYanGetReward_Ret), GC_YingYanGetReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_YingYanTimeOut), GC_YingYanTimeOutHandler.Execute);
            RegisterMsgHandler(typeof(GC_YingYanPickPig_Ret), GC_YingYanPickPig_RetHandler.Execute);
            //扫荡
            RegisterMsgHandler(typeof(GC_MopUpCopyScene_Ret), GC_MopUpCopyScene_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BuyCopySceneCount_Ret), GC_BuyCopySceneCout_Ret_Handler.Execute);

            //器魂石
            RegisterMsgHandler(typeof(GC_AddPetSoulStone_Ret), GC_AddPetSoulStone_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_DiamondLevelUp_Ret), GC_DiamondLevelUp_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_OpenGuildWarehouse_Ret), GC_OpenGuildWarehouseHandler.Execute);
            RegisterMsgHandler(typeof(GC_GuildWarehouseOnLogin), GC_GuildWarehouseOnLoginHandler.Execute);
            RegisterMsgHandler(typeof(GC_DonationToGuildWarehouse_Ret), GC_DonationToGuildWarehouseHandler.Execute);
            RegisterMsgHandler(typeof(GC_CleanUpGuildWarehouse_Ret), GC_CleanUpGuildWarehouseHandler.Execute);
            RegisterMsgHandler(typeof(GC_ExchangeItemFromGuildWarehouse_Ret), GC_ExchangeItemFromGuildWarehouseHandler.Execute);
            RegisterMsgHandler(typeof(GC_OfflineReward), GC_OfflineRewardHandler.Execute);
            ////宝藏兑换
            RegisterMsgHandler(typeof(GC_ExchangeTreasure_Ret), GC_ExchangeTreasure_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DoubleTreasure_Ret), GC_DoubleTreasure_RetHandler.Execute);

            //被动技能
            RegisterMsgHandler(typeof(GC_AddNewPassiveSkill), GC_AddNewPassiveSkillHandler.Execute);

            RegisterMsgHandler(typeof(GC_WorldBossDie), GC_WorldBossDieHalder.Execute);
            RegisterMsgHandler(typeof(GC_MoXiangYaBossDie), GC_MoXiangYaPersonBossDieHalders.Execute);

            RegisterMsgHandler(typeof(GC_GoToWolrdBoss), GC_GoToWolrdBossHandler.Execute);
            RegisterMsgHandler(typeof(GC_AttentionWorldBoss_Ret), GC_AttentionWorldBoss_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_WorldBossDamageList), GC_WorldBossDamageListHandler.Execute);

            RegisterMsgHandler(typeof(GC_WorldBossRefresh), GC_WorldBossRefreshHandler.Execute);

            RegisterMsgHandler(typeof(GC_WanMoDaoBossRefresh), GC_WanMoDaoBossRefresh_Handler.Execute);
            RegisterMsgHandler(typeof(GC_WanMoMiJingRefresh), GC_WanMoMiJingRefreshHandler.Execute);

            RegisterMsgHandler(typeof(GC_GoToPosition), GC_GoToPosition_Handler.Execute);

            RegisterMsgHandler(typeof(GC_GuildZhaoJi_Ret), GC_GuildZhaoJi_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_StartArtifactCopyScene), GC_StartArtifactCopySceneHandler.Execute);
            RegisterMsgHandler(typeof(GC_ArtifactCopySceneEnd), GC_ArtifactCopySceneEndHandler.Execute);
            RegisterMsgHandler(typeof(GC_SynCsData_Ask), GC_SynCsData_AskHandler.Execute);

            RegisterMsgHandler(typeof(GC_EquipTunShi_Ret), GC_EquipTunShi_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_EquipTunSHiByGuaJi_Ret), GC_EquipTunSHiByGuaJi_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateDropItem), GC_UpdateDropItemHandler.Execute);
            //装备洗炼

            RegisterMsgHandler(typeof(GC_OpenEquipXiLian_Ret), GC_OpenEquipXiLianHandler.Execute);
            RegisterMsgHandler(typeof(GC_XiLianAttr_Ret), GC_XiLianAttrHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenXiLianAttr_Ret), GC_OpenXiLianAttrHandler.Execute);
            
            //神M祭坛
            RegisterMsgHandler(typeof(GC_LevelUpGodEnginery_Ret), GC_LevelUpGodEngineryHandler.Execute);
            
            //仙侣双修
            RegisterMsgHandler(typeof(GC_SyncExpCSData), GC_SyncExpCSDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_ExpEncourage_Ret), GC_ExpEncourage_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ExpPotion_Ret), GC_ExpPotion_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ExpShouHu_Ret), GC_ExpShouHu_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ExpCSUI), GC_ExpCSUIHandler.Execute);

            //G乱战
            RegisterMsgHandler(typeof(GC_SyncBrawlCSData), GC_SyncBrawlCSDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_BrawlCSUI), GC_BrawlCSUIHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetBrawlReward_Ret), GC_GetBrawlReward_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_TianDaoShengYuanRank), GC_TianDaoShengYuanRank_Handler.Execute);

            RegisterMsgHandler(typeof(GC_GuaJiSet_Ret), GC_GuaJiSet_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_ActiveChangeJob), GC_ActiveChangeJobHandler.Execute);
            RegisterMsgHandler(typeof(GC_CSShopExchange_Ret), GC_CSShopExchange_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_NewCompound_Ret), GC_NewCompound_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_UpdateItem_Ret), GC_UpdateItem_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_OpenTreasureWarehouse_Ret), GC_OpenTreasureWarehouseHandler.Execute);
            RegisterMsgHandler(typeof(GC_TreasureItem_Ret), GC_TreasureItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenTreasureItemPanel_Ret), GC_OpenTreasureItemPanelHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenTreasureShopPanel_Ret), GC_OpenTreasureShopPanelHandler.Execute);
            RegisterMsgHandler(typeof(GC_ClearCopySceneCD_Ret), GC_ClearCopySceneCD_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_MoNengFeiXuState), GC_MoNengFeiXuStateHandler.Execute);
            RegisterMsgHandler(typeof(GC_MoNengFeiXuEnd), GC_MoNengFeiXuEndHandler.Execute);
            //符文
            RegisterMsgHandler(typeof(GC_EquipRune_Ret), GC_EquipRune_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeRune_Ret), GC_DecomposeRune_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LevelUpRune_Ret), GC_LevelUpRune_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetNewRune), GC_GetNewRuneHandler.Execute);
            RegisterMsgHandler(typeof(GC_ComposeRune), GC_ComposeRuneHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnLockRuneHole), GC_UnLockRuneHoleHandler.Execute);
            RegisterMsgHandler(typeof(GC_DemountRune_Ret), GC_DemountRune_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_EquipSpecialRune_Ret), GC_EquipSpecialRune_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JieUpRune_Ret), GC_JieUpRune_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DemountSpecialRune_Ret), GC_DemountSpecialRune_RetHandler.Execute);
            
            RegisterMsgHandler(typeof(GC_ChangeJobCopyEnd), GC_ChangeJobCopyEndHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetFreeOCTime_Ret), GC_GetFreeOCTimeHandler.Execute);
            RegisterMsgHandler(typeof(GC_Sync_MissionSectionReward), GC_Sync_MissionSectionRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_Sync_MissionSectionProc), GC_Sync_MissionSectionProcHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShowBloodTips), GC_ShowBloodTipsHandler.Execute);

            //升级守护
            RegisterMsgHandler(typeof(GC_RenewShouHu_Ret), GC_RenewShouHu_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_Sync_CSEvaluation), GC_Sync_CSEvaluationHandler.Execute);
            //暗骰
            RegisterMsgHandler(typeof(GC_SLBossBoxTime), GC_SLBossBoxTimeHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetFestivalShopItemInfo), GC_GetFestivalShopItemInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_JugleQuestionAct), GC_JugleQuestionActHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateObjHpMax), GC_UpdateObjHpMax_Handler.Execute);//修改战斗力
            //属性提示
            RegisterMsgHandler(typeof(GC_AttributeHint), GC_AttributeHint_Handler.Execute);
            //守护显示
            RegisterMsgHandler(typeof(GC_ShowShouHu), GC_ShowShouHuHandler.Execute);
            RegisterMsgHandler(typeof(GC_EndShouHu), GC_EndShouHuHandler.Execute);

            //月度狂欢
            RegisterMsgHandler(typeof(GC_OpenLevelGiftPanel_Ret), GC_OpenLevelGiftPanelHandler.Execute);
            RegisterMsgHandler(typeof(GC_RuensTreasure_Ret), GC_RunesTreasureHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipTreasureItem_Ret), GC_EquipTreasureItemHandler.Execute);
            //宝箱
            RegisterMsgHandler(typeof(GC_OpenBoxInfo), GC_OpenBoxInfoHandler.Execute);
            //充值
            RegisterMsgHandler(typeof(GC_Recharge_Ret), GC_Recharge_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_FirstRechargeData), GC_FirstRechargeDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetRoundMissionReward_Ret), GC_GetRoundMissionReward_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ShenQiRenZhu_Ret), GC_ShenQiRenZhu_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_TriggerPassiveSkill), GC_TriggerPassiveSkillHandler.Execute);
            RegisterMsgHandler(typeof(GC_VipLevel), GC_VipLevelHandler.Execute);
            RegisterMsgHandler(typeof(GC_DropNotice_Ret), GC_DropNotice_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LookNoticeEquip_Ret), GC_LookNoticeEquip_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_WorldDropNotice_Ret), GC_WorldDropNotice_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LookWordNoticeEquip_Ret), GC_LookWordNoticeEquip_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_VipProbation), GC_VipProbationHandler.Execute);
            RegisterMsgHandler(typeof(GC_PushSet_Ret), GC_PushSet_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeShouHu), GC_ChangeShouHuHandler.Execute);
            RegisterMsgHandler(typeof(GC_BagTreasure_Ret), GC_BagTreasure_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_TodayConsumption), GC_TodayConsumptionHandler.Execute);
            RegisterMsgHandler(typeof(GC_XiLianFuBenEnd), GC_XiLianFuBenEndHandler.Execute);
            RegisterMsgHandler(typeof(GC_XiLianFuBenStage), GC_XiLianFuBenStageHandler.Execute);

            RegisterMsgHandler(typeof(GC_YueKa_Ret), GC_YueKa_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_KingMoBai_Ret), GC_KingMoBai_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_MoBaiSkillCD_Ret), GC_MoBaiSkillCD_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateKingNpc), GC_UpdateKingNpcHandler.Execute);
            RegisterMsgHandler(typeof(GC_KingMessage_Ret), GC_KingMessage_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_BroadCastKingMsg_Ret), GC_BroadCastKingMsg_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_VIPInvest_Ret), GC_VIPInvest_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_GetVipEnjoyGift), GC_GetVipEnjoyGift_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeActiveChangeShenTong), GC_ChangeActiveChangeShenTongHandler.Execute);
            
            RegisterMsgHandler(typeof(GC_YuanBaoInvest_Ret), GC_YuanBaoInvest_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BOSSInvest_Ret), GC_BOSSInvest_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ExchangeGift_Ask), GC_ExchangeGift_AskHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncChampionAvatar), GC_SyncChampionAvatarHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncCollectActivityInfo), GC_SyncCollectActivityInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_RechargeGift_Ret), GC_RechargeGift_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateKaiFuPaiHangRank), GC_UpdateKaiFuPaiHangRankHandler.Execute);
            RegisterMsgHandler(typeof(GC_InitKaiFuPaiHangRankInfo), GC_InitKaiFuPaiHangRankInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateRechargeGiftTime), GC_UpdateRechargeGiftTimeHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncFestivalBossData), GC_SyncFestivalBossDataHandler.Execute);

            RegisterMsgHandler(typeof(GC_BuyRMBGiftSuccess), GC_BuyRMBGiftSuccessHandler.Execute);
            RegisterMsgHandler(typeof(GC_YunGou_Ret), GC_YunGou_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_AddNewJuHun), GC_AddNewJuHunHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipJuHun_Ret), GC_EquipJuHun_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnLockJuHunHole), GC_UnLockJuHunHoleHandler.Execute);
            RegisterMsgHandler(typeof(GC_LevelUpJuHun_Ret), GC_LevelUpJuHun_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnEquipJuHun_Ret), GC_UnEquipJuHun_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeJuHun_Ret), GC_DecomposeJuHun_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ComposeJuHun_Ret), GC_ComposeJuHun_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_LevelUpTianFu_Ret), GC_LevelUpTianFu_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ResetTianFu_Ret), GC_ResetTianFu_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddTianFuPoint), GC_AddTianFuPointHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenHunGe_Ret), GC_OpenHunGe_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenMingGe_Ret), GC_OpenMingGe_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_SyncReducePkValueTime), GC_SyncReducePkValueTime_Handler.Execute);

            RegisterMsgHandler(typeof(GC_JuHunCopyScene_Ret), GC_JuHunCopyScene_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SyncJuHunCopySceneDate_Ask), GC_SyncJuHunCopySceneDate_Ask_Handler.Execute);
            RegisterMsgHandler(typeof(GC_JianBao_Ret), GC_JianBao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenTianXingBaoGe_Ret), GC_TianXingBaoGe_RetHandler.Execute);
            // Name-paired with CG_SwitchServer, which OnConnected queues when NetWorkHelper's
            // guest type is Type_Ladder and a session exists.
            RegisterMsgHandler(typeof(GC_SwitchServer), GC_SwitchServer_Handler.Execute);

            RegisterMsgHandler(typeof(GC_PaymentVerify_Ret), GC_PaymentVerify_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_XianShiQiangGou_Ret), GC_XianShiQiangGou_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_AddShenShouItem), GC_AddShenShouItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipShenShouItem_Ret), GC_EquipShenShouItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_QuickUnEquipShenShouItem_Ret), GC_QuickUnEquipShenShouItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SelectShenShou_Ret), GC_SelectShenShou_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddShenShouSelectCount_Ret), GC_AddShenShouSelectCount_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_StrengthenShenShouItem_Ret), GC_StrengthenShenShouItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteShenShouItem), GC_DeleteShenShouItemHandler.Execute);
	    //守护皇玺
            RegisterMsgHandler(typeof(GC_ActiveShouHuangXi_Ret), GC_ActiveShouHuangXi_RetHandler.Execute);
	    //限时充值豪华
            RegisterMsgHandler(typeof(GC_RechargeAndConsumeActivity_Ret), GC_RechargeAndConsumeActivity_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_CheckConsumptionItem), GC_CheckConsumptionItemHandler.Execute);
            //场景效果
            RegisterMsgHandler(typeof(GC_ShowScencGuidEffect), GC_ShowScencGuidEffect_Handler.Execute);
            RegisterMsgHandler(typeof(GC_RemoveScencGuidEffect), GC_RemoveScencGuidEffect_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LadderSelectTarget), GC_LadderSelectTarget_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LadderMatch_Ret), GC_LadderMatch_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LadderData), GC_LadderData_Handler.Execute);
            // Types with the LGC_ prefix share this table; dispatch looks only at the Type, not at
            // the prefix.
            RegisterMsgHandler(typeof(LGC_LadderMatchComplete), LGC_LadderMatchComplete_Handler.Execute);

            RegisterMsgHandler(typeof(GC_Ladder_Round_Result), GC_Ladder_Round_Result_Handlre.Execute);

            RegisterMsgHandler(typeof(LGC_RetLadderRank), LGC_RetLadderRank_Handler.Execute);

            RegisterMsgHandler(typeof(GC_DetailAttribute_Ladder), GC_DetailAttribute_Ladder_Haneler.Execute);
            RegisterMsgHandler(typeof(LGC_LadderMatchTimeOut), LGC_LadderMatchTimeOut_Handler.Execute);

            RegisterMsgHandler(typeof(GC_GetZhongShenDianRankData_Ret), GC_GetZhongShenDianRankData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RetXinRuiRankData), GC_RetXinRuiRankData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ActivityAvatar_Ret), GC_ActivityAvatar_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_TreasurePlace_Ret), GC_TreasurePlace_Ret_Haneler.Execute);
            RegisterMsgHandler(typeof(GC_RechargeOrderId_Ret), GC_RechargeOrderId_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeMenPai_Ret), GC_ChangeMenPai_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ChangeName_Ret), GC_ChangeName_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ArtifactLevelUp_Ret), GC_ArtifactLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddNewArtifact), GC_AddNewArtifactHandler.Execute);
            RegisterMsgHandler(typeof(GC_SelectArtifact_Ret), GC_SelectArtifact_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_EquipZhuHun_Ret), GC_EquipZhuHun_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_AddJingXiXianGou), GC_AddJingXiXianGou_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BuyJingXiXianGou_Ret), GC_BuyJingXiXianGou_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DrawOppoReward_Ret), GC_DrawOppoReward_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_EquipGhost_Ret), GC_EquipGhost_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_HuanTianShenDianEnd), GC_HuanTianShenDianEndHandler.Execute);
            RegisterMsgHandler(typeof(GC_TianDaoShengYuanEnd), GC_TianDaoShengYuanEndHandler.Execute);

            RegisterMsgHandler(typeof(GC_HuanTianShengDianStage), GC_HuanTianShengDianStageHandler.Execute);
            RegisterMsgHandler(typeof(GC_TianDaoShengYuanInit), GC_TianDaoShengYuanInit_Handler.Execute);
            RegisterMsgHandler(typeof(GC_WorldCupData_Ret), GC_WorldCupData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BetWorldCup_Ret), GC_BetWorldCup_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WorldCupShopData_Ret), GC_WorldCupShopData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WorldCupRank_Ret), GC_WorldCupRank_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyWorldCupShopItem_Ret), GC_BuyWorldCupShopItem_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WorldCupMatchChange), GC_WorldCupMatchChange_Handler.Execute);

            RegisterMsgHandler(typeof(GC_EquipBenYuan_Ret), GC_EquipBenYuan_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnEquipBenYuan_Ret), GC_UnEquipBenYuan_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddBenYuanItem), GC_AddBenYuanItem_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteBenYuanItem), GC_DeleteBenYuanItem_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BenYuanItemLevelUp_Ret), GC_BenYuanItemLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BenYuanItemStepUp_Ret), GC_BenYuanItemStepUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BenYuanCompound_Ret), GC_BenYuanCompound_RetHandler.Execute);
			
            RegisterMsgHandler(typeof(GC_UnlockLingBao_Ret), GC_UnlockLingBao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LingBaoLevelUp_Ret), GC_LingBaoLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LingBaoQiLing_Ret), GC_LingBaoQiLing_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_GuildHorn_Ret), GC_GuildHorn_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DailyRechargeAward_Ret), GC_DailyRechargeAward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_FuLiDaTingData), GC_FuLiDaTingData_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ReceiveFuLiDaTingReward), GC_ReceiveFuLiDaTingReward_Handler.Execute);
            RegisterMsgHandler(typeof(GC_WorldServerList_Ret), GC_WorldServerList_Ret_Handler.Execute);
            //战场
            RegisterMsgHandler(typeof(GC_SyncBattlefield),GC_SyncBattlefieldHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncBattlefieldCollect),GC_SyncBattlefieldCollectHandler.Execute);
            RegisterMsgHandler(typeof(GC_BossBattlefieldInfo),GC_BossBattlefieldInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_BattlefieldCampData),GC_BattlefieldCampDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_BattlefieldBossIcon),GC_BattlefieldBossIconHandler.Execute);

            // 增加物品使用的统计显示
            RegisterMsgHandler(typeof(GC_UpdateItemUseCount_Ret), GC_UpdateItemUseCount_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_SendFlower_Ret), GC_SendFlower_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_GetFlower_Ret), GC_GetFlower_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_FlowerEffect_Ret), GC_FlowerEffect_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_FireWork_Ret), GC_Firework_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_RefreshVersionInfo), GC_RefreshVersionInfo_Handler.Execute);

            RegisterMsgHandler(typeof(GC_OpenShenWangShiLian), GC_OpenShenWangShiLian_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ShengLingUnLock), GC_ShengLingUnLock_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ShengLingLevelUp_Ret), GC_ShengLingLevelUp_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SyncShengLingData), GC_SyncShengLingData_Handler.Execute);

            //结缘
            RegisterMsgHandler(typeof(GC_EquipJieYuan_Ret), GC_EquipJieYuan_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UnEquipJieYuan_Ret), GC_UnEquipJieYuan_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_AddJieYuanItem), GC_AddJieYuanItem_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteJieYuanItem), GC_DeleteJieYuanItem_Handler.Execute);
            RegisterMsgHandler(typeof(GC_RefreshJieYuanNewStat_Ret), GC_RefreshJieYuanNewStat_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_JieYuanLevelUp_Ret), GC_JieYuanLevelUp_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeJieYuan_Ret), GC_DecomposeJieYuan_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_AddJieSoulStone_Ret), GC_AddJieSoulStone_Ret_Handler.Execute);
            //兑兑猫
            RegisterMsgHandler(typeof(GC_UpdateDuoMaoMaoInfo), GC_UpdateDuoMaoMaoInfo_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ClearEvent), GC_ClearEvent_Handler.Execute);
	        //更新图腾时间
            RegisterMsgHandler(typeof(CG_RefreshTuTengTime), CG_RefreshTuTengTimeHandler.Execute);
            //图腾拥有状态
            RegisterMsgHandler(typeof(GC_GroupPointOwnerChange), GC_GroupPointOwnerChangeHandler.Execute);
            RegisterMsgHandler(typeof(GC_RefTuTengOccupyState), GC_RefTuTengOccupyStateHandler.Execute);
            //封印五红佩
            RegisterMsgHandler(typeof(GC_LevelSeal), GC_LevelSeal_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LevelSealExp), GC_LevelSealExp_Handler.Execute);

            RegisterMsgHandler(typeof(GC_SyncPeiShiData), GC_SyncPeiShiData_Handler.Execute);
            RegisterMsgHandler(typeof(GC_PeiShi_Ret), GC_PeiShi_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateShenWangYouLeChangStage), GC_UpdateShenWangYouLeChangStageHandler.Execute);
            RegisterMsgHandler(typeof(GC_JieYuanCompound_Ret), GC_JieYuanCompound_Ret_Handler.Execute);
            ////星魂
            RegisterMsgHandler(typeof(GC_SyncXingHunData), GC_SyncXingHunData_Handler.Execute);
            RegisterMsgHandler(typeof(GC_Add_TeZhi), GC_Add_TeZhi_Handler.Execute);
            RegisterMsgHandler(typeof(GC_Del_TeZhi), GC_Del_TeZhi_Handler.Execute);
            RegisterMsgHandler(typeof(GC_TeZhiOpt_Ret), GC_TeZhiOpt_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ZhuanJingOpt_Ret), GC_ZhuanJingOpt_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ZhuanJingCostUpdate), GC_ZhuanJingCostUpdateHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyXHLevelUpCount_Req), GC_BuyXHLevelUpCount_ReqHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncXingHunLevelUpData), GC_SyncXingHunLevelUpDataHandler.Execute);
            ///攻城战
            RegisterMsgHandler(typeof(GC_BossGongChengInfo), GC_BossGongChengInfoHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetGongChengBossInfo_Ret), GC_GetGongChengBossInfo_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ChiJiPlayerDie), GC_ChiJiPlayerDie_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateChiJiSuoQuan), GC_UpdateChiJiSuoQuan_Handler.Execute);
            RegisterMsgHandler(typeof(GC_InitChiJiPlayerList), GC_InitChiJiPlayerList_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ChiJiStartcountDown), GC_ChiJiStartCountDown_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateChiJiGameStage), GC_UpdateChiJiGameStage_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateRuMoInfo), GC_UpdateRuMoInfo_Handler.Execute);
            RegisterMsgHandler(typeof(GC_AddChiJiEffect), GC_AddChiJiEffect_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ChiJiFly), GC_ChiJiFly_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ShowChiJiEndPanel), GC_ShowChiJiEndPanel_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BossGongChengEnd), GC_BossGongChengEndHander.Execute);
            RegisterMsgHandler(typeof(GC_GongChengMonsterDele), GC_GongChengMonsterDeleHander.Execute);
            RegisterMsgHandler(typeof(GC_ShowChiJiTips), GC_ShowChiJiTipsHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetNewEmotion), GC_GetNewEmotionHandler.Execute);

            RegisterMsgHandler(typeof(GC_CheckKneadFaceMeshData), GC_CheckKneadFaceMeshDataHandler.Execute);
            //神识
            RegisterMsgHandler(typeof(CG_RefreshShenShiTuTengTime), CG_RefreshShenShiTuTengTimeHandler.Execute);
            // The ShenShi entries sit next to a type with a CG_ prefix that is registered here as
            // received; the table does not treat it differently.
            RegisterMsgHandler(typeof(GC_RefreshShenShiBoss), GC_RefreshShenShiBossHandler.Execute);

            RegisterMsgHandler(typeof(GC_Level2Pwd_Ret), GC_Level2Pwd_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenLevel2Pwd), GC_OpenLevel2PwdHandler.Execute);
            RegisterMsgHandler(typeof(GC_Level2PwdShow), GC_Level2PwdShowHandeler.Execute);

            RegisterMsgHandler(typeof(GC_IsOnLine), GC_IsOnLine_Handler.Execute);

            //一键替换
            RegisterMsgHandler(typeof(GC_QuickChangeEquip_Ret), GC_QuickChangeEquip_Ret_RetHandler.Execute);
            //解锁pos位置
            RegisterMsgHandler(typeof(GC_UnLockEquipPos_Ret), GC_UnLockEquipPos_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyZheKouShangDianItem_Ret), GC_BuyZheKouShangDianItem_RetHandler.Execute);
            //拼图
            RegisterMsgHandler(typeof(GC_SMDPuzzleData), GC_SMDPuzzleDataHandler.Execute);

            //魅力竞赛
            RegisterMsgHandler(typeof(GC_WitCompete), GC_WitCompeteHandler.Execute);
            RegisterMsgHandler(typeof(GC_ActWitRank), GC_ActWitRankHandler.Execute);
            RegisterMsgHandler(typeof(GC_SysContinuousAnswer), GC_SysContinuousAnswerHandler.Execute);

            //继承奖励
            RegisterMsgHandler(typeof(GC_GetInheritReward),	GC_GetInheritRewardHandler.Execute);
            //定时宝箱
            RegisterMsgHandler(typeof(GC_TimingBox), GCTimingBoxHandler.Execute);
            RegisterMsgHandler(typeof(GC_RewardSurvey), GC_RewardSurvey_Handler.Execute);

            RegisterMsgHandler(typeof(GC_LingYuanGouBuy_Ret), GC_LingYuanGouBuy_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LingYuanGouGetReward_Ret), GC_LingYuanGouGetReward_Handler.Execute);
            RegisterMsgHandler(typeof(GC_MondayLuckDrawReceive_Ret), GC_MondayLuckDrawReceive_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MondayLuckDrawSetReward_Ret), GC_MondayLuckDrawSetReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MondayLuckDrawRoll_Ret), GC_MondayLuckDrawRoll_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MondayLuckDrawNotice_Ret), GC_MondayLuckDrawNotice_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_PersonMondayLuckDrawNotice_Ret), GC_PersonMondayLuckDrawNotice_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_LingGangSystemOpen), GC_LingGangSystemOpenHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddLingGangExp), GC_AddLingGangExpHandler.Execute);
            RegisterMsgHandler(typeof(GC_LingGangLevelUp_Ret), GC_LingGangLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LingGangDecompose_Ret), GC_LingGangDecompose_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LingGangStepLevelUp_Ret), GC_LingGangStepLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LingGangSkillLevelUp_Ret), GC_LingGangSkillLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ReSetLingGangSkill_Ret), GC_ReSetLingGangSkill_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddLingGangSkillPoint), GC_AddLingGangSkillPoint_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncLingGangXuLingData), GC_SyncLingGangXuLingData_Handler.Execute);
            RegisterMsgHandler(typeof(GC_LingGangXuLingLevelUp_Ret), GC_LingGangXuLingLevelUp_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_SyncXuLingXianZhen), GC_SyncXuLingXianZhen_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XuLingXianZhenBossEnter), GC_XuLingXianZhenBossEnter_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XuLingXianZhenBossDead), GC_XuLingXianZhenBossDead_RetHandler.Execute);
            

            RegisterMsgHandler(typeof(GC_ExtraTitleBroadCast), GC_ExtraTitleBroadCastHandler.Execute);

            //等级礼包
            RegisterMsgHandler(typeof(GC_OpenLevelReward),  GC_OpenLevelRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_LevelRewardRet),   GC_LevelRewardRetHandler.Execute);

            //魂匠寻宝
            RegisterMsgHandler(typeof(GC_OpenHunJiangXunBao_Ret),           GC_OpenHunJiangXunBao_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_HunJiangXunBao_Ret),               GC_HunJiangXunBao_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SendHunJiangXunBaoValue),          GC_SendHunJiangXunBaoValue_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SendHunJiangXunBaoFreeCount),      GC_SendHunJiangXunBaoFreeCount_Handler.Execute);

            RegisterMsgHandler(typeof(GC_NewTreasure_Ret),                  GC_NewTreasure_Ret_Handler.Execute);


            RegisterMsgHandler(typeof(GC_UpdatePartnerHairInfo_Ret),        GC_UpdatePartnerHairInfo_RetHandler.Execute);
            // 泰古遗迹
            RegisterMsgHandler(typeof(GC_RefTaiGuRelicData),                GC_RefTaiGuRelicData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyTaiGuRelic),                    GC_BuyTaiGuRelic_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_BuyDirectBuyGiftSuccess),          GC_BuyDirectBuyGiftSuccess_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnlockNewBlood),                   GC_UnlockNewBlood_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LevelUpBlood),                     GC_LevelUpBlood_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UnlockDestinyPatch),               GC_UnlockDestinyPatch_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_LevelUpDestiny),                   GC_LevelUpDestiny_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DestinyTemper),                    GC_DestinyTemper_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DestinyCulture),                   GC_DestinyCulture_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_CancelNewIcon_Ret),                GC_CancelNewIcon_RetHnadler.Execute);
            RegisterMsgHandler(typeof(GC_ShowNewIcon),                      GC_ShowNewIconHnadler.Execute);


            RegisterMsgHandler(typeof(GC_ActivityTime),                     GC_ActivityTimeHandler.Execute);

            RegisterMsgHandler(typeof(GC_GetBossFirstKillReward_Ret),       GC_GetBossFirstKillReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BossFirstKillLike_Ret),            GC_BossFirstKillLike_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeJob7_Ret),                   GC_ChangeJob7_RetHandler.Execute);
            //---------一战成名------------//
            RegisterMsgHandler(typeof(GC_ChangeJob8ComprehendUp_Ret),       GC_ChangeJob8ComprehendUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChangeJob8MissionList_Ret),        GC_ChangeJob8MissionList_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncChangeJob8Data_Ret),           GC_SyncChangeJob8Data_RetHandler.Excute);

            RegisterMsgHandler(typeof(GC_ActiveSevenStart_Ask),             GC_ActiveSevenStart_Ask_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SevenStartLevelUP),                GC_SevenStartLevelUP_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_EndCopySenceMark),                 GC_EndCopySenceMarkHandler.Execute);
            RegisterMsgHandler(typeof(GC_CancelMondayLuckDrawNewIcon_Ret),  GC_CancelMondayLuckDrawNewIcon_RetHnadler.Execute);

            //----------寻卡迷踪----------//
            RegisterMsgHandler(typeof(GC_CradXunBao_Ret),GC_CradXunBao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetCardRank),GC_GetCardRankHandler.Execute);
            RegisterMsgHandler(typeof(GC_CardGetRward_Ret),GC_CardGetRward_RetHandler.Execute);

            //千坤夺宝
            RegisterMsgHandler(typeof(GC_DorveraKunDuoBao), GC_DorveraKunDuoBaoHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddDuoBaoIntegral), GC_AddDuoBaoIntegralHandler.Execute);

            // Backpack-full notices and the ancient-seal shop and search results follow, each with
            // its own static handler.
            RegisterMsgHandler(typeof(GC_BackPackFullRet), GC_BackPackFullRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AncientSealShopData), GC_AncientSealShopData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyAncientSealShop), GC_BuyAncientSealShop_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SearchAncientSeal), GC_SearchAncientSeal_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenSearchAncientSealUI), GC_OpenSearchAncientSealUI_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RewardAncientSeal), GC_RewardAncientSeal_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GuildWarehouseAutoDelete_Ret), GC_GuildWarehouseAutoDelete_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_EquipFusion), GC_EquipFusionHandler.Execute);
            //答题
            RegisterMsgHandler(typeof(GC_OpenChickenLittleUI), GC_OpenChickenLittleUIHandler.Execute);
            RegisterMsgHandler(typeof(GC_RewardChickenLittleGift), GC_RewardChickenLittleGiftHandler.Execute);
            RegisterMsgHandler(typeof(GC_RewardChickenLittleMission), GC_RewardChickenLittleMissionHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChickenLittlePlayerList), GC_ChickenLittlePlayerListHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChickLittleSynchronization), GC_ChickLittleSynchronizationHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChickLittleStart), GC_ChickLittleStartHandler.Execute);

            RegisterMsgHandler(typeof(GC_KuaFuActivityData), GC_KuaFuActivityDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChickenLittlePlayingSync), GC_ChickenLittlePlayingSyncHandler.Execute);
            //小鸡
            RegisterMsgHandler(typeof(GC_ChickenLittleWatchWar), GC_ChickenLittleWatchWarHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChickFightSkillUp), GC_ChickFightSkillUpHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChickenLittlePlayHpSame), GC_ChickenLittlePlayHpSameHandler.Execute);

            RegisterMsgHandler(typeof(GC_StarWish_Ret), GC_StarWish_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_StarWishNotice_Ret), GC_StarWishNotice_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_StarWishGetBottleReward_Ret), GC_StarWishGetBottleReward_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_TianCiHongFuLogin), GC_TianCiHongFuLoginHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddRedPackage), GC_AddRedPackageHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetRedPackage), GC_GetRedPackageHandler.Execute);

            RegisterMsgHandler(typeof(GC_HotFixTipsTest), GC_HotFixTipsTest_Handler.Execute);

            RegisterMsgHandler(typeof(GC_LoginPushExpGlobe), GC_LoginPushExpGlobeHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestPlayerFaceInfo), GC_RequestPlayerFaceInfoHandler.Execute);
            
            RegisterMsgHandler(typeof(GC_ChooseGoldMoney), GC_ChooseGoldMoneyRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GoldMoneyEnd), GC_GoldMoneyEndHander.Execute);

            RegisterMsgHandler(typeof(GC_SendGreetingCard), GC_SendGreetingCardHander.Execute);
            RegisterMsgHandler(typeof(GC_ReceiveGreetingCard), GC_ReceiveGreetingCardHander.Execute);
            RegisterMsgHandler(typeof(GC_DeleteGreetingCard), GC_DeleteGreetingCardHander.Execute);
            RegisterMsgHandler(typeof(GC_CheckGreetingCard), GC_CheckGreetingCardHander.Execute);
            RegisterMsgHandler(typeof(GC_GetGreetingCardReward), GC_GetGreetingCardRewardHander.Execute);
            RegisterMsgHandler(typeof(GC_SetShenTongName), GC_SetShenTongNameHander.Execute);

            RegisterMsgHandler(typeof(GC_BuyMergeGiftBox), GC_BuyMergeGiftBox_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ShenWangZhanJingData), GC_ShenWangZhanJingDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddShenWanItem), GC_AddShenWanItemHandler.Execute);

            RegisterMsgHandler(typeof(GC_WearShenWangEquip), GC_WearShenWangEquipHandler.Execute );
            RegisterMsgHandler(typeof(GC_DecomposeShenWangEquip), GC_DecomposeShenWangEquipHandler.Execute );
            RegisterMsgHandler(typeof(GC_ZhanJiaMakeOrPractice), GC_ZhanJiaMakeOrPracticeHandler.Execute );
            RegisterMsgHandler(typeof(GC_ActivationBeforeZhanJia), GC_ActivationBeforeZhanJiaHandler.Execute );
            RegisterMsgHandler(typeof(GC_FallOffShenWangEquip), GC_FallOffShenWangEquipHandler.Execute );
            RegisterMsgHandler(typeof(GC_DelPracticeItem), GC_DelPracticeItemHandler.Execute );
            RegisterMsgHandler(typeof(GC_ZhanJiaSysIntegral), GC_ZhanJiaSysIntegralHandler.Execute );

            RegisterMsgHandler(typeof(GC_WarPet), GC_WarPetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddWarPet), GC_AddWarPetHandler.Execute);

            RegisterMsgHandler(typeof(GC_DecomposeWarPetItem), GC_DecomposeWarPetItemHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetCulture), GC_WarPetCultureHandler.Execute);

            RegisterMsgHandler(typeof(GC_WarPetRelease), GC_WarPetReleaseHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetGoToWar), GC_WarPetGoToWarHandler.Execute);
            RegisterMsgHandler(typeof(GC_UseWarPetSkill), GC_UseWarPetSkillHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetSkillLevelUp), GC_WarPetSkillLevelUpHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetSkillForget), GC_WarPetSkillForgetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetTalentLearn), GC_WarPetTalentLearnHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetInherit), GC_WarPetInheritHandler.Execute);
            RegisterMsgHandler(typeof(GC_CombatPetReward), GC_CombatPetRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetCompoundRet), GC_WarPetCompoundRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetEvolutionRet), GC_WarPetEvolutionRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetDevourRet), GC_WarPetDevourRetHandler.Execute);

            RegisterMsgHandler(typeof(GC_WarPetArrayGoDown_Ret), GC_WarPetArrayGoDown_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetArrayActive), GC_WarPetArrayActiveHandler.Execute);
            RegisterMsgHandler(typeof(GC_WarPetArrayLevelUp_Ret), GC_WarPetArrayLevelUp_Ret_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_WearWarPetEquip), GC_WearWarPetEquipHandler.Execute);
            RegisterMsgHandler(typeof(GC_FallOffWarPetEquip), GC_FallOffWarPetEquipHandler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeWarPetEquip), GC_DecomposeWarPetEquipHandler.Execute);
            RegisterMsgHandler(typeof(GC_StrengthenLevelUp), GC_StrengthenLevelUpHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddWarPetEquip), GC_AddWarPetEquipHandler.Execute);

            RegisterMsgHandler(typeof(GC_UpdateWanGuData), GC_UpdateWanGuDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_WanGuMissionAddNew), GC_WanGuMissionAddNewHandler.Execute);
            RegisterMsgHandler(typeof(GC_WanGuMissionDataReward), GC_WanGuMissionDataRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateWanGuPropExp), GC_UpdateWanGuPropExpHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateWanGuPropReward), GC_UpdateWanGuPropRewardHandler.Execute);


            RegisterMsgHandler(typeof(GC_ZhanJiaShopPush), GC_ZhanJiaShopPushHandler.Execute);
             
            RegisterMsgHandler(typeof(GC_LookZhanJiaRank_Ret), GC_LookZhanJiaRank_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_BuyZhanJiaShopSpecial), GC_BuyZhanJiaShopSpecialHandler.Execute);
            RegisterMsgHandler(typeof(GC_BuyZhanJiaJingXiShop), GC_BuyZhanJiaJingXiShopHandler.Execute);


            RegisterMsgHandler(typeof(GC_BuyPaintingLevel), GC_BuyPaintingLevelHandler.Execute);
            RegisterMsgHandler(typeof(GC_SysPaintingMiss), GC_SysPaintingMissHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetPaintingReward), GC_GetPaintingRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddPaintingExp), GC_AddPaintingExpHandler.Execute);
            RegisterMsgHandler(typeof(GC_PayPainting), GC_PayPaintingHandler.Execute);
            RegisterMsgHandler(typeof(GC_ClearPaintingMiss), GC_ClearPaintingMissHandler.Execute);


            RegisterMsgHandler(typeof(GC_UnlockingSoulPower), GC_UnlockingSoulPowerHandler.Execute);


            RegisterMsgHandler(typeof(GC_XingYunUserData_Ret), GC_XingYunUserData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYunExtra_Ret), GC_XingYunExtra_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYunGetBlessEventReward_Ret), GC_XingYunGetBlessEventReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYunAcceptGuideEvent_Ret), GC_XingYunAcceptGuideEvent_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYunGetMissionReward_Ret), GC_XingYunGetMissionReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYunGuideEventFinishState_Ret), GC_XingYunGuideEventFinishState_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UseItemAddXingYunFortuneValue_Ret), GC_UseItemAddXingYunFortuneValue_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYunMissionData_Ret), GC_XingYunMissionData_RetHandler.Execute);


            RegisterMsgHandler(typeof(GC_ChangeJobSixUnlockItem_Ret), GC_ChangeJobSixUnlockItem_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ChangeAutoBindData_Ret), GC_ChangeAutoBindData_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_BaoLunLuckyDraw), GC_BaoLunLuckyDraw_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetBaoLunData), GC_GetBaoLunData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_AddBaoLunTotalYuanBaoNum), GC_AddBaoLunTotalYuanBaoNum_RetHandler.Execute);



            RegisterMsgHandler(typeof(GC_JiLingSelTreasureScene), GC_JiLingSelTreasureScene_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingGetTreasureReward), GC_JiLingGetTreasureReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingSendTreasureRewardList), GC_JiLingSendTreasureRewardList_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingWuHunLevelUp), GC_JiLingWuHunLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingQiLingLevelUp), GC_JiLingQiLingLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingAttrExtends), GC_JiLingAttrExtends_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingJingJieLevelUp), GC_JiLingJingJieLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingDestinyLevelUp), GC_JiLingDestinyLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JiLingDecompose), GC_JiLingDecompose_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SysJiLingBagList), GC_SysJiLingBagList_RetHandler.Execute);




            // Effect playback and diamond refining results; as with the rest, nothing runs until
            // ProcessMsg dequeues them.
            RegisterMsgHandler(typeof(GC_PlayEffect), GC_PlayEffect_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DiamondCuiLian_Ret), GC_DiamondCuiLian_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DiamondCuiLianLevelSync), GC_DiamondCuiLianLevelSync_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DiamondChaiJie_Ret), GC_DiamondChaiJie_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_EquipGongZhen_Ret), GC_EquipGongZhen_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_DiamondObj), GC_DiamondObj_RetHandler.Execute);


            RegisterMsgHandler(typeof(GC_YuanShenLevelUp_Ret), GC_YuanShenLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_YuanShenGetExp), GC_YuanShenGetExpHandler.Execute);

            RegisterMsgHandler(typeof(GC_ShenShiLevelUp_Ret), GC_ShenShiLevelUp_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ResetShenShi_Ret), GC_ResetShenShi_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequrestShenZhiJingLevelUp_Ret), GC_RequrestShenZhiJingLevelUp_Ret_Handler.Execute);





            RegisterMsgHandler(typeof(GC_FavEquip_Ret), GC_FavEquip_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ShenZhuangLevelUp_Ret), GC_ShenZhuangLevelUp_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_ShenZhuangCompound_Ret), GC_ShenZhuangCompound_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_QuickChangeFavEquip_Ret), GC_QuickChangeFavEquip_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UnLockFavEquipPos_Ret), GC_UnLockFavEquipPos_Ret_Handler.Execute);


            RegisterMsgHandler(typeof(GC_SyncShenYuFlagData), GC_SyncShenYuFlagDataHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShenYuFlagChange), GC_ShenYuFlagChangeHandler.Execute);
            
            RegisterMsgHandler(typeof(GC_ShenYuDataRet), GC_ShenYuDataRetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShenYuDataOnLogin), GC_ShenYuDataOnLoginHandler.Execute);

            RegisterMsgHandler(typeof(GC_SyncShenYuPoint), GC_SyncShenYuPointHandler.Execute);
            RegisterMsgHandler(typeof(GC_ReceiveShenYuFengHaoReward), GC_ReceiveShenYuFengHaoRewardHandler.Execute);
            RegisterMsgHandler(typeof(GC_GetShenYuRankData), GC_GetShenYuRankDataHandler.Execute);

            RegisterMsgHandler(typeof(GC_WuShuangLibao_Ret), GC_WuShuangLibao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ShenWangLibao_Ret), GC_ShenWangLibao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChengZhanLibao_Ret), GC_ChengZhanLibao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ZhanDouLibao_Ret), GC_ZhanDouLibao_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChengZhangLibaoAdd_Ret), GC_ChengZhangLibaoAdd_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_DreamlandBase_Ret), GC_DreamlandBase_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_DreamlandFetter_Ret), GC_DreamlandFetter_RetHandler.Execute);


            RegisterMsgHandler(typeof(GC_XingYuData_Ret), GC_XingYuData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_UpdateXingYuData_Ret), GC_UpdateXingYuData_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYuRank_Ret), GC_XingYuRank_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYuReward_Ret), GC_XingYuReward_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_XingYuJiJie_Ret), GC_XingYuJiJie_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_SyncAllGroupPointObjPos), GC_SyncAllGroupPointObjPos_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SkillOnGroupPointFinish), GC_SkillOnGroupPointFinish_Handler.Execute);

            RegisterMsgHandler(typeof(GC_StarCraftOccupyNotice_Ret), GC_StarCraftOccupyNotice_RetHandler.Execute);
            //天机宝阁
            RegisterMsgHandler(typeof(GC_TianJiBaoGe_Ret), GC_TianJiBaoGe_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_ShenMoJiangYuBuyKillBossTire_Ret), GC_ShenMoJiangYuBuyKillBossTire_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_TreasureHunt_Ret), GC_TreasureHunt_RetHandler.Execute);
            //神祗玩法
            RegisterMsgHandler(typeof(GC_SyncOldGodData), GC_SyncOldGodData_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UnlockOldGod_Ret), GC_UnlockOldGod_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_SelectOldGod_Ret), GC_SelectOldGod_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_EquipOldGod_Ret), GC_EquipOldGod_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UnEquipOldGod_Ret), GC_UnEquipOldGod_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_AddOldGodItem), GC_AddOldGodItem_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteOldGodItem), GC_DeleteOldGodItem_Handler.Execute);
            RegisterMsgHandler(typeof(GC_OldGodItemLevelUp_Ret), GC_OldGodItemLevelUp_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeOldGodItem_Ret), GC_DecomposeOldGodItem_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_OldGodItemCompound_Ret), GC_OldGodItemCompound_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_InlayOldGod_Ret), GC_InlayOldGod_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_UnInlayOldGod_Ret), GC_UnInlayOldGod_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_AddOldGodDiamond), GC_AddOldGodDiamond_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DeleteOldGodDiamond), GC_DeleteOldGodDiamond_Handler.Execute);
            RegisterMsgHandler(typeof(GC_DecomposeOldGodDiamond_Ret), GC_DecomposeOldGodDiamond_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_OldGodDiamondCompound_Ret), GC_OldGodDiamondCompound_Ret_Handler.Execute);
            //奇元宝阁
            RegisterMsgHandler(typeof(GC_QiYuanBaoGe_Ret), GC_QiYuanBaoGe_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_OpenQiYuanBaoGe_Ret), GC_OpenQiYuanBaoGe_Ret_Handler.Execute);
            
            //黑卡
            RegisterMsgHandler(typeof(GC_BlackCard_Ret), GC_BlackCard_Ret_Handler.Execute);
            //祈福
            RegisterMsgHandler(typeof(GC_ActivityPray_Ret), GC_ActivityPray_RetHandler.Execute);
            //聚宝盆
            RegisterMsgHandler(typeof(GC_JuBaoPen_Ret), GC_JuBaoPen_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_JuBaoPenGrandPrize_Ret), GC_JuBaoPenGrandPrize_Ret_Handler.Execute);

            RegisterMsgHandler(typeof(GC_BuyTianYuGift_Ret), GC_BuyTianYuGift_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_GetStoreCoin_Ret), GC_GetStoreCoin_Ret_Handler.Execute);

            // Kick reply. Its handler runs through the same path, so while CanProcessMsg is false
            // it waits in the queue like any other message.
            RegisterMsgHandler(typeof(GC_KickMe_Ret), GC_KickMe_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_JianBaoGe_Ret), GC_JianBaoGe_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_NiuDanJi_Ret), GC_NiuDanJi_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_OpenNiuDanJi_Ret), GC_OpenNiuDanJi_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MaiDianSuit_Ret), GC_MaiDianSuit_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_SyncPlayerCreateTime), GC_SyncPlayerCreateTime_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RechargeActivity_Ret), GC_RechargeActivity_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_MergeRankActivity_Ret), GC_MergeRankActivity_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_GoldenBadge_Ret), GC_GoldenBadge_Ret_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_JuBaoFuDai_Ret), GC_JuBaoFuDai_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_JuBaoFuDaiLottery_Ret), GC_JuBaoFuDaiLottery_Ret_Handler.Execute);
            RegisterMsgHandler(typeof(GC_BaiWanJiJieItems), GC_BaiWanJiJieItems_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BaiWanJiJieItems2), GC_BaiWanJiJieItems2_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_Privilege_Ret), GC_Privilege_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_VipHaoli_Ret), GC_VipHaoli_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ActivityZaDan_Ret), GC_ActivityZaDan_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RongYaoStarUpdate_Ret), GC_RongYaoStarUpdate_Ret_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_ActiveSuit_Ret), GC_ActiveSuit_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_BloodLongHunShow_Ret), GC_BloodLongHunShow_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_WorldBossRefreshOneBoss), GC_GC_WorldBossRefreshOneBossHandler.Execute);


            RegisterMsgHandler(typeof(GC_Arena_Ret), GC_Arena_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ArenaMatch_Ret), GC_ArenaMatch_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ArenaMatchTarget), GC_ArenaMatchTargetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ArenaPKEnd_Ret), GC_ArenaPKEnd_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_ChongJiGift_Ret), GC_ChongJiGift_Ret_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_RebateRate), GC_RebateRate_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_RequestBuyGoods_Ret), GC_RequestBuyGoods_Ret_RetHandler.Execute);

            RegisterMsgHandler(typeof(GC_QQDaTingReward_Ret), GC_QQDaTingReward_Ret_RetHandler.Execute);
            RegisterMsgHandler(typeof(GC_QQDaWanKaReward_Ret), GC_QQDaWanKaReward_Ret_RetHandler.Execute);
            // Last entry. Init installs the helper callbacks only after this whole table is in
            // place.
            RegisterMsgHandler(typeof(GC_SendQQGameUserInfo_Ret), GC_SendQQGameUserInfo_RetHandler.Execute);
        }
        #endregion

        #region 网络线程调
        // 收到网络连接成功消息
        private void OnConnected()
        {
            // Runs when the helper reports a connection. It reloads the dispatch budget from
            // config, closes the error UI and marks the helper connected. It queues a re-entry
            // message only if a session survives from before; on a fresh connection nothing is
            // sent from here.
            IsTrytoResetClient = false;
            ChanConnector.CustomizedEvent("NetworkSystem.OnConnected", "", "");
            // Looks up client config entry 20104. If the entry is missing, the current budget
            // stays, which is 333333 ticks unless an earlier connect replaced it.
            var d=FB_ClientConfigProvider.Instance.GetDataById(20104);
            if (d != null)
            {
                PROCESS_MSG_DURATION = d.Param;
            }
            // The error UI is closed on every connect the helper reports, including ones started
            // by the silent reconnect in ReceiveMsg.
            UIManager.CloseUI(UIInfo.ConnectError_UI);
            LogModule.DebugLog("OnConnected......");
            // Set before any reconnect message is queued. Tick's ping also requires this flag.
            NetWorkHelper.Instance.IsConnected = true; 
            
            // A non-empty Session means this connect follows an earlier login. Reset(false) and
            // the silent-reconnect path keep the session; Reset(true), Init and the connect-fail
            // dialog clear it.
            if (!string.IsNullOrEmpty(NetWorkHelper.Instance.Session))//重连
            {
                // Ladder guest: sends the host session recorded by SwitchToGuestServer as
                // TargetSession, together with the current session as the guest session.
                if (NetWorkHelper.Instance.m_GuestType == (int)EGuestType.Type_Ladder)
                {
                    CG_SwitchServer login = new CG_SwitchServer();
                    login.HostSession = NetWorkHelper.Instance.TargetSession;
                    login.GuestSession = NetWorkHelper.Instance.Session;
                    SendMessage(login);
                }
                else if(NetWorkHelper.Instance.m_GuestType == (int)EGuestType.Type_Normal)
                {
                    //重连
                    CG_ReconnectWithSession login = new CG_ReconnectWithSession();
                    // Normal guest type: reconnects by presenting the saved session. SendMessage
                    // only queues it, so it leaves on the next TickMSg pass.
                    login.Session = NetWorkHelper.Instance.Session;
                    SendMessage(login);
                }
            }
        }

        /// <summary>
        /// Static callback for the Del_For_FatigueTourist dialog. It closes the box, returns to the
        /// login scene and starts a new ChanConnector login.
        /// </summary>
        static void RestartLogin()
        {
            MessageBoxLogic.CloseBox();
            GameManager.gameManager.BackToLogin();
            ChanConnector.StartLogin();
        }
        
        /// <summary>
        /// Called only from DealDisconnectReason, on the main thread. Reasons are exact string
        /// matches checked in order: named server reasons first, then three fallbacks based on the
        /// session and the helper's connected flag. Most branches that reset also clear the
        /// session. Del_For_Error resets but keeps the session, and the LoginFail, FatigueTourist
        /// and FatigueBreak branches do not reset at all.
        /// </summary>
        private void OnDisconnected(string reason)
        {
            LogModule.DebugLog("disconnected: " + reason);
            if (reason == "Del_For_Replaced")
            {
                // Replaced while on the main server: ends the session and shows a dialog that goes
                // back to login, both on OK and through the extra callback argument. Replaced
                // while on a guest server: only returns to the main server.
                if (NetWorkHelper.Instance.IsMainServerIsCurrentServer())
                {
                    string strContent = StrDictionary.GetClientDictionaryString(11154);
                    string btn = StrDictionary.GetClientDictionaryString(11153);
                    Reset();
                    MessageBoxLogic.OpenOKBox(strContent, null, GameManager.Instance.BackToLogin, NGUIText.Alignment.Center, btn, -1, GameManager.Instance.BackToLogin);
                }
                else
                {
                    ConnectBackServer();
                    // Sets the helper's guest type back to 0, which is Type_Normal, so a later
                    // OnConnected treats the connection as a normal one.
                    NetWorkHelper.Instance.m_GuestType = 0;
                }
                
            }
            else if (reason == "Del_For_Error")
            {
            	// Keeps the session so that a later OnConnected still sends
            	// CG_ReconnectWithSession. This is also the reason ReceiveMsg posts after its
            	// silent retries run out.
            	Reset(false);
            	ShowDisconnetMsgBox();
            }
            else if (reason == "Del_For_LadderMatchEnd")
            {
                // End of a ladder match: same return to the main server as a replaced session on a
                // guest, with the guest type reset afterwards.
                ConnectBackServer();
                NetWorkHelper.Instance.m_GuestType = 0;
            }
        
            else if (reason == "Del_For_LoginFail")
            {
                // Login failure goes back to login without Reset, so flags and session stay as
                // they were.
                GameManager.gameManager.BackToLogin();
                ChanConnector.StartLogin();
            }
            else if( reason == "Del_For_Fatigue" )
            {
                string strContent = StrDictionary.GetClientDictionaryString(11148);
                string btn = StrDictionary.GetClientDictionaryString(11153);
                // Fatigue: resets with the session cleared before showing the box; its OK button
                // only closes the box.
                Reset();
                MessageBoxLogic.OpenOKBox(strContent, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, btn, -1, null);
            }
            else if (reason == "Del_For_FatigueTourist")
            {
                string strContent = StrDictionary.GetClientDictionaryString(11146);
                string btn = StrDictionary.GetClientDictionaryString(11153);
                // Tourist fatigue: no Reset here. The OK button runs RestartLogin.
                MessageBoxLogic.OpenOKBox(strContent, null, RestartLogin, NGUIText.Alignment.Center, btn, -1, null);
            }
            else if (reason == "Del_For_FatigueBreak")
            {
                string strContent = StrDictionary.GetClientDictionaryString(11147);
                string btn = StrDictionary.GetClientDictionaryString(11153);
                // Fatigue break only informs the player and leaves the connection state untouched.
                MessageBoxLogic.OpenOKBox(strContent, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, btn, -1, null);
            }
            else if(reason == "Del_For_ServerFull")
            {
                // 服务器已满，显示对应原因弹窗
                string strContent = StrDictionary.GetClientDictionaryString(30625);
                string btn = StrDictionary.GetClientDictionaryString(11153);
                MessageBoxLogic.OpenOKBox(strContent, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, btn, -1, null);
                // Here the dialog opens before Reset runs, the reverse of the Fatigue branch.
                Reset();
            }
            else if(string.IsNullOrEmpty(NetWorkHelper.Instance.Session)&&reason != "clientQuit" )
            {
                // No session and not a deliberate client quit. The client resets, then shows a box
                // if the login UI is open and the error UI otherwise. This test comes before the
                // connected check, so without a session a drop never triggers an automatic
                // reconnect.
                string content = StrDictionary.GetClientDictionaryString(11151);
                string btn = StrDictionary.GetClientDictionaryString(11153);
                Reset();
                if (UIManager.GetUIByUIInfo(UIInfo.LoginUI) != null)
                {
                    MessageBoxLogic.OpenOKBox(content, null, MessageBoxLogic.CloseBox, NGUIText.Alignment.Center, btn);
                }
                else
                {
                    UIManager.ShowUI(UIInfo.ErrorUI_UI);
                }
            }
            else if(NetWorkHelper.Instance.IsConnected)
            {
                // Reached when a session exists and the helper is still flagged connected: the
                // client reconnects at once behind the connecting UI.
                UIManager.ShowUI(UIInfo.ConnectingUI);
                NetWorkHelper.Instance.ConnectServer();
            }
            else if( reason != "clientQuit")
            {
                // Session present, not connected, and not a client quit. In the ladder copy scene
                // while away from the main server, the client goes back to the main server and
                // connects; anywhere else it shows the disconnect UI. A "clientQuit" reason with a
                // session set falls through every branch and does nothing.
                if (GameManager.gameManager.RunningScene == (int)ESceneType.ESCT_LadderCopeScene && !NetWorkHelper.Instance.IsMainServerIsCurrentServer())
                {
                    NetWorkHelper.Instance.SetMainServer2CurrentServer();
                    NetWorkHelper.Instance.ConnectServer();
                }
                else
                {
                    ShowDisconnetMsgBox();
                }
                
            }
        }

        public void ShowDisconnetMsgBox()
        {
            // Shows the connection-error UI and fires Event_CloseRelifeUI in the same call.
            UIManager.ShowUI(UIInfo.ConnectError_UI);
            CEventManager.Instance.FireEvent(EEventType.Event_CloseRelifeUI);
        }

        // 重新连接服务器
        private void HandleReConnect()
        {
            NetWorkHelper.Instance.ConnectServer();
        }


        /// <summary>
        /// One receive-then-send pass. Outside the editor it runs repeatedly on the worker thread;
        /// in the editor it runs once per Tick. It has no try block, so exceptions reach the
        /// caller, where ReceiveMsg turns them into the silent reconnect cycle.
        /// </summary>
        private void TickMSg()
        {
            // 尝试重新接收消息
            m_ActOnRecMessage();
            // 发送消息
            SendMsg();
        }

        /// <summary>
        /// Drains until the queue reports empty, so messages enqueued while the loop runs go out in
        /// the same pass. NetWorkHelper.RealSendMessage is called on the thread running TickMSg.
        /// </summary>
        private void SendMsg()
        {
            while(sendMsgQueue.Count>0)
            {
                object msg;
                if (sendMsgQueue.TryDequeue(out msg))
                {
                    NetWorkHelper.Instance.RealSendMessage(msg);
                }
            }
        }

        // 独立线程执行这里
        void ReceiveMsg()
        {
            // Worker loop started by OnRecvMessage outside the editor. It normally calls TickMSg
            // back to back. The first exception switches it into reconnect mode with up to three
            // attempts spaced by reconnectTicks: 10,000,000 DateTime ticks of 100 ns, which is one
            // second. If both connected flags come back, normal ticking resumes; if the attempts
            // run out, it posts Del_For_Error and ends.
            long reconnectTicks = 10000000L;
            // Set once when the thread starts and not reset when an exception enters reconnect
            // mode. If the thread has already run for more than a second, the first attempt
            // therefore happens immediately.
            long reconnectBeginTicks = DateTime.Now.Ticks + reconnectTicks;
            bool needReconnect = false;
            int tryReconnectCount = 0;
            while (true)
            {
                if (needReconnect)
                {
                    // Normal ticking resumes only when both the helper's flag, read through this
                    // class's IsConnected, and NettyWorkHelper's tcpClient show a connection.
                    bool coonected = Instance.IsConnected;
                    bool connectedEx = NettyWorkHelper.Instance.tcpClient != null &&
                                       NettyWorkHelper.Instance.tcpClient.Connected;

                    if (coonected && connectedEx)
                    {
                        needReconnect = false;
                        continue;
                    }
                    // Example: after an exception the count is 3. Attempts run at counts 3, 2 and
                    // 1, leaving 0, and the next pass without a restored connection gives up.
                    if (tryReconnectCount > 0)
                    {
                        // Before the deadline the loop goes straight back to the top and checks
                        // again, without waiting.
                        if (DateTime.Now.Ticks <= reconnectBeginTicks)
                        {
                            continue;
                        }
                        // Mirrors Reset(false) minus the UI call. The session is kept, and
                        // m_bCloseConnectingPending asks Tick to close the connecting UI on the
                        // main thread.
                        NetWorkHelper.Instance.IsConnected = false;
                        NetWorkHelper.Instance.Disconnect();
                        IsExitOption = false;
                        IsLogin = false;
                        IsWaitMsg = false;
                        IsSendLogin = false;
                        m_bCloseConnectingPending = true;
                        Instance.ClientReconnect();
                        // The next attempt comes no earlier than one second after this one.
                        reconnectBeginTicks = DateTime.Now.Ticks + reconnectTicks;
                        tryReconnectCount--;
                        Debug.LogError($"{tryReconnectCount} try slient reconnect.");
                    }
                    else
                    {
                        // Out of attempts: hands Del_For_Error to the main thread, which resets
                        // while keeping the session and shows the disconnect UI, then leaves the
                        // loop.
                        mDisconnectReson = "Del_For_Error";
                        break;
                    }
                }
                else
                {
                    try
                    {
                        TickMSg();
                        // When GameManager's throwex flag is set, it is cleared and the thrown
                        // exception starts the reconnect cycle exactly as a real failure would.
                        if (GameManager.gameManager.throwex)
                        {
                            GameManager.gameManager.throwex = false;
                            throw new Exception("Test Exception.");
                        }
                    }
                    catch (Exception e)
                    {
                        System.Int64 seconds = Convert.ToInt64((System.DateTime.Now - System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1))).TotalSeconds);
                        Debug.LogError($"### {errorMsg},{e}");

                        // Any exception from TickMSg starts three silent reconnect attempts,
                        // including the one a null m_ActOnRecMessage causes before Init.
                        tryReconnectCount = 3;
                        // Cleared first so that the reconnect-mode check on the next pass does not
                        // immediately read a connected state from the helper.
                        NetWorkHelper.Instance.IsConnected = false;
                        needReconnect = true;
                    }
                }
            }
            // Lets OnRecvMessage start a fresh worker. That happens only once Tick finds
            // NettyWorkHelper's tcpClient connected again.
            UseThreadReceiveMsg = false;
            Debug.Log($"ReceiveMsg Thread End: {Instance.IsTrytoResetClient}  {Instance.IsConnected}");
        }

        /// <summary>
        /// Time.time value, in seconds, before which OnRecvMessage will not close the connecting UI
        /// again.
        /// </summary>
        private float m_fNextCheckTime;
        /// <summary>
        /// 接收网络消息并处理
        /// </summary>
        private void OnRecvMessage()
        {
            // Called from Tick only while the tcpClient is connected. It first closes the
            // connecting UI if it is open and holds off the next close for 0.5 s. Then it either
            // runs TickMSg inline (editor) or starts the worker once. Example: a close at
            // Time.time 12.0 blocks further closes until after 12.5, so a UI reshown by the wait
            // check is closed again at most twice a second.
            if (Time.time > m_fNextCheckTime)
            {
                if (UIManager.GetUIByUIInfo(UIInfo.ConnectingUI) != null)
                {
                    m_fNextCheckTime = Time.time + 0.5f;
                    UIManager.CloseUI(UIInfo.ConnectingUI);
                }
            }
            
            // In the editor everything stays on the main thread, with one receive-and-send pass
            // per frame.
            if (EnvUtils.IsUnity_Editor())
            {
                TickMSg();
                return;
            }
            // 多线程开启
            if (!UseThreadReceiveMsg)
            {
                // The flag is set before the work item is queued, so the next Tick does not start
                // a second worker while the first is still starting.
                UseThreadReceiveMsg = true;
                Debug.Log("Start Thread....");
                ThreadPool.QueueUserWorkItem(a => ReceiveMsg());
            }
        }
        /// <summary>
        /// Runs first in every Tick, connected or not, so disconnect reasons are handled even after
        /// the tcpClient is gone. The reason is copied before OnDisconnected runs and cleared after
        /// it returns.
        /// </summary>
        void DealDisconnectReason()
        {
            if (!String.IsNullOrEmpty(mDisconnectReson))
            {
                string msg = mDisconnectReson;
                OnDisconnected(msg);
                mDisconnectReson = string.Empty;
            }
        }


/// <summary>
/// Received messages. PushMsg fills it, reached through the helper's m_ActProcessData callback, and
/// ProcessMsg drains it on the main thread.
/// </summary>
private ConcurrentQueue<object> m_QueuePair = new ConcurrentQueue<object>();

        object m_Lock = new object();


        // 网络消息推送
        private bool PushMsg( object msg) {
            // Any incoming message, not only a pong, clears the wait flag that drives the 4000
            // timeout in Tick. Always returns true.
            IsWaitMsg = false;
            m_QueuePair.Enqueue(msg);
            return true;
        }
        #endregion

        /// <summary>
        /// Replaces both queues instead of emptying them, so every pending incoming and outgoing
        /// message is discarded. The next SendMsg or ProcessMsg pass reads the new queue from the
        /// field.
        /// </summary>
        public void ClearQueuedMsg()
        {
            m_QueuePair = new ConcurrentQueue<object>();
            sendMsgQueue = new ConcurrentQueue<object>();
        }

        //处理消息 
        private int ProcessMsg()
        {
            // Main-thread dispatch under a time budget. It returns 0 when processing is disabled
            // and 1 otherwise, whether or not anything was dispatched.
            if (!m_bCanProcessMsg)
            {
                return 0;
            }
            // 循环处理接收到的消息
            if (m_QueuePair.Count > 0)
            {
                long beginTick = DateTime.Now.Ticks;
                    
                // The count is taken once, so messages pushed while this loop runs wait for the
                // next Tick.
                int count = m_QueuePair.Count;

                for (int i = 0; i < count; ++i)
                {
                    // Re-checked for each message, so disabling processing mid-loop stops the
                    // loop; the remaining messages stay queued in order.
                    if (!m_bCanProcessMsg)
                    {
                        break;
                    }
                    object pair = null;
                    m_QueuePair.TryDequeue(out pair);

                    // A throwing handler neither stops the loop nor loses later messages. The
                    // exception is logged only in the editor or development builds and is
                    // otherwise dropped.
                    try
                    {
                        m_Dispatch.Dispatch(pair);
                    }
                    catch (System.Exception e)
                    {
                        if (EnvUtils.IsUnity_Editor() || EnvUtils.IsDEVELOPMENT_BUILD())
                        {
                            LogModule.ErrorLog(string.Format("### {0}  {1}", pair.GetType(), e.ToString()));
                        }
                    }

                    // Checked after each dispatch, so at least one message is handled per Tick.
                    // Example with the default 333333-tick budget: if three handlers take 15 ms
                    // each, the check after the third sees 450000 ticks and stops, leaving the
                    // rest for the next frame.
                    if (DateTime.Now.Ticks - beginTick > PROCESS_MSG_DURATION)
                    {
                        break;
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// Only disconnects the helper. Flags, session and queues stay as they are, unlike Reset.
        /// </summary>
        public void Shutdown()
        {
            NetWorkHelper.Instance.Disconnect();
        }
        /// <summary>
        /// Created and initialised in Init.
        /// </summary>
        ProtoNetSerialize m_Serialize;

        #region
        /// <summary>
        /// Called from Tick while logged in and connected. It sends a ping once at least
        /// m_PingInterval separates now from the last ping in either direction; Math.Abs also
        /// covers a clock that moves backwards. Because m_LastPingTime starts at 0, the first call
        /// pings as soon as the clock reads at least the interval.
        /// </summary>
        private void InternalPing()
        {
            if(Math.Abs( ServerTimeHelper.CurLocalTime - m_LastPingTime) >= m_PingInterval)
            {
                m_LastPingTime = ServerTimeHelper.CurLocalTime;
                // Reuses the single Msg_Ping field for every ping and overwrites only its
                // send_ping_time before queuing it.
                builder.send_ping_time = m_LastPingTime;
                SendMessage(builder);

                // WaitMsgTime is set only when waiting starts, so repeated unanswered pings keep
                // the original start for Tick's timeout.
                if(!IsWaitMsg)
                {
                    IsWaitMsg = true;
                    WaitMsgTime = ServerTimeHelper.CurLocalTime;
                }
            }
        }
        #endregion

        //网络游戏信息
        public int HeroId
        {
            get { return m_HeroId; }
            set { m_HeroId = value; }
        }

        public int CampId
        {
            get { return m_CampId; }
            set { m_CampId = value; }
        }

        public int SceneId
        {
            get{ return m_SceneId; }
            set { m_SceneId = value; }
        }

        public int Seed
        { get; set; }

        //网络的底层信息
        public string Session
        {
            // Not stored here: reads and writes NetWorkHelper.Instance.Session, the same value
            // OnConnected and OnDisconnected test.
            get { return NetWorkHelper.Instance.Session; }
            set { NetWorkHelper.Instance.Session = value; }
        }
        public int RecievedBytes
        {
            // Proxies the helper's received-byte counter.
            get { return NetWorkHelper.Instance.ReceivedBytes; }

        }
        #region network feature
        public PingRecord PingRec
        {
            // Creates the record on first read. OnPong goes through this getter before it touches
            // m_PingRec directly.
            get 
            {
                if (m_PingRec == null)
                {
                    m_PingRec = new PingRecord();
                }
                return m_PingRec;
            }
            set { m_PingRec = value; }
        }
        //end network feature


        // 是否已连接到服务器
        public bool IsConnected
        {
            // Read-only view of the helper's flag. ReceiveMsg reads it through Instance when
            // deciding whether a silent reconnect has worked.
            get { return NetWorkHelper.Instance.IsConnected; }
        }
        #endregion


        float m_LastFaceDir;

        // Ping消息包
        Msg_Ping builder = new Msg_Ping();
        // 上次Ping的时间

        long m_LastPingTime = 0;

        /// <summary>
        /// Starts at 2 * 1000 and becomes 10 * 1000 once OnPong sees two close ping values; no code
        /// here shortens it again. InternalPing compares it against differences in
        /// ServerTimeHelper.CurLocalTime.
        /// </summary>
        int m_PingInterval = 2 * 1000;

        //端口监听（游戏客户端专用）
        NetPeerConfiguration m_Config = null;
        NetConnection m_Connection = null;

        //消息处理
        MessageDispatch m_Dispatch = new MessageDispatch();

        // 通讯线程
        Thread m_NetThread = null;

        uint m_Key;

        // 游戏相关
        int m_HeroId;
        int m_CampId;
        int m_SceneId;

        // PING/PONG数据
        long m_PingPongNumber = 0;
        /// <summary>
        /// Created on demand by the PingRec getter.
        /// </summary>
        PingRecord m_PingRec = null;
        /// <summary>
        /// Last accepted ping value. It advances only when a new ping lands within 50 of it; see
        /// OnPong.
        /// </summary>
        long m_nProviousPingValue = 0;

    }

}
