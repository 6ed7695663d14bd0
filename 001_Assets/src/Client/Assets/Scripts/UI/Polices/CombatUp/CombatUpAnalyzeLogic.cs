/*
 * Drives a panel with a left column of chapter tabs and a right pane that lists the selected
 * chapter's targets, a progress count and a claim button for the chapter reward. OnEnable
 * registers event listeners and calls InitStart, which reads the current chapter, decides how many
 * tabs to show, builds them and jumps to a chapter with a pending reward or to the current one.
 * Switching chapter runs InitCombatUp, which rebuilds the target lists before the reward widgets,
 * because the claim button depends on how many targets are unfinished. Tab children are named by
 * chapter ID, and JumpToPosition and JumpToTargetTab use that name to find them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Shark;
using Games.Item;
using Games.GlobeDefine; 

public class CombatUpAnalyzeLogic : ComponentBase
{
    #region UI参数
    private UIScrollView m_LeftScrollView;                                  // 左侧可滑动ScrollView
    private UIGrid m_LeftGift;                                              // 左侧列表
    private Transform m_LeftGiftTr;                                         // 左侧Tr
    private GameObject m_GodKingItemObj;                                    // 神王Item

    private UILabel m_progressLabel;                                        // 进度特长
    private UIScrollView m_ItemSrcollView;                                  // 道具ScrollView
    private UIGrid m_ItemGrid;                                              // 道具grid
    private Transform m_ItemGridTr;                                         // 道具gridTr
    private GameObject m_AnalyzeItemObj;                                    // 道具Item

    /// 未完成
    List<AnalyzeItem> vNotDoneList;
    /// 已完成
    List<AnalyzeItem> vDoneList;

    private UIItemCtrl m_RewardItem;                                        // 奖励
    private UIButton m_RewardBtn;                                           // 领取按钮
    private GameObject m_EffectRoot;                                        // 按钮特效

    /// <summary>
    /// Pool node passed to NGUITools.HideChildren and NGUITools.GetChild when right-hand items are
    /// hidden and reused; it is created once, in InitInspector.
    /// </summary>
    private GameObject itemRoot01 = null;                                   // 任务孪生体池根节点
    #endregion

    #region 数据参数

    /// <summary>
    /// 当前模块显示的模块ID
    /// </summary>
    private int m_CurSectionID;
    
    /// <summary>
    /// 当前选择的模块ID
    /// </summary>
    private int m_SelectSectionID;

    /// <summary>
    /// Display flags for ITEM_STRENGTHEN_DETAIL, computed once in Awake and passed to ChangeItem of
    /// the reward item.
    /// </summary>
    private int m_RewardItemCtrlBitNum;

    /// <summary>
    /// 目标条目列表
    /// </summary>
    private List<FB_StrengthenBase> TargetList = null;

    /// <summary>
    /// 进度条
    /// </summary>
    private List<int> m_FinishList;
    
    /// <summary>
    /// Only a starting value; InitStart recomputes it before any tab is built.
    /// </summary>
    private int showNum = 5;
    #endregion
    
    #region 初始化
    /// <summary>
    /// InitTarget fills both lists and InitRewardBtn reads them; after this they are only cleared,
    /// never replaced.
    /// </summary>
    private void InitVariables()
    {
        vNotDoneList = new List<AnalyzeItem>();
        vDoneList = new List<AnalyzeItem>();
    }

    private void InitInspector()
    {
        // Widgets are taken from AttributeList by fixed index, so the prefab's list order must
        // match these indices.
        var arrTransform = transform.GetComponent<AttributeList>();
        var arrGameObject = arrTransform.m_lstGameObj;
        
        //神王之路
        m_LeftScrollView = arrGameObject[0].GetComponent<UIScrollView>();
        m_LeftGift = arrGameObject[1].GetComponent<UIGrid>();
        m_LeftGiftTr = m_LeftGift.transform;
        m_GodKingItemObj = arrGameObject[2];
        
        //右侧进度条
        m_progressLabel = arrGameObject[3].GetComponent<UILabel>();
        m_ItemSrcollView = arrGameObject[6].GetComponent<UIScrollView>();
        m_ItemGrid = arrGameObject[7].GetComponent<UIGrid>();
        m_ItemGridTr = m_ItemGrid.transform;
        m_AnalyzeItemObj = arrGameObject[8];

        m_RewardItem = CheckAndAddComp<UIItemCtrl>(arrGameObject[9]);
        m_RewardBtn = arrGameObject[10].GetComponent<UIButton>();
        m_EffectRoot = arrGameObject[11];

        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }
        
        arrTransform.m_lstUIButton[0].onClick.Add(new EventDelegate(GetRewardBtnOnClick));
    }

    public override void Awake()
    {
        InitVariables();
        InitInspector();

        TargetList = new List<FB_StrengthenBase>();
        
        /// 道具描点属性列表ID
        m_RewardItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList((int)ITEM_SHOW_TYPE.ITEM_STRENGTHEN_DETAIL);
        
        // OnEnable is called here at the end of Awake, after the lists, widgets and TargetList
        // exist, since InitStart and everything it triggers uses them.
        OnEnable();
    }

    #region 数据跳转
    /// <summary>
    /// Scans the first showNum rows in table order for the first chapter whose flag mission reads
    /// CAN_GET_REWARD or that still has an unreceived reward, and keeps its ID. Every tab is
    /// deselected before the chosen one is highlighted, then the right pane is rebuilt and the list
    /// scrolled to it.
    /// </summary>
    private void JumpToPosition(bool isBySwitchTab = true)
    { 
        var tmpList = FB_StrengthenSubClassProvider.Instance.ListData;
        int  index = 0, count = 0;
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (index >= showNum) break;

            FB_StrengthenSubClass subClass = tmpList[i];
            if (subClass != null)
            {
                if (GameManager.Instance.MissionManager.Missions.GetMissionDataById((EMissionDataId)subClass.FlagID) == (int)Games.GlobeDefine.EAnlyzeLogicState.CAN_GET_REWARD ||
                    GameManager.gameManager.UpAndRedPointManager.WhetherHaveUnReceived(subClass))
                {
                    count = subClass.ID;
                    break;
                }
            }

            index++;
        }

        SetCombatUpAllFalse();

        // An ID of 0 counts as not found; in that case, or when isBySwitchTab is false, as sent
        // through Event_JumpToCurentChapter, the current chapter is used.
        if (count == 0 || !isBySwitchTab)
            count = m_CurSectionID;

        // Find works only because UpdateLeftList names each tab by its chapter ID.
        var trGo = m_LeftGiftTr.Find(count.ToString()).gameObject;
        CheckAndAddComp<GodKingItem>(trGo).SetSelectTrue();

        SwitctCombatUpPanel(count);
        
        JumpToTargetTab(count);
    }
    #endregion

    // 模块打开时初始化
    private void InitStart()
    {
        // Shares the list instance held by CombatUpData, so IDs added there later are seen by
        // InitTarget.
        m_FinishList = GameManager.gameManager.PlayerDataPool.CombatUpData.GetFinishList();

        m_CurSectionID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_CURRENT_STRENGTHEN);

        int MaxCount = FB_AdvancedBaseProvider.Instance.ListData.Count;
        // Rounds the current chapter up to the next block of five: chapter 7 gives (1 + 1) * 5 =
        // 10, chapter 10 gives 15.
        showNum      = (m_CurSectionID / 5 + 1) * 5; // (当前章节/5 + 1) * 5
        // With a mission value of 0 or below, or a result past the table count, all rows are
        // shown: with 12 rows, chapter 11 gives 15, cut to 12. An out-of-range current chapter is
        // also set to the row count.
        if (m_CurSectionID <= 0 || showNum > MaxCount)
        {
            showNum = MaxCount;
            if (m_CurSectionID <= 0 || m_CurSectionID > MaxCount)
                m_CurSectionID = MaxCount;
        }
        
        //默认选择第一章
        m_SelectSectionID = m_CurSectionID;

        // Built with isInit true so the grid is repositioned before JumpToPosition reads tab
        // positions.
        UpdateLeftList(true);
        JumpToPosition();
    }

    // 跳转左侧按钮到目标位置
    private void JumpToTargetTab(int nSectionId)
    {
        var tr = m_LeftGiftTr.Find(nSectionId.ToString());
        // Grid rows run downward, so -y / cellHeight is the row index of the tab.
        var curIndex = Mathf.RoundToInt(-tr.transform.localPosition.y / m_LeftGift.cellHeight);
        var target = tr.transform.localPosition;
        var count = m_LeftGiftTr.childCount;
        // With cellHeight 100, a tab at y = -400 is row 4 and the panel springs to y = 300; the
        // first row uses a fixed offset, and chapter 1 uses count - 3 rows instead, 700 with ten
        // tabs.
        if (curIndex <= 0)
            target.y = -47;
        else if (nSectionId <= 1)
            target.y = (count - 3) * m_LeftGift.cellHeight;
        else
            target.y = (curIndex - 1) * m_LeftGift.cellHeight;

        SpringPanel.Begin(m_LeftScrollView.gameObject, target, 10);
    }
    #endregion

    #region OnEnable OnDisable
    public override void OnEnable()
    {
         // Each listener here has a matching UnRegisterEvent in OnDisable; keep both lists in
         // step. InitStart runs on every enable, so the chapter and finish list are reread each
         // time the panel shows.
         CEventManager.Instance.RegisterEvent(EEventType.Event_SetCombatUpAllFalse, SetCombatUpAllFalse);
         CEventManager.Instance.RegisterEvent<int>(EEventType.Event_SwitctCombatUpPanel, SwitctCombatUpPanel);
         CEventManager.Instance.RegisterEvent(EEventType.Event_InitCombatUpReward, InitRewardBtn);
         CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateAllTargetAnalyzeItem, InitAllTarget);
         CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_JumpToCurentChapter, JumpToPosition);

         InitStart();
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_SetCombatUpAllFalse, SetCombatUpAllFalse);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_SwitctCombatUpPanel, SwitctCombatUpPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_InitCombatUpReward, InitRewardBtn);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateAllTargetAnalyzeItem, InitAllTarget);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_JumpToCurentChapter, JumpToPosition);
    }
    
    public override void OnDestroy()
    {
        // Reuses OnDisable so the listeners are removed on destroy.
        OnDisable();
    }
    #endregion

    /// <summary>
    /// 设置左侧按钮全部取消选择
    /// </summary>
    private void SetCombatUpAllFalse()
    {
        // Registered for Event_SetCombatUpAllFalse, and JumpToPosition calls it before
        // highlighting its choice.
        if (m_LeftGift != null)
        {
            for (int i = 0; i < m_LeftGiftTr.childCount; i++)
            {
                CheckAndAddComp<GodKingItem>(m_LeftGiftTr.GetChild(i).gameObject).SetSelectFalse();
            }
        }
    }
    
    /// <summary>
    /// 左侧按钮切换
    /// </summary>
    /// <param name="nIndex"></param>
    private void SwitctCombatUpPanel(int nIndex)
    {
        InitCombatUp(nIndex);
    }
    
    /// <summary>
    /// 更新左侧按钮
    /// </summary>
    /// <param name="isInit"></param>
    public void UpdateLeftList(bool isInit = false)
    {
        int index = 0;
        List<FB_StrengthenSubClass> tmpList = FB_StrengthenSubClassProvider.Instance.ListData;
        // When the table holds fewer rows than showNum, the tabs are left as they were.
        if(showNum > tmpList.Count) 
        {
            LogModule.DebugLog("配置錯誤，神王之路的個數小於要展示的個數");
            return;    
        }
        // Walks rows from showNum - 1 down to 0 while index counts up, so with showNum 10 children
        // 0..9 hold rows 9..0. Existing children are reused and a clone of m_GodKingItemObj is
        // added only when GetChild returns null, so tabs are added here but never removed.
        for (int i = showNum - 1; i >= 0; i--)
        {
            if (index >= showNum)
                break;
            
            GameObject goTr;
            var childTrans = m_LeftGift.GetChild(index);
            if (childTrans == null)
                goTr = NGUITools.AddChild(m_LeftGift.gameObject, m_GodKingItemObj, false);
            else
                goTr = childTrans.gameObject;
                
            GodKingItem godKingItem = CheckAndAddComp<GodKingItem>(goTr);
            // This name is what Find(id.ToString()) looks up elsewhere.
            goTr.name = tmpList[i].ID.ToString();
            godKingItem.InitItem(tmpList[i].ID, showNum, isInit);

            index++;
        }

        // Only the init call moves the grid and scroll view; calls from InitRewardBtn refresh tab
        // contents in place.
        if (isInit)
        {
            m_LeftGift.Reposition();
            m_LeftScrollView.ResetPosition();
        }
    }

    /// <summary>
    /// 切换到指定章节
    /// </summary>
    /// <param name="nIndex"></param>
    private void InitCombatUp(int nIndex)
    {
        // Set first because InitAllTarget and InitReward both read it, and InitAllTarget must
        // precede InitReward for the claim button state.
        m_SelectSectionID = nIndex;

        vNotDoneList.Clear();
        vDoneList.Clear();
        
        InitAllTarget();
        InitReward();
        
        /// 进度条刷新
        int tempAll = 0, tempFinish = 0;
        FB_StrengthenSubClass tmpData = FB_StrengthenSubClassProvider.Instance.GetDataById(m_SelectSectionID);
        if (tmpData == null) return;
        List<int> tmpList = GameManager.Instance.PlayerDataPool.CombatUpData.GetFinishList();
        // Counts slots other than -1 and how many of them are in the finish list: five slots with
        // three finished show 3/5 with the first color tag; all finished, or 0/0, uses the second
        // tag inside dictionary text 2012101.
        for (int i = 0; i < tmpData.MissionIDListLength; i++)
        {
            if (tmpData.GetMissionIDList(i) != -1)
            {
                tempAll++;
                if(tmpList.Contains(tmpData.GetMissionIDList(i)))
                    tempFinish++;
            }
        }
        string finishStr = "";
        if (tempFinish < tempAll)
            finishStr = $"[FF5D6B]{tempFinish}[-]/{tempAll}";
        else
            finishStr = $"[5FFFB9]{tempFinish}[-]/{tempAll}";
        m_progressLabel.text = StrDictionary.GetClientDictionaryString(2012101, finishStr);
    }

    /// <summary>
    /// 初始化右侧奖励
    /// </summary>
    private void InitReward()
    {
        InitRewardItem();
        InitRewardBtn();
    }

    private void InitRewardItem()
    {
        int ID = m_SelectSectionID;
        FB_StrengthenSubClass subClass  = FB_StrengthenSubClassProvider.Instance.GetDataById(ID);
        // A missing chapter leaves the previous reward item on show.
        if (subClass == null) return;
        CItem tempItem = new CItem();
        tempItem.ItemId = subClass.RewardID;
        tempItem.ItemCount = subClass.RewardCount;
        m_RewardItem.ChangeItem(tempItem, m_RewardItemCtrlBitNum);

        m_RewardItem.SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    /// <summary>
    /// Also runs alone through Event_InitCombatUpReward. Once the chapter flag reads REWARD_DRAW
    /// the button stays disabled; otherwise it and its effect are on only when vNotDoneList is
    /// empty. It then refreshes the tab red point, the tabs and the realm red point.
    /// </summary>
    private void InitRewardBtn()
    {
        var label = m_RewardBtn.transform.Find("Label")?.GetComponent<UILabel>();
        
        var rewardGo = m_RewardBtn.transform.GetChild(1).GetComponent<UILabel>();
        var subClass = FB_StrengthenSubClassProvider.Instance.GetDataById(m_SelectSectionID);
        int state = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)subClass.FlagID);

        string tempStr = string.Empty;

        if (state == (int) EAnlyzeLogicState.REWARD_DRAW)
        {
            m_RewardBtn.isEnabled = false;
            m_EffectRoot.SetActive(false);

            UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(1663112));
            tempStr = "[4f4f4fff]";
        }
        else
        {
            m_RewardBtn.isEnabled = vNotDoneList.Count == 0;
            m_EffectRoot.SetActive(vNotDoneList.Count == 0);

            UIManager.SetLabel(label, StrDictionary.GetClientDictionaryString(2040317));
            tempStr = vNotDoneList.Count == 0 ? "[2d303cff]" : "[4f4f4fff]";
        }

        InitGodKingItem((EAnlyzeLogicState)state);
        
        UIManager.SetLabelColor(label, tempStr);

        UpdateLeftList();

        ShowSectionBtnRedPoint();
    }

    /// <summary>
    /// 刷新左侧按钮红点
    /// </summary>
    private void InitGodKingItem(EAnlyzeLogicState curState)
    {
        // The tab is taken by grid position m_SelectSectionID - 1, not by name; its red point
        // shows when the flag is FINISH_NOT_REWARD or a reward is still unreceived.
        // CheckUpAndRedPointData runs even when there are no tabs.
        if (m_LeftGiftTr.childCount > 0)
        {
            // 神王之路红点关闭
            GodKingItem vGodKingItem = CheckAndAddComp<GodKingItem>(m_LeftGift.GetChild(m_SelectSectionID - 1).gameObject);
            bool firstReawrdState = false;
            var subClass = FB_StrengthenSubClassProvider.Instance.GetDataById(m_SelectSectionID);
            if (subClass != null)
            {
                firstReawrdState = GameManager.gameManager.UpAndRedPointManager.WhetherHaveUnReceived(subClass);
            }
            vGodKingItem.ShowRedPoint(curState == EAnlyzeLogicState.FINISH_NOT_REWARD || firstReawrdState);
        }

        GameManager.gameManager.UpAndRedPointManager.CheckUpAndRedPointData();//红点
    }

    /// <summary>
    /// 刷新主界面按钮红点
    /// </summary>
    private void ShowSectionBtnRedPoint()
    {
        int tShowNum = 5;
        int index = 0;
        // Recomputes the shown count from the mission value with the InitStart formula,
        // independent of showNum: a value of 0 gives 5 rows.
        int MaxCount = FB_AdvancedBaseProvider.Instance.ListData.Count;
        int tFB_StrengthenID = GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.MISSION_CURRENT_STRENGTHEN);
             tShowNum    = (tFB_StrengthenID / 5 + 1) * 5; // (当前章节/5 + 1) * 5
        if (tFB_StrengthenID < 0 || tShowNum > MaxCount)
            tShowNum = MaxCount;
        
        bool state = false;
        List<FB_StrengthenSubClass> tmpList = FB_StrengthenSubClassProvider.Instance.ListData;
        // Uses the same test as JumpToPosition and fires Event_RealmRedPoint with 1 and whether
        // any shown chapter matched.
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (index >= tShowNum)
                break;
            
            FB_StrengthenSubClass subClass = tmpList[i];
            if (subClass != null)
            {
                if (GameManager.Instance.MissionManager.Missions.GetMissionDataById((EMissionDataId)subClass.FlagID) == (int)Games.GlobeDefine.EAnlyzeLogicState.CAN_GET_REWARD ||
                    GameManager.gameManager.UpAndRedPointManager.WhetherHaveUnReceived(subClass))
                {
                    state = true;
                    break;
                }
            }
            
            index++;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_RealmRedPoint, 1, state);
    }

    // 领取奖励
    public void GetRewardBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        // Sends only the selected chapter ID; this method changes no local state.
        CG_CombatUpGetReward_Ask NetMessage = new CG_CombatUpGetReward_Ask();
        NetMessage.CurSectionID = m_SelectSectionID;
        NetworkSystem.Instance.SendMessage(NetMessage);
    }

    /// <summary>
    /// 初始化所有条目
    /// </summary>
    private void InitAllTarget()
    {
        // Also registered for Event_UpdateAllTargetAnalyzeItem, so it can rebuild both lists
        // without touching the progress label or reward widgets.
        vNotDoneList.Clear();
        vDoneList.Clear();

        if (m_ItemGrid != null)
            NGUITools.HideChildren(m_ItemGrid, itemRoot01);

        TargetList.Clear();
        FB_StrengthenBase vFB_Strengthen = null;
        FB_StrengthenSubClass tmpData = FB_StrengthenSubClassProvider.Instance.GetDataById(m_SelectSectionID);
        // A missing chapter leaves the items hidden and both lists empty.
        if (tmpData == null)
            return;

        for (int i = 0; i < tmpData.MissionIDListLength; i++)
        {
            if (tmpData.GetMissionIDList(i) != -1)
            {
                // IDs with no strengthen-base row are skipped.
                vFB_Strengthen = FB_StrengthenBaseProvider.Instance.GetDataById(tmpData.GetMissionIDList(i));
                if (vFB_Strengthen != null)
                    TargetList.Add(vFB_Strengthen);
            }
        }
        // OrderBy and ThenBy are stable, so targets equal in UIID and SortLevel keep table order.
        TargetList = TargetList.OrderBy(o => o.UIID).ThenBy(y => y.SortLevel).ToList();
        
        for (int i = 0; i < TargetList.Count; i++)
            InitTarget(TargetList[i]);

        if (m_ItemGrid != null)
        {
            m_ItemGrid.Reposition();
            m_ItemSrcollView.ResetPosition();

            for (int i = 0; i < m_ItemGridTr.childCount; i++)
            {
                var item = CheckAndAddComp<AnalyzeItem>(m_ItemGridTr.GetChild(i).gameObject);
                item.SetLingQuEffet();
            }
        }
    }
    
    /// <summary>
    /// 初始化目标解析条目 界面右侧条目
    /// </summary>
    /// <param name="vTargetBase"></param>
    private void InitTarget(FB_StrengthenBase vTargetBase)
    {
        if (vTargetBase == null) return;
        
        AnalyzeLogic vAnalyzeLogic = GameManager.gameManager.AnalyzeManager.TryGetLogic((EAnalyzeLogiceId)vTargetBase.UseLogic);
        
        // Targets whose logic is missing or not Opened get no item and join neither list, so they
        // never hold the claim button disabled.
        if (vAnalyzeLogic != null && vAnalyzeLogic.Opened && m_ItemGrid != null)
        {
            var go = NGUITools.GetChild(m_ItemGrid.gameObject, itemRoot01, m_AnalyzeItemObj);
            var item = CheckAndAddComp<AnalyzeItem>(go);
            bool tState = m_FinishList.Contains(vTargetBase.ID);
            item.InitItem(vAnalyzeLogic, vTargetBase, tState);
            // A target counts as done when its ID is in the finish list or its logic reports full
            // progress; both kinds are named by SortIndex.
            if (tState || item.AnalyzeLogic.ProgressFull)
            {
                vDoneList.Add(item);
                go.name = item.SortIndex.ToString();
            }
            else
            {
                vNotDoneList.Add(item);
                go.name = item.SortIndex.ToString();
            }
        }
    }
}
