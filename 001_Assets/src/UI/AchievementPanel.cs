/*
 * Runs an achievement screen with three parts: a left sidebar of main classes that expands into
 * sub-class buttons, a summary page with point bars and a recent or near-complete list, and a
 * detail list for one sub-class filtered through a drop-down. Awake wires references and strings,
 * then calls OnEnable, which runs Init and registers three data events; Init rebuilds the sidebar
 * and summary and can start a coroutine that clicks its way to a requested achievement. A
 * main-class click pools the old sub buttons, and delayCall then builds the new ones and
 * auto-selects the first. That selection fills m_subAchvList and m_doubleList, which
 * InitRightScrollView reads for the chosen filter. m_lastSelectedItem is the one expanded row
 * shared by the recent and right lists, and expanding a row shifts its later siblings by
 * AchvDetailTableItem.HEIGHT_DIFF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Shark;

/// <summary>
/// Setup and event wiring come from the ComponentBase lifecycle overrides: Awake, OnEnable,
/// OnDisable and OnPreDestroy.
/// </summary>
public class AchievementPanel : ComponentBase
{
    //側欄
    private UIScrollView m_leftScrollView;
    /// <summary>
    /// Child 0 of this grid is the overview button and the class buttons follow it, so CheckHints
    /// and delayCall treat a child index or button Index as a class id.
    /// </summary>
    private UIGrid m_mainGrid;
    private Transform m_mainGridTr;
    /// <summary>
    /// Holds the sub-class buttons of the expanded main class only; delayCall places this grid
    /// directly under the selected main button.
    /// </summary>
    private UIGrid m_subGrid;
    private Transform m_subGridTr;
    /// <summary>
    /// Prefabs passed to GameObjPool.AddChild when pooled rows are created for the two sidebar
    /// grids.
    /// </summary>
    private GameObject m_prfbMainTypeTableItem;
    private GameObject m_prfbSubTypeTableItem;

    //詳細介面
    private GameObject m_totalDetailPanel;
    /// <summary>
    /// ShowTotalPanel keeps this panel and m_totalDetailPanel in opposite states, so exactly one of
    /// them is active.
    /// </summary>
    private GameObject m_subDetailPanel;
    private GameObject m_prfbAchvDetailTableItem;

    //左上角箭頭
    private UISprite m_arrow;

    //顯示全部成就點
    private UILabel m_myAchvTotalPointLabel;
    /// <summary>
    /// The mesh renderer under this root's first child gets the total-progress ratio through a
    /// material property block in UpdateTotalProgress.
    /// </summary>
    private GameObject m_myAchvTotalPointSliderBarEffectRoot;

    /// <summary>
    /// One scroll view serves both the recent-achieved list and the near-achieved list;
    /// m_curRightSelect decides which fill method runs.
    /// </summary>
    private UIScrollView m_recentScrollView;
    private UIGrid m_recentGrid;
    private Transform m_recentGridTr;

    /// <summary>
    /// Lists the achievements of the selected sub-class, rebuilt by InitRightScrollView for each
    /// filter or sub-class change.
    /// </summary>
    private UIScrollView m_rightScrollView;
    private UIGrid m_rightGrid;
    private Transform m_rightGridTr;

    private UILabel m_subTypeNameLabel;
    private UILabel m_subTypeProgressValueLabel;
    private UILabel m_subTypeProgressTotalValueLabel;
    /// <summary>
    /// Slider value is the achieved share of the sub-class's points, set in
    /// SubClassTableItemOnClick.
    /// </summary>
    private UISlider m_subProgressBar;
    private GameObject m_subTypeContainer;

    // 右側下拉列表
    private UILabel m_filterBtnLabel;

    // 分享頻道面板
    private GameObject m_sharePanel;

    //下拉列表
    private GameObject m_popScrollableDropList;

    //最近成就與接近成就按鈕

    private UIButton m_recentAchvedBtn;
    /// <summary>
    /// The two tab buttons swap the active state of their child 0 and child 1 when clicked.
    /// </summary>
    private UIButton m_nearAchvedBtn;

    // Label 沒有成就
    private UILabel m_noNearAchvedLabel;

    //GameObject
    private GameObject itemRoot01;
    /// <summary>
    /// Empty nodes are created once in SetAttributes; itemRoot01 becomes the parent of surplus
    /// recent rows hidden by NGUITools.HideChild.
    /// </summary>
    private GameObject itemRoot02;
    private GameObject itemRoot03;
    private GameObject itemRoot04;
    #region Members

    // 已完成 成就文字
    private string STRING_ACHIEVED = "";
    // 未完成 成就文字
    private string STRING_UNACHIEVED = "";
    // 全部 成就文字
    private string STRING_ALL = "";

    // 上一個選到的側邊欄大類
    private AchvMainTypeTableItemBtn m_lastSelectBtn;
    // 當前選到的側邊欄大類
    private AchvMainTypeTableItemBtn m_currentSelectBtn;

    // 上一個選到的右側成就項
    private AchvDetailTableItem m_lastSelectedItem;
    /// <summary>
    /// The detail row whose share button opened the share popup; ChatChnBtnOnClick reads its id and
    /// achieve time when a channel is picked.
    /// </summary>
    private AchvDetailTableItem m_currentShareItem;

    /// <summary>
    /// A click on the sub button that is already selected returns early in
    /// SubClassTableItemOnClick.
    /// </summary>
    private AchvSubTypeTableItemBtn m_currentSelectSubItem;
    /// <summary>
    /// -1 means no sub-class is selected; Init and a switch to another main class reset it.
    /// </summary>
    private int m_currentSelectSubItemIndex;

    /// <summary>
    /// Starts at 1, but Init overwrites it with the row count of FB_AchievementClassProvider; it
    /// sizes m_subAllProgress and limits the summary rows and the class ids counted.
    /// </summary>
    private int MAX_ACHV_SUB_KIND = 1;

    /// <summary>
    /// Player achievement data from the game manager's data pool, fetched again in every Init.
    /// </summary>
    private HonorData m_honorData;

    /// <summary>
    /// MainClassTableItemBtnOnClick sets this true on every call and false only in its special
    /// collapse-and-spring branch; SubClassTableItemOnClick reads it to decide whether to spring
    /// back.
    /// </summary>
    private bool m_isReturnOldScrollViewPosition = true;
    /// <summary>
    /// Target for the next spring-back of the left scroll view; it is usually
    /// m_orgMainScrollViewPos, or the computed spring position after a collapse near the bottom.
    /// </summary>
    private Vector3 m_scrollViewMovePosition = Vector3.zero;

    // 所有子類對應的進度
    private int[] m_subAllProgress;
    // 總進度
    private int m_myTotalProgress;

    // 當前子類已達成的成就點數
    private int m_subAchvedPointSum;
    // 當前子類的成就點數總和
    private int m_subAllPointSum;

    /// <summary>
    /// Ordered records of the selected sub-class from GetSubAchvList: completed ones first, then
    /// the rest, including placeholder records for ids with no server data.
    /// </summary>
    private List<SMDAchievementUnitData> m_subAchvList;

    // 分2頡表 已達成 未達成
    private List<SMDAchievementUnitData>[] m_doubleList;
    /// <summary>
    /// Id of the last selected sub-class; InitRightScrollView looks the sub-class up again by this
    /// id to read its achievement id list.
    /// </summary>
    private int m_subClassId;
    /// <summary>
    /// Rebuilt from scratch each time FillRecentScrollView runs.
    /// </summary>
    private List<SMDAchievementUnitData> m_recentAchvList;
    /// <summary>
    /// The share popup's four channel buttons get their labels and handlers only once; Init clears
    /// the flag so they are wired again after re-enabling.
    /// </summary>
    private bool m_isInitShareEvent = false;
    /// <summary>
    /// CheckArrowState flips this and rotates the filter arrow to match; closing the drop list sets
    /// it back to true.
    /// </summary>
    private bool m_isDownArrow = true;
    private const int SPRINT_OFFSET = 2;//彈1次預設為2格
    private const int SPRINT_STRENGTH = 3;//次數

    /// <summary>
    /// Left scroll view position recorded right after FillLeftScrollView resets it; most
    /// spring-back moves aim here.
    /// </summary>
    private Vector3 m_orgMainScrollViewPos = Vector3.zero;

    /// <summary>
    /// Init recreates both lists; m_mainTypeBtnList holds only class buttons, so the overview entry
    /// is never found by GetMainTypeBtnById.
    /// </summary>
    private List<AchvMainTypeTableItemBtn> m_mainTypeBtnList = null;
    private List<AchvSubTypeTableItemBtn> m_subTypeBtnList = null;

    /// <summary>
    /// Detail items created by InitRightScrollView in row order, searched by
    /// GetDetailTableItemById.
    /// </summary>
    private List<AchvDetailTableItem> m_rightScrollTableList = null;
    /// <summary>
    /// -1 means no jump is pending; Init copies a pending id from HonorData here.
    /// </summary>
    private int m_toShowAchvId = 0;

    // 大類切換按鈕delay太少，需要delay數幀才會找到大類再切換
    private const int FRAMES_TO_DELAY = 5;

    //下拉列表內容
    private List<string> m_dropListItems;

    #endregion Members

    //最大數量
    private const int MAX_SHOW_ITEM_COUNT = 5;
    private const int MAX_RECENT_SHOW_ITEM_COUNT = 3;
    /// <summary>
    /// Integer division gives spring strength 30/4 = 7 for collapsing the last row and 30/3 = 10
    /// for springing up after expanding it.
    /// </summary>
    private const int SPRING_STRENGTH = 30;
    /// <summary>
    /// OnEnable sets this true; the jump coroutine clears it for one RightTableItemOnClick call and
    /// then sets it back.
    /// </summary>
    private bool m_isLastItemNeedSpring = false;

    private Vector3 m_rightScrollViewOrgPos;
    /// <summary>
    /// Scroll position saved just before springing up for an expanded last row; collapsing that row
    /// springs back to it.
    /// </summary>
    private Vector3 m_rightScrollViewShinkPos;
    private Vector3 m_recentScrollViewOrgPos;
    private Vector3 m_recentScrollViewShinkPos;

    /// <summary>
    /// Cached lazily in UpdateTotalProgress once the effect root has a child.
    /// </summary>
    MeshRenderer lineMat;
    /// <summary>
    /// Reused property block; its value is read from the renderer, changed and written back on each
    /// update.
    /// </summary>
    MaterialPropertyBlock m_prop;

    /// <summary>
    /// Re-read from the left scroll view in ReturnOldScrollViewPosition each time it runs.
    /// </summary>
    private SpringPanel m_scrollViewSpringPanel;

    private const float NEAR_ACH_SIGN = 0.5f;

    private static string EFFECTNAME = "WS_UI_chengjiu_01";

    /// <summary>
    /// SetAttributes must run first because the OnEnable call at the end runs Init, which uses the
    /// fields it assigns.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        m_prop = new MaterialPropertyBlock();
        // STRING_ACHIEVED("Achieved Achivement", 1667014)已完成成就
        STRING_ACHIEVED = StrDictionary.GetClientDictionaryString(1667014);
        // STRING_UNACHIEVED("Unachieved Achivement", 1667015)未完成成就
        STRING_UNACHIEVED = StrDictionary.GetClientDictionaryString(1667015);
        // STRING_ALL("All Achievements", 1667016)全部成就
        STRING_ALL = StrDictionary.GetClientDictionaryString(1667016);

        // Items appear in this order in the drop-down; the same strings are matched back in
        // GetPopListIndexByName, so the three texts must differ.
        m_dropListItems = new List<string>();
        m_dropListItems.Add(STRING_ALL);
        m_dropListItems.Add(STRING_UNACHIEVED);
        m_dropListItems.Add(STRING_ACHIEVED);
        // Index 0 gets records with Status 0 and index 1 gets every other record, matching
        // ePopListIndex.UnAchieved and Achieved.
        m_doubleList = new List<SMDAchievementUnitData>[2];
        m_doubleList[0] = new List<SMDAchievementUnitData>();
        m_doubleList[1] = new List<SMDAchievementUnitData>();

        // Calls OnEnable explicitly so Init and event registration happen during Awake.
        this.OnEnable();
    }

    private void SetAttributes()
    {
        // Every reference below is taken by fixed index from the attribute list, so the order of
        // the inspector list has to match these indices 0 to 27.
        AttributeList attri = GetAttrList();

        m_leftScrollView = attri.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_mainGrid = attri.m_lstGameObj[1].GetComponent<UIGrid>();
        m_mainGridTr = m_mainGrid.transform;
        m_subGrid = attri.m_lstGameObj[2].GetComponent<UIGrid>();
        m_subGridTr = m_subGrid.transform;
        m_prfbMainTypeTableItem = attri.m_lstGameObj[3];
        m_prfbSubTypeTableItem = attri.m_lstGameObj[4];

        m_totalDetailPanel = attri.m_lstGameObj[5];
        m_subDetailPanel = attri.m_lstGameObj[6];
        m_prfbAchvDetailTableItem = attri.m_lstGameObj[7];

        m_arrow = attri.m_lstGameObj[8].GetComponent<UISprite>();

        m_myAchvTotalPointLabel = attri.m_lstGameObj[9].GetComponent<UILabel>();
        m_myAchvTotalPointSliderBarEffectRoot = attri.m_lstGameObj[10];

        m_recentScrollView = attri.m_lstGameObj[11].GetComponent<UIScrollView>();
        m_recentGrid = attri.m_lstGameObj[12].GetComponent<UIGrid>();
        m_recentGridTr = m_recentGrid.transform;

        m_rightScrollView = attri.m_lstGameObj[13].GetComponent<UIScrollView>();
        m_rightGrid = attri.m_lstGameObj[14].GetComponent<UIGrid>();
        m_rightGridTr = m_rightGrid.transform;

        m_subTypeNameLabel = attri.m_lstGameObj[15].GetComponent<UILabel>();
        m_subTypeProgressValueLabel = attri.m_lstGameObj[16].GetComponent<UILabel>();
        m_subProgressBar = attri.m_lstGameObj[17].GetComponent<UISlider>();
        m_subTypeContainer = attri.m_lstGameObj[18];

        m_filterBtnLabel = attri.m_lstGameObj[19].GetComponent<UILabel>();
        m_sharePanel = attri.m_lstGameObj[20];
        m_popScrollableDropList = attri.m_lstGameObj[21];

        UIButton filterBtn = attri.m_lstGameObj[22].GetComponent<UIButton>();
        // onClick.Add appends a delegate on each call, so these four button handlers are added
        // once per SetAttributes run.
        filterBtn.onClick.Add(new EventDelegate(PopupListOnClick));

        UIButton panelMask = attri.m_lstGameObj[23].GetComponent<UIButton>();
        panelMask.onClick.Add(new EventDelegate(SharePanelMaskOnClick));

        m_recentAchvedBtn = attri.m_lstGameObj[24].GetComponent<UIButton>();
        m_recentAchvedBtn.onClick.Add(new EventDelegate(UpdateRecentAchvedOnClick));

        m_nearAchvedBtn = attri.m_lstGameObj[25].GetComponent<UIButton>();
        m_nearAchvedBtn.onClick.Add(new EventDelegate(UpdateNearAchvedOnClick));
        m_noNearAchvedLabel = attri.m_lstGameObj[26].GetComponent<UILabel>();

        m_subTypeProgressTotalValueLabel = attri.m_lstGameObj[27].GetComponent<UILabel>();

        // Makes sure the drop-list object carries a PopScrollableDropList before PopupListOnClick
        // asks for it.
        CheckAndAddComp<PopScrollableDropList>(m_popScrollableDropList);
        // The null checks keep a second SetAttributes call from creating more empty nodes.
        if (itemRoot01 == null)
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot02 == null)
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot03 == null)
            itemRoot03 = UIManager.CreateEmptyNode(gameObject);
        if (itemRoot04 == null)
            itemRoot04 = UIManager.CreateEmptyNode(gameObject);

    }

    /// <summary>
    /// 成就類別切換
    /// </summary>
    /// <param name="go"></param>
    private void DropListItemOnClick(GameObject go)
    {
        if (go == null) return;

        // The chosen entry's text is read from its child named "Label" and then used as the filter
        // key.
        UILabel label = go.transform.Find("Label").GetComponent<UILabel>();
        if (label == null) return;
        // Picking the filter already shown does nothing, so the right list is not rebuilt.
        if (m_filterBtnLabel.text == label.text) return;

        m_filterBtnLabel.text = label.text;
        InitRightScrollView(m_filterBtnLabel.text);
    }
    /// <summary>
    /// Close callback given to PopScrollableDropList.ShowUI; it resets the flag so the next
    /// CheckArrowState turns the arrow up again.
    /// </summary>
    public void OnClosePopScrollableDropListUI()
    {
        m_isDownArrow = true;
        DownArrow();
    }

    public void Init()
    {
        // 因為概念成就有可能一進遊戲就會顯示了，所以一進遊戲就先收一次資料起來
        GameManager.gameManager.PlayerDataPool.HonorData.RequestAchievementList();

        // Returns the previous session's sub-class buttons to the pool before the button lists are
        // recreated below.
        Singleton<GameObjPool>.Instance.PutAllChild<AchvSubTypeTableItemBtn>("AchvSubTypeTableItemBtn", m_subGridTr);
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData;

        m_mainTypeBtnList = new List<AchvMainTypeTableItemBtn>();
        m_subTypeBtnList = new List<AchvSubTypeTableItemBtn>();
        m_rightScrollTableList = new List<AchvDetailTableItem>();

        m_isInitShareEvent = false;
        m_isDownArrow = true;
        m_lastSelectedItem = null;
        m_currentSelectSubItem = null;
        m_currentSelectSubItemIndex = -1;

        // Sets the class count before the progress array is sized and before FillRightSubType and
        // CalcSpecifyProgress use it.
        MAX_ACHV_SUB_KIND = FB_AchievementClassProvider.Instance.ListData.Count;

        m_subAllProgress = new int[MAX_ACHV_SUB_KIND];
        m_myTotalProgress = 0;

        // FillLeftScrollView must run before UpdatePanelByAchvList, because CheckHints there reads
        // child 0 of m_mainGridTr as the overview button.
        FillLeftScrollView();
        FillRightSubType();

        UpdatePanelByAchvList();

        // 成就需要轉跳
        m_toShowAchvId = -1;
        // The pending id is consumed by setting HonorData's copy to -1, so a requested jump
        // happens only once.
        if (m_honorData.ToShowAchvId != -1)
        {
            m_toShowAchvId = m_honorData.ToShowAchvId;
            m_honorData.ToShowAchvId = -1;
            AddAndProcessCoroutine(DelayToSwitchMainTypeBtn());
        }
    }

    private AchvMainTypeTableItemBtn GetMainTypeBtnById(int nClassId)
    {
        // Linear search by class id; returns null when no class button has that id.
        int nCount = m_mainTypeBtnList.Count;
        for (int i = 0; i < nCount; i++)
        {
            if (m_mainTypeBtnList[i].m_ac != null && nClassId == m_mainTypeBtnList[i].m_ac.ID)
            {
                return m_mainTypeBtnList[i];
            }
        }
        return null;
    }

    private AchvSubTypeTableItemBtn GetSubTypeBtnById(int nSubClassId)
    {
        // Returns null before Init has created the list.
        if (m_subTypeBtnList == null)
        {
            return null;
        }
        int nCount = m_subTypeBtnList.Count;
        for (int i = 0; i < nCount; i++)
        {
            if (m_subTypeBtnList[i].m_as != null && nSubClassId == m_subTypeBtnList[i].m_as.ID)
            {
                return m_subTypeBtnList[i];
            }
        }
        return null;
    }

    private System.Collections.IEnumerator DelayToSwitchMainTypeBtn()
    {

        // The coroutine waits before clicking so the sidebar built in Init has settled.
        yield return 1;
        FB_AchievementBase ab = FB_AchievementBaseProvider.Instance.GetDataById(m_toShowAchvId);
        if (ab != null)
        {
            AchvMainTypeTableItemBtn mainBtn = GetMainTypeBtnById(ab.ClassID);
            if (mainBtn != null)
            {
                // Simulates a click on the target's main class, which starts delayCall to build
                // the sub-class buttons.
                MainClassTableItemBtnOnClick(mainBtn.gameObject);

                // The sub buttons only exist after delayCall's own wait, so this wait comes before
                // searching for them.
                yield return FRAMES_TO_DELAY;

                AchvSubTypeTableItemBtn subTypeBtn = GetSubTypeBtnById(ab.SubClassID);
                if (subTypeBtn != null)
                {
                    // Selecting the sub-class rebuilds the right list, where the target detail row
                    // is then looked for.
                    SubClassTableItemOnClick(subTypeBtn.gameObject);

                    yield return FRAMES_TO_DELAY;

                    AchvDetailTableItem detailItem = GetDetailTableItemById(m_toShowAchvId);
                    if (detailItem != null)
                    {
                        // 特殊: 這個旋轉效果會導致本來要轉跳到的成就 位置有偏移(-136)
                        // 由於調整會影響到其他地方，暫時做法是轉跳時暫時還原這個特殊設定
                        m_isLastItemNeedSpring = false;
                        RightTableItemOnClick(detailItem.gameObject);
                        m_isLastItemNeedSpring = true;

                        yield return FRAMES_TO_DELAY;

                        // Rows with Index 4 or more are centred through ScrollviewItemFit with
                        // offset -120; any lookup that fails ends the coroutine quietly.
                        if (detailItem.Index >= 4)
                        {
                            ScrollviewItemFit fit = detailItem.gameObject.GetComponent<ScrollviewItemFit>();
                            if (fit != null)
                            {
                                fit.MoveToCenter(-120f);
                            }
                        }
                    }
                }
            }
        }
    }

    private AchvDetailTableItem GetDetailTableItemById(int nId)
    {
        // Matches each detail item against the field m_toShowAchvId; the only caller passes that
        // same value.
        int nCount = m_rightScrollTableList.Count;
        for (int i = 0; i < nCount; i++)
        {
            if (m_rightScrollTableList[i].m_ab != null && m_rightScrollTableList[i].m_ab.ID == m_toShowAchvId)
            {
                return m_rightScrollTableList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 左側導覽列
    /// </summary>
    private void FillLeftScrollView()
    {
        // Returns old buttons to the pool, then creates the overview entry at child 0 with m_ac
        // null, IsTotal true and selected state, and shows the total panel.
        Singleton<GameObjPool>.Instance.PutAllChild<AchvMainTypeTableItemBtn>("AchvMainTypeTableItemBtn", m_mainGridTr);

        int MAX_ACHV_MAIN_KIND = FB_AchievementClassProvider.Instance.ListData.Count;
        AchvMainTypeTableItemBtn tItem = Singleton<GameObjPool>.Instance.AddChild<AchvMainTypeTableItemBtn>("AchvMainTypeTableItemBtn", m_mainGridTr, true, m_prfbMainTypeTableItem);
        // 總覽 返回成就主系統 1667017
        tItem.SetNameLabel(StrDictionary.GetClientDictionaryString(1667017));
        tItem.m_ac = null;
        tItem.ChangeArrowStatus(false);
        tItem.Index = 0;
        tItem.IsTotal = true;

        tItem.ShowRedPoint(false);

        
        m_currentSelectBtn = tItem;
        m_currentSelectBtn.Selected = true;
        m_currentSelectBtn.ShowSelectedBtn(true);
        ShowTotalPanel(true);

        // The reused overview object has its listener cleared, then gets the class click handler
        // plus a sound handler; class buttons get only the click handler, assigned with = so any
        // older handler is replaced.
        UIEventListener.Get(tItem.gameObject).Clear();
        UIEventListener.Get(tItem.gameObject).onClick = MainClassTableItemBtnOnClick;
        UIEventListener.Get(tItem.gameObject).onClick += PlaySoundsOnClick;

        FB_AchievementClass ac;
        // Class ids are read as 1..count; when an id has no data, no button is made and later
        // buttons no longer sit at the child index equal to their id.
        for (int i = 0; i < MAX_ACHV_MAIN_KIND; i++)
        {
            ac = FB_AchievementClassProvider.Instance.GetDataById(i + 1);  // i + 1 = classId
            if (ac != null)
            {
                tItem = Singleton<GameObjPool>.Instance.AddChild<AchvMainTypeTableItemBtn>("AchvMainTypeTableItemBtn", m_mainGridTr, true, m_prfbMainTypeTableItem);

                tItem.ChangeArrowStatus(true);
                m_mainTypeBtnList.Add(tItem);

                tItem.m_ac = ac;
                tItem.SetNameLabel(ac.Name);
                tItem.Index = i + 1;
                tItem.DownArrow();
                tItem.IsTotal = false;
                tItem.Selected = false;
                tItem.ShowSelectedBtn(false);
                tItem.ShowRedPoint(false);

                UIEventListener.Get(tItem.gameObject).onClick = MainClassTableItemBtnOnClick;
            }
        }

        // The grid is laid out and the scroll view reset before its position is saved as
        // m_orgMainScrollViewPos.
        m_mainGrid.Reposition();
        m_leftScrollView.ResetPosition();

        m_orgMainScrollViewPos = m_leftScrollView.transform.localPosition;
    }

    public void PlaySoundsOnClick(GameObject o)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// 0 degrees is the down state and UpArrow's 180 degrees is the up state; CheckArrowState
    /// tracks which one is shown.
    /// </summary>
    public void DownArrow()
    {
        ((UnityEngine.Component)m_arrow).transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    public void UpArrow()
    {
        ((UnityEngine.Component)m_arrow).transform.rotation = Quaternion.Euler(0, 0, 180);
    }

    /// <summary>
    /// 右上子類
    /// </summary>
    private void FillRightSubType()
    {
        // Fills six fixed slots named Item_0 to Item_5 in m_subTypeContainer; slot i shows the
        // name of class i + 1 when i < MAX_ACHV_SUB_KIND and is hidden otherwise, so with 4
        // classes Item_4 and Item_5 are hidden.
        FB_AchievementClass ac;
        int i = 0;
        Transform itemTr;

        StringBuilder sb = new StringBuilder();

        for (i = 0; i < 6; i++) // 寫死6是因為今年策劃就是寫死的要6個，類型也是死的
        {
            // One StringBuilder is cleared and reused to build each slot path.
            sb.Remove(0, sb.Length);
            sb.Append("Item_").Append(i);
            itemTr = m_subTypeContainer.transform.Find(sb.ToString());
            if (i < MAX_ACHV_SUB_KIND)
            {
                itemTr.gameObject.SetActive(true);

                UILabel valueLabel = itemTr.Find("NameLabel").GetComponent<UILabel>();
                ac = FB_AchievementClassProvider.Instance.GetDataById(i + 1);
                valueLabel.text = ac.Name;
            }
            else
            {
                itemTr.gameObject.SetActive(false);
            }
        }
        sb = null;
    }

    /// <summary>
    /// 最近已完成成就
    /// </summary>
    private void FillRecentScrollView()
    {
        // Shows up to MAX_SHOW_ITEM_COUNT records from GetAchvedListButNotDrawFirst, binding each
        // row with RecentTableItemOnClick and OpenSharePanel; it also clears any expanded row.
        Singleton<GameObjPool>.Instance.PutAllChild<AchvDetailTableItem>("AchvDetailTableItem", m_recentGridTr);

        m_noNearAchvedLabel.gameObject.SetActive(false);

        List<SMDAchievementUnitData> achvedList = m_honorData.GetAchvedListButNotDrawFirst();
        m_lastSelectedItem = null;

        m_recentAchvList = new List<SMDAchievementUnitData>();

        AchvDetailTableItem panl = null;
        GameObject go;
        SMDAchievementUnitData smd;
        FB_AchievementBase fb;
        int count = achvedList.Count;
        // With 8 achieved records, count is capped at 5.
        if (count > MAX_SHOW_ITEM_COUNT) count = MAX_SHOW_ITEM_COUNT;

        //刪除多餘的物件
        int offset = count - m_recentGridTr.childCount;
        // offset is rows needed minus rows present: count 5 with 2 children adds 3 rows, and count
        // 1 with 3 children hides children 1 and 2 under itemRoot01.
        if (offset > 0)
        {
            for (int i = 0; i < offset; i++)
            {
                go = Singleton<GameObjPool>.Instance.AddChild<AchvDetailTableItem>("AchvDetailTableItem", m_recentGridTr, true, m_prfbAchvDetailTableItem).gameObject;
            }
        }
        else if (offset < 0)
        {
            for (int i = count; i < m_recentGridTr.childCount; i++)
            {
                NGUITools.HideChild(itemRoot01, ((UnityEngine.Component)m_recentGridTr.GetChild(i)).gameObject);
            }
        }

        for (int i = 0; i < m_recentGrid.transform.childCount; i++)
        {
            go = m_recentGrid.transform.GetChild(i).gameObject;
            // Rows beyond the data are deactivated rather than removed, so they can be reused on
            // the next fill.
            if (i >= achvedList.Count)
            {
                go.SetActive(false);
                continue;
            }
            else
            {
                go.SetActive(true);
                smd = achvedList[i];
                m_recentAchvList.Add(smd);
                panl = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(go);
                fb = FB_AchievementBaseProvider.Instance.GetDataById(smd.Id);
                if (fb != null)
                {
                    panl.Init(i, fb, RecentTableItemOnClick, OpenSharePanel);
                    panl.SMDData = smd;
                }
            }
        }

        // Layout happens only when there is data; disableDragIfFits becomes true when the content
        // does not need vertical scrolling.
        if (achvedList.Count > 0)
        {
            m_recentGrid.Reposition();
            m_recentScrollView.ResetPosition();

            m_recentScrollViewOrgPos = m_recentScrollView.transform.localPosition;

            //scroll move處理
            m_recentScrollView.disableDragIfFits = !m_recentScrollView.shouldMoveVertically;
        }

        for (int i = 0; i < m_recentGridTr.childCount; i++)
        {
            if (i >= achvedList.Count) break;
            smd = achvedList[i];
            m_recentAchvList.Add(smd);
            go = m_recentGridTr.GetChild(i).gameObject; // AchvDetailTableItemHasAni
            panl = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(go);
            fb = FB_AchievementBaseProvider.Instance.GetDataById(smd.Id);
            if (fb != null)
            {
                panl.Init(i, fb, RecentTableItemOnClick, OpenSharePanel);
                panl.SMDData = smd;
            }
        }
    }

    /// <summary>
    /// 接近已完成成就
    /// </summary>
    private void FillNearAchedScrollView()
    {
        // Shows one near-complete candidate per group of ids, ranked by progress; a group is the
        // run of consecutive unachieved records sharing Id / 1000.
        Singleton<GameObjPool>.Instance.PutAllChild<AchvDetailTableItem>("AchvDetailTableItem", m_recentGridTr);

        List<SMDAchievementUnitData> unAchievedList = m_honorData.GetUnAchievedList();
        m_lastSelectedItem = null;
        GameObject go;
        List<AchData> holdingList = new List<AchData>();
        Dictionary<float, SMDAchievementUnitData> dic = new Dictionary<float, SMDAchievementUnitData>();
        SMDAchievementUnitData smd;

        AchvDetailTableItem panl = null;
        FB_AchievementBase fb;
        // prevClass starts at 0, so records with ids under 1000 give group 0 and are passed over
        // while prevClass still holds 0.
        int prevClass = 0;
        int count = 0;
        for (int i = 0; i < unAchievedList.Count; i++)
        {
            smd = unAchievedList[i];
            int cl = smd.Id / 1000;
            // Only the first record of each run is tested, and prevClass changes only when a new
            // run starts.
            if (cl != prevClass)
            {
                fb = FB_AchievementBaseProvider.Instance.GetDataById(smd.Id);

                // The ratio must exceed 0.5 and the config must allow the near list: progress 6 of
                // goal 10 gives 0.6 and is kept, while 5 of 10 gives 0.5 and is not.
                float aa = (float)smd.Progress / (float)fb.GoalNum;

                if (aa > 0.5f && fb.ShowNearList)
                {
                    count++;
                    AchData baa;
                    baa.m_data = smd;
                    baa.m_Progross = aa;
                    // One pooled row is added for each accepted candidate, so the row count
                    // matches holdingList.
                    go = Singleton<GameObjPool>.Instance.AddChild<AchvDetailTableItem>("AchvDetailTableItem", m_recentGridTr, true, m_prfbAchvDetailTableItem).gameObject;
                    holdingList.Add(baa);
                }
                prevClass = cl;
            }
        }

        // 接近已完成成就的「沒有小於50%的成就。」文字敘述應當要是類別內都沒有 小於50%的成就 而非全部紀錄裡沒有小於50%的成就
        m_noNearAchvedLabel.gameObject.SetActive(count == 0);

        // Highest ratio first, with ties ordered by ascending id.
        holdingList = holdingList.OrderByDescending(o => o.m_Progross).ThenBy(o => o.m_data.Id).ToList();

        for (int i = 0; i < m_recentGridTr.childCount; i++)
        {
            go = m_recentGrid.transform.GetChild(i).gameObject;
            // Any row past the candidate count is deactivated.
            if (i >= holdingList.Count)
            {
                go.SetActive(false);
                continue;
            }
            else
            {
                go.SetActive(true);
                smd = holdingList[i].m_data;
                go = m_recentGridTr.GetChild(i).gameObject;
                panl = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(go);
                fb = FB_AchievementBaseProvider.Instance.GetDataById(smd.Id);
                if (fb != null)
                {
                    panl.Init(i, fb, RecentTableItemOnClick, OpenSharePanel);
                    panl.SMDData = smd;
                }
            }
        }

        // The layout is reset when there is any unachieved record, even if no candidate passed the
        // filter.
        if (unAchievedList.Count > 0)
        {
            m_recentGrid.Reposition();
            m_recentScrollView.ResetPosition();

            //scroll move處理
            m_recentScrollView.disableDragIfFits = !m_recentScrollView.shouldMoveVertically;
        }
    }

    /// <summary>
    /// 最近已完成成就按鈕
    /// </summary>
    public void UpdateRecentAchvedOnClick()
    {
        // The recent tab shows its child 0 and the near tab shows its child 1; m_curRightSelect
        // records the choice for later overview refreshes.
        m_recentAchvedBtn.transform.GetChild(0).gameObject.SetActive(true);
        m_recentAchvedBtn.transform.GetChild(1).gameObject.SetActive(false);

        m_nearAchvedBtn.transform.GetChild(0).gameObject.SetActive(false);
        m_nearAchvedBtn.transform.GetChild(1).gameObject.SetActive(true);

        // 0 picks FillRecentScrollView in MainClassTableItemBtnOnClick, UpdatePanelByAchvList and
        // UpdateDrawAchvData.
        m_curRightSelect = 0;

        FillRecentScrollView();

        // 音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// 接近已完成成就按鈕
    /// </summary>
    public void UpdateNearAchvedOnClick()
    {
        // Mirror of UpdateRecentAchvedOnClick with the tabs swapped and m_curRightSelect set to 1.
        m_nearAchvedBtn.transform.GetChild(0).gameObject.SetActive(true);
        m_nearAchvedBtn.transform.GetChild(1).gameObject.SetActive(false);

        m_recentAchvedBtn.transform.GetChild(0).gameObject.SetActive(false);
        m_recentAchvedBtn.transform.GetChild(1).gameObject.SetActive(true);

        m_curRightSelect = 1;

        FillNearAchedScrollView();

        // 音效
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    private void ShowTotalPanel(bool isShow)
    {
        // Exactly one of the two detail panels is active; OpenSharePanel uses this to tell which
        // list a row belongs to.
        m_totalDetailPanel.SetActive(isShow);
        m_subDetailPanel.SetActive(!isShow);
    }

    #region Main Class Items
    //大類成就

    private void MainClassTableItemBtnOnClick(GameObject go)
    {
        // Handles three cases: a click on the expanded current button collapses it and returns; a
        // click on the current button while it is collapsed expands it again; a click on another
        // button collapses the old one and selects the new one.
        m_isReturnOldScrollViewPosition = true;
        m_scrollViewMovePosition = m_orgMainScrollViewPos;//由于每次点击展开都会自动复位，就只移动到原始位置

        AchvMainTypeTableItemBtn mBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvMainTypeTableItemBtn>(go);
        // Number of sub buttons shown before they are pooled below; the collapse spring uses it to
        // size its offset.
        int c = m_subGridTr.childCount;
        // Sub buttons are pooled on every click, so collapsing removes them and expanding needs
        // delayCall to rebuild them.
        Singleton<GameObjPool>.Instance.PutAllChild<AchvSubTypeTableItemBtn>("AchvSubTypeTableItemBtn", m_subGridTr);

        if (m_currentSelectBtn == mBtn)
        {
            // 展開下拉
            if (m_currentSelectBtn.Selected == true)// btnControl
            {
                m_currentSelectBtn.Selected = false;
                // The overview button (Index 0) has no sub list, so collapsing it changes nothing
                // in the layout.
                if (m_currentSelectBtn.Index != 0)
                {
                    m_currentSelectBtn.DownArrow();

                    m_mainGrid.Reposition();

                    // When one of the last two main buttons collapses while clipOffset.y is at or
                    // below -100, the list springs with strength 10. With c = 4 and cellHeight 60
                    // the candidate moves down by 4*60/2+20 = 140; the last button or a candidate
                    // below the original position goes to m_orgMainScrollViewPos instead.
                    if (m_currentSelectBtn.Index >= m_mainGridTr.childCount - 2
                        && m_leftScrollView.panel.clipOffset.y <= -100)
                    {
                        m_isReturnOldScrollViewPosition = false;
                        m_currentSelectBtn.IsSpringUp = false;
                        // 旋轉的尾巴子項如果觸碰側邊欄物件下方會上彈
                        Vector3 springPos = m_leftScrollView.transform.localPosition - new Vector3(0, c * m_subGrid.cellHeight / 2 + 20, 0);
                        if (m_currentSelectBtn.Index == m_mainGridTr.childCount - 1)
                        {
                            SpringPanel.Begin(m_leftScrollView.gameObject, m_orgMainScrollViewPos, 10);
                            m_scrollViewMovePosition = m_orgMainScrollViewPos;
                        }
                        else if (springPos.y < m_orgMainScrollViewPos.y)
                        {
                            SpringPanel.Begin(m_leftScrollView.gameObject, m_orgMainScrollViewPos, 10);
                            m_scrollViewMovePosition = m_orgMainScrollViewPos;
                        }
                        else
                        {
                            SpringPanel.Begin(m_leftScrollView.gameObject, springPos, 10);
                            m_scrollViewMovePosition = springPos;
                        }
                    }
                }
                // A collapse does not reselect anything or start delayCall.
                return;
            }
        }
        else
        {
            // Switching class clears the sub-class index and hides the old button's selected
            // background.
            m_currentSelectSubItemIndex = -1;

            m_currentSelectBtn.ShowSelectedBtn(false);// bg hide
            // 收合下拉
            if (m_currentSelectBtn.Selected == true)// btnControl
            {
                m_currentSelectBtn.Selected = false;

                m_currentSelectBtn.DownArrow();

                m_mainGrid.Reposition();
                //如果剛好左側欄處於spring效果中,點擊導覽列會會出問題,重新reset scrollview
                if (m_leftScrollView.panel.clipOffset.y <= -200)
                {
                    m_leftScrollView.ResetPosition();
                }
            }
        }
        // Springs the left list back to m_scrollViewMovePosition unless the collapse branch above
        // already chose a spring target.
        if(m_isReturnOldScrollViewPosition)
            ReturnOldScrollViewPosition(false);
        m_currentSelectSubItem = null;

        mBtn.Selected = true;

        // Collapses any expanded detail row before the lists are rebuilt.
        ResetSelectedSubGridPosit();

        m_lastSelectBtn = m_currentSelectBtn;
        m_currentSelectBtn = mBtn;
        // 主類點擊後tableitem的背景顯示
        m_currentSelectBtn.ShowSelectedBtn(true);// bg show

        // The overview shows the summary panel at once; a class button shows its detail panel
        // later, when delayCall selects the first sub-class.
        if (mBtn.Index == 0)
        {

            ShowTotalPanel(true);

            if (m_curRightSelect == 0)
                FillRecentScrollView();
            else
                FillNearAchedScrollView();
        }

        // delayCall starts on every non-collapse click, including the overview, where it only
        // waits.
        AddAndProcessCoroutine(delayCall());
    }

    private void ReturnOldScrollViewPosition(bool isSubBtn)
    {
        // Does nothing unless the left scroll view already has a SpringPanel component.
        m_scrollViewSpringPanel = m_leftScrollView.GetComponent<SpringPanel>();
        if (m_scrollViewSpringPanel != null)
        {
            // For sub-class clicks the existing spring is re-enabled only when clipOffset.y is 0
            // or more; main-class clicks start a new spring to m_scrollViewMovePosition.
            if (isSubBtn)
            {
                if (m_leftScrollView.panel.clipOffset.y >= 0)
                {
                    m_scrollViewSpringPanel.enabled = true;
                }
            }
            else
            {
                //判斷如果scrollview 位置是超過顯示範圍,彈回原先位置
                SpringPanel.Begin(m_leftScrollView.gameObject, m_scrollViewMovePosition, 10);
            }
        }
    }

    private System.Collections.IEnumerator delayCall()
    {
        // Waits so the pooled sub buttons are gone before new ones are made.
        yield return 5;

        if (m_currentSelectBtn.Index != 0)
        {
            m_subTypeBtnList.Clear();

            m_currentSelectBtn.UpArrow();

            // The class is looked up by the button's Index, which FillLeftScrollView set to the
            // class id.
            FB_AchievementClass ac = FB_AchievementClassProvider.Instance.GetDataById(m_currentSelectBtn.Index);
            int count = 0;
            // Reads the sub-class id list until a -1 entry or an id with no sub-class data.
            for (int i = 0; i < ac.SubClassIDListLength; i++)
            {
                if (ac.GetSubClassIDList(i) == -1)
                {
                    break;
                }
                count++;

                FB_AchievementSubClass asc = FB_AchievementSubClassProvider.Instance.GetDataById(ac.GetSubClassIDList(i));
                if (asc == null)
                {
                    break;
                }
                // Each sub button stores its class id, sub-class id and list position, and gets
                // SubClassTableItemOnClick as its click handler.
                AchvSubTypeTableItemBtn sItem = Singleton<GameObjPool>.Instance.AddChild<AchvSubTypeTableItemBtn>("AchvSubTypeTableItemBtn", m_subGridTr, true, m_prfbSubTypeTableItem);
                m_subTypeBtnList.Add(sItem);

                sItem.m_as = asc;
                sItem.SetNameLabel(asc.Name);
                sItem.MainClassId = m_currentSelectBtn.Index;
                sItem.SubClassId = ac.GetSubClassIDList(i);
                sItem.Index = i;
                sItem.Selected = false;

                UIEventListener.Get(sItem.gameObject).onClick = SubClassTableItemOnClick;
            }
            m_subGrid.Reposition();

            // 切換到新類別時，會清掉舊的內容，為了避免右側顯示的東西並非實際項目，所以重選第一大類
            if (m_subGridTr.childCount > 0)
            {
                // Selecting the first sub button fills the right panel, so the right side never
                // shows the previous class's list.
                SubClassTableItemOnClick(m_subGridTr.GetChild(0).gameObject);
            }

            
            // Places the sub grid one row below the selected button: with Index 2 and cellHeight
            // 60 it sits 180 below the main grid's position, just under the third row.
            m_subGridTr.localPosition = m_currentSelectBtn.transform.parent.localPosition + new Vector3(0, (m_currentSelectBtn.Index + 1) * -m_mainGrid.cellHeight, 0);
            //顯示子項目時在下方的主項目也要連帶往下拉
            float offset = count * m_subGrid.cellHeight + 1;
            // Main buttons after the selected one move down by count*cellHeight+1, so 3 entries
            // with 50-high cells move them by 151; a later m_mainGrid.Reposition puts them back.
            for (int i = m_currentSelectBtn.Index + 1; i < m_mainGridTr.childCount; i++)
            {
                m_mainGridTr.GetChild(i).transform.localPosition -= new Vector3(0, offset, 0);
            }
            //如果旋轉後的尾巴子項又在左側欄scrollview最底端會有spring效果
            if (m_currentSelectBtn.Index >= m_mainGridTr.childCount - 2
                && m_leftScrollView.panel.clipOffset.y >= -120)
            {
                // Expanding one of the last two buttons while clipOffset.y is at least -120
                // springs the list up by half the sub list height plus 20, and marks the button
                // with IsSpringUp.
                m_currentSelectBtn.IsSpringUp = true;
                Vector3 springPos = m_leftScrollView.transform.localPosition + new Vector3(0, (m_subGridTr.childCount) * m_subGrid.cellHeight / 2 + 20, 0);
                SpringPanel.Begin(m_leftScrollView.gameObject, springPos, 10);
            }
            // Runs after the sub buttons exist so their red points can be set.
            CheckHints();
        }
    }

    /// <summary>
    /// 該小類的成就
    /// </summary>
    /// <param name="asc"></param>
    /// <returns></returns>
    private List<SMDAchievementUnitData> GetSubAchvList(FB_AchievementSubClass asc,out int achvedPointSum)
    {
        // Builds the ordered list for one sub-class and returns its achieved points through
        // achvedPointSum. For records 101 (Complete) and 102 (Status 0) with config ids 101, 102,
        // 103, -1, the result is 101, 102, then a placeholder for 103.
        achvedPointSum = 0;
        //最上層先存放完整。 最下層存放沒完成
        List<SMDAchievementUnitData> unsortList = new List<SMDAchievementUnitData>();
        if (asc == null)
        {
            return unsortList;
        }
        FB_AchievementBase ab;
        SMDAchievementUnitData sbd;

        //排序 達成 領取 未達成 達成最高
        List<SMDAchievementUnitData> sortList = new List<SMDAchievementUnitData>();
        List<SMDAchievementUnitData> notDrawList = new List<SMDAchievementUnitData>();
        for (int i = 0; i < m_honorData.AchievementData.Count; i++)
        {
            sbd = m_honorData.AchievementData[i];

            ab = FB_AchievementBaseProvider.Instance.GetDataById(sbd.Id);

            // Only records whose config exists, has a class and is marked ShowAtClient are
            // considered; a null sub-class returns an empty list with a sum of 0.
            if (ab != null && ab.ClassID != -1 && ab.ShowAtClient)
            {
                if (ab.SubClassID == asc.ID)
                {
                    // Any status at or above Complete counts as achieved and adds its points to
                    // the sum.
                    if (sbd.Status >= (int)FB_AchievementStatus.Complete)
                    {
                        achvedPointSum = achvedPointSum + ab.AchievementPoint;
                        sortList.Add(sbd);
                    }
                    else
                    {
                        notDrawList.Add(sbd);
                    }
                }
            }
        }
        // Achieved records are ordered by status, then by id.
        sortList = sortList.OrderBy(x => x.Status).ThenBy(x => x.Id).ToList();
        unsortList.AddRange(sortList);

        for (int i = 0; i < asc.AchievementIDListLength; i++)
        {
            if (asc.GetAchievementIDList(i) == -1)
            {
                break;
            }
            ab = FB_AchievementBaseProvider.Instance.GetDataById(asc.GetAchievementIDList(i));

            // Config ids with no server record get a placeholder with Progress 0 and Status 0;
            // ShowAtClient is not checked for these.
            if (ab != null && ab.ClassID != -1 && !IsAchvExist(unsortList,asc.GetAchievementIDList(i)) && !IsAchvExist(notDrawList, asc.GetAchievementIDList(i)))
            {
                sbd = new SMDAchievementUnitData();
                sbd.Id = asc.GetAchievementIDList(i);
                sbd.Progress = 0;
                sbd.Status = 0;
                notDrawList.Add(sbd);
            }
        }

        // Unachieved records and placeholders are ordered by id only and go after the achieved
        // block.
        notDrawList = notDrawList.OrderBy(x => x.Id).ToList();
        unsortList.AddRange(notDrawList);

        sortList.Clear();
        notDrawList.Clear();

        sortList = null;
        notDrawList = null;

        return unsortList;
    }

    private bool IsAchvExist(List<SMDAchievementUnitData> achvList,int achvId)
    {
        // Linear search by Id; a null list counts as not containing the id.
        if (achvList == null)
        {
            return false;
        }
        for (int i = 0; i < achvList.Count; i++)
        {
            if (achvList[i].Id == achvId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 該類別所有成就的總分
    /// </summary>
    /// <param name="asc"></param>
    /// <returns></returns>
    private int GetSubClassAchvPointSum(FB_AchievementSubClass asc)
    {
        // Adds AchievementPoint for every listed id until a -1 entry or a missing config, whatever
        // its ShowAtClient value; a null sub-class gives 0.
        if (asc == null)
        {
            return 0;
        }
        int pointSum = 0;

        for (int i = 0; i < asc.AchievementIDListLength; i++)
        {
            if (asc.GetAchievementIDList(i) == -1)
            {
                break;
            }
            FB_AchievementBase ab = FB_AchievementBaseProvider.Instance.GetDataById(asc.GetAchievementIDList(i));

            if (ab == null)
            {
                break;
            }
            pointSum += ab.AchievementPoint;
        }
        return pointSum;
    }

    #endregion Main Class Items

    #region Sub Class Items
    //小類成就
    private void SubClassTableItemOnClick(GameObject go)
    {
        // The sound and the spring-back happen before the same-button check, so a repeated click
        // still plays and springs.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_isReturnOldScrollViewPosition) {
        ReturnOldScrollViewPosition(true);
        }

        AchvSubTypeTableItemBtn sBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvSubTypeTableItemBtn>(go);
        if (sBtn == m_currentSelectSubItem)
        {
            return;
        }
        if (m_currentSelectSubItem != null)
        {
            m_currentSelectSubItem.Selected = false;
        }

        m_subClassId = sBtn.SubClassId;
        m_subAchvedPointSum = 0;

        FB_AchievementSubClass asc = FB_AchievementSubClassProvider.Instance.GetDataById(m_subClassId);
        // Fills the list and the achieved point sum that the bar and labels below use.
        m_subAchvList = GetSubAchvList(asc,out m_subAchvedPointSum);// 角色成就有關，收到封包後更新

        // Splits the new list into m_doubleList before InitRightScrollView picks a filtered list
        // from it.
        SeperateList(m_subAchvList);

        m_subAllPointSum = GetSubClassAchvPointSum(asc);

        // The header takes the button's current label text, and then the button's label is set to
        // the sub-class name.
        m_subTypeNameLabel.text = sBtn.GetNameLabelTxt();
        sBtn.SetNameLabel(asc.Name);

        // 30 of 120 points gives 0.25; with both at 0 the division gives NaN, which is replaced by
        // 0.
        float value = m_subAchvedPointSum * 1f / m_subAllPointSum;

        if (float.IsNaN(value))
        {
            value = 0;
        }
        m_subProgressBar.value = value;

        StringBuilder sb = new StringBuilder();
        // The achieved label shows "30/" and the separate total label shows "120".
        sb.Append(m_subAchvedPointSum).Append("/");
        m_subTypeProgressValueLabel.text = sb.ToString();
        m_subTypeProgressTotalValueLabel.text = m_subAllPointSum.ToString();

        // Each label's GameObject is turned off and back on right after its text changes.
        ResetGoActive(m_subTypeProgressTotalValueLabel.gameObject);
        ResetGoActive(m_subTypeProgressValueLabel.gameObject);

        sBtn.Selected = true;

        m_currentSelectSubItem = sBtn;
        m_currentSelectSubItemIndex = sBtn.Index;

        // Switches to the detail panel and rebuilds the right list with the filter text currently
        // shown.
        ShowTotalPanel(false);

        InitRightScrollView(m_filterBtnLabel.text);

        sb = null;
    }

    private void ResetGoActive(GameObject go)
    {
        // Deactivates and reactivates the object in the same call.
        go.SetActive(false);
        go.SetActive(true);
    }

    /// <summary>
    /// 將已完成分類出來
    /// </summary>
    /// <param name="list"></param>
    private void SeperateList(List<SMDAchievementUnitData> list)
    {
        // A null list leaves both halves untouched; otherwise both are cleared and refilled.
        if (list == null) return;

        m_doubleList[0].Clear();
        m_doubleList[1].Clear();

        SMDAchievementUnitData node;
        for (int j = 0; j < list.Count; j++)
        {
            node = list[j];
            // Only Status 0 counts as unachieved; every other status, including placeholders
            // marked otherwise, goes to index 1.
            if (node.Status == 0)
            {
                m_doubleList[0].Add(node);
            }
            else
            {
                m_doubleList[1].Add(node);
            }
        }
    }

    #endregion Sub Class Items

    /// <summary>
    /// UnAchieved and Achieved are used directly as m_doubleList indices; All and Unknown are
    /// handled before indexing.
    /// </summary>
    private enum ePopListIndex
    {
        Unknown = -2,
        All = -1,
        UnAchieved = 0,
        Achieved = 1
    }

    private ePopListIndex GetPopListIndexByName(string sName)
    {
        // Maps displayed filter text back to a list choice by comparing with the localized strings
        // loaded in Awake.
        if (sName == STRING_ALL)
        {
            return ePopListIndex.All;
        }
        else if (sName == STRING_UNACHIEVED)
        {
            return ePopListIndex.UnAchieved;
        }
        else if (sName == STRING_ACHIEVED)
        {
            return ePopListIndex.Achieved;
        }
        return ePopListIndex.Unknown;
    }

    private void ResetSelectedSubGridPosit()
    {
        // Collapses the expanded row in whichever grid its parent belongs to, moving its later
        // siblings back up, and then clears the selection.
        if (m_lastSelectedItem != null)
        {
            m_lastSelectedItem.Selected = false;
            UIGrid grid;
            if (m_lastSelectedItem.transform.parent == m_recentGridTr)
            {
                grid = m_recentGrid;
            }
            else
            {
                grid = m_rightGrid;
            }
            ControlBehindItemsPosition(false, grid, m_lastSelectedItem.Index);
            //如果收回後的尾巴子項又在gridview最底端會有spring回彈效果
            if (m_lastSelectedItem.transform.parent == m_recentGridTr)
            {
                // In the recent grid, the last row of at least three rows (Index 2 or more) also
                // springs the view back to the position saved when it expanded.
                if (m_recentGridTr.childCount >= 3 && m_lastSelectedItem.Index >= 2
                   && m_lastSelectedItem.Index == m_recentGridTr.childCount - 1)
                {
                    SpringPanel.Begin(m_recentScrollView.gameObject, m_recentScrollViewShinkPos, SPRING_STRENGTH/4);
                }
            }
            m_lastSelectedItem = null;
        }
    }

    /// <summary>
    /// 右側成就列表
    /// </summary>
    private void InitRightScrollView(string filter)
    {
        //從資料池拿所有罐頭
        Singleton<GameObjPool>.Instance.PutAllChild<AchvDetailTableItem>("AchvDetailTableItem", m_rightGridTr);

        // An unknown filter returns right after pooling, leaving the right grid empty and
        // m_rightScrollTableList unchanged.
        ePopListIndex poolListIndex = GetPopListIndexByName(filter);

        if (poolListIndex == ePopListIndex.Unknown)
        {
            return;
        }
        m_rightScrollTableList.Clear();

        FB_AchievementSubClass asc = FB_AchievementSubClassProvider.Instance.GetDataById(m_subClassId);

        // An unknown sub-class id also leaves the right grid empty.
        if (asc == null)
        {
            return;
        }
        AchvDetailTableItem detailTableItem = null;
        GameObject go;

        FB_AchievementBase fb;
        SMDAchievementUnitData smd;
        List<SMDAchievementUnitData> shownList;

        if (poolListIndex == ePopListIndex.All)
        {
            shownList = m_subAchvList;
        }
        else
        {
            shownList = m_doubleList[(int)poolListIndex];
        }
        // Clears any expanded row before the new rows are added.
        ResetSelectedSubGridPosit();

        GameObject itemBox=null;

        for (int i = 0; i < shownList.Count; i++)
        {
            itemBox = Singleton<GameObjPool>.Instance.AddChild<AchvDetailTableItem>("AchvDetailTableItem", m_rightGridTr, true, m_prfbAchvDetailTableItem).gameObject;

            // Each new row is placed one cell below the previous one: with cellHeight 100, the
            // third row gets y = -200.
            itemBox.transform.localPosition = new Vector3((0), -1 * (m_rightGridTr.childCount - 1) * m_rightGrid.cellHeight);
            smd = shownList[i];
            // When config slot i is -1, the row at child i is deactivated and left out of
            // m_rightScrollTableList.
            if (i < asc.AchievementIDListLength && asc.GetAchievementIDList(i) == -1)
            {
                go = m_rightGridTr.GetChild(i).gameObject;//AchvDetailTableItemHasAni
                if (go != null)
                {
                    go.SetActive(false);
                }
            }
            else
            {
                detailTableItem = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(itemBox);
                m_rightScrollTableList.Add(detailTableItem);

                fb = FB_AchievementBaseProvider.Instance.GetDataById(smd.Id);
                // The list position i becomes the row's Index, which ControlBehindItemsPosition
                // compares with sibling order.
                detailTableItem.Init(i, fb, RightTableItemOnClick, OpenSharePanel);
                detailTableItem.SMDData = smd;
            }
        }
        
        // An empty unachieved or achieved filter shows its own tip; an empty All list shows none.
        if (shownList.Count == 0) // List 中無任何項目時的 Tips 因為種類過多 所以策劃要求三類 分別提示
        {
            string content = "";
            if (filter == STRING_UNACHIEVED)
            {
                content = StrDictionary.GetClientDictionaryString(7002);
            }
            else if (filter == STRING_ACHIEVED)
            {
                content = StrDictionary.GetClientDictionaryString(7003);
            }

            if (content != "")
            {
                MessageTipManager.ShowTips(content);
            }
        }

        // The row positions set above are laid out again and the scroll view reset before its
        // position is saved.
        m_rightGrid.Reposition();
        m_rightScrollView.ResetPosition();

        m_rightScrollViewOrgPos = m_rightScrollView.transform.localPosition;
    }

    private void CheckArrowState()
    {
        // Each call flips the stored state and rotates the arrow to match.
        if (m_isDownArrow)
        {
            m_isDownArrow = false;
            UpArrow();
        }
        else
        {
            m_isDownArrow = true;
            DownArrow();
        }
    }

    /// <summary>
    /// 右下角，下拉列表按鈕
    /// </summary>
    public void PopupListOnClick()
    {
        // Acts as a toggle: a shown drop list is closed, otherwise it is activated and given the
        // items, the selection callback and the close callback.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        CheckArrowState();

        PopScrollableDropList pdl = CheckAndAddComp<PopScrollableDropList>(m_popScrollableDropList);
        if (pdl.IsOnShow())
        {
            pdl.CloseUI();
        }
        else
        {
            m_popScrollableDropList.SetActive(true);
            pdl.ShowUI(m_dropListItems, DropListItemOnClick, OnClosePopScrollableDropListUI, false);
        }
    }

    /// <summary>
    /// 近期已完成成就列表項回調
    /// </summary>
    /// <param name="go"></param>
    private void RecentTableItemOnClick(GameObject go)
    {
        // Keeps at most one expanded row: the previous row is collapsed first, and clicking it
        // again only collapses it.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        AchvDetailTableItem dt = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(go);

        if (m_lastSelectedItem != null)
        {
            m_lastSelectedItem.Selected = false;
            ControlBehindItemsPosition(false, m_recentGrid, m_lastSelectedItem.Index);
            //如果收回後的尾巴子項又在gridview最底端會有spring回彈效果
            if (m_recentGridTr.childCount >= 3 && m_lastSelectedItem.Index == m_recentGridTr.childCount - 1)
            {
                SpringPanel.Begin(m_recentScrollView.gameObject, m_recentScrollViewShinkPos, SPRING_STRENGTH/4);
            }
            if (m_lastSelectedItem == dt)
            {
                m_lastSelectedItem = null;
                return;
            }
        }

        dt.Selected = true;

        // Expanding moves every later row down by HEIGHT_DIFF before the selection is stored.
        ControlBehindItemsPosition(true, m_recentGrid, dt.Index);
        m_lastSelectedItem = dt;
        //展開後的尾巴子項如果超出gridview最底端會有spring彈跳效果
        if (m_recentGridTr.childCount >= 3 && dt.Index == m_recentGridTr.childCount - 1)
        {
            m_recentScrollViewShinkPos = m_recentScrollView.transform.localPosition;
            Vector3 springPos = m_recentScrollViewShinkPos + new Vector3(0, 70);
            SpringPanel.Begin(m_recentScrollView.gameObject, springPos, SPRING_STRENGTH / 3);
        }
    }
    /// <summary>
    /// 只移動後一個
    /// </summary>
    /// <param name="isExtend">伸展跟回收</param>
    /// <param name="grid">成就子項的grid</param>
    private void ControlBehindItemsPosition(bool isExtend, UIGrid grid, int currentIndex)
    {
        // Moves every child after currentIndex, not just the next one: expanding subtracts
        // HEIGHT_DIFF from y and collapsing adds it back, so repeated expand and collapse pairs
        // cancel out.
        int sign = isExtend ? -1 : 1;       // isExtend是當前展開或關閉的子項
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            if (i > currentIndex)
            {
                grid.transform.GetChild(i).localPosition += sign * new Vector3(0, AchvDetailTableItem.HEIGHT_DIFF, 0);
            }
        }
    }

    /// <summary>
    /// 右側成就子項的展開
    /// </summary>
    /// <param name="go"></param>
    private void RightTableItemOnClick(GameObject go)
    {
        // Same behavior as RecentTableItemOnClick for the right grid, except the spring needs at
        // least MAX_SHOW_ITEM_COUNT rows and, when expanding, m_isLastItemNeedSpring.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);

        AchvDetailTableItem dt = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(go);

        if (m_lastSelectedItem != null)
        {
            m_lastSelectedItem.Selected = false;
            ControlBehindItemsPosition(false, m_rightGrid, m_lastSelectedItem.Index);
            //如果收回後的尾巴子項又在gridview最底端會有spring回彈效果
            if (m_rightGridTr.childCount >= MAX_SHOW_ITEM_COUNT && m_lastSelectedItem.Index == m_rightGridTr.childCount - 1)
            {
                SpringPanel.Begin(m_rightScrollView.gameObject, m_rightScrollViewShinkPos, SPRING_STRENGTH/4);
            }
            if (m_lastSelectedItem == dt)
            {
                m_lastSelectedItem = null;
                return;
            }
        }

        dt.Selected = true;

        ControlBehindItemsPosition(true, m_rightGrid, dt.Index);
        m_lastSelectedItem = dt;
        //展開後的尾巴子項如果超出gridview最底端會有spring彈跳效果
        if (m_isLastItemNeedSpring && m_rightGridTr.childCount >= MAX_SHOW_ITEM_COUNT && dt.Index == m_rightGridTr.childCount - 1)
        {
            m_rightScrollViewShinkPos = m_rightScrollView.transform.localPosition;
            Vector3 springPos = m_rightScrollViewShinkPos + new Vector3(0, 70);
            SpringPanel.Begin(m_rightScrollView.gameObject, springPos, SPRING_STRENGTH / 3);
        }
    }

    #region SharePanel
    /// <summary>
    /// 打開分享頻道chatchannelpanel
    /// </summary>
    /// <param name="go"></param>
    private void OpenSharePanel(GameObject go)
    {
        // Returns when there is no object or no detail item; otherwise it stores the row for
        // ChatChnBtnOnClick and shows the popup.
        if (go == null)
        {
            return;
        }
        AchvDetailTableItem detailItem = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(go);
        if (detailItem == null)
        {
            return;
        }
        m_currentShareItem = detailItem;
        m_sharePanel.SetActive(true);

        GameObject panelContent = m_sharePanel.transform.Find("Main").gameObject;

        if (!m_isInitShareEvent)
        {
            m_isInitShareEvent = true;

            StringBuilder sb = new StringBuilder();
            // Wires ChannelBtn_0 to ChannelBtn_3 with labels from dictionary ids 1667018 to
            // 1667021.
            for (int i = 0; i <= 3; i++)
            {
                sb.Remove(0, sb.Length);
                sb.Append("ChannelBtn_").Append(i);

                GameObject btn = panelContent.transform.Find(sb.ToString()).gameObject;
                UILabel label = btn.transform.Find("Label").GetComponent<UILabel>();
                label.text = StrDictionary.GetClientDictionaryString(1667018+i);
                UIEventListener.Get(btn).onClick = ChatChnBtnOnClick;
            }
        }

        UIScrollView scrollView = null;
        UIGrid grid = null;
        // A row belongs to the recent list when the summary panel is active, and to the right list
        // otherwise.
        if (m_totalDetailPanel.activeSelf)
        {
            scrollView = m_recentScrollView;
            grid = m_recentGrid;
        }
        else
        {
            scrollView = m_rightScrollView;
            grid = m_rightGrid;
        }
        // row1 - 40 row2 - 70
        panelContent.transform.localPosition = scrollView.transform.parent.transform.localPosition + scrollView.transform.localPosition + grid.transform.localPosition + go.transform.localPosition
            + detailItem.m_shareBtn.transform.localPosition + new Vector3(218, 8, 0);

        // The popup's y is kept at -92 or higher, so a computed y of -150 becomes -92.
        if (panelContent.transform.localPosition.y < -92)// row1 - 132 row2 - 92
        {
            panelContent.transform.localPosition = new Vector3(panelContent.transform.localPosition.x, -92, panelContent.transform.localPosition.z);
        }
    }

    private void ChatChnBtnOnClick(GameObject go)
    {
        // The popup closes before the channel is read, even if the object turns out to be null.
        CloseSharePanel();
        if (go == null)
        {
            return;
        }
        EChannalType et = EChannalType.All;
        UILabel label = go.transform.Find("Label").GetComponent<UILabel>();
        // The channel comes from the button's name; any other name keeps the default
        // EChannalType.All.
        switch (go.name)
        {
            case "ChannelBtn_0":
                et = EChannalType.All;
                break;

            case "ChannelBtn_1":
                et = EChannalType.World;
                break;

            case "ChannelBtn_2":
                et = EChannalType.Team;
                break;

            case "ChannelBtn_3":
                et = EChannalType.Guild;
                break;
        }
        // The share message carries the achievement id, the main player's role name and the stored
        // achieve time.
        AchieveParams param = new AchieveParams();
        param.Id = m_currentShareItem.m_ab.ID;
        param.OwnerName = Singleton<ObjManager>.GetInstance().MainPlayer.BaseAttr.RoleName;
        param.AchvedTime = m_currentShareItem.SMDData.AchieveTime;
        SendMsgToChatChn(et, label.text, param);
    }

    private void CloseSharePanel()
    {
        // Plays the click sound and hides the popup; SharePanelMaskOnClick and ChatChnBtnOnClick
        // both go through here.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        m_sharePanel.SetActive(false);
    }

    private void OnCloseSharePanelFinished()
    {
        m_sharePanel.SetActive(false);
    }
    public void SharePanelMaskOnClick()
    {
        CloseSharePanel();
    }

    #endregion SharePanel

    /// <summary>
    /// 計算指定類別已經完成的進度
    /// </summary>
    /// <param name="list"></param>
    private void CalcSpecifyProgress(List<SMDAchievementUnitData> list)
    {
        // Recomputes from zero on each call: a visible achieved record of class 2 worth 15 points
        // adds 15 to m_subAllProgress[1] and to the total.
        m_myTotalProgress = 0;
        if (m_subAllProgress != null)
        {
            for (int i = 0; i < m_subAllProgress.Length; i++)
            {
                m_subAllProgress[i] = 0;
            }
        }

        FB_AchievementBase ab;
        for (int i = 0; i < list.Count; i++)
        {
            ab = FB_AchievementBaseProvider.Instance.GetDataById(list[i].Id);
            if (ab != null && ab.ShowAtClient && ab.ClassID != -1)
            {
                // A class id outside 1..MAX_ACHV_SUB_KIND still adds to the total but to no
                // per-class slot.
                if (ab.ClassID >= 1 && ab.ClassID <= MAX_ACHV_SUB_KIND)
                {
                    m_subAllProgress[ab.ClassID - 1] += ab.AchievementPoint;
                }
                m_myTotalProgress += ab.AchievementPoint;
            }
        }
    }

    /// <summary>
    /// changeData
    /// </summary>
    private void UpdatePanelByAchvList()
    {
        // Event handler run when the achievement list changes: it refreshes the active summary
        // list, both kinds of progress and the red points.
        if (m_curRightSelect == 0)
            FillRecentScrollView();
        else
            FillNearAchedScrollView();

        // 從後端取得資料
        List<SMDAchievementUnitData> achvedList = m_honorData.GetAchvedList();

        // 總類已經達成的成績
        CalcSpecifyProgress(achvedList);
        UpdateTotalProgress(m_myTotalProgress);
        for (int i = 0; i < MAX_ACHV_SUB_KIND; i++)
        {
            UpdateSubProgress(i + 1, m_subAllProgress[i]);
        }

        // The three red-point events fire only when IsNoMoreAchvReward is false; nothing here
        // turns them off.
        if (m_honorData.IsNoMoreAchvReward() == false)
        {
            CEventManager.Instance.FireEvent(EEventType.Event_AchievementTabShowRedPoint, true);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnSwitchUI, true);
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, true,true);
        }

        CheckHints();
    }

    private int GetMaxTotalProgress()
    {
        // Adds CountPoint over class ids 1..MAX_ACHV_SUB_KIND as the total's denominator.
        FB_AchievementClass fb;
        int count = 0;
        for (int i = 0; i < MAX_ACHV_SUB_KIND; i++)
        {
            fb = FB_AchievementClassProvider.Instance.GetDataById(i + 1);
            count = count + fb.CountPoint;
        }
        return count;
    }

    /// <summary>
    /// 總進度
    /// </summary>
    /// <param name="value"></param>
    private void UpdateTotalProgress(int value)
    {
        // The label shows "value/total"; 450 of 1800 gives 0.25 for the effect.
        int total = GetMaxTotalProgress();

        StringBuilder sb = new StringBuilder();
        sb.Append(value).Append("/").Append(total);
        m_myAchvTotalPointLabel.text = sb.ToString();

        float pValue = value * 1f / total;
        if (float.IsNaN(pValue))
        {
            pValue = 0;
        }

        // The renderer is searched once, under the first child at the path "WS_Plane_01 (1)", and
        // cached.
        if (lineMat == null && m_myAchvTotalPointSliderBarEffectRoot.transform.childCount > 0)
        {
            lineMat = m_myAchvTotalPointSliderBarEffectRoot.transform.GetChild(0).transform.Find("WS_Plane_01 (1)").GetComponent<MeshRenderer>();
        }
        if (lineMat != null)
        {       
            // A MaterialPropertyBlock sets the value on this renderer only, without changing the
            // shared material.
            lineMat.GetPropertyBlock(m_prop);
            m_prop.SetFloat(ShaderProp.Value, pValue);
            lineMat.SetPropertyBlock(m_prop);            
        }

        sb = null;
    }

    private void UpdateSubProgress(int classId, int value)
    {
        StringBuilder sb = new StringBuilder();
        // Class 3 maps to slot Item_2, whose ValueLabel, TotalValueLabel and Progress children are
        // updated.
        sb.Append("Item_").Append(classId - 1).Append("/ValueLabel");
        UILabel valueLabel = m_subTypeContainer.transform.Find(sb.ToString()).GetComponent<UILabel>();

        sb.Remove(0, sb.Length);
        sb.Append("Item_").Append(classId - 1).Append("/TotalValueLabel");
        UILabel totalValueLabel = m_subTypeContainer.transform.Find(sb.ToString()).GetComponent<UILabel>();

        FB_AchievementClass ac = FB_AchievementClassProvider.Instance.GetDataById(classId);


        sb.Remove(0, sb.Length);
        sb.Append(value).Append("/");
        valueLabel.text = sb.ToString();
       

        totalValueLabel.text = ac.CountPoint.ToString();

        // The ratio uses the class's CountPoint; NaN from 0/0 becomes 0.
        float pValue = value * 1f / ac.CountPoint;
        if (float.IsNaN(pValue))
        {
            pValue = 0;
        }

        sb.Remove(0, sb.Length);
        sb.Append("Item_").Append(classId - 1).Append("/Progress");
        UISlider progress = m_subTypeContainer.transform.Find(sb.ToString()).GetComponent<UISlider>();
        if (progress != null)
        {
            progress.value = pValue;
        }
        sb = null;
    }

    private void UpdateDrawAchvData(int achvId)
    {
        // Handler for the reward event: each right-grid row showing this achievement id is marked
        // GetReward and shows its share button and accomplish sign.
        AchvDetailTableItem detailItem;
        for (int i = 0; i < m_rightGridTr.childCount; i++)
        {
            Transform tr = m_rightGridTr.GetChild(i);
            if (tr == null)
                continue;
            detailItem = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(tr.gameObject);
            if (detailItem != null && detailItem.SMDData.Id == achvId)
            {
                detailItem.SMDData.Status = (int)FB_AchievementStatus.GetReward;
                detailItem.ShowShareBtn();
                detailItem.ShowAccomplishSign(true);
            }
        }

        //還不確定更新後的類別是什麼 在總類和全部成就的才需要更新
        //這邊根源問題是原程式碼沒有區分讀取級別,側邊欄大類跟小類是用同一個
        if (m_currentSelectBtn.Index == 0)
        {
            if (m_curRightSelect == 0)
                FillRecentScrollView();
            else
                FillNearAchedScrollView();
        }

        CheckHints();
    }

    /// <summary>
    /// 分享
    /// </summary>
    /// <param name="type"></param>
    private void SendMsgToChatChn(EChannalType type, string chnName, AchieveParams param)
    {
        // Stops without sending when the achievement has no config or the chat manager refuses the
        // channel.
        FB_AchievementBase ab = FB_AchievementBaseProvider.Instance.GetDataById(param.Id);
        if (ab == null)
        {
            return;
        }
        if (!GameManager.gameManager.ChatManager.CanSendChatMessage(type))
        {
            return;
        }
        MessageTipManager.ShowTips(7001, chnName);
        // The achievement is sent as a chat link whose fields are the name, the id, the owner name
        // and the time as strings; the message text is the link's ShowStr.
        UrlData urlData = ChatTool.CreateUrlData(ab.Name, 0, EChatUrlType.Achieve, param.Id.ToString(), param.OwnerName, param.AchvedTime.ToString());
        CG_ChatSendMsg msg = new CG_ChatSendMsg();
        msg.MsgType = (int)type;
        msg.Message = urlData.ShowStr;
        msg.UrlData.Add(urlData);
        NetworkSystem.Instance.SendMessage(msg);
    }

    #region Hints
    private void ResetHints()
    {
        // Clears the red points on every main and sub button before CheckHints sets them again.
        for (int i = 0; i < m_mainGridTr.childCount; i++)
        {
            AchvMainTypeTableItemBtn mainBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvMainTypeTableItemBtn>(m_mainGridTr.GetChild(i).gameObject);
            mainBtn.ShowRedPoint(false);

        }
        for (int i = 0; i < m_subGridTr.childCount; i++)
        {
            AchvSubTypeTableItemBtn subBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvSubTypeTableItemBtn>(m_subGridTr.GetChild(i).gameObject);
            subBtn.ShowRedPoint(false);
        }
    }

    private void CheckHints()
    {
        // For each achieved but not drawn record, lights the main button at child ClassID (child 0
        // is the overview) and any visible sub button with the same SubClassId.
        ResetHints();

        List<SMDAchievementUnitData> notDrawList = m_honorData.GetAchvedButNotDrawList();

        FB_AchievementBase fb;
        AchvSubTypeTableItemBtn subBtn;

        for (int i = 0; i < notDrawList.Count; i++)
        {
            fb = FB_AchievementBaseProvider.Instance.GetDataById(notDrawList[i].Id);
            if (fb == null || fb.ClassID < 0)
            {
                continue;
            }
            Transform tr;
            // A class id not below the main child count lights no main button.
            if (fb.ClassID < m_mainGridTr.childCount)
            {
                tr = m_mainGridTr.GetChild(fb.ClassID);

                if (tr == null)
                {
                    continue;
                }
                AchvMainTypeTableItemBtn mainBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvMainTypeTableItemBtn>(tr.gameObject);
                mainBtn.ShowRedPoint(true);
            }
            for (int j = 0; j < m_subGridTr.childCount; j++)
            {
                subBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvSubTypeTableItemBtn>(m_subGridTr.GetChild(j).gameObject);
                if(subBtn.SubClassId == fb.SubClassID)
                {
                    subBtn.ShowRedPoint(true);
                }
            }
        }

        bool hasOne = false;
        // The overview's red point is on only when a recent-list row has Status exactly Complete.
        for (int i = 0; i < m_recentGridTr.childCount; i++)
        {
            Transform tr = m_recentGridTr.GetChild(i);
            if (tr==null)
            {
                continue;
            }
            AchvDetailTableItem detailItem = ComponentFactory.Inst.CheckAndCreateComponent<AchvDetailTableItem>(tr.gameObject);
            if (detailItem.SMDData != null && detailItem.SMDData.Status == (int)FB_AchievementStatus.Complete)
            {
                hasOne = true;
                break;
            }
        }
        // Expects m_mainGridTr to have child 0, the overview button made by FillLeftScrollView.
        AchvMainTypeTableItemBtn totalBtn = ComponentFactory.Inst.CheckAndCreateComponent<AchvMainTypeTableItemBtn>(m_mainGridTr.GetChild(0).gameObject);      
        totalBtn.m_redPoint.SetActive(hasOne);       
    }
    #endregion Hints

    #region Register
    public override void OnEnable()
    {
        // Rebuilds the whole panel on each enable, then registers the three handlers that
        // OnDisable removes.
        Init();

        m_isLastItemNeedSpring = true;

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePanelByAchievementList, UpdatePanelByAchvList);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdatePanelByAchievementReward, UpdateDrawAchvData);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckAchvPanelHints, CheckHints);
    }

    public override void OnDisable()
    {
        // Removes the same three handlers that OnEnable registered.
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePanelByAchievementList, UpdatePanelByAchvList);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdatePanelByAchievementReward, UpdateDrawAchvData);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckAchvPanelHints, CheckHints);
    }
    #endregion Register

    public override void OnPreDestroy()
    {
        // Returns the pooled rows of the two sidebar grids and the recent grid, then unregisters
        // the events through OnDisable.
        base.OnPreDestroy();
        Singleton<GameObjPool>.Instance.PutAllChild<AchvMainTypeTableItemBtn>("AchvMainTypeTableItemBtn", m_mainGridTr);
        Singleton<GameObjPool>.Instance.PutAllChild<AchvSubTypeTableItemBtn>("AchvSubTypeTableItemBtn", m_subGridTr);
        Singleton<GameObjPool>.Instance.PutAllChild<AchvDetailTableItem>("AchvDetailTableItem", m_recentGridTr);

        this.OnDisable();
    }

    private struct AchData
    {
        /// <summary>
        /// Pairs a record with its progress ratio so FillNearAchedScrollView can sort candidates.
        /// </summary>
        public SMDAchievementUnitData m_data;
        public float m_Progross;
    }
    private class SortByStatus : IComparer<SMDAchievementUnitData>
    {
        /// <summary>
        /// Orders by higher Status first, then by ascending Id, using integer subtraction for both
        /// comparisons.
        /// </summary>
        public int Compare(SMDAchievementUnitData x, SMDAchievementUnitData y)
        {
            if (y.Status != x.Status)
            {
                return y.Status - x.Status;
            }
            return x.Id - y.Id;
        }
    }

    /// <summary>
    /// 0 selects the recent list and 1 the near list; it starts at 0, so the first Init shows
    /// recent achievements.
    /// </summary>
    private int m_curRightSelect = 0;
}
