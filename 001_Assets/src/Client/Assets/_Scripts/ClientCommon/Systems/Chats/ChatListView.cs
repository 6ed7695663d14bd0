/*
 * Keeps a scrolling chat list of NGUI message nodes: AddList and AddStepList turn ChatInfo entries
 * into nodes held in lstItems, and Resposition, RespositionSYS or ReSetPosition lay them out
 * vertically. Nodes are pooled by MsgNodeType. AddNodeToCache parks evicted nodes under a hidden
 * root, and GetNodeByType hands them back for ResetLabelContents to refill before any new prefab
 * is instantiated. Awake must run first, since it reads prefabs and sizes from the attribute list
 * and creates the per-type pools. A second part, driven by an event and the per-frame Update,
 * replays scripted robot chat groups into the world chat and stores used group IDs in PlayerPrefs
 * for each player.
 */
using System;
using System.Collections.Generic;
using Shark;
using System.Text;
using UnityEngine;

public class ChatListView : ComponentBase
{
    /// <summary>
    /// One displayed message. transform is the instantiated object, NodeType picks the pool it
    /// returns to, and Layout picks the horizontal placement in ResetNodePosition.
    /// </summary>
    public class ViewNode
    {
        public Transform transform;
        public MsgNodeType NodeType;
        /// <summary>
        /// Local bounds size measured after the node is parented and reset. Only y feeds the layout
        /// and height totals.
        /// </summary>
        public Vector3 size = Vector3.zero;

        public ELayout Layout = ELayout.Center;
    }

    public enum ELayout
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }

    public enum InsertPosition
    {
        FRONT = 0,
        BACK = 1,
    }

    /// <summary>
    /// The value doubles as a sign multiplier in the layout code, so DOWN (-1) makes heights grow
    /// toward negative y.
    /// </summary>
    public enum MoveDirection
    {
        DOWN = -1,
        UP = 1,
    }

    public enum MsgNodeType
    {
        Invalid = 0,
        Left = 1,
        Right = 2,
        Roll = 3,
        Channal = 4,
        System = 5,
        Time = 6,
        SoundLeft = 7,
        SoundRight = 8,
        Emotion = 9,
        Count = 10,
    }

    /// <summary>
    /// Prefabs come from fixed slots of the attribute list in InitAttr. The friend and small-system
    /// prefabs are optional and override the plain ones when present.
    /// </summary>
    private GameObject MsgNodeRightPrefab;
    private GameObject MsgNodeLeftPrefab;
    private GameObject MsgNodeRollPrefab;
    private GameObject MsgNodeChannalPrefab;
    private GameObject MsgNodeSystemPrefab;
    private GameObject MsgNodeSystem_SmallPrefab;
    private GameObject MsgNodeTimePrefab;
    private GameObject MsgNodeSoundLeftPrefab;
    private GameObject MsgNodeSoundRightPrefab;

    private GameObject MsgNodeFriendLeftPrefab;
    private GameObject MsgNodeFriendRightPrefab;

    private UIScrollView ScrollView;
    private Transform UnUseGameObjectRoot;

    private int itemSize = 100;
    private MoveDirection Direction = MoveDirection.DOWN;
    /// <summary>
    /// Cap on lstItems in Add. When reached, one node is evicted for each added message. WrapMaxNum
    /// replaces it when AddList is called with bNeedWrap.
    /// </summary>
    private int MaxNum = 100;       
    private int WrapMaxNum = 20;        
    private bool IsUseWrap = false;     
    public LinkedList<ViewNode> lstItems = new LinkedList<ViewNode>();
    public InsertPosition Insert = InsertPosition.BACK;
    private Vector2 Space = Vector2.zero;
    /// <summary>
    /// Horizontal offset: Left nodes sit at x = -Shewing and Right nodes at x = +Shewing.
    /// </summary>
    private int Shewing = 0;
    private ChatWindow ChatUIWindow;
    /// <summary>
    /// Only ever set to true, by AddList when a batch starts with a system-channel message. From
    /// then on Resposition and GetHeight defer to a UITable on this object.
    /// </summary>
    private bool m_IsAutoResetPosition = false;
    private bool m_IsFriSystemMessage = false;
    public bool isWorldListView = false;

    /// <summary>
    /// Pools of parked nodes, one list per MsgNodeType from Left up to Emotion. Invalid and Count
    /// have no list, so AddNodeToCache ignores nodes of those types.
    /// </summary>
    private Dictionary<MsgNodeType, List<ViewNode>> m_ViewNodeCache = new Dictionary<MsgNodeType, List<ViewNode>>();

    /// <summary>
    /// Time.time at which the next robot message becomes due, or -1 when nothing is scheduled.
    /// </summary>
    private float m_fLastMinute = -1f;
    private int randomChatGroupID = -1;
    /// <summary>
    /// Row Ids of the chosen robot group, sorted descending so that Update can pop the smallest Id
    /// from the end.
    /// </summary>
    private List<int> CurChatGroupIDList = new List<int>();
    bool canPlayChatGroup = false;
    /// <summary>
    /// Order matters: InitAttr must fill the prefabs and sizes before anything is added, and the
    /// pools must exist before any node is cached or fetched.
    /// </summary>
    public override void Awake()
    {
        InitAttr();
        HandlerOnEnable();
        //==类型对应缓存列表
        for (int i = 1; i < (int)MsgNodeType.Count; ++i)
        {
            // Starts at 1, so MsgNodeType.Invalid gets no pool.
            m_ViewNodeCache.Add((MsgNodeType)i, new List<ViewNode>());
        }
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    public void HandlerOnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_OpenChatRobot, OpenChatRobot);
    }

    /// <summary>
    /// Removes the robot-chat listener registered in Awake, so the event no longer calls into a
    /// destroyed view.
    /// </summary>
    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_OpenChatRobot, OpenChatRobot);
    }

    /// <summary>
    /// Reads slots 0-8 of the object list and 0-5 of the int list without bounds checks. Only
    /// object slots 9-11 and int slot 6 are optional.
    /// </summary>
    void InitAttr()
    {
        AttributeList lst = GetAttrList();
        var gobjLst = lst.m_lstGameObj;
        MsgNodeRightPrefab = gobjLst[0];
        MsgNodeLeftPrefab = gobjLst[1];
        MsgNodeRollPrefab = gobjLst[2];
        MsgNodeChannalPrefab = gobjLst[3];
        MsgNodeSystemPrefab = gobjLst[4];
        MsgNodeTimePrefab = gobjLst[5];
        MsgNodeSoundLeftPrefab = gobjLst[6];
        MsgNodeSoundRightPrefab = gobjLst[7];
        // Slot 8 is a scroll view holder rather than a prefab. Every generated node's drag handler
        // is bound to this ScrollView.
        ScrollView = gobjLst[8].GetComponent<UIScrollView>();

        if (gobjLst.Count > 9 && gobjLst[9] != null)
        {
            MsgNodeFriendLeftPrefab = gobjLst[9];
        }
        if (gobjLst.Count > 10 && gobjLst[10] != null)
        {
            MsgNodeFriendRightPrefab = gobjLst[10];
        }

        if (gobjLst.Count > 11 && gobjLst[11] != null)
        {
            MsgNodeSystem_SmallPrefab = gobjLst[11];
        }

        var intLst = lst.m_lstIntValue;
        itemSize = intLst[0];
        MaxNum = intLst[1];
        WrapMaxNum = intLst[2];

        Shewing = intLst[3];
        Space = new Vector2(intLst[4], intLst[5]);
        //==是否有这个参数指定是否从上还是从下
        if (intLst.Count > 6)
        {
            int tmpValue = intLst[6];
            if (tmpValue == 0){
                Insert = InsertPosition.BACK;
            }else{
                Insert = InsertPosition.FRONT;
            }
        }
    }
    
    /// <summary>
    /// Adds a batch on the configured Insert side and then lays out the whole list. A non-null
    /// chatWindow is kept only for this call, and while it is set every non-time, non-system
    /// message becomes a Roll node. The first entry alone decides the system flags and which layout
    /// routine runs.
    /// </summary>
    public void AddList(List<ChatInfo> list, ChatWindow chatWindow = null, bool bNeedWrap = false)
    {
        if (null == list || list.Count <= 0) return;
        ChatUIWindow = chatWindow;
        // Sets the flag but never clears it here, so one system batch switches this view to
        // UITable repositioning for good.
        if (list[0].Channal == EChannalType.EChannalTypeSystem) m_IsAutoResetPosition = true;
        if (list[0].Channal == EChannalType.EChannalTypeFriendSys) m_IsFriSystemMessage = true;
        else m_IsFriSystemMessage = false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null) continue;
            Add(list[i], Insert, bNeedWrap);            
        }
        //==调整
        if(list[0].Channal == EChannalType.EChannalTypeFriendSys) // 系统消息独有的buffer 若改变会导致聊天显示错误，暂时保留
        {
            RespositionSYS();
        }
        else Resposition();
        // Cleared so later AddStepList calls and recycling outside this batch do not pick Roll
        // nodes.
        ChatUIWindow = null;
    }

    /// <summary>
    /// Evicts at most one node before each add. Appending at the back drops the oldest first node,
    /// and prepending drops the last one. Example: MaxNum 100 with 100 items, a BACK add moves
    /// First into the pool and then appends. If the node ends up with no transform, the method
    /// returns without adding it.
    /// </summary>
    private void Add(ChatInfo chat, InsertPosition insertPosition, bool bNeedWrap)
    {
        if (chat == null)
        {
            return;
        }
        ViewNode node = null;
        if (lstItems.Count >= (bNeedWrap ? WrapMaxNum : MaxNum))
        {
            if (InsertPosition.BACK == insertPosition)
            {
                AddNodeToCache(lstItems.First.Value);
                lstItems.RemoveFirst();
            }
            else
            {
                AddNodeToCache(lstItems.Last.Value);
                lstItems.RemoveLast();
            }
        }

        // A pooled node of the matching type is refilled in place. A fresh prefab is instantiated
        // only when that pool is empty.
        node = GetNodeByType(chat);
        if (null == node)
        {
            node = CreateMsgNode(chat);
        }
        else
        {
            ResetLabelContents(node.transform.gameObject, chat);
        }
        if (null == node.transform) 
        {           
            return;
        }
        Transform ts = node.transform;
        // Reparents under this list and resets the local transform before measuring. The bounds
        // are read relative to this transform, so measuring first would give stale sizes.
        ts.parent = transform;
        NGUITools.SetLayer(ts.gameObject, this.gameObject.layer);
        ts.localRotation = Quaternion.identity;
        ts.localScale = Vector3.one;
        ts.localPosition = Vector3.zero;
        node.size = NGUIMath.CalculateRelativeWidgetBounds(ts).size;
        
        if (InsertPosition.BACK == insertPosition)
        {
            lstItems.AddLast(node);
        }
        else
        {
            lstItems.AddFirst(node);
        }
    }

    /// <summary>
    /// Adds messages one at a time, walking the list from its last entry to its first, and places
    /// each node directly against its current neighbour with ReSetPosition instead of relaying the
    /// whole list. It does not trim to MaxNum. It returns the summed node heights without Space,
    /// negative for BACK and positive for FRONT. Example: two nodes of 40 and 60 added at the BACK
    /// give -100.
    /// </summary>
    public float AddStepList(List<ChatInfo> list, InsertPosition position)
    {
        float curHeight = 0;
        //==依序添加
        for (int i = list.Count - 1; i >= 0; --i)
        {
            if (null == list[i]) continue;
            ViewNode node = null;
            node = GetNodeByType(list[i]);
            if (null == node)
            {
                node = CreateMsgNode(list[i]);
            }
            else
            {
                ResetLabelContents(node.transform.gameObject, list[i]);
            }
            Transform ts = node.transform;
            ts.parent = transform;
            NGUITools.SetLayer(ts.gameObject, gameObject.layer);
            ts.localRotation = Quaternion.identity;
            ts.localScale = Vector3.one;
            ts.localPosition = Vector3.zero;
            node.size = NGUIMath.CalculateRelativeWidgetBounds(ts).size;
            if (InsertPosition.BACK == position)
            {
                // The first node into an empty list keeps localPosition zero from the reset above.
                if (lstItems.Last != null)
                {
                    ReSetPosition(node, lstItems.Last.Value);
                }
                lstItems.AddLast(node);
                curHeight -= node.size.y;
            }
            else
            {
                if (lstItems.First != null)
                {
                    ReSetPosition(node, lstItems.First.Value);
                }
                lstItems.AddFirst(node);
                curHeight += node.size.y;
            }
        }
        return curHeight;
    }

    /// <summary>
    /// Returns every live node to its pool and empties the list before the new caps apply. The
    /// pooled objects stay alive and inactive for reuse.
    /// </summary>
    public void ResetView(int nMax, int nWrapMax)
    {
        //==回收节点
        foreach (var node in lstItems)
        {
            AddNodeToCache(node);
        }
        lstItems.Clear();
        MaxNum = nMax;
        WrapMaxNum = nWrapMax;
    }

    /// <summary>
    /// Nodes whose type has no pool are neither stored nor moved or hidden here.
    /// </summary>
    private void AddNodeToCache(ViewNode node)
    {
        if (m_ViewNodeCache.ContainsKey(node.NodeType))
        {
            m_ViewNodeCache[node.NodeType].Add(node);
            if (UnUseGameObjectRoot == null)
            {
                // The holder is a sibling named ChatGameObjectRoot under this object's parent. It
                // is found or created once and then reused by later calls.
                UnUseGameObjectRoot = transform.parent.Find("ChatGameObjectRoot");
                if (UnUseGameObjectRoot == null)
                {
                    GameObject rootObj = new GameObject("ChatGameObjectRoot");
                    rootObj.transform.parent = transform.parent;
                    rootObj.transform.localPosition = Vector3.zero;
                    rootObj.transform.localRotation = Quaternion.identity;
                    rootObj.transform.localScale = Vector3.one;

                    UnUseGameObjectRoot = rootObj.transform;
                }
            }
            // Moving the node out of this transform keeps hidden nodes out of the bounds and table
            // layout of the visible list.
            node.transform.parent = UnUseGameObjectRoot;
            node.transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Takes from the front of the pool, so nodes are reused in the order they were parked. Returns
    /// null when the pool is empty or missing.
    /// </summary>
    private ViewNode GetNodeByType(MsgNodeType vType)
    {
        ViewNode node = null;
        if (m_ViewNodeCache.ContainsKey(vType) && m_ViewNodeCache[vType].Count>0)
        {
            node = m_ViewNodeCache[vType][0];
            m_ViewNodeCache[vType].RemoveAt(0);
        }
        return node;
    }
    
    /// <summary>
    /// The pool is picked in a different order from CreateMsgNode: with a ChatUIWindow set, the
    /// Roll pool is used whatever the message is. Friend-system messages draw from the System pool,
    /// which is also the type CreateFriendSysMsgNode gives them.
    /// </summary>
    private ViewNode GetNodeByType(ChatInfo chat)
    {
        ViewNode node = null;
        if (null != ChatUIWindow)
        {
            node = GetNodeByType(MsgNodeType.Roll);
        }
        else
        {
            if (chat.IsDataTime)
                node = GetNodeByType(MsgNodeType.Time);
            else if (chat.Channal == EChannalType.EChannalTypeSystem || chat.Channal == EChannalType.EChannalTypeFriendSys||chat.Channal == EChannalType.EChannalTypePlot)
                node = GetNodeByType(MsgNodeType.System);
            else if(chat.Guid < 0 || string.IsNullOrEmpty(chat.Name))
                node = GetNodeByType(MsgNodeType.Channal);
            else if (chat.IsSoundChat)
            {
                if (chat.IsMainPlayerSend)
                    node = GetNodeByType(MsgNodeType.SoundRight);
                else
                    node = GetNodeByType(MsgNodeType.SoundLeft);
            }
            else
            {
                if (chat.IsMainPlayerSend == true)
                    node = GetNodeByType(MsgNodeType.Right);
                else
                    node = GetNodeByType(MsgNodeType.Left);
            }
        }
        return node;
    }
    
    /// <summary>
    /// Branch order is time, then system or plot, then friend-system, then Roll when a window is
    /// set, then sound, channel and normal. If the generator returns null, the node goes back with
    /// a null transform and Add drops it.
    /// </summary>
    private ViewNode CreateMsgNode(ChatInfo chat)
    {
        ViewNode node = new ViewNode();
        GameObject nodeObj = null;
        if (chat.IsDataTime)
        {
            nodeObj = genrateTimeNode(chat, node);
        }
        else if (chat.Channal == EChannalType.EChannalTypeSystem || chat.Channal == EChannalType.EChannalTypePlot)
        {
            nodeObj = generateSystemNode(chat,node);
        }
        else if (chat.Channal == EChannalType.EChannalTypeFriendSys)
        {
            nodeObj = CreateFriendSysMsgNode(chat, node);
        }
        else
        {
            if (null != ChatUIWindow)
            {
                nodeObj = generateRollNode(chat, node);
            }
            else
            {
                if (chat.IsSoundChat)
                {
                    nodeObj = generateSoundNode(chat, node);
                }
                else
                {
                    if (chat.Guid < 0 || string.IsNullOrEmpty(chat.Name))
                    {
                        nodeObj = generateChannalNode(chat, node);
                    }
                    else
                    {
                        nodeObj = generateNormalNode(chat, node);
                    }
                }
                
            }
        }
        if(null == nodeObj)
        {
            return node;
        }
        node.transform = nodeObj.transform;

        //==返回数据
        return node;
    }
   
    private GameObject generateRollNode(ChatInfo msg, ViewNode node)
    {
        GameObject nodeObj = null;
        nodeObj = Instantiate(MsgNodeRollPrefab) as GameObject;
        if (null != nodeObj)
        {
            // CheckAndAddComp is used so the label script exists on the instance, and later
            // ResetLabelContents can find it when the node is recycled.
            MyChatLabel tmpLabell = this.CheckAndAddComp<MyChatLabel>(nodeObj);
            tmpLabell.SetChatInfo(msg, ChatUIWindow);
        }
        else
        {
            
            return null;
        }
        node.Layout = ELayout.Left;
        node.NodeType = MsgNodeType.Roll;
        return nodeObj;
    }
    private GameObject generateSystemNode(ChatInfo msg, ViewNode node)
    {
        GameObject nodeObj = null;
        // The small system prefab, when configured, replaces the plain one for system and plot
        // messages.
        if(MsgNodeSystem_SmallPrefab != null)
            nodeObj = Instantiate(MsgNodeSystem_SmallPrefab) as GameObject;
        else
            nodeObj = Instantiate(MsgNodeSystemPrefab) as GameObject;

        if (null != nodeObj)
        {
            SystemChatLabel tmpLabell = this.CheckAndAddComp<SystemChatLabel>(nodeObj);
            tmpLabell.SetChatInfo(msg, ChatUIWindow);
        }
        else
        {

            return null;
        }

        node.Layout = ELayout.Left;
        node.NodeType = MsgNodeType.System;
        return nodeObj;
    }
    /// <summary>
    /// Uses the plain system prefab with a MyChatLabel in friend styling. It is tagged System, so
    /// recycled friend-system nodes share a pool with system nodes. ResetLabelContents looks for
    /// MyChatLabel first, which matches this node.
    /// </summary>
    private GameObject CreateFriendSysMsgNode(ChatInfo vMsg, ViewNode vNode)
    {
        GameObject gameObj = null;
        gameObj = Instantiate(MsgNodeSystemPrefab) as GameObject;
        if (null != gameObj)
        {
            MyChatLabel tmpChatLabel = this.CheckAndAddComp<MyChatLabel>(gameObj);
            tmpChatLabel.SetChatInfo(vMsg, ChatUIWindow);

            GameObject labelGameObj = tmpChatLabel.MyLabel.gameObject;
            UIDragScrollView tmpDrag = labelGameObj.GetComponent<UIDragScrollView>();
            if (tmpDrag == null)
                tmpDrag = labelGameObj.AddComponent<UIDragScrollView>();
            tmpDrag.scrollView = this.ScrollView;

            UIDragScrollView touchDrag = gameObj.GetComponent<UIDragScrollView>();
            // GetComponent is called without a null check, so the system prefab is expected to
            // carry a UIDragScrollView on its root.
            touchDrag.scrollView = this.ScrollView;

            tmpChatLabel.SetFriendApperance();
        }

        vNode.Layout = ELayout.Left;
        vNode.NodeType = MsgNodeType.System;
        return gameObj;
    }
    private GameObject genrateTimeNode(ChatInfo msg, ViewNode node)
    {
        GameObject nodeObj = null;
        // The caller has already checked IsDataTime. Without that flag this generator would return
        // null.
        if (msg.IsDataTime)
        {
            nodeObj = Instantiate(MsgNodeTimePrefab) as GameObject;
        }
        if (null != nodeObj)
        {
            long vTime = msg.SendTime;
            // Recycled time nodes go through ResetLabelContents, which does not rewrite this Time
            // label.
            nodeObj.transform.Find("Time").GetComponent<UILabel>().text = GetDateTime(vTime);
            
            UIDragScrollView dragScr = nodeObj.GetComponent<UIDragScrollView>();
            if (dragScr == null)
                dragScr = nodeObj.AddComponent<UIDragScrollView>();
            dragScr.scrollView = this.ScrollView;
        }
        node.Layout = ELayout.Center;
        node.NodeType = MsgNodeType.Time;
        return nodeObj;
    }
   
    /// <summary>
    /// A friend prefab, when present, is instantiated instead of the plain bubble on the same side.
    /// The second check overwrites the result of the first, so only one prefab is ever created.
    /// </summary>
    private GameObject generateNormalNode(ChatInfo msg, ViewNode node)
    {
        GameObject nodeObj = null;
        if (true == msg.IsMainPlayerSend)
        {
            if (null != MsgNodeRightPrefab && null == MsgNodeFriendRightPrefab)
            {
                nodeObj = Instantiate(MsgNodeRightPrefab) as GameObject;
            }

            if(null != MsgNodeFriendRightPrefab)
            {
                nodeObj = Instantiate(MsgNodeFriendRightPrefab) as GameObject;
            }
        }
        else
        {
            if (null != MsgNodeLeftPrefab && null == MsgNodeFriendLeftPrefab)
            {
                nodeObj = Instantiate(MsgNodeLeftPrefab) as GameObject;
            }

            

            if(null != MsgNodeFriendLeftPrefab)
            {
                nodeObj = Instantiate(MsgNodeFriendLeftPrefab) as GameObject;
            }
        }
        if (null != nodeObj)
        {
            MyChatLabel tmpChatLabel = this.CheckAndAddComp<MyChatLabel>(nodeObj);
            tmpChatLabel.SetChatInfo(msg, ChatUIWindow);

            // Both the inner label and the root get a drag handler bound to ScrollView, so
            // dragging on either one scrolls the list.
            GameObject labelGameObj = tmpChatLabel.MyLabel.gameObject;
            UIDragScrollView tmpDrag = labelGameObj.GetComponent<UIDragScrollView>();
            if (tmpDrag == null)
                tmpDrag = labelGameObj.AddComponent<UIDragScrollView>();
            tmpDrag.scrollView = this.ScrollView;

            UIDragScrollView touchDrag = nodeObj.GetComponent<UIDragScrollView>();
            touchDrag.scrollView = this.ScrollView;
            
            if (msg.Channal == EChannalType.EChannalTypeFriendChat)
            {
                tmpChatLabel.SetNameLevelColorOnFriend();
            }
        }
        else
        {
           
            return null;
        }
        node.Layout = msg.IsMainPlayerSend == true ? ELayout.Right : ELayout.Left;
        node.NodeType = msg.IsMainPlayerSend ? MsgNodeType.Right : MsgNodeType.Left;
        return nodeObj;
    }
    private GameObject generateSoundNode(ChatInfo msg, ViewNode node)
    {
        GameObject nodeObj = null;
        if (true == msg.IsMainPlayerSend)
        {
            nodeObj = Instantiate(MsgNodeSoundRightPrefab) as GameObject;           
        }
        else
        {
            nodeObj = Instantiate(MsgNodeSoundLeftPrefab) as GameObject;            
        }
        if (null != nodeObj)
        {
            SoundChatLabel tmpSoundChat = this.CheckAndAddComp<SoundChatLabel>(nodeObj);
            tmpSoundChat.SetChatInfo(msg);
            // Unlike the other generators, a missing drag handler here is not added.
            UIDragScrollView tmpDrag = nodeObj.GetComponent<UIDragScrollView>();
            if (null != tmpDrag)
            {
                tmpDrag.scrollView = this.ScrollView;
            }
        }
        else
        {
            return null;
        }
        node.Layout = msg.IsMainPlayerSend == true ? ELayout.Right : ELayout.Left;
        node.NodeType = msg.IsMainPlayerSend ? MsgNodeType.SoundRight : MsgNodeType.SoundLeft;
        return nodeObj;
    }
    private GameObject generateChannalNode(ChatInfo msg, ViewNode node)
    {
        GameObject nodeObj = null;        
        nodeObj = Instantiate(MsgNodeChannalPrefab) as GameObject;
        
        if (null != nodeObj)
        {
            MyChatLabel tmpLabell = this.CheckAndAddComp<MyChatLabel>(nodeObj);
            tmpLabell.SetChatInfo(msg, ChatUIWindow);
        }
        else
        {

            return null;
        }
        
        node.Layout = ELayout.Left;
        node.NodeType = MsgNodeType.Channal;
        return nodeObj;
    }
    
    /// <summary>
    /// Reactivates a pooled object and refills whichever label script it carries, trying
    /// MyChatLabel, then SystemChatLabel, then SoundChatLabel. An object with none of them is only
    /// reactivated.
    /// </summary>
    private void ResetLabelContents(GameObject gobj, ChatInfo chat)
    {
        gobj.SetActive(true);
        MyChatLabel chatLabell = ComponentFactory.Inst.GetComponent<MyChatLabel>(gobj);
        if (null != chatLabell)
        {
            chatLabell.SetChatInfo(chat, ChatUIWindow);
        }
        else
        {
            SystemChatLabel systemLabell = ComponentFactory.Inst.GetComponent<SystemChatLabel>(gobj);
            if (null != systemLabell)
            {
                systemLabell.SetChatInfo(chat, ChatUIWindow);
            }
            else
            {
                SoundChatLabel soundLabell = ComponentFactory.Inst.GetComponent<SoundChatLabel>(gobj);
                if (null != soundLabell)
                {
                    soundLabell.SetChatInfo(chat);
                }
            }
        }
    }
    
    /// <summary>
    /// Stacks every node from the list head along Direction. BACK places a node and then advances,
    /// so the head sits at 0. FRONT advances first, so the head sits one step down. Example, DOWN
    /// with Space.y 10 and sizes 40 and 60: BACK gives 0 and -50, and FRONT gives -50 and -120.
    /// </summary>
    private void Resposition()
    {
        int Multiple = (int)Direction;
        float CurHeight = 0f;      
        
        //==方向排序
        var iter = lstItems.First;
        if (InsertPosition.BACK == Insert)
        {
            while (iter != null)
            {
                ResetNodePosition(iter.Value, CurHeight);
                CurHeight += (iter.Value.size.y + Space.y) * Multiple;
                iter = iter.Next;
            }
        }
        else
        {            
            while (iter != null)
            {
                CurHeight += (iter.Value.size.y + Space.y) * Multiple;
                ResetNodePosition(iter.Value, CurHeight);
                iter = iter.Next;
            }
        }

        //sor重排
        if(m_IsAutoResetPosition)
        {
            UITable tempTable = transform.GetComponent<UITable>();
            if(tempTable != null)
            {
                tempTable.Reposition();
            }
        }
    }

    /// <summary>
    /// Places node one step of (baseNode.size.y + Space.y) * Direction away from baseNode. Example:
    /// base at y -100, size 40, space 10, DOWN gives a step of -50, so BACK puts the node at -50
    /// and FRONT at -150. The 20-unit bubble offset of ResetNodePosition is not applied here.
    /// </summary>
    private void ReSetPosition(ViewNode node,ViewNode baseNode)
    {
        if(node == null || baseNode == null) return;

        int Multiple = (int)Direction;
        //==方向排序
        float fHeight = (baseNode.size.y + Space.y) * Multiple;
        if (InsertPosition.BACK == Insert)
        {
            node.transform.localPosition = baseNode.transform.localPosition - Vector3.up * fHeight;
        }
        else
        {
            node.transform.localPosition = baseNode.transform.localPosition + Vector3.up * fHeight;
        }
    }

    // 系统消息独有的buffer 若改变可能导致聊天显示错误，暂时保留
    private void RespositionSYS()
    {
        int Multiple = (int)Direction;
        float CurHeight = 0f;

        //==方向排序
        var iter = lstItems.First;
        if (InsertPosition.BACK == Insert)
        {
            while (iter != null)
            {
                ResetNodePosition(iter.Value, CurHeight);
                CurHeight += (iter.Value.size.y + Space.y) * Multiple;
                iter = iter.Next;
            }
        }
        else
        {
            while (iter != null)
            {
                ResetNodePosition(iter.Value, CurHeight);
                CurHeight += (iter.Value.size.y + Space.y) * Multiple; // 系统消息独有的buffer 若改变会导致聊天显示错误，暂时保留
                iter = iter.Next;
            }
        }
        //sor重排
        UITable tempTable = transform.GetComponent<UITable>();
        if (tempTable != null)
        {
            tempTable.Reposition();
        }     
    }

    /// <summary>
    /// Bubble types (Left, Right, SoundLeft, SoundRight) move 20 further along Direction. Center
    /// nodes drop 20 in y. Example, DOWN at height -50: a Left bubble goes to (-Shewing, -70) and a
    /// time node to (0, -70).
    /// </summary>
    private void ResetNodePosition(ViewNode node, float height)
    {
        if (node.NodeType == MsgNodeType.Left || node.NodeType == MsgNodeType.Right || node.NodeType == MsgNodeType.SoundLeft || node.NodeType == MsgNodeType.SoundRight)
        {
            height += 20 * (int)Direction;
        }

        switch (node.Layout)
        {

            case ELayout.Left:
                {
                    node.transform.localPosition = new Vector3(-Shewing, height, 0);
                }
                break;
            case ELayout.Right:
                {
                    node.transform.localPosition = new Vector3(Shewing, height, 0);
                }
                break;
            case ELayout.Center:
                {
                    node.transform.localPosition = new Vector3(0, height - 20, 0); 
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The value is read as DateTime ticks, and the result is month-day and 24-hour time with no
    /// year.
    /// </summary>
    public string GetDateTime(long vTime)
    {
        DateTime dTime = new DateTime(vTime);
        return dTime.ToString("MM-dd HH:mm");
    }
   
    /// <summary>
    /// Sums each node's height plus spacing and then removes one Space.y. Example: 40 and 60 with
    /// Space.y 10 give 110. In table mode the per-node spacing becomes twice the table's vertical
    /// padding, but the subtracted Space.y is unchanged. An empty list returns -Space.y.
    /// </summary>
    public float GetHeight()
    {
        float height = 0;
        float spaceY = Space.y;
        if(m_IsAutoResetPosition)
        {
            UITable tempTable = transform.GetComponent<UITable>();
            if (tempTable != null)
            {
                spaceY = tempTable.padding.y * 2;
            }
        }
        foreach (var node in lstItems)
        {
            height += (node.size.y + spaceY);
        }       
        height -= Space.y;
        return height;
    }
    
    #region---世界频道聊天气泡播放
    /// <summary>
    /// Runs only on the world list. It collects the distinct ChatGroupID values not yet recorded in
    /// PlayerPrefs for this player and picks one at random. Its row Ids are appended to
    /// CurChatGroupIDList, and the group is recorded so it is not picked again. When every group
    /// has been recorded, nothing is scheduled.
    /// </summary>
    private void OpenChatRobot()
    {
        if (!isWorldListView) return;
        int[] randomArr = GetIntArray("ChatRobotContent");
        List<int> randomList = new List<int>();
        if (null != randomArr)
        {
            for (int i = 0, count = randomArr.Length; i < count; i++)
            {
                randomList.Add(randomArr[i]);
            }
        }
        List<FB_ChatRobotContent> chatRobotList = FB_ChatRobotContentProvider.Instance.ListData;
        List<int> ChatGroupIDList = new List<int>();

        for (int index = 0, count = chatRobotList.Count; index < count; index++)
        {
            int ChatGroupID = chatRobotList[index].ChatGroupID;
            if (!ChatGroupIDList.Contains(ChatGroupID) && !randomList.Contains(ChatGroupID))
            {
                ChatGroupIDList.Add(ChatGroupID);
            }
        }
        if (ChatGroupIDList.Count > 0)
        {
            System.Random randomChatGroup = new System.Random();
            randomChatGroupID = ChatGroupIDList[randomChatGroup.Next(ChatGroupIDList.Count)];

            for (int i = 0; i < chatRobotList.Count; i++)
            {
                if (chatRobotList[i].ChatGroupID == randomChatGroupID)
                {
                    CurChatGroupIDList.Add(chatRobotList[i].Id);
                }
            }
            //--排序聊天数据
            CurChatGroupIDList.Sort(delegate (int x, int y)
            {
                return y - x;
            }
            );

            // This check always passes, because ChatGroupIDList excluded every ID already in
            // randomList.
            if (!randomList.Contains(randomChatGroupID))
            {
                randomList.Add(randomChatGroupID);
                int[] tempArray = new int[randomList.Count];
                for (int i = 0, count = randomList.Count; i < count; i++)
                {
                    tempArray[i] = randomList[i];
                }
                SetIntArray("ChatRobotContent", tempArray);
            }
            canPlayChatGroup = true;
        }
    }
    
    /// <summary>
    /// Each due tick plays the smallest remaining Id, then schedules the next one after that next
    /// row's ChatDistance seconds. The flag is cleared first, so a row that cannot be found stops
    /// the chain. When no next row exists, m_fLastMinute stays -1 and playback ends.
    /// </summary>
    public override void Update()
    {
        if (canPlayChatGroup)
        {
            canPlayChatGroup = false;
            FB_ChatRobotContent curRobotContent = FB_ChatRobotContentProvider.Instance.GetDataById(CurChatGroupIDList[CurChatGroupIDList.Count - 1]);
            FB_ChatRobotContent nextRobotContent = null;
            if (CurChatGroupIDList.Count >= 2)
            {
                nextRobotContent = FB_ChatRobotContentProvider.Instance.GetDataById(CurChatGroupIDList[CurChatGroupIDList.Count - 2]);
            }
            if(curRobotContent != null)
            {
                CurChatGroupIDList.RemoveAt(CurChatGroupIDList.Count - 1);
                GC_ChatGetMsg chatMsg = new GC_ChatGetMsg();

                chatMsg.SenderName = curRobotContent.Name;
                chatMsg.MenPai = curRobotContent.MenPai;
                chatMsg.Sex = curRobotContent.Sex;
                chatMsg.Level = curRobotContent.Level;
                chatMsg.Vip = curRobotContent.Vip;
                chatMsg.Message = curRobotContent.ChatContent;
                chatMsg.HeadPeiShiId = curRobotContent.HeadPeiShiID;
                chatMsg.ChatPeiShiId = curRobotContent.ChatPeiShiID;
                chatMsg.MsgType = 1;
                
                // Scaled by 10000 so the value matches the tick form that GetDateTime reads
                // SendTime in.
                chatMsg.SendTime = ServerTimeHelper.CurServerTime * 10000;

                AddRobotChat(chatMsg);
                if (nextRobotContent != null)
                {
                    m_fLastMinute = Time.time + nextRobotContent.ChatDistance;
                }
            }
        }
        // Turns the scheduled time back into a one-shot play flag for the next frame's pass.
        if(m_fLastMinute > 0 && m_fLastMinute < Time.time)
        {
            m_fLastMinute = -1f;
            canPlayChatGroup = true;
        }
    }

    /// <summary>
    /// Feeds the fake message through the normal chat cache as if it came from the server, then
    /// fires the red-point update. Empty messages are dropped, as they are when RunningScene is 55
    /// and the client has left the main server.
    /// </summary>
    private void AddRobotChat(GC_ChatGetMsg vMsg)
    {
        if (null == vMsg)
        {
            return;
        }
        if (string.IsNullOrEmpty(vMsg.Message)) return;
        //==主城界面才走这条()
        if (55 == GameManager.gameManager.RunningScene && true == NetworkSystem.Instance.IsLeaveMainServer())
        {
            return;
        }
        GameManager.gameManager.ChatManager.AddChatMessageToCache(vMsg, false, true);
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateChatRedPoint, (Action)null);
    }
    #endregion----
    #region----数组键值对存储
    /// <summary>
    /// Stores the values joined by '|' under the key followed by the main player's GUID, so each
    /// player keeps a separate list. Example: {4, 7} is saved as "4|7".
    /// </summary>
    public void SetIntArray(string key, int[] value)
    {
        long pid = Singleton<ObjManager>.Instance.MainPlayer.GUID;//玩家id
        StringBuilder tempStr = new StringBuilder();
        for (int i = 0; i < value.Length; i++)
        {
            tempStr.Append(value[i]);
            if (i != value.Length - 1)
            {
                tempStr.Append("|");
            }
        }
        PlayerPrefs.SetString(key + pid, tempStr.ToString());
        tempStr.Clear();
    }
    /// <summary>
    /// Returns null when nothing is stored. Every piece goes through Convert.ToInt32, so a
    /// non-numeric piece throws instead of being skipped.
    /// </summary>
    public int[] GetIntArray(string key)
    {
        long pid = Singleton<ObjManager>.Instance.MainPlayer.GUID;//玩家id
        string tempString = PlayerPrefs.GetString(key + pid);
        if (string.IsNullOrEmpty(tempString)) return null;
        string[] tmpArray = tempString.Split('|');
        int[] tempArray = new int[tmpArray.Length];
        for (int i = 0; i < tmpArray.Length; i++)
        {
            tempArray[i] = Convert.ToInt32(tmpArray[i]);
        }
        return tempArray;
    }
    #endregion
}
