/*
 * Builds and runs the chat window's attachment picker, with one page each for emotions, word
 * emotions, send history, inventory items and missions. Each page is filled from table providers
 * or player data, reusing existing grid children by index, cloning a template only when short, and
 * hiding any surplus children. Clicking an entry either edits ChatRoom's input box (small
 * emotions, item links, history entries not marked auto-send) or sends a CG_ChatSendMsg at once
 * and closes the panel (big emotions, word emotions, missions, auto-send history). Awake must bind
 * fields through InitAttr before anything else runs, and Init must supply the ChatWindow before
 * any entry is clicked. Dragging the scroll view decides whether the bottom background sprite is
 * visible.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Games.Item;
using Shark;
using Games.LogicObj;
using GCGame.Table;
using GCGame;
using Games.Chat;
using Games.GlobeDefine;

/// <summary>
/// Every field below that InitAttr assigns is overwritten there from the attribute list by
/// position, so any inspector assignment of those public fields is replaced at Awake.
/// </summary>
public class ChatEmotionPanel : ComponentBase
{
    #region Panel Attribute

    public UISprite EmotionBg;

    /// <summary>
    /// The five page GameObjects below are matched by reference in ExeSelectPanelBtnClick, so the
    /// object bound to a tab button must be the same instance stored here.
    /// </summary>
    public GameObject Emotion;                              // 飞页按钮GameObject
    private GameObject WordEmotion;                         // 飞页字符型表情
    private GameObject WriteHistory;                        // 飞页历史记录
    private GameObject Item;                                // 飞页道具
    private GameObject Mission;                             // 飞页任务

    public UIGrid EmotionGrid;                              //表情Grid
    /// <summary>
    /// The cached grid transforms are walked by child index, so that rebuilding a page reuses the
    /// children it made before instead of cloning new ones.
    /// </summary>
    public Transform EmotionGridTr;                         

    public UIGrid BigEmotionGrid;                           //大表情Grid
    public Transform BigEmotionGridTr;

    public UIGrid WordEmotionGrid;                          //字符型表情Grid
    public Transform WordEmotionGridTr;

    public UIGrid WriteHistoryGrid;                         //历史聊天记录
    public Transform WriteHistoryGridTr;

    public UIGrid ItemGrid;                                 //道具
    public UIGrid MissionGrid;                              //任务Grid

    public ChatWindow ChatRoom;                             //ChatWindow脚本

    public UIScrollView ScrollView;                         //表情滚动视图
    public GameObject EmotionPrefab;                        //表情预制
    public GameObject BigEmotionPrefab;                     //大表情预制
    public GameObject WordEmotionPrefab;                    //文字表情预制

    public GameObject ItemPrefab;                           //道具预制

    private GameObject EmotionButton;

    /// <summary>
    /// OnScrollViewMove shows or hides this sprite, and lastBottomSpVisible mirrors its state.
    /// </summary>
    private GameObject BottomSp;                            //ScrollView底层背景

    #endregion

    #region 表情小飞页
    /// <summary>
    /// Id of the selected emotion class, and also the child name that InitEmotion and OnGetEmotion
    /// look up under EmotionListTr. It starts at 10 and is replaced by
    /// EmotionData.UnlockEmotionClass when that is positive, or by whichever class tab the player
    /// picks.
    /// </summary>
    private int m_EmotionFloorId = 10;                  //小飞页 表情Id

    private GameObject EmotionListGo;                   //表情选择ScollView
    public UIScrollView EmotionListSV;                  //表情选择ScollView
    /// <summary>
    /// Template that GetEmotionUnit clones when EmotionListTr has fewer class tabs than the table
    /// has rows.
    /// </summary>
    private GameObject EmotionListUnit;
    public UIGrid EmotionList;                          //表情选择Grid
    public Transform EmotionListTr;
    #endregion


    #region 未激活表情面板
    /// <summary>
    /// Overlay that SetScrollViewLock shows over a big emotion class that is not yet active.
    /// </summary>
    private GameObject EmotionLock;                     //未激活表情面板
    #endregion

    /// <summary>
    /// The four panels (this object, the main scroll view, the class list and the lock overlay)
    /// whose sortingOrder SetScrollViewOrder changes together; InitAttr fills the list.
    /// </summary>
    private List<UIPanel> m_PanelList = new List<UIPanel>();
    /// <summary>
    /// Last order that SetScrollViewOrder applied. Because it starts at -1, a first call that
    /// passes the default -1 does nothing.
    /// </summary>
    private int m_Order = -1;

    #region ScrollView 的拖动控制
    /// <summary>
    /// True from the scroll view's drag start to its drag end; Update re-checks the bottom
    /// background each frame only while this is set.
    /// </summary>
    private bool m_IsDragScrollView = false;              //ChatEmotionPanel拖动
    #endregion

    /// <summary>
    /// Looked up again on every access and may be null; the word emotion, auto-send history and
    /// mission handlers return early when it is.
    /// </summary>
    private Games.LogicObj.Obj_MainPlayer mMainPlayer
    {
        get
        {
            return Singleton<ObjManager>.Instance.MainPlayer;
        }
    }

    private ChatManager ChatManager
    {
        get
        {
            return GameManager.gameManager.ChatManager;
        }
    }
    private EmotionData EmotionData
    {
        get { return GameManager.gameManager.PlayerDataPool.EmotionData; }
    }
    /// <summary>
    /// Computed once in Awake from the Embed show type and passed to every UIItemCtrl.ChangeItem on
    /// the item page.
    /// </summary>
    private int m_BtiNum;

    /// <summary>
    /// Order matters: InitAttr binds BottomSp and ScrollView before the lines after it read them.
    /// The two events registered here are removed in OnDestroy, and OnEnable is called directly so
    /// that the emotion page is built by the time Awake ends.
    /// </summary>
    public override void Awake()
    {
        m_BtiNum = Utils.GetBitNumOfItemShowTypeList((int)EItemShowType.EItemShowType_Embed);
#region 初始化变量属性
        InitAttr();
#endregion
        // Seeded from the sprite's current state so that OnScrollViewMove calls SetActive only
        // when visibility actually changes.
        lastBottomSpVisible = BottomSp.activeSelf;
        ScrollView.onDragStarted = this.OnDragScrollViewStart;
        ScrollView.onDragFinished = this.OnDragScrollViewEnd;
        ScrollView.onMomentumMove = this.OnScrollViewMove;        //这个方法一定会回调
        // A mission shortcut update rebuilds the mission page; gaining an emotion refreshes the
        // class tabs and their lock icons.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMissionShortcut, InitMission);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GetEmotion, OnGetEmotion);

        OnEnable();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMissionShortcut, InitMission);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GetEmotion, OnGetEmotion);
    }

    #region 变量初始化
    /// <summary>
    /// Binds fields from the attribute list's GameObject and UIButton lists by fixed index, so the
    /// prefab's list order must match these indices exactly; any reordering silently rebinds
    /// fields. It also hooks up the tab, unlock and close buttons, gathers the sortable panels and
    /// requests the update timer.
    /// </summary>
    private void InitAttr()
    {
        AttributeList attrList = GetAttrList();
        List<GameObject> objs = attrList.m_lstGameObj;
        EmotionBg = objs[0].GetComponent<UISprite>();
        Emotion = objs[1];
        EmotionGrid = objs[2].GetComponent<UIGrid>();
        EmotionGridTr = EmotionGrid.transform;
        BigEmotionGrid = objs[3].GetComponent<UIGrid>();
        BigEmotionGridTr = BigEmotionGrid.transform;
        WordEmotionGrid = objs[4].GetComponent<UIGrid>();
        WordEmotionGridTr = WordEmotionGrid.transform;
        WriteHistoryGrid = objs[5].GetComponent<UIGrid>();
        WriteHistoryGridTr = WriteHistoryGrid.transform;
        ItemGrid = objs[6].GetComponent<UIGrid>();
        MissionGrid = objs[7].GetComponent<UIGrid>();
        ScrollView = objs[9].GetComponent<UIScrollView>();
        EmotionPrefab = objs[10];
        BigEmotionPrefab = objs[11];
        WordEmotionPrefab = objs[12];
        ItemPrefab = objs[13];
        EmotionListSV = objs[14].GetComponent<UIScrollView>();
        EmotionList = objs[15].GetComponent<UIGrid>();
        EmotionListTr = EmotionList.transform;
        EmotionButton = objs[16];
        EmotionListUnit = objs[18];
        WordEmotion = objs[19];
        WriteHistory = objs[20];
        Item = objs[21];
        Mission = objs[22];
        BottomSp = objs[23];
        EmotionListGo = objs[24];
        EmotionLock = objs[25];

        List<UIButton> btns = attrList.m_lstUIButton;

        // Each tab button passes a GameObject as the delegate argument, and OnSelectPanelBtnClick
        // routes by comparing that argument with the page fields.
        btns[0].onClick.Add(new EventDelegate(OnSelectPanelBtnClick, Emotion));
        btns[1].onClick.Add(new EventDelegate(OnSelectPanelBtnClick, objs[17]));
        btns[2].onClick.Add(new EventDelegate(OnSelectPanelBtnClick, WordEmotion));
        btns[3].onClick.Add(new EventDelegate(OnSelectPanelBtnClick, Mission));
        btns[4].onClick.Add(new EventDelegate(OnSelectPanelBtnClick, WriteHistory));
        btns[6].onClick.Add(new EventDelegate(OnEmotionUnLockBtnClick));
        btns[7].onClick.Add(new EventDelegate(OnCloseEmotionUIBtnClick));

        // Cleared first so that running InitAttr again does not add duplicate panels. An entry is
        // null when its object has no UIPanel, which SetScrollViewOrder skips.
        m_PanelList.Clear();
        m_PanelList.Add(this.gameObject.GetComponent<UIPanel>());
        m_PanelList.Add(this.ScrollView.gameObject.GetComponent<UIPanel>());
        m_PanelList.Add(this.EmotionListSV.gameObject.GetComponent<UIPanel>());
        m_PanelList.Add(this.EmotionLock.GetComponent<UIPanel>());

        // Update polls the drag flag and has to run every frame while dragging; the timer
        // requested here is of type FRAME.
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    #endregion

    /// <summary>
    /// Must be called before any handler that reads ChatRoom (input box, channel, shout state,
    /// close). The build methods reached from Awake and OnEnable do not touch it.
    /// </summary>
    public void Init(ChatWindow chatWindow)
    {
        ChatRoom = chatWindow;
    }

    /// <summary>
    /// Every time the panel is shown it returns to the emotion page, without the click sound that
    /// OnSelectPanelBtnClick plays.
    /// </summary>
    public override void OnEnable()
    {
        ExeSelectPanelBtnClick(Emotion);
    }

    public override void Update()
    {
        UpdateDragScrollView();
    }

    #region 表情飞页
    /// <summary>
    /// Sorts the shared provider list in place by Sort in ascending order (the comparer subtracts,
    /// so Sort 1 comes before Sort 3), then reuses or creates one tab per row. Each tab is named
    /// with the class ID so it can be found by name later. Tabs beyond the row count are left as
    /// they are.
    /// </summary>
    private void InitEmotionList()
    {
        List<FB_EmotionClass> emotionClassList = FB_EmotionClassProvider.Instance.ListData;
        emotionClassList.Sort((x, y) => { return x.Sort - y.Sort; });
        for (int i = 0; i < emotionClassList.Count; i++)
        {
            GameObject unit = GetEmotionUnit(i);
            unit.name = emotionClassList[i].ID.ToString();
            ResetFloorBtn(unit.transform, emotionClassList[i]);
        }
    }

    /// <summary>
    /// Sets the tab icon when an Icon child exists. Only big classes touch the Lock child, which
    /// shows while EmotionData reports the class inactive; for other classes the Lock child keeps
    /// whatever state it had.
    /// </summary>
    public void ResetFloorBtn(Transform trans, FB_EmotionClass data)
    {
        Transform objTrans = trans.Find("Icon");
        if (objTrans != null)
        {
            UIManager.SetSprite(objTrans.GetComponent<UISprite>(), data.SpriteName);
        }
        //未解锁的进阶表情标签显示锁
        if (data.Class == (int)EEmotionClassID.EmotionClass_Big)
        {
            bool isActive = EmotionData.IsEmotionClassActive(data.ID);
            objTrans = trans.Find("Lock");
            if (objTrans != null) objTrans.gameObject.SetActive(!isActive);
        }
    }

    /// <summary>
    /// An index at or past the current child count clones EmotionListUnit under EmotionListTr. The
    /// click list is cleared before adding, so repeated rebuilds leave exactly one delegate, and
    /// that delegate passes the unit itself, whose name is the class ID. The unit must have an
    /// InActive child carrying a UIButton.
    /// </summary>
    private GameObject GetEmotionUnit(int index)
    {
        GameObject emotionUnitObj = null;
        if (index >= 0 && index < EmotionListTr.childCount)
        {
            emotionUnitObj = EmotionListTr.GetChild(index).gameObject;
        }
        if (emotionUnitObj == null)
        {
            emotionUnitObj = GameObject.Instantiate(EmotionListUnit);
            UITool.SetParent(emotionUnitObj.transform, EmotionListTr);
        }

        UIButton btn = emotionUnitObj.transform.Find("InActive").gameObject.GetComponent<UIButton>();
        btn.onClick.Clear();
        btn.onClick.Add(new EventDelegate(OnEnotionFloorSound, emotionUnitObj));
        return emotionUnitObj;
    }

    /// <summary>
    /// After rebuilding the tabs it selects the tab named by m_EmotionFloorId, falling back to the
    /// first child when no tab has that name, so at least one class tab has to exist. Selecting the
    /// tab builds the matching grid; then the class list is repositioned and scrolled back to its
    /// start.
    /// </summary>
    private void InitEmotion()
    {
        InitEmotionList();
        Transform objTrans = EmotionListTr.Find(m_EmotionFloorId.ToString());
        if (objTrans == null)
        {
            objTrans = EmotionListTr.GetChild(0);
        }

        OnEmotionFloorBtnClick(objTrans.gameObject);
        EmotionList.Reposition();
        EmotionListSV.ResetPosition();
    }

    /// <summary>
    /// The overlay is hidden for an id with no table row and for any non-big class; it is shown
    /// only for a big class that EmotionData reports as not active.
    /// </summary>
    private void ResetLock(int nEmotinoClassId)
    {
        bool isLock = false;
        FB_EmotionClass data = FB_EmotionClassProvider.Instance.GetDataById(nEmotinoClassId);
        if(data != null && data.Class == (int)EEmotionClassID.EmotionClass_Big)
        {
            if (!EmotionData.IsEmotionClassActive(nEmotinoClassId))
            {
               isLock = true;
            }
        }
   
        SetScrollViewLock(isLock);
    }

    /// <summary>
    /// Rebuilds the tabs so their lock icons update. The open page is rebuilt, which clears the
    /// overlay, only when the big emotion grid is visible and the class just gained is the one
    /// selected.
    /// </summary>
    private void OnGetEmotion(int nClass)
    {
        InitEmotionList();
        if ( BigEmotionGrid.gameObject.activeSelf && m_EmotionFloorId == nClass)
        {
            OnEmotionFloorBtnClick(EmotionListTr.Find(nClass.ToString()).gameObject);
        }
    }

    /// <summary>
    /// Calls SetActive only when the state differs.
    /// </summary>
    public void SetScrollViewLock(bool bLock)
    {
        if(EmotionLock.activeSelf != bLock)
        {
            EmotionLock.SetActive(bLock);
        }
    }
    /// <summary>
    /// Returns early when the order is unchanged; otherwise applies it to every non-null panel in
    /// m_PanelList.
    /// </summary>
    public void SetScrollViewOrder(int order = -1)
    {
        if (m_Order == order)
        {
            return;
        }
        m_Order = order;
        for (int i = 0; i < m_PanelList.Count; ++i )
        {
            if (m_PanelList[i] != null)
                m_PanelList[i].sortingOrder = order; 
        }
    }
    /// <summary>
    /// 初始化表情
    /// </summary>
    private void InitSmallEmotion(int nClass)
    {
        int index = 0;
        List<FB_ChatExpression> emotionList = FB_ChatExpressionProvider.Instance.ListData;
        for (int i = 0; i < emotionList.Count; i++)
        {
            if (nClass != emotionList[i].Class)
                continue;

            GameObject emotionObj = null;
            if (index < EmotionGridTr.childCount)
            {
                emotionObj = EmotionGridTr.GetChild(index).gameObject;
            }
            if (emotionObj == null)
            {
                emotionObj = GameObject.Instantiate(EmotionPrefab);
                UITool.SetParent(emotionObj.transform, EmotionGridTr);
            }

            if (!emotionObj.activeSelf)
            {
                emotionObj.SetActive(true);
            }

            emotionObj.name = emotionList[i].Id.ToString();

            UISpriteAnimation ani = emotionObj.GetComponent<UISpriteAnimation>();
            UISprite spr = emotionObj.GetComponent<UISprite>();
            UIButton btn = emotionObj.GetComponent<UIButton>();

            if (btn == null)
            {
                btn = emotionObj.AddComponent<UIButton>();
            }

            // Animated entries play at Frames frames per second using Icon as the frame-name
            // prefix, and the still sprite and button sprite are set to the first frame: for Icon
            // "ab" and Frames 9, it plays at 9 fps and shows "ab01" before playing.
            if (emotionList[i].Frames > 0)
            {
                //播放九帧动画的表情
                if (ani == null)
                {
                    ani = emotionObj.AddComponent<UISpriteAnimation>();
                }

                ani.enabled = true;
                ani.framesPerSecond = emotionList[i].Frames;
                ani.namePrefix = emotionList[i].Icon;
                spr.spriteName = emotionList[i].Icon + "01";
                btn.normalSprite = emotionList[i].Icon + "01";
            }
            else
            {
                //普通表情
                if (ani != null)
                {
                    ani.enabled = false;
                }
                spr.spriteName = emotionList[i].Icon;
                btn.normalSprite = emotionList[i].Icon;
            }

            //使表情可被拖动
            UIDragScrollView drag = emotionObj.GetComponent<UIDragScrollView>();
            if (drag == null)
            {
                drag = emotionObj.AddComponent<UIDragScrollView>();
            }
            // All entries forward drags to the shared ScrollView, so dragging over an icon scrolls
            // the page and raises the drag callbacks hooked in Awake.
            drag.scrollView = ScrollView;

            // Assigned with = rather than +=, so a reused child never accumulates handlers.
            UIEventListener.Get(btn.gameObject).onClick = OnEmotionBtnClick;

            index++;
        }

        for (int i = index; i < EmotionGridTr.childCount; i++)
        {
            EmotionGridTr.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化进阶表情
    /// </summary>
    private void InitBigEmotion(int nClass)
    {
        int index = 0;
        List<FB_EmotionBase> emotionList = FB_EmotionBaseProvider.Instance.ListData;
        for (int i = 0; i < emotionList.Count; i++)
        {
            if (emotionList[i].Class != nClass)
                continue;

            GameObject bigEmotionObj = null;
            if (index < BigEmotionGridTr.childCount)
            {
                bigEmotionObj = BigEmotionGridTr.GetChild(index).gameObject;
            }
            if (bigEmotionObj == null)
            {
                bigEmotionObj = GameObject.Instantiate(BigEmotionPrefab);
                UITool.SetParent(bigEmotionObj.transform, BigEmotionGridTr);
            }

            if (!bigEmotionObj.activeSelf)
            {
                bigEmotionObj.SetActive(true);
            }
            bigEmotionObj.name = emotionList[i].ID.ToString();

            UISprite spr = bigEmotionObj.GetComponent<UISprite>();
            if (spr != null)
            {
                spr.spriteName = emotionList[i].SpriteName;
            }

            Transform btnTrans = bigEmotionObj.transform.Find("Button");
            if (btnTrans == null)
            {
                return;
            }

            //使表情可被拖动
            UIDragScrollView drag = btnTrans.GetComponent<UIDragScrollView>();
            if (drag == null)
            {
                drag = btnTrans.gameObject.AddComponent<UIDragScrollView>();
            }
            drag.scrollView = ScrollView;

            UIButton btn = btnTrans.GetComponent<UIButton>();
            if (btn == null)
            {
                btn = btnTrans.gameObject.AddComponent<UIButton>();
            }

            UIEventListener.Get(btn.gameObject).onClick = OnBigEmotionBtnClick;

            index++;
        }

        for (int i = index; i < BigEmotionGridTr.childCount; i++)
        {
            BigEmotionGridTr.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化字符表情
    /// </summary>
    private void InitWordEmotion()
    {
        int index = 0;
        List<FB_ChatWordExpression> emotionList = FB_ChatWordExpressionProvider.Instance.ListData;
        for (int i = 0; i < emotionList.Count; i++)
        {
            GameObject wordEmotionObj = null;
            if (index < WordEmotionGridTr.childCount)
            {
                wordEmotionObj = WordEmotionGridTr.GetChild(index).gameObject;
            }
            if (wordEmotionObj == null)
            {
                wordEmotionObj = GameObject.Instantiate(WordEmotionPrefab, WordEmotionGridTr);
            }

            if (!wordEmotionObj.activeSelf)
            {
                wordEmotionObj.SetActive(true);
            }

            wordEmotionObj.name = emotionList[i].Id.ToString();

            Transform contain = wordEmotionObj.transform.Find("Contain");
            if (contain != null)
            {
                UIManager.SetLabel(contain.GetComponent<UILabel>(), emotionList[i].Name);
            }

            UIButton btn = wordEmotionObj.GetComponent<UIButton>();
            if (btn == null)
            {
                btn = wordEmotionObj.AddComponent<UIButton>();
            }

            UIEventListener.Get(btn.gameObject).onClick = OnWordEmotionBtnClick;

            index++;
        }

        for (int i = index; i < WordEmotionGridTr.childCount; i++)
        {
            WordEmotionGridTr.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化历史聊天记录
    /// </summary>
    private void InitWriteHistory()
    {
        #region 历史聊天记录
        int index = 0;
        for (int i = ChatManager.GetSendHistoryMsgCount() - 1; i >= 0; i--)
        {
            ChatInfo chatInfo = ChatManager.GetSendHistoryCharInfo(i);
            if (chatInfo == null)
                continue;

            GameObject historyObj = null;
            if (index < WriteHistoryGridTr.childCount)
            {
                historyObj = WriteHistoryGridTr.GetChild(index).gameObject;
            }

            if (historyObj == null)
            {
                historyObj = GameObject.Instantiate(WordEmotionPrefab, WriteHistoryGridTr);
            }

            if (!historyObj.activeSelf)
            {
                historyObj.SetActive(true);
            }

            historyObj.name = i.ToString();
            index++;

            Transform contain = historyObj.transform.Find("Contain");
            if (contain != null)
            {
                UIManager.SetLabel(contain.GetComponent<UILabel>(), chatInfo.Contents);
            }

            UIButton btn = historyObj.GetComponent<UIButton>();

            if (btn != null)
            {
                // The NGUI click list is cleared and the UIEventListener handler is replaced, so a
                // reused child reacts only to OnWriteHistoryBtnClick. Children without a UIButton
                // get no handler.
                btn.onClick.Clear();
                UIEventListener.Get(btn.gameObject).onClick = OnWriteHistoryBtnClick;
            }
        }

        for (int i = index; i < WriteHistoryGridTr.childCount; i++)
        {
            WriteHistoryGridTr.GetChild(i).gameObject.SetActive(false);
        }

        WriteHistoryGrid.Reposition();
        #endregion
    }

    /// <summary>
    /// Equipped items come first, followed by the sorted backpack; equipedCount marks the boundary.
    /// With 3 equipped and 10 in the pack, indices 0–2 are equipped and 3–12 come from the
    /// backpack.
    /// </summary>
    List<CItem> list;
    List<CItem> backList;
    int equipedCount = 0;
    /// <summary>
    /// 加载道具
    /// </summary>
    private void InitItem()
    {
        #region 装备
        list = new List<CItem>();
        list.AddRange(GameManager.gameManager.PlayerDataPool.EquipPack.GetList());
        equipedCount = list.Count;
        backList = new List<CItem>();
        backList.AddRange(GameManager.gameManager.PlayerDataPool.BackPack.GetList());
        ItemTool.ItemSort(backList);
        list.AddRange(backList);
        WrapSVContentObj = ItemGrid.gameObject;
        WrapSVContent = CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        WrapSVContent.Init(ItemSize, list.Count,                        // 计算初始数量
            InitCount,                                                  // 初始创建数量
            OnGotoBack, OnGotoBack, -1, false);
        CreateItemObj(InitCount);
        #endregion
    }

    private ItemWrapScrollViewContent WrapSVContent;
    private GameObject WrapSVContentObj;
    /// <summary>
    /// Upper bound on how many item objects CreateItemObj handles when the page opens.
    /// </summary>
    private const int InitCount = 40;
    /// <summary>
    /// Passed as the first argument to WrapSVContent.Init.
    /// </summary>
    private const int ItemSize = 80;
    private const int MaxHistoryCount = 15;

    /// <summary>
    /// 创建道具
    /// </summary>
    private void CreateItemObj(int nCount)
    {
        int minCount = Math.Min(list.Count, nCount);
        Transform itemGridTr = ItemGrid.transform;
        for (int i = 0; i < minCount; i++)
        {
            GameObject itemObj = null;
            if (i < itemGridTr.childCount)
            {
                itemObj = itemGridTr.GetChild(i).gameObject;
            }
            if (itemObj == null)
            {
                itemObj = GameObject.Instantiate(ItemPrefab);
                // WrapSVContent was taken from ItemGrid's GameObject in InitItem, and new objects
                // get a zeroed local transform so they start at the parent's origin and scale.
                itemObj.transform.parent = WrapSVContent.transform;
                itemObj.transform.localPosition = UnityEngine.Vector3.zero;
                itemObj.transform.localRotation = UnityEngine.Quaternion.identity;
                itemObj.transform.localScale = UnityEngine.Vector3.one;
            }

            if (!itemObj.activeSelf)
            {
                itemObj.SetActive(true);
            }
            itemObj.name = list[i].ItemGuid.ToString();
            UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(itemObj);
			if (itemCtrl != null)
			{
				itemCtrl.ChangeItem(list[i], m_BtiNum);
				itemCtrl.SetEquiped(i < equipedCount);
			}

            UIButton btn = itemObj.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.onClick.Clear();
                UIEventListener.Get(btn.gameObject).onClick = OnItemBtnClick;
            }
        }

        for (int i = list.Count; i < itemGridTr.childCount; i++)
        {
            itemGridTr.GetChild(i).gameObject.SetActive(false);
        }

        WrapSVContent.CalChild(WrapSVContent.transform);
    }

    /// <summary>
    /// Binds the list entry at nRealIndex to the given object: an index inside the list sets the
    /// item, the equipped flag and the GUID name; an index at or past the end hides the object; a
    /// negative index leaves it unchanged. An object that yields no UIItemCtrl is activated but not
    /// bound.
    /// </summary>
    private void OnGotoBack(int nRealIndex, UnityEngine.GameObject go)
    {
        if (nRealIndex >= 0 && nRealIndex < list.Count)
        {
			if (!go.activeSelf)
			{
				go.SetActive(true);
			}
			UIItemCtrl itemCtrl = CheckAndAddComp<UIItemCtrl>(go);
			if (itemCtrl == null)
			{
				return;
			}
			itemCtrl.ChangeItem(list[nRealIndex], m_BtiNum);
			itemCtrl.SetEquiped(nRealIndex < equipedCount);
			go.name = list[nRealIndex].ItemGuid.ToString();
        }
        else if (nRealIndex >= list.Count)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// 计算显示的数量
    /// </summary>
    void CalShowItemCount()
    {
        int totalShowNumber = 0;
        int count = list.Count;
        int tc = count % 10;        //计算需要显示多少的总数Id
        totalShowNumber = count + (10 - tc);
        WrapSVContent.SetTotalSize(totalShowNumber);        //只负责显示Bag里有的物品。
    }

    /// <summary>
    /// 初始化任务信息
    /// </summary>
    private void InitMission()
    {
        if (this.gameObject == null)
        {
            return;
        }

        List<MissionUnit> missionList = GetMissionList();
        if (missionList == null)
        {
            return;
        }

        if (MissionGrid == null)
        {
            return;
        }

        Transform missionGridTr = MissionGrid.transform;
        if (missionGridTr == null)
        {
            return;
        }

        int index = 0;
        if (WordEmotionPrefab == null)
        {
            return;
        }
     
        for (int i = 0; i < missionList.Count; i++)
        {
            FB_MissionDictionary data = FB_MissionDictionaryProvider.Instance.GetDataById(missionList[i].MissionId);
            // Shows only missions that have a dictionary row, that are not in the FINISH state,
            // and whose name does not contain the client dictionary string with id 1663083.
            if (data != null && !data.MissionName.Contains(StrDictionary.GetClientDictionaryString(1663083)) && missionList[i].State != EMission_State.EMission_FINISH)
            {
                GameObject missionObj = null;
                if (index < missionGridTr.childCount)
                {
                    missionObj = missionGridTr.GetChild(index).gameObject;
                }

                if (missionObj == null)
                {
                    missionObj = GameObject.Instantiate(WordEmotionPrefab, MissionGrid.transform);
                }

                if (!missionObj.activeSelf)
                {
                    missionObj.SetActive(true);
                }

                missionObj.name = missionList[i].MissionId.ToString();
                index++;

                Transform contain = missionObj.transform.Find("Contain");
                if (contain != null && data != null)
                {
                    UIManager.SetLabel(contain.GetComponent<UILabel>(), data.MissionName);
                }

                UIButton btn = missionObj.GetComponent<UIButton>();
                if (btn == null)
                {
                    btn = missionObj.AddComponent<UIButton>();
                }

                btn.onClick.Clear();
                UIEventListener.Get(btn.gameObject).onClick = OnMissionBtnClick;
            }
        }

        for (int i = index; i < missionGridTr.childCount; i++)
        {
            missionGridTr.GetChild(i).gameObject.SetActive(false);
        }

        MissionGrid.Reposition();
    }

    /// <summary>
    /// 获取任务界面的任务
    /// </summary>
    private List<MissionUnit> GetMissionList()
    {
        List<MissionUnit> retUnits = new List<MissionUnit>();
        foreach (MissionUnit unit in GameManager.gameManager.MissionManager.Missions.MissionDict.Values)
        {
            retUnits.Add(unit);
        }
        return retUnits;
    }

    #endregion

    #region 表情按钮
    /// <summary>
    /// 飞页按钮事件
    /// </summary>
    public void OnSelectPanelBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        ExeSelectPanelBtnClick(go);
    }

    /// <summary>
    /// 切换页面
    /// </summary>
    public void ExeSelectPanelBtnClick(GameObject go)
    {
        SetAllButtonFalse();
        ResetLock(-1);
        if (EmotionListGo.activeSelf)
        {
            EmotionListGo.SetActive(false);
        }

        UIGrid scrollView = null;
        if (go == Emotion)
        {
            if (!EmotionListGo.activeSelf)
            {
                EmotionListGo.SetActive(true);
            }
            if (EmotionData.UnlockEmotionClass > 0)
            {
                m_EmotionFloorId = EmotionData.UnlockEmotionClass;
            }
            FB_EmotionClass data = FB_EmotionClassProvider.Instance.GetDataById(m_EmotionFloorId);
            if(data == null){
				return;
			}
            // A steady class uses the small emotion grid and any other class uses the big one.
            // InitEmotion below already resets the grid it selects, and ResetScrollView then runs
            // again with the grid chosen here.
            if(data.Class == (int)EEmotionClassID.EmotionClass_Steady)
			{
				//通过Id获取的表情
				scrollView = EmotionGrid;
			}
			else 
			{
				scrollView = BigEmotionGrid;
			}
			InitEmotion();
        }
        else if (go == WordEmotion)
        {
            scrollView = WordEmotionGrid;
            InitWordEmotion();
        }
        else if (go == WriteHistory)
        {
            scrollView = WriteHistoryGrid;
            InitWriteHistory();
        }
        else if (go == Item)
        {
            scrollView = ItemGrid;
            InitItem();
        }
        else if (go == Mission)
        {
            scrollView = MissionGrid;
            InitMission();
        }
        else
        {
            LogModule.ErrorLog("Emotion Panel Select Error !");
        }

        SetBtnActive(go, true);
        if(scrollView == null)
		{
			return;
		}
        ResetScrollView(scrollView);
    }

    /// <summary>
    /// 重新设置ScrollView
    /// </summary>
    private void ResetScrollView(UIGrid grid)
    {
        SetAllGridFalse();
        if (!grid.gameObject.activeSelf)
        {
            grid.gameObject.SetActive(true);
        }
   
        grid.Reposition();
        ScrollView.ResetPosition();
        OnScrollViewMove();
    }


    /// <summary>
    /// 点击表情飞页按钮
    /// </summary>
    public void OnEmotionFloorBtnClick(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            return;
        }

        FB_EmotionClass data = FB_EmotionClassProvider.Instance.GetDataById(id);
        if(data == null)
        {  
            return;
        }

        SetAllFloorBtnFlase();
        SetBtnActive(go, true);
        m_EmotionFloorId = id;
        UIGrid scrollView = null;
        if (data.Class == (int)EEmotionClassID.EmotionClass_Steady)
        {
            //通过Id获取的表情
            InitSmallEmotion(id);
            scrollView = EmotionGrid;
        }
        else
        {
            InitBigEmotion(id);
            scrollView = BigEmotionGrid;
        }

        ResetScrollView(scrollView);
        ResetLock(m_EmotionFloorId);
    }

    /// <summary>
    /// Bound by GetEmotionUnit to each class tab so the click sound plays before the selection.
    /// </summary>
    public void OnEnotionFloorSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        OnEmotionFloorBtnClick(go);
    }

    /// <summary>
    /// Passes the selected class ID to TipEmotion.OnShowUI through UIManager.ShowUI; does nothing
    /// when the selected id has no row.
    /// </summary>
    public void OnEmotionUnLockBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        FB_EmotionClass data = FB_EmotionClassProvider.Instance.GetDataById(m_EmotionFloorId);
        if ( data != null)
        {
            UIManager.ShowUI(451, TipEmotion.OnShowUI, data.ID, true);
        }
    }

    /// <summary>
    /// 点击表情按钮
    /// </summary>
    public void OnEmotionBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int emotionId = -1;
        if (!int.TryParse(go.name, out emotionId))
        {
            emotionId = -1;
        }
        var emotion = FB_ChatExpressionProvider.Instance.GetDataById(emotionId);
        if (emotion == null)
        {
            LogModule.ErrorLog("Emotion is null !");
            return;
        }
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("[:");
        sb.Append(emotion.Name);
        sb.Append("]");
        string msgContent = sb.ToString();
        MyStrBuilder.Recycle(sb);
        ChatRoom.InputWindow.value += msgContent;
    }

    /// <summary>
    /// 点击进阶表情按钮
    /// </summary>
    public void OnBigEmotionBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        bool bCanSend = false;
        if (ChatRoom.isShout)
        {
            bCanSend = ChatRoom.CanSendShoutMessage();
        }
        else
        {
            bCanSend = ChatManager.CanSendChatMessage(ChatRoom.CurrentChannel);
        }

        if (!bCanSend)
        {
            return;
        }

        int emotionId = -1;
        if (!int.TryParse(go.transform.parent.name, out emotionId))
        {
            emotionId = -1;
        }
        var emotion = FB_EmotionBaseProvider.Instance.GetDataById(emotionId);
        if (emotion == null)
        {
            LogModule.ErrorLog("EmotionBase is null !");
            return;
        }

        CG_ChatSendMsg msg = new CG_ChatSendMsg();
        // Shouting always sends on the world channel type; otherwise the window's current channel
        // is used.
        msg.MsgType = ChatRoom.isShout ? (int)EChatChannelType.ECCT_WORLD : (int)ChatRoom.CurrentChannel;
        msg.Message = emotion.Name;
        msg.EmotionId = emotionId;

        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(msg);
        ChatInfo chatInfo = ChatTool.AllocChat();

        // The history entry records CurrentChannel even when the message went out as a shout.
        chatInfo.Init(ChatRoom.CurrentChannel, msg.Message, msg.UrlData,
            mMainPlayer.ServerID, mMainPlayer.BaseAttr.RoleName, GameManager.gameManager.PlayerDataPool.VipLvl,
            mMainPlayer.MenPai, mMainPlayer.BaseAttr.Level, true, true, -1, -1, -1, null, -1, -1, emotionId, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        ChatManager.AddSendHistoryMessage(chatInfo);

        OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// 点击文字表情按钮
    /// </summary>
    public void OnWordEmotionBtnClick(GameObject go)
    {
        if (mMainPlayer == null)
        {
            return;
        }
        bool bCanSend = false;
        if (ChatRoom.isShout)
        {
            bCanSend = ChatRoom.CanSendShoutMessage();
        }
        else
        {
            bCanSend = ChatManager.CanSendChatMessage(ChatRoom.CurrentChannel);
        }

        if (!bCanSend)
        {
            return;
        }

        int id = -1;
        if (!int.TryParse(go.name, out id))
        {
            id = -1;
        }
        FB_ChatWordExpression data = FB_ChatWordExpressionProvider.Instance.GetDataById(id);
        if (data == null)
            LogModule.ErrorLog("Word Emotion is null !");

        CG_ChatSendMsg msg = new CG_ChatSendMsg();
        msg.MsgType = ChatRoom.isShout ? (int)EChatChannelType.ECCT_WORLD : (int)ChatRoom.CurrentChannel;
        if (mMainPlayer.SelectTarget == null)
        {
            msg.Message = string.Format(data.GetContentList(0), mMainPlayer.BaseAttr.RoleName);
        }
        else if (data.ContentListLength > 1)
        {
            msg.Message = string.Format(data.GetContentList(1), mMainPlayer.BaseAttr.RoleName, mMainPlayer.SelectTarget.BaseAttr.RoleName);
        }
        else
        {
            msg.Message = string.Format(data.GetContentList(0), mMainPlayer.BaseAttr.RoleName);
        }
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(msg);
        ChatInfo chatInfo = ChatTool.AllocChat();

        chatInfo.Init(ChatRoom.CurrentChannel, msg.Message, msg.UrlData,
            mMainPlayer.ServerID, mMainPlayer.BaseAttr.RoleName, GameManager.gameManager.PlayerDataPool.VipLvl,
            mMainPlayer.MenPai, mMainPlayer.BaseAttr.Level, true, true, -1, -1, -1, null, -1, -1, -1, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        GameManager.gameManager.ChatManager.AddSendHistoryMessage(chatInfo);

        OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// 点击历史聊天记录按钮
    /// </summary>
    public void OnWriteHistoryBtnClick(GameObject go)
    {
        int index = -1;
        if (!int.TryParse(go.name, out index))
        {
            LogModule.ErrorLog("Not Find WriteHistory By Id !");
        }

        ChatInfo chatInfo = ChatManager.GetSendHistoryCharInfo(index);
        if (chatInfo == null)
        {
            return;
        }

        if (chatInfo.AutoSend)
        {
            WriteHistoryAutoSendMessage(index);
            return;
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        WriteHistorySendMessage(index);
    }

    /// <summary>
    /// Replaces the input text and the window's URL list with the stored ones, so link positions
    /// line up with the restored text.
    /// </summary>
    private void WriteHistorySendMessage(int nIndex)
    {
        ChatInfo chatInfo = ChatManager.GetSendHistoryCharInfo(nIndex);
        if (chatInfo == null)
        {
            return;
        }
        ChatRoom.InputWindow.value = chatInfo.Contents;
        ChatRoom.mUrlDataList.Clear();
        ChatRoom.mUrlDataList.AddRange(chatInfo.UrlData);
    }

    /// <summary>
    /// Resends the stored contents and URL data after the send check, keeping EmotionId only when
    /// it is positive. It adds no new history entry, then closes the panel.
    /// </summary>
    private void WriteHistoryAutoSendMessage(int nIndex)
    {
        if (mMainPlayer == null)
        {
            return;
        }

        bool bCanSend = false;
        if (ChatRoom.isShout)
        {
            bCanSend = ChatRoom.CanSendShoutMessage();
        }
        else
        {
            bCanSend = ChatManager.CanSendChatMessage(ChatRoom.CurrentChannel);
        }

        if (!bCanSend)
        {
            return;
        }
        ChatInfo chatInfo = ChatManager.GetSendHistoryCharInfo(nIndex);
        if (chatInfo == null)
        {
            return;
        }

        CG_ChatSendMsg msg = new CG_ChatSendMsg();
        msg.MsgType = ChatRoom.isShout ? (int)EChatChannelType.ECCT_WORLD : (int)ChatRoom.CurrentChannel;
        msg.Message = chatInfo.Contents;
        msg.UrlData.AddRange(chatInfo.UrlData);
        if (chatInfo.EmotionId > 0)
        {
            msg.EmotionId = chatInfo.EmotionId;
        }
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(msg);

        OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// 道具发送
    /// </summary>
    public void OnItemBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        long itemId = -1;
        if (!long.TryParse(go.name, out itemId))
        {
            itemId = -1;
        }
        CItem item = null;

        item = CheckAndAddComp<UIItemCtrl>(go).Item;

        if (item == null)
        {
            LogModule.ErrorLog("Chat Item Is Not Find !");
            return;
        }
        FB_CommonItem tab = item.GetCommonItemTab;
        if (tab == null)
        {
            return;
        }

        string param = null;
        int type = -1;
        if (item.GetEquipAttrTab == null)
        {
            param = item.ItemId.ToString();
            type = (int)EChatUrlType.EChatUrlType_Item;
        }
        else if (ItemTool.GetItemClass(item.ItemId) == EItemClass.EquipGem)
        {
            param = item.ItemId.ToString();
            type = (int)EChatUrlType.EChatUrlType_Gem;
        }
        else
        {
            param = itemId.ToString();
            type = (int)EChatUrlType.EChatUrlType_Equip;
        }
        if (!ChatTool.CanAddUrlData(ChatRoom.mUrlDataList, tab.Name, type, param))
        {
            return;
        }

        UrlData urlData = null;

        // With three or more links already present, the third one is replaced instead of a new
        // link being added.
        if (ChatRoom.mUrlDataList.Count >= 3)
        {
            urlData = ChatRoom.mUrlDataList[2];
        }
        if (urlData == null)
        {
            // A new link starts at the current text length and its ShowStr is appended: for input
            // "hi", StartPos is 2.
            urlData = ChatTool.CreateUrlData(tab.Name, ChatRoom.InputWindow.value.Length, (EChatUrlType)(type), param);
            ChatRoom.mUrlDataList.Add(urlData);//添加到url表里面
            ChatRoom.InputWindow.value += urlData.ShowStr;
        }
        else
        {
            // The old link text is cut out at its StartPos, the link is reset with the shortened
            // text's length as its position argument, and the new ShowStr is inserted at the
            // StartPos the reset link reports.
            string str = ChatRoom.InputWindow.value;
            str = str.Remove(urlData.StartPos, urlData.ShowStr.Length);
            urlData = ChatTool.ResetUrlData(urlData, tab.Name, str.Length, (EChatUrlType)(type), param);
            str = str.Insert(urlData.StartPos, urlData.ShowStr);
            ChatRoom.InputWindow.value = str;
        }
    }

    /// <summary>
    /// 点击任务按钮
    /// </summary>
    public void OnMissionBtnClick(GameObject go)
    {
        if (mMainPlayer == null)
        {
            return;
        }

        bool bCanSend = false;
        if (ChatRoom.isShout)
        {
            bCanSend = ChatRoom.CanSendShoutMessage();
        }
        else
        {
            bCanSend = ChatManager.CanSendChatMessage(ChatRoom.CurrentChannel);
        }

        if (!bCanSend)
        {
            return;
        }

        int btnId = -1;
        if (!int.TryParse(go.name, out btnId))
        {
            LogModule.ErrorLog("Not Find WriteHistory By Id !");
        }

        FB_MissionBase missionBase = FB_MissionBaseProvider.Instance.GetDataById(btnId);
        if (missionBase == null)
        {
           return;
        }

        UILabel missionCaption = go.transform.GetChild(0).GetComponent<UILabel>();
        if (missionCaption == null)
        {
            return;
        }
        StringBuilder sb = MyStrBuilder.Get();
        sb.Append("【");
        sb.Append(GetMissionType(missionBase.MissionType));
        sb.Append("】");
        sb.Append(missionCaption.text);
        string mission = sb.ToString();
        MyStrBuilder.Recycle(sb);

        UrlData urlData = ChatTool.CreateUrlData(mission, 0, EChatUrlType.EChatUrlType_Mission, btnId.ToString());

        CG_ChatSendMsg msg = new CG_ChatSendMsg();
        msg.MsgType = ChatRoom.isShout ? (int)EChatChannelType.ECCT_WORLD : (int)ChatRoom.CurrentChannel;
        
        msg.Message = urlData.ShowStr;
        msg.UrlData.Add(urlData);
        NetworkSystem.Instance.SendMessage<CG_ChatSendMsg>(msg);
        ChatInfo chatInfo = ChatTool.AllocChat();

        chatInfo.Init(ChatRoom.CurrentChannel, msg.Message, msg.UrlData,
            mMainPlayer.ServerID, mMainPlayer.BaseAttr.RoleName, GameManager.gameManager.PlayerDataPool.VipLvl,
            mMainPlayer.MenPai, mMainPlayer.BaseAttr.Level, true, true, -1, -1, -1, null, -1, -1, -1, false, -1, GameManager.gameManager.PlayerDataPool.QQGameData.QQDataWanKaInfo);
        ChatManager.AddSendHistoryMessage(chatInfo);

        OnCloseEmotionUIBtnClick();
    }

    /// <summary>
    /// 获取任务类型名
    /// </summary>
    private string GetMissionType(int type)
    {
        string typeString = "";
        EMission_Type missionType = (EMission_Type)type;
        switch (missionType)
        {
            case EMission_Type.EMT_MAIN:
                typeString = StrDictionary.GetClientDictionaryString(1672037);
                break;
            case EMission_Type.EMT_FAMILY:
                typeString = StrDictionary.GetClientDictionaryString(1672038);
                break;
            case EMission_Type.EMT_NPC:
                typeString = StrDictionary.GetClientDictionaryString(1672039);
                break;
            case EMission_Type.EMT_TEAMCOPY:
                typeString = StrDictionary.GetClientDictionaryString(1672040);
                break;
            case EMission_Type.EMT_MAINSUIT:
                typeString = StrDictionary.GetClientDictionaryString(2011000);
                break;

        }
        return typeString;
    }

    /// <summary>
    /// 表情飞页关闭
    /// </summary>
    public void OnCloseEmotionUIBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
        ChatRoom.ResetChatHeight();
    }
    #endregion

    #region 设置
    /// <summary>
    /// 设置所有Grid不可见
    /// </summary>
    private void SetAllGridFalse()
    {
        if (EmotionGrid.gameObject.activeSelf)
        {
            EmotionGrid.gameObject.SetActive(false);
        }
        if (WordEmotionGrid.gameObject.activeSelf)
        {
            WordEmotionGrid.gameObject.SetActive(false);
        }
        if (WriteHistoryGrid.gameObject.activeSelf)
        {
            WriteHistoryGrid.gameObject.SetActive(false);
        }
        if (ItemGrid.gameObject.activeSelf)
        {
            ItemGrid.gameObject.SetActive(false);
        }
        if (MissionGrid.gameObject.activeSelf)
        {
            MissionGrid.gameObject.SetActive(false);
        }
        if (BigEmotionGrid.gameObject.activeSelf)
        {
            BigEmotionGrid.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Keeps the Active and InActive children opposite to each other; a missing child is skipped.
    /// It is used both for the page tabs and for the emotion class tabs.
    /// </summary>
    private void SetBtnActive(GameObject go, bool bActive)
    {
        Transform trans = go.transform.Find("Active");
        if (trans != null)
        {
            if (trans.gameObject.activeSelf != bActive)
            {
                trans.gameObject.SetActive(bActive);
            }
        }

        trans = go.transform.Find("InActive");
        if (trans != null)
        {
            if (trans.gameObject.activeSelf == bActive)
            {
                trans.gameObject.SetActive(!bActive);
            }
        }
    }

    /// <summary>
    /// 设置所有飞页按钮为非选择
    /// </summary>
    private void SetAllButtonFalse()
    {
        SetBtnActive(Emotion, false);
        SetBtnActive(WordEmotion, false);
        SetBtnActive(WriteHistory, false);
        SetBtnActive(Item, false);
        SetBtnActive(Mission, false);
    }

    /// <summary>
    /// 设置所有表情小飞页按钮为非选择
    /// </summary>
    private void SetAllFloorBtnFlase()
    {
        for (int i = 0; i < EmotionListTr.childCount; i++)
        {
            SetBtnActive(EmotionListTr.GetChild(i).gameObject, false);
        }
    }

    /// <summary>
    /// Sets the height (w) of the scroll panel's clip region. The Vector4 is a copy, so it has to
    /// be assigned back to take effect. It falls back to GetComponent when the scroll view's panel
    /// reference is null.
    /// </summary>
    public void SetScrollViewHeight(int nHeight)
    {
        UIPanel panel = this.ScrollView.panel;
        if (panel == null)
        {
            panel = this.ScrollView.GetComponent<UIPanel>();
        }

        Vector4 clipRegion = panel.baseClipRegion;
        clipRegion.w = (float)nHeight;
        panel.baseClipRegion = clipRegion;
    }
    #endregion

    #region ScrollView 拖动更改背景
    public void OnDragScrollViewStart()
    {
        this.m_IsDragScrollView = true;
    }

    public void OnDragScrollViewEnd()
    {
        this.m_IsDragScrollView = false;
    }

    /// <summary>
    /// Runs from Update; while a drag is in progress it re-evaluates the bottom background every
    /// frame.
    /// </summary>
    public void UpdateDragScrollView()
    {
        if (!m_IsDragScrollView)
        {
            return;
        }

        this.OnScrollViewMove();
    }

    bool lastBottomSpVisible;
    /// <summary>
    /// Shows BottomSp only when the panel's constrain offset for the content bounds has a y of zero
    /// or more and the content is at least as tall as the clip region; content 250 high in a
    /// 300-high clip keeps it hidden. The two branches differ only in where the panel comes from,
    /// and SetActive runs only on a change.
    /// </summary>
    public void OnScrollViewMove()
    {
        if (this.ScrollView.panel == null)
        {
            UIPanel panel = this.ScrollView.GetComponent<UIPanel>();
            bool isShow = panel.CalculateConstrainOffset((Vector2)ScrollView.bounds.min, (Vector2)ScrollView.bounds.max).y >= 0f && Mathf.Abs(ScrollView.bounds.min.y - ScrollView.bounds.max.y) >= panel.baseClipRegion.w;
            if (lastBottomSpVisible != isShow)
            {
                this.BottomSp.SetActive(isShow);
                lastBottomSpVisible = isShow;
            }
        }
        else
        {
            bool isShow = ScrollView.panel.CalculateConstrainOffset((Vector2)ScrollView.bounds.min, (Vector2)ScrollView.bounds.max).y >= 0f && Mathf.Abs(ScrollView.bounds.min.y - ScrollView.bounds.max.y) >= ScrollView.panel.baseClipRegion.w;
            if (lastBottomSpVisible != isShow)
            {
                this.BottomSp.SetActive(isShow);
                lastBottomSpVisible = isShow;
            }
        }
    }
    #endregion 
}
