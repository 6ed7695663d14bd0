/*
 * Drives a card-collection panel with a two-level tab tree and a batch-break mode. InitPanel
 * builds one main button per distinct MainGridType in the section table. TypeBtnClick expands a
 * main button into sub buttons named by section ID, and SubTypeClick either fills the
 * CardListPanel for that section or, in break mode, rebuilds a recycling scroll list of the owned
 * cards in that section. Break counts live on the entries of m_allCardInfo, which the scroll items
 * are bound to. ConfirmBreakBtnOnClick collects those counts and sends a break request after an OK
 * box. Awake must wire fields in SetAttributes before InitPanel uses them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shark;
using UnityEngine;

/// <summary> 图鉴面板 </summary>
public class ChapterPanel : ComponentBase
{
    /// <summary>
    /// Player card data: the counts, levels, qualities and the m_Cards slot array that the lists
    /// and checks below read.
    /// </summary>
    private CardGameData m_cardGameData;

    private UIGrid m_chapterGrid;
    private Transform m_chapterGridTr;
    private GameObject m_chapterTableItem;
    private UILabel m_combatPowerLabel;
    private GameObject m_chapterDetailPanel;
    private GameObject m_chapterListPanel;
    private GameObject m_FirstCanLevelObj;

    private GameObject m_TypeBtn;
    private GameObject m_SubTypeBtn;

    private GameObject LastSelectTab;
    private GameObject LastSelectSubTab;
    private GameObject m_batchBreakButton;
    private GameObject m_cancleBreakButton;
    private GameObject m_confirmBreakButton;
    private GameObject m_FilterCheckBoxButton;
    private GameObject m_scoreContainer;
    private GameObject m_AllAttOnBtn;
    private GameObject m_cardTableItemPref;
    private GameObject WrapSVContentObj;
    private GameObject m_BtnBg;
    private GameObject m_AddCombatLabel;
    private GameObject m_FileterContainer;
    private UILabel m_breakCardTipsLabel;
    private UILabel m_ScoreLabel;
    private UIScrollView m_TypeScrollView;
    private UIScrollView m_cardPanelScrollView;
    private UIGrid m_MainGrid;
    private UIGrid m_SubGrid;
    private UIGrid m_cardPanelGrid;

    private Transform m_MainGridTr;
    private Transform m_SubGridTr;
    private Transform m_cardPanelGridTr;
    /// <summary>
    /// Created on first entry into break mode by InitLoopItemList and reused after that; it calls
    /// OnGotoBack when a recycled row needs new data.
    /// </summary>
    private ItemWrapScrollViewContent WrapSVContent;//对应实际放在滑动界面上显示的卡牌数

    /// <summary>
    /// Assigned in SubTypeClick outside break mode; CreateItemObj clears its item list before
    /// rebuilding the scroll rows.
    /// </summary>
    private CardListPanel m_CardListPanel;
    /// <summary>
    /// Overwritten by InitLoopItemList with the size of the section's filtered card list before it
    /// is passed to WrapSVContent.Init.
    /// </summary>
    private int MaxCount = 200;
    /// <summary>
    /// InitCount is the number of row objects CreateItemObj builds up front; ItemSizeX and
    /// ItemSizeY are the cell size given to the wrap view.
    /// </summary>
    private const int InitCount = 12;
    private const int ItemSizeX = 218;
    private const int ItemSizeY = 258;

    /// <summary>
    /// Panel-wide batch-break flag, backed by m_isAboutToBreak; separate from the per-card
    /// IsAboutToBreaking on each ListCardInfo.
    /// </summary>
    public bool IsAboutToBreaking
    {
        get { return m_isAboutToBreak; }
        set { m_isAboutToBreak = value; }
    }
    /// <summary>
    /// Set in InitPanel to the type button sprite height plus 2; used for every vertical offset of
    /// the tab tree.
    /// </summary>
    private float SubBtnHeight = 0;
    /// <summary>
    /// Section ID of the current sub tab, parsed from the button name; getSortedListCardInfo keeps
    /// only cards whose ChapterID equals it.
    /// </summary>
    private int subSelectType = -1;
    /// <summary>
    /// Set by CheckRedPoint to the MainGridType of the first section with an activatable card;
    /// ShowDefalutTab opens that tab when it is not -1.
    /// </summary>
    private int FirstTypeIndex = -1;//默认选中
    /// <summary>
    /// Set by CheckSubRedPoint to the first section ID with an activatable card under the selected
    /// main type; reset with FirstTypeIndex in OnDisable.
    /// </summary>
    private int SubFirstTypeIndex = -1;//默认选中
    /// <summary>
    /// MainGridType of the current main tab, parsed from the button name by TypeBtnClick.
    /// </summary>
    private int selectType = -1;
    //选中的子品质类型
    private int m_QualitySelected;
    /// <summary>
    /// Running totals added by UpdateBreakCardTipsLabel and zeroed by ClearBatchCardInfo; shown in
    /// the break tips label.
    /// </summary>
    private int m_breakCardScoreSum;
    private int m_breakCardSum;
    /// <summary>
    /// Captured once in InitPanel; ShowControl shifts the score container 140 units left of it in
    /// break mode and returns it here on exit.
    /// </summary>
    private Vector3 m_scoreOrgPos;
    /// <summary>
    /// Distinct MainGridType values in table order; a type's index here is its child index in the
    /// main grid, because both are filled in the same loop.
    /// </summary>
    private List<int> m_TypeList;
    /// <summary>
    /// Section IDs under the selected main type, rebuilt by each TypeBtnClick.
    /// </summary>
    private List<int> m_SubList;
    private List<FB_StarmapSection> tabStarmapSections;
    /// <summary>
    /// One entry per table card across all chapters; the shared store of per-card break flags and
    /// counts that scroll items are bound to.
    /// </summary>
    private List<ListCardInfo> m_allCardInfo;
    /// <summary>
    /// Holds the selection between the confirm click and the OK of the dialog;
    /// ConfirmBatchCardBreak reads it and then nulls it.
    /// </summary>
    private List<ListCardInfo> m_allBreakCardsInfo;
    /// <summary>
    /// All cards of the current section after the quality filter; owned or not.
    /// </summary>
    private List<ListCardInfo> m_listAllCardInfo;
    /// <summary>
    /// Owned subset of the current section; this is the data the wrap scroll view indexes.
    /// </summary>
    private List<ListCardInfo> m_currentListCardInfo;
    /// <summary>
    /// Items bound by CreateItemObj and OnGotoBack; RecycleCurrentListCardInfo calls OnDestroy on
    /// each and empties the list.
    /// </summary>
    private List<CardTableItem> m_ShowCardTableItemList;

    #region unity lifecycle
    /// <summary>
    /// Order matters: SetAttributes must fill the fields that OnEnable and InitPanel use.
    /// InitPanel's EnableBreakState(false) still sees m_allCardInfo as null and only sets the flag;
    /// the card cache is filled afterwards.
    /// </summary>
    public override void Awake()
    {
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        SetAttributes();
        OnEnable();
        InitPanel();
        m_allCardInfo = new List<ListCardInfo>();
        m_allCardInfo.Clear();
        m_allCardInfo.AddRange(getAllOwnedListCardInfo());
    }

    /// <summary>
    /// CheckRedPoint and CheckSubRedPoint are both tied to the same chapter-tab event. Each
    /// registration here has a matching removal in OnDisable.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent(EEventType.Event_ShowRedPointOnCardBtn, UpdateInfo);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckChapterTabRedPoint, CheckRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckChapterTabRedPoint, CheckSubRedPoint);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateChapterStarPictureLightenedCount, UpdateChapterStarPictureLightedCountByCardId);
        CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_UpdateBreakInfoByBatchBreakOpr, UpdateBreakCardTipsLabel);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateCardScore, UpdateScore);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainCardCount, UpdateCardCount);
        CEventManager.Instance.RegisterEvent(EEventType.Event_AllCardsCacheUpdate, UpdateAllCardCache);
        UpdateScore(GameManager.gameManager.PlayerDataPool.Money.GetMoney_CardScore());

        // Red points are checked once after the end of the current frame, not immediately.
        AddAndProcessCoroutine(DelayShowRedPoint());
    }

    public override void OnDisable()
    {
        // Clearing both defaults lets the next CheckRedPoint and CheckSubRedPoint pick the first
        // red-pointed tabs again.
        FirstTypeIndex = -1;
        SubFirstTypeIndex = -1;
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowRedPointOnCardBtn, UpdateInfo);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckChapterTabRedPoint, CheckRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckChapterTabRedPoint, CheckSubRedPoint);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateChapterStarPictureLightenedCount, UpdateChapterStarPictureLightedCountByCardId);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateCardScore, UpdateScore);
        CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_UpdateBreakInfoByBatchBreakOpr, UpdateBreakCardTipsLabel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainCardCount, UpdateCardCount);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_AllCardsCacheUpdate, UpdateAllCardCache);
    }

    public override void OnDestroy()
    {
        // Reuses OnDisable so event handlers are removed on destroy as well.
        OnDisable();
    }
    #endregion

    #region 系统预设，设置控件响应
    /// <summary>
    /// Maps the prefab's attribute list by fixed index. Index 9 supplies both the wrap content
    /// object and the card grid, and buttons 0 and 2 both open the total attribute tips.
    /// </summary>
    private void SetAttributes()
    {
        {
            AttributeList lst = GetAttrList();
            m_chapterGrid =lst.m_lstGameObj[0].GetComponent<UIGrid>();
            m_chapterTableItem = lst.m_lstGameObj[1];
            m_chapterDetailPanel = lst.m_lstGameObj[2];
            m_chapterListPanel = lst.m_lstGameObj[3];
            m_MainGrid = lst.m_lstGameObj[4].GetComponent<UIGrid>();
            m_SubGrid = lst.m_lstGameObj[5].GetComponent<UIGrid>();
            m_TypeScrollView = lst.m_lstGameObj[6].GetComponent<UIScrollView>();
            m_TypeBtn = lst.m_lstGameObj[7];
            m_batchBreakButton = lst.m_lstGameObj[8];
            WrapSVContentObj = lst.m_lstGameObj[9];
            m_cardPanelGrid = lst.m_lstGameObj[9].GetComponent<UIGrid>();
            m_cardTableItemPref = lst.m_lstGameObj[10];
            m_cardPanelScrollView = lst.m_lstGameObj[11].GetComponent<UIScrollView>();
            m_cancleBreakButton = lst.m_lstGameObj[12];
            m_confirmBreakButton = lst.m_lstGameObj[13];
            m_scoreContainer = lst.m_lstGameObj[14];
            m_SubTypeBtn = lst.m_lstGameObj[15];
            m_BtnBg = lst.m_lstGameObj[16];
            m_AddCombatLabel = lst.m_lstGameObj[17];
            m_FileterContainer = lst.m_lstGameObj[18];

            m_combatPowerLabel = lst.m_lstLabel[0];
            m_ScoreLabel = lst.m_lstLabel[1];
            m_breakCardTipsLabel = lst.m_lstLabel[2];

            m_AllAttOnBtn = lst.m_lstUIButton[2].gameObject;
            m_FilterCheckBoxButton = lst.m_lstUIButton[3].gameObject;

            lst.m_lstUIButton[0].onClick.Add(new EventDelegate(OpenAllAttOnClick));
            lst.m_lstUIButton[1].onClick.Add(new EventDelegate(BackBtnOnClick));
            lst.m_lstUIButton[2].onClick.Add(new EventDelegate(OpenAllAttOnClick));

            m_batchBreakButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(BatchBreakBtnOnClick));
            m_cancleBreakButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(CancelBreakBtnOnClick));
            m_confirmBreakButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(ConfirmBreakBtnOnClick));
            m_FilterCheckBoxButton.GetComponent<UIButton>().onClick.Add(new EventDelegate(FilterCheckBoxButton));

            // The filter checkmark starts from the MFI_CardFilter mission flag.
            m_FilterCheckBoxButton.transform.GetChild(0).gameObject.SetActive(GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.MFI_CardFilter));


            m_MainGridTr = m_MainGrid.transform;
            m_SubGridTr = m_SubGrid.transform;
            m_cardPanelGridTr = m_cardPanelGrid.transform;
            m_chapterGridTr = m_chapterGrid.transform;
        }
    }

    /// <summary>
    /// Rebuilds the cache with fresh entries from current card data, so scroll items bound earlier
    /// keep pointing at the old entries until they are bound again.
    /// </summary>
    private void UpdateAllCardCache()
    {
        m_allCardInfo.Clear();
        m_allCardInfo.AddRange(getAllOwnedListCardInfo());
    }

    /// <summary>
    /// Sends the automatic-status request, which has no fields set, and flips the checkmark locally
    /// without waiting for any reply.
    /// </summary>
    public void FilterCheckBoxButton()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);

        CG_CardAutomaticStatu stWindowConfigCheck = new CG_CardAutomaticStatu();
        NetworkSystem.Instance.SendMessage(stWindowConfigCheck);

        GameObject goMarkBg = m_FilterCheckBoxButton.transform.GetChild(0).gameObject;
        goMarkBg.SetActive(!goMarkBg.activeSelf);
    }
    /// <summary>
    /// Gathers every cached card that is flagged and has a BreakCount above 0 into new entries
    /// whose Count is the break count; for example, card 5 marked three times becomes Id 5, Count
    /// 3. With nothing marked it shows tip 11506 and opens no dialog.
    /// </summary>
    public void ConfirmBreakBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        if (m_allCardInfo == null || m_allCardInfo.Count <= 0)
        {
            return;
        }
        List<ListCardInfo> breakCardsInfoList = new List<ListCardInfo>();
        ListCardInfo itemCardInfo = null;
        for (int i = 0; i < m_allCardInfo.Count; i++)
        {
            itemCardInfo = m_allCardInfo[i];
            if (itemCardInfo.IsAboutToBreaking && itemCardInfo.BreakCount > 0)
            {
                ListCardInfo ci = new ListCardInfo();
                ci.Id = itemCardInfo.Id;
                ci.Count = itemCardInfo.BreakCount;
                breakCardsInfoList.Add(ci);
            }
        }

        if (breakCardsInfoList.Count == 0)
        {
            MessageTipManager.ShowTips(11506);
            breakCardsInfoList.Clear();
            breakCardsInfoList = null;
            return;
        }
        m_allBreakCardsInfo = breakCardsInfoList;
        string tips = StrDictionary.GetClientDictionaryString(11516);
        // ConfirmBatchCardBreak runs only if the player presses OK; on cancel, m_allBreakCardsInfo
        // keeps this list until the next confirm replaces it.
        MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(11522), tips, ConfirmBatchCardBreak);
    }
    /// <summary>
    /// Builds one request whose cardsId and cardsAmount lists are parallel by index, then clears
    /// the selection. The panel stays in break mode, because IsAboutToBreaking and the controls are
    /// not changed here.
    /// </summary>
    private void ConfirmBatchCardBreak()
    {
        RecycleCurrentListCardInfo();
        ListCardInfo ci = null;
        CG_Card_Break_Ask stMsgCardBreakAsk = new CG_Card_Break_Ask();
        for (int i = 0; i < m_allBreakCardsInfo.Count; i++)
        {
            ci = m_allBreakCardsInfo[i];
            stMsgCardBreakAsk.cardsId.Add(ci.Id);
            stMsgCardBreakAsk.cardsAmount.Add(ci.Count);
        }
        // False marks this request as a break rather than a compound.
        stMsgCardBreakAsk.isCardCompound = false;
        NetworkSystem.Instance.SendMessage(stMsgCardBreakAsk);
        m_allBreakCardsInfo.Clear();
        m_allBreakCardsInfo = null;

        EndMultiCardBreak();
    }

    public void EndMultiCardBreak()
    {
        // ClearBreakStates drops the per-card flags and counts, and ClearBatchCardInfo zeroes the
        // running totals.
        ClearBreakStates();
        ClearBatchCardInfo();
    }

    public void ClearBatchCardInfo()
    {
        m_breakCardSum = m_breakCardScoreSum = 0;
    }
    /// <summary>
    /// Both lists are walked because getSortedListCardInfo creates its own entries, separate from
    /// m_allCardInfo. Only entries that are flagged with a count above 0 are reset; untouched cards
    /// keep their break flag.
    /// </summary>
    private void ClearBreakStates()
    {
        ListCardInfo itemCardInfo = null;
        for (int i = 0; i < m_currentListCardInfo.Count; i++)
        {
            itemCardInfo = m_currentListCardInfo[i];

            // A card reset here also loses its break flag, so CardTableItemOnClick ignores it
            // until break state is enabled again.
            if (itemCardInfo.IsAboutToBreaking && itemCardInfo.BreakCount > 0)
            {
                itemCardInfo.IsAboutToBreaking = false;
                itemCardInfo.BreakCount = 0;
            }
        }
        for (int i = 0; i < m_allCardInfo.Count; i++)
        {
            itemCardInfo = m_allCardInfo[i];
            if (itemCardInfo.IsAboutToBreaking && itemCardInfo.BreakCount > 0)
            {
                itemCardInfo.IsAboutToBreaking = false;
                itemCardInfo.BreakCount = 0;
            }
        }
    }
    /// <summary>
    /// The list must be built before EnableBreakState, whose second loop walks
    /// m_currentListCardInfo. Entry is refused with tip 11505 when IsNoCard finds no cards.
    /// </summary>
    public void BatchBreakBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        if (IsNoCard())
        {
            MessageTipManager.ShowTips(11505);
            return;
        }
        InitLoopItemList();
        m_AllAttOnBtn.SetActive(false);
        m_AddCombatLabel.SetActive(false);
        ShowControl(true);
        EnableBreakState(true);
    }

    /// <summary>
    /// Leaves break mode in reverse order, destroys the scroll rows, then reselects the current
    /// tabs; with the flag off, SubTypeClick restores the normal section view.
    /// </summary>
    public void CancelBreakBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        EnableBreakState(false);
        ShowControl(false);
        m_AllAttOnBtn.SetActive(true);
        m_AddCombatLabel.SetActive(true);

        NGUITools.DestroyChildren(m_cardPanelGridTr);
        if (WrapSVContent != null)
        {
            WrapSVContent.ClearChildList();
        }
        IsAboutToBreaking = false;

        ShowSelectTab(selectType, subSelectType);
    }

    /// <summary>
    /// Every cached entry gets the flag and a zero count, and any bound CardTableItem is switched
    /// with it. The owned list is then switched too, but its item counts are zeroed only when
    /// enabling.
    /// </summary>
    private void EnableBreakState(bool enable)
    {
        IsAboutToBreaking = enable;
        if (m_allCardInfo == null || m_allCardInfo.Count <= 0)
        {
            return;
        }
        ListCardInfo cardInfo;
        for (int i = 0; i < m_allCardInfo.Count; i++)
        {
            if (m_allCardInfo[i] != null)
            {
                cardInfo = m_allCardInfo[i];
                cardInfo.IsAboutToBreaking = enable;
                cardInfo.BreakCount = 0;
                if (cardInfo.cti != null && cardInfo.cti.gameObject != null)
                {
                    cardInfo.cti.EnableBreakState(enable);
                    cardInfo.cti.BreakCount = 0;
                }
            }
        }
        if (m_currentListCardInfo == null || m_currentListCardInfo.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < m_currentListCardInfo.Count; i++)
        {
            cardInfo = m_currentListCardInfo[i];
            // Entries in m_currentListCardInfo are owned by construction, so this Count check
            // passes for each of them.
            if (cardInfo.Count > 0)
            {
                cardInfo.IsAboutToBreaking = enable;
                if (cardInfo.cti != null && cardInfo.cti.gameObject != null)
                {
                    cardInfo.cti.EnableBreakState(enable);
                    if (enable)
                    {
                        cardInfo.cti.BreakCount = 0;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Swaps the batch button for the cancel and confirm pair and shows the filter and tips label
    /// only in break mode. Entering break mode resets the totals and the label to text 11506.
    /// </summary>
    private void ShowControl(bool isOnBatchBreak)
    {
        m_FileterContainer.SetActive(isOnBatchBreak);
        m_batchBreakButton.SetActive(!isOnBatchBreak);
        m_cancleBreakButton.SetActive(isOnBatchBreak);
        m_confirmBreakButton.SetActive(isOnBatchBreak);
        m_breakCardTipsLabel.gameObject.SetActive(isOnBatchBreak);
        if (isOnBatchBreak)
        {
            ClearBatchCardInfo();
            m_breakCardTipsLabel.text = StrDictionary.GetClientDictionaryString(11506);
            m_scoreContainer.transform.localPosition = m_scoreOrgPos + new Vector3(-140, 0, 0);
        }
        else
        {
            m_scoreContainer.transform.localPosition = m_scoreOrgPos;
        }
    }

    /// <summary>
    /// Scans the first 256 slots of m_Cards; returns true only when none holds a positive count.
    /// </summary>
    private bool IsNoCard()
    {
        for (int i = 0; i < 256; i++)
        {
            if (m_cardGameData.m_Cards[i] > 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 初始化cardTableItem的listItem
    /// </summary>
    private bool InitLoopItemList()
    {
        // Sets up the wrap view for the current section: MaxCount becomes the full filtered count
        // and TotalCount becomes at least InitCount (5 owned gives 12, 30 owned gives 30). Both
        // wrap callbacks are OnGotoBack. CreateItemObj then queries the lists again.
        WrapSVContent = this.CheckAndAddComp<ItemWrapScrollViewContent>(WrapSVContentObj);
        List<ListCardInfo> outOwned = null;
        m_listAllCardInfo = getSortedListCardInfo(out outOwned);
        SetCurrentListCardInfo(outOwned);

        MaxCount = m_listAllCardInfo.Count;
        TotalCount = (m_currentListCardInfo.Count > InitCount) ? m_currentListCardInfo.Count : ChapterPanel.InitCount;
        WrapSVContent.Init(ChapterPanel.ItemSizeX, MaxCount, ChapterPanel.InitCount, OnGotoBack, OnGotoBack, ChapterPanel.ItemSizeY, false);
        CreateItemObj(ChapterPanel.InitCount);
        return true;
    }
    /// <summary>
    /// 生成子对象
    /// </summary>
    /// <param name="nCount"></param>
    private void CreateItemObj(int nCount)
    {
        // isResetting stays true for the whole rebuild and is cleared only after positions are
        // recorded.
        WrapSVContent.isResetting = true;
        NGUITools.DestroyChildren(m_cardPanelGridTr);
        m_CardListPanel.ClearCardItemList();
        List<ListCardInfo> outOwned = null;
        m_listAllCardInfo = getSortedListCardInfo(out outOwned);
        SetCurrentListCardInfo(outOwned);

        // The wrap view's scroll size is the owned count, not MaxCount.
        WrapSVContent.SetTotalSize(m_currentListCardInfo.Count);

        ListCardInfo cardInfo;
        GameObject node = null;
        // New rows are added unconditionally only when the grid is empty and every card in the
        // section is owned; otherwise existing children are reused by index.
        bool isFirstTime = (m_cardPanelGridTr.childCount == 0 && m_currentListCardInfo.Count == m_listAllCardInfo.Count);
        m_ShowCardTableItemList.Clear();
        for (int i = 0; i < nCount; i++)
        {
            if (i < m_currentListCardInfo.Count)
            {
                if (isFirstTime)
                {
                    node = NGUITools.AddChild(m_cardPanelGrid.gameObject, m_cardTableItemPref);
                }
                else
                {
                    if (i < m_cardPanelGrid.GetChildList().Count)
                    {
                        node = m_cardPanelGridTr.GetChild(i).gameObject;
                    }
                    else
                    {
                        node = NGUITools.AddChild(m_cardPanelGrid.gameObject, m_cardTableItemPref);
                    }

                }
                node.SetActive(true);
                cardInfo = m_currentListCardInfo[i];
                // Swaps in the m_allCardInfo entry with the same Id, so clicks on the item edit
                // the shared break state; with no match, the section's own entry is used.
                for (int j = 0; j < m_allCardInfo.Count; j++)
                {
                    if (m_allCardInfo[j].Id == m_currentListCardInfo[i].Id)
                    {
                        cardInfo = m_allCardInfo[j];
                    }
                }
                CardTableItem item = this.CheckAndAddComp<CardTableItem>(node);
                item.Init(cardInfo);
                node.name = cardInfo.Id.ToString();
                m_ShowCardTableItemList.Add(item);
                UIEventListener.Get(node.gameObject).onClick = CardTableItemOnClick;
            }
            else
            {
                if (i < m_cardPanelGridTr.childCount)
                {
                    node = m_cardPanelGridTr.GetChild(i).gameObject;
                    node.SetActive(false);
                }
                else
                {
                    node = NGUITools.AddChild(m_cardPanelGrid.gameObject, m_cardTableItemPref);
                    node.SetActive(false);
                }
            }
        }

        Transform tr = m_cardPanelGridTr;
        // Pads the view to 8 visible placeholder items; with 3 owned cards, slots 3 to 7, which
        // the loop above just hid, are shown again as empty items.
        for (int i = m_currentListCardInfo.Count; i < 8; i++)
        {
            if (i < tr.childCount)
            {
                node = tr.GetChild(i).gameObject;
            }
            else
            {
                node = NGUITools.AddChild(m_cardPanelGrid.gameObject, m_cardTableItemPref);
            }
            node.SetActive(true);
            this.CheckAndAddComp<CardTableItem>(node).InitNullItem(true, i);
        }

        // After the rows are bound: recount the children, restart at data index 0, lay out the
        // grid, reset the scroll and record that position as the wrap view's baseline.
        WrapSVContent.CalChildForCard(WrapSVContent.transform);
        WrapSVContent.mStartIndex = 0;
        m_cardPanelGrid.Reposition();
        m_cardPanelScrollView.ResetPosition();
        WrapSVContent.SetLastPosition(m_cardPanelScrollView.transform.localPosition);
        WrapSVContent.isResetting = false;

    }
    /// <summary>
    /// 改变物体的显示位置
    /// </summary>
    /// <param name="nRealIndex"></param>
    /// <param name="go"></param>
    private void OnGotoBack(int nRealIndex, GameObject go)
    {
        // Indexes outside the owned list leave the row as it is. A valid index renames the row to
        // the card Id and binds it to the shared cached entry, as CreateItemObj does.
        if (nRealIndex >= 0 && nRealIndex < m_currentListCardInfo.Count)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            go.name = (m_currentListCardInfo[nRealIndex].Id).ToString();
            ListCardInfo cardInfo = m_currentListCardInfo[nRealIndex];
            for (int i = 0; i < m_allCardInfo.Count; i++)
            {
                if (m_allCardInfo[i].Id == m_currentListCardInfo[nRealIndex].Id)
                {
                    cardInfo = m_allCardInfo[i];
                }
            }
            ResetCardTableItem(go.transform, cardInfo);
        }
    }
    /// <summary>
    /// Binds an item to the entry and records it for RecycleCurrentListCardInfo.
    /// </summary>
    private void ResetCardTableItem(Transform trans, ListCardInfo ci)
    {
        CardTableItem item = this.CheckAndAddComp<CardTableItem>(trans.gameObject);
        item.Init(ci);
        m_ShowCardTableItemList.Add(item);
    }
    /// <summary>
    /// 根据Grade排序列表
    /// </summary>
    /// <param name="outOwned">筛选过的列表，后者为拥有的卡牌</param>
    /// <returns></returns>
    private List<ListCardInfo> getSortedListCardInfo(out List<ListCardInfo> outOwned)
    {
        // Takes table cards whose ChapterID equals subSelectType and builds fresh entries from
        // current card data. The result is sorted by quality, then Id, both descending. outOwned
        // keeps only those with Count above 0, in the same order.
        List<ListCardInfo> outAll = new List<ListCardInfo>();

        List<FB_ChapterCardBase> cardBases = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < cardBases.Count; i++)
        {
            if (cardBases[i].ChapterID == subSelectType)
            {
                ListCardInfo ci = new ListCardInfo();
                ci.Id = cardBases[i].ID;
                ci.Count = m_cardGameData.GetCardCount(cardBases[i].ID);
                ci.Level = m_cardGameData.GetCardLevel(cardBases[i].ID);
                ci.Quanlity = (CardGameData.eCardQuanlity)m_cardGameData.GetCardQuality(cardBases[i].ID);
                // m_QualitySelected 0 keeps every quality; any n above 0 keeps only quality n-1,
                // so 3 keeps cards of quality 2.
                if (m_QualitySelected > 0)
                {
                    if (m_QualitySelected - 1 == (int)(ci.Quanlity))
                    {
                        outAll.Add(ci);
                    }
                }
                else
                {
                    outAll.Add(ci);
                }
            }
        }
        //排序只跟卡片品质是星级有关系
        outAll = outAll.OrderByDescending(card => card.Quanlity).ThenByDescending((card) => card.Id).ToList();
        outOwned = new List<ListCardInfo>();
        for (int i = 0; i < outAll.Count; i++)
        {
            if (outAll[i].Count > 0)
            {
                outOwned.Add(outAll[i]);
            }
        }
        outOwned = outOwned.OrderByDescending(card => card.Quanlity).ThenByDescending((card) => card.Id).ToList();
        return outAll;
    }
    /// <summary>
    /// 取得所有拥有的卡牌列表
    /// </summary>
    private List<ListCardInfo> getAllOwnedListCardInfo()
    {
        // Covers every table card in all chapters, owned or not, under the same quality filter and
        // sort as getSortedListCardInfo.
        List<ListCardInfo> allCardInfo = new List<ListCardInfo>();

        List<FB_ChapterCardBase> cardBases = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < cardBases.Count; i++)
        {
            ListCardInfo ci = new ListCardInfo();
            ci.Id = cardBases[i].ID;
            ci.Count = m_cardGameData.GetCardCount(cardBases[i].ID);
            ci.Level = m_cardGameData.GetCardLevel(cardBases[i].ID);
            ci.Quanlity = (CardGameData.eCardQuanlity)m_cardGameData.GetCardQuality(cardBases[i].ID);
            if (m_QualitySelected > 0)
            {
                if (m_QualitySelected - 1 == (int)(ci.Quanlity))
                {
                    allCardInfo.Add(ci);
                }
            }
            else
            {
                allCardInfo.Add(ci);
            }

        }
        //排序只跟卡片品质是星级有关系
        allCardInfo = allCardInfo.OrderByDescending(card => card.Quanlity).ThenByDescending((card) => card.Id).ToList();
        return allCardInfo;
    }
    /// <summary>
    /// 设置当前LoopList数据
    /// </summary>
    private void SetCurrentListCardInfo(List<ListCardInfo> vList)
    {
        // Stores the reference itself, so later edits to the list's entries show through it.
        m_currentListCardInfo = vList;
    }
    /// <summary>
    /// 回收当前节点数据
    /// </summary>
    private void RecycleCurrentListCardInfo()
    {
        // Calls OnDestroy directly on each bound item before forgetting them.
        if (m_ShowCardTableItemList != null && m_ShowCardTableItemList.Count > 0)
        {
            for (int i = 0; i < m_ShowCardTableItemList.Count; i++)
            {
                m_ShowCardTableItemList[i].OnDestroy();
            }
            m_ShowCardTableItemList.Clear();
        }
    }
    #endregion

    #region 初始化片段块
    /// <summary>
    /// The tab lists and the item list are created here, before any tab click can use them. The
    /// score position is stored before ShowControl can shift it. One main button is added per new
    /// MainGridType, named by the type so TypeBtnClick can parse it back.
    /// </summary>
    private void InitPanel()
    {
        UpdateInfo();
        m_chapterDetailPanel.gameObject.SetActive(true);
        m_chapterListPanel.SetActive(false);
        EnableBreakState(false);
        m_scoreOrgPos = m_scoreContainer.transform.localPosition;

        UpdateScore(GameManager.gameManager.PlayerDataPool.Money.GetMoney_CardScore());
        m_TypeList = new List<int>();
        m_SubList = new List<int>();
        m_ShowCardTableItemList = new List<CardTableItem>();
        // Spacing is 2 units, so a 70-unit button gives 72.
        SubBtnHeight = m_TypeBtn.GetComponent<UISprite>().height + 2;
        tabStarmapSections = FB_StarmapSectionProvider.Instance.ListData;
        for (int i = 0; i < tabStarmapSections.Count; i++)
        {
            if (!m_TypeList.Contains(tabStarmapSections[i].MainGridType))
            {
                m_TypeList.Add(tabStarmapSections[i].MainGridType);
                GameObject go = NGUITools.AddChild(m_MainGrid.gameObject, m_TypeBtn);
                go.name = tabStarmapSections[i].MainGridType.ToString();
                UIManager.SetLabel(go.transform.Find("NameLabel").GetComponent<UILabel>(), tabStarmapSections[i].MainGridName);
                go.transform.Find("Arrow").gameObject.SetActive(true);
                UIEventListener.Get(go).onClick = TypeBtnSound;
            }
        }
        AddAndProcessCoroutine(DelayShowDefault());
    }

    /// <summary>
    /// After the end of the frame it places the scroll view and background at fixed positions.
    /// CheckRedPoint must run before ShowDefalutTab so that FirstTypeIndex can choose the opening
    /// tab.
    /// </summary>
    private IEnumerator DelayShowDefault()
    {
        yield return new WaitForEndOfFrame(); ;
        m_TypeScrollView.transform.localPosition = new Vector3(-518, 10, 0);
        m_BtnBg.transform.localPosition = new Vector3(-518, 8, 0);
        CheckRedPoint();
        ShowDefalutTab();
    }
    /// <summary>
    /// Refreshes both tab levels once layout has had the end of a frame.
    /// </summary>
    private IEnumerator DelayShowRedPoint()
    {
        yield return new WaitForEndOfFrame();
        CheckRedPoint();
        CheckSubRedPoint();
    }

    /// <summary>
    /// Opens the red-pointed main tab or the first one with IsBtnSelect forcing it open.
    /// TypeBtnClick's CheckSubRedPoint can set SubFirstTypeIndex. offset counts the rows above the
    /// chosen sub tab and is used to scroll it into view. Only subIndex is read, for the fallback.
    /// </summary>
    private void ShowDefalutTab(int index = 0, int subIndex = 0)
    {
        IsBtnSelect = true;
        int offset = 0;
        if (FirstTypeIndex != -1)
        {
            GameObject go = m_MainGridTr.Find(FirstTypeIndex.ToString()).gameObject;
            TypeBtnClick(go);
            offset = offset + GetSubObjIndex(m_MainGridTr, go) + 1;
        }
        else
        {
            TypeBtnClick(m_MainGridTr.GetChild(0).gameObject);
        }

        if (SubFirstTypeIndex != -1)
        {
            GameObject go = m_SubGridTr.Find(SubFirstTypeIndex.ToString()).gameObject;
            SubTypeClick(go);
            offset = offset + GetSubObjIndex(m_SubGridTr, go);
            int nextMainTypeCount = GetNextTypeCount(m_MainGridTr, m_MainGridTr.Find(FirstTypeIndex.ToString()).gameObject);
            int nextSubTypeCount = GetNextTypeCount(m_SubGridTr, m_SubGridTr.Find(SubFirstTypeIndex.ToString()).gameObject);
            int nextTotalCount = nextMainTypeCount + nextSubTypeCount;

            // With few buttons below, the scroll is set so the last ones stay visible: main index
            // 2 and sub index 1 give offset 4, with 3 rows below, so y = (4-(6-3))*75 = 75.
            if (nextTotalCount <= 4)
            {
                Vector3 AdjustPosition = new Vector3(m_TypeScrollView.gameObject.transform.localPosition.x, (offset - (6 - nextTotalCount)) * 75, 0);

                SpringPanel.Begin(m_TypeScrollView.gameObject, AdjustPosition, 200);
            }
            else
            {
                // Otherwise it scrolls so the chosen row sits one row from the top: offset 4 gives
                // (4-1)*72 = 216, moved by SpringPanel at strength 200.
                if (offset > 1)
                {
                    Vector3 AdjustPosition = new Vector3(m_TypeScrollView.gameObject.transform.localPosition.x, (offset - 1) * 72, 0);
                    SpringPanel.Begin(m_TypeScrollView.gameObject, AdjustPosition, 200);
                }
            }
        }
        else
        {
            SubTypeClick(m_SubGridTr.GetChild(subIndex).gameObject);
        }
    }

    /// <summary>
    /// Child index among all children, hidden ones included; returns 0 when not found, which cannot
    /// be told apart from the first child.
    /// </summary>
    private int GetSubObjIndex(Transform parent, GameObject sub)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).gameObject == sub)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Counts active siblings after sub; if sub is not a child, the count starts after the first
    /// child.
    /// </summary>
    private int GetNextTypeCount(Transform parent, GameObject sub)
    {
        int count = 0;
        int subIndex = 0;

        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).gameObject == sub)
            {
                subIndex = i;
            }
        }
        for (int i = 0; i < parent.childCount; i++)
        {
            if (i > subIndex && parent.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Reopens saved tabs by name. A main tab that is already expanded is not clicked again, since
    /// a plain click would collapse it; IsBtnSelect is cleared instead. The sub ID must name a sub
    /// button currently built under that main type.
    /// </summary>
    private void ShowSelectTab(int index = 0, int subIndex = 0)
    {
        IsBtnSelect = true;
        GameObject go = m_MainGridTr.Find(index.ToString()).Find("Select").gameObject;
        if (go != null)
        {
            if (!go.activeSelf)
            {
                TypeBtnClick(m_MainGridTr.Find(index.ToString()).gameObject);
            }
            else
            {
                IsBtnSelect = false;
            }
        }
        SubTypeClick(m_SubGridTr.Find(subIndex.ToString()).gameObject);
    }

    /// <summary>
    /// True forces TypeBtnClick to expand instead of toggle and stops it from auto-selecting the
    /// first sub tab. The expand path resets it to false; the collapse path is reached only when it
    /// is already false.
    /// </summary>
    private bool IsBtnSelect = false;
    /// <summary>
    /// 主类型按键点击响应
    /// </summary>
    /// <param name="go"></param>
    public void TypeBtnClick(GameObject go)
    {
        // Expands or collapses a main tab. It lists the sections under it, reuses pooled sub
        // buttons and pushes the main buttons below it down by the added height.
        int selectIndex = -1;
        float subTypeHeight = 0;
        bool isSelect = false;
        // A name that does not parse leaves selectType at 0 and isSelect false, so the method only
        // hides the sub buttons and relayouts.
        if (int.TryParse(go.name, out selectType))
        {
            m_SubList.Clear();
            selectIndex = m_TypeList.IndexOf(selectType);
            // Resets the sub grid to its base y before the selected-row offset is subtracted
            // below.
            m_SubGridTr.localPosition = new Vector3(0, 217, 0);
            GameObject subGo = go.transform.Find("Select").gameObject;
            if (IsBtnSelect)
            {
                subGo.SetActive(IsBtnSelect);
            }
            else
            {
                subGo.SetActive(!subGo.activeSelf);
            }
            if (subGo.activeSelf)
            {
                // Arrow at 0 degrees and dark label when open; 180 degrees and light label when
                // closed.
                go.transform.Find("Arrow").localRotation = Quaternion.Euler(Vector3.zero);
            }
            else
            {
                go.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
            }
            isSelect = subGo.activeSelf;
            go.transform.Find("NameLabel").GetComponent<UILabel>().color = Utils.GetColorByString((isSelect) ? "2D303C" : "B8D7FF");

            // Collapses the previously selected main tab when a different one is clicked.
            if (LastSelectTab != go && LastSelectTab != null)
            {
                LastSelectTab.transform.Find("Select").gameObject.SetActive(false);
                LastSelectTab.transform.Find("Arrow").localRotation = Quaternion.Euler(0, 0, 180);
                LastSelectTab.transform.Find("NameLabel").GetComponent<UILabel>().color = Utils.GetColorByString("B8D7FF");
                m_MainGrid.Reposition();
            }
            LastSelectTab = go;
            // Clears the highlight of the previous sub tab, since a different section list is
            // about to be shown.
            if (LastSelectSubTab != go && LastSelectSubTab != null)
            {
                LastSelectSubTab.transform.Find("Select").gameObject.SetActive(false);
                LastSelectSubTab.transform.Find("NameLabel").GetComponent<UILabel>().color = Utils.GetColorByString("B8D7FF");
            }
            for (int i = 0; i < tabStarmapSections.Count; i++)
            {
                if (tabStarmapSections[i].MainGridType == selectType)
                {
                    m_SubList.Add(tabStarmapSections[i].ID);
                }
            }
        }
        // Every pooled sub button is hidden first; only the needed ones are reactivated below.
        for (int i = 0; i < m_SubGridTr.childCount; i++)
        {
            m_SubGridTr.GetChild(i).gameObject.SetActive(false);
        }
        if (!isSelect)
        {
            m_MainGrid.Reposition();
            m_TypeScrollView.ResetPosition();
            return;
        }
        // Reuses child i or adds a new one, names it by section ID for SubTypeClick and
        // CheckSubRedPoint, and adds one button height per row.
        for (int i = 0; i < m_SubList.Count; i++)
        {
            GameObject subGo = null;
            if (i < m_SubGridTr.childCount)
            {
                subGo = m_SubGridTr.GetChild(i).gameObject;
            }
            else
            {
                subGo = NGUITools.AddChild(m_SubGrid.gameObject, m_SubTypeBtn);
            }
            subGo.gameObject.name = m_SubList[i].ToString();
            subGo.SetActive(true);
            subTypeHeight += SubBtnHeight;
            UIManager.SetLabel(subGo.transform.Find("NameLabel").GetComponent<UILabel>(), FB_StarmapSectionProvider.Instance.GetDataById(m_SubList[i]).Name);
            UIEventListener.Get(subGo).onClick = SubTypeSound;
        }
        subTypeHeight += 4;
        // Places the sub grid under the selected main button: with selectIndex 1 and height 72, y
        // = 217 - 2*72 = 73. Three sub rows give subTypeHeight = 3*72 + 4 = 220.
        m_SubGridTr.localPosition = new Vector3(m_SubGridTr.localPosition.x, m_SubGridTr.localPosition.y - ((selectIndex + 1) * SubBtnHeight), 0);
        m_SubGrid.Reposition();
        // Main buttons after the selected one move down by the sub grid height, which relies on
        // child order matching m_TypeList order.
        for (int i = 0; i < m_MainGridTr.childCount; i++)
        {
            if (i > selectIndex)
            {
                Vector3 yy = m_MainGridTr.GetChild(i).transform.localPosition;
                m_MainGridTr.GetChild(i).transform.localPosition = new Vector3(yy.x, yy.y - subTypeHeight, yy.z);
            }
        }
        m_TypeScrollView.ResetPosition();
        CheckSubRedPoint();
        // A plain user click also opens the first section of the expanded type.
        if (IsBtnSelect == false)
        {
            SubTypeClick(m_SubGridTr.GetChild(0).gameObject);
        }
        IsBtnSelect = false;
    }

    public void TypeBtnSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        TypeBtnClick(go);
    }
    /// <summary>
    /// Selects a section: hides all scroll rows and moves the highlight. In break mode it rebuilds
    /// the owned-card scroll list and stops; otherwise it restores the attribute button and combat
    /// label and fills the CardListPanel with the section.
    /// </summary>
    private void SubTypeClick(GameObject go)
    {
        if (int.TryParse(go.name, out subSelectType))
        {
            for (int i = 0; i < m_cardPanelGridTr.childCount; i++)
            {
                m_cardPanelGridTr.GetChild(i).gameObject.SetActive(false);
            }
            go.transform.Find("Select").gameObject.SetActive(true);
            go.transform.Find("NameLabel").GetComponent<UILabel>().color = Utils.GetColorByString("2D303C");

            if (LastSelectSubTab != go && LastSelectSubTab != null)
            {
                LastSelectSubTab.transform.Find("NameLabel").GetComponent<UILabel>().color = Utils.GetColorByString("B8D7FF");
                LastSelectSubTab.transform.Find("Select").gameObject.SetActive(false);
            }
            LastSelectSubTab = go;
            if (IsAboutToBreaking)
            {
                InitLoopItemList();
                return;
            }
            if (!m_AllAttOnBtn.activeSelf)
            {
                m_AllAttOnBtn.SetActive(true);
            }
            if (!m_AddCombatLabel.activeSelf)
            {
                m_AddCombatLabel.SetActive(true);
            }

            m_CardListPanel = this.CheckAndAddComp<CardListPanel>(m_chapterDetailPanel);
            m_CardListPanel.Init(FB_StarmapSectionProvider.Instance.GetDataById(subSelectType));
        }
    }

    private void SubTypeSound(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        SubTypeClick(go);
    }

    /// <summary>
    /// Builds or reuses one chapter item per section, looking sections up by ID i+1, so section IDs
    /// are expected to run 1 to N. Items tween in 0.1 s apart and unlock by player level. The icon
    /// name is "starpic_0" plus i+1, so i=0 gives "starpic_01".
    /// </summary>
    private void Init()
    {
        FB_StarmapSection ss = null;
        GameObject tableItem = null;
        StringBuilder sb = new StringBuilder();
        bool isFirstTime = (m_chapterGridTr.childCount == 0);
        for (int i = 0; i < FB_StarmapSectionProvider.Instance.ListData.Count; i++)
        {
            ss = FB_StarmapSectionProvider.Instance.GetDataById(i + 1);
            if (isFirstTime)
            {
                tableItem = NGUITools.AddChild(m_chapterGrid.gameObject, m_chapterTableItem);
            }
            else
            {
                tableItem = m_chapterGridTr.GetChild(i).gameObject;
            }
            ChapterTableItem item = this.CheckAndAddComp<ChapterTableItem>(tableItem);
            item.PlayTween(i * 0.1f);
            item.IsUnLock = (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= ss.UnlockLevel);
            sb.Remove(0, sb.Length);
            sb.Append("starpic_0").Append(i + 1);
            item.m_iconSprite.spriteName = sb.ToString();

            // Unlocked chapters are normal and show a red point when a star picture can be lit;
            // locked ones are grey, show the lock and unlock level, and never show a red point.
            if (item.IsUnLock)
            {
                item.SetNormal();
                item.m_lockIcon.SetActive(false);
                item.m_levelLimit.gameObject.SetActive(false);
                item.m_redPoint.SetActive(m_cardGameData.IsChapterHasCanLightenStarPictures(ss));
            }
            else
            {
                item.SetGray();
                item.m_lockIcon.SetActive(true);
                item.SetLevelLimit(ss.UnlockLevel);
                item.m_redPoint.SetActive(false);
            }
            item.Id = ss.ID;
            item.m_ss = ss;
            item.SetName(i, ss.Name);
            m_cardGameData.GetLightenedStarPictureListCountByChapterId(ss.ID);
            m_cardGameData.GetChapterCardCountByChapterId(ss.ID);
            UIEventListener.Get(tableItem.gameObject).onClick = TableItemOnClick;
        }
        UpdateInfo();
        m_chapterGrid.Reposition();
        // A cached value above 1000 reopens a chapter: 1003 gives child 1003 % 1000 - 1 = 2.
        // TableItemOnClick stores 1000 plus the section ID.
        if (UIManager.GetCacheUIInfo() > 1000)
        {
            int i = (UIManager.GetCacheUIInfo() % 1000) - 1;
            GameObject chapterObj = m_chapterGridTr.GetChild(i).gameObject;
            if (chapterObj != null)
            {
                TableItemOnClick(chapterObj);
            }
        }
        sb = null;
    }

    /// <summary>
    /// Refreshes red points of unlocked chapters only and remembers the first chapter that can
    /// light a picture, unless one is already remembered; SelectCanLevelChapter consumes it.
    /// </summary>
    private void UpdateChapterRedPoint()
    {
        FB_StarmapSection ss = null;
        GameObject tableItem = null;
        for (int i = 0; i < m_chapterGridTr.childCount; i++)
        {
            ss = FB_StarmapSectionProvider.Instance.GetDataById(i + 1);
            tableItem = m_chapterGridTr.GetChild(i).gameObject;
            ChapterTableItem item = this.CheckAndAddComp<ChapterTableItem>(tableItem);
            if (GameManager.gameManager.PlayerDataPool.MainPlayerBaseAttr.Level >= ss.UnlockLevel)
            {
                if (m_cardGameData.IsChapterHasCanLightenStarPictures(ss) && m_FirstCanLevelObj == null)
                {
                    m_FirstCanLevelObj = tableItem;
                }
                item.m_redPoint.SetActive(m_cardGameData.IsChapterHasCanLightenStarPictures(ss));
            }
        }
    }

    #endregion

    #region 更新片段块

    /// <summary>
    /// 更新节点信息
    /// </summary>
    public void UpdateInfo()
    {
        // Runs on Event_ShowRedPointOnCardBtn as well as from InitPanel: it refreshes the combat
        // label and chapter red points, then fires Event_UpdateCardGamePanel.
        bool hasCanLightenStarPictures = false;
        List<FB_StarmapSection> ssList = FB_StarmapSectionProvider.Instance.ListData;
        for (int i = 0; i < ssList.Count; i++)
        {
            if (!hasCanLightenStarPictures && m_cardGameData.IsChapterHasCanLightenStarPictures(ssList[i]))
            {
                hasCanLightenStarPictures = true;
            }
        }
        UpdateCombatLabel();
        UpdateChapterRedPoint();
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateCardGamePanel);
    }

    /// <summary>
    /// 更新战斗力数值
    /// </summary>
    private void UpdateCombatLabel()
    {
        // Sums a power grade over all levelled cards. Each card's level-up row has ID (card ID %
        // 120000000) * 100 + level - 1, so card 120000015 at level 3 uses 1502. A missing row is
        // logged and that card is skipped.
        List<int> differentAttrTypeStatistics = new List<int>();    //记录已统计的属性类型
        List<long> differentAttrTypeValueStatistics = new List<long>();//记录已统计的属性数值
        int powerLevel = 0;
        int bigId = 0;

        int totalPowerGrade = 0;
        List<FB_ChapterCardBase> cardBases = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < cardBases.Count; i++)
        {
            powerLevel = m_cardGameData.GetCardLevel(cardBases[i].ID);
            if (powerLevel > 0)
            {
                bigId = cardBases[i].ID % 120000000 * 100 + powerLevel - 1;
                FB_ChapterCardLevelUp forLevelUp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(bigId);
                if (forLevelUp == null)
                {
                    LogModule.ErrorLog("ChapterCardLevelUp表漏配，id: " + bigId);
                    continue;
                }
                for (int j = 0; j < forLevelUp.AttrTypeListLength; j++)
                {
                    // Values of a repeated attribute type within one row are merged into a single
                    // slot of the parallel lists.
                    if (differentAttrTypeStatistics.Contains(forLevelUp.GetAttrTypeList(j)))
                    {
                        for (int k = 0; k < differentAttrTypeStatistics.Count; k++)
                        {
                            if (differentAttrTypeStatistics[k] == forLevelUp.GetAttrTypeList(j))
                            {
                                differentAttrTypeValueStatistics[k] += forLevelUp.GetAttrValueList(j);
                                break;
                            }
                        }
                    }
                    else
                    {
                        differentAttrTypeStatistics.Add(forLevelUp.GetAttrTypeList(j));
                        differentAttrTypeValueStatistics.Add(forLevelUp.GetAttrValueList(j));
                    }
                }
            }
            // This loop runs once per card and the lists are cleared after it, so each card's
            // attributes are scaled by their ratio and truncated on their own: 250 at ratio 0.5
            // adds 125.
            for (int i2 = 0; i2 < differentAttrTypeStatistics.Count; i2++)
            {
                FB_AttrPowerBase attrPowerGrade = FB_AttrPowerBaseProvider.Instance.GetDataById(differentAttrTypeStatistics[i2]);
                if (attrPowerGrade != null)
                {
                    totalPowerGrade += (int)(differentAttrTypeValueStatistics[i2] * attrPowerGrade.Ratio);
                }

            }
            differentAttrTypeStatistics.Clear();
            differentAttrTypeValueStatistics.Clear();

        }
        m_combatPowerLabel.text = totalPowerGrade.ToString();
    }

    /// <summary>
    /// Maps the card to its chapter, then updates the progress (lit pictures out of chapter cards)
    /// on the first chapter item with that Id. Unknown cards are logged and ignored.
    /// </summary>
    private void UpdateChapterStarPictureLightedCountByCardId(int cardId)
    {
        GameObject tableItem = null;
        ChapterTableItem item = null;
        FB_ChapterCardBase ccBase = FB_ChapterCardBaseProvider.Instance.GetDataById(cardId);
        if (ccBase == null)
        {
            LogModule.ErrorLog("ChaperCardBase表數據缺失，id為： " + cardId);
            return;
        }
        int chapterId = ccBase.ChapterID;
        for (int i = 0; i < m_chapterGridTr.childCount; i++)
        {
            tableItem = m_chapterGridTr.GetChild(i).gameObject;
            item = this.CheckAndAddComp<ChapterTableItem>(tableItem);
            if (item.Id == chapterId)
            {
                item.SetProgress(m_cardGameData.GetLightenedStarPictureListCountByChapterId(chapterId), m_cardGameData.GetChapterCardCountByChapterId(chapterId));
                return;
            }
        }
    }

    /// <summary>
    /// Null is ignored, which covers SelectCanLevelChapter with nothing remembered. The sound plays
    /// even for locked items, which do nothing else. Opening a chapter caches 1000 plus its ID for
    /// Init.
    /// </summary>
    public void TableItemOnClick(GameObject tableItem)
    {
        if (tableItem == null)
        {
            return;
        }
        ChapterTableItem item = this.CheckAndAddComp<ChapterTableItem>(tableItem);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        if (item.IsUnLock)
        {
            m_chapterDetailPanel.gameObject.SetActive(true);
            if (item.m_ss != null)
            {
                this.CheckAndAddComp<CardListPanel>(m_chapterDetailPanel).Init(item.m_ss);
                UIManager.AddCacheUIInfo(1000 + item.m_ss.ID);
            }

            m_chapterListPanel.SetActive(false);
        }
    }
    /// <summary>
    /// Outside break mode a click only plays the sound. In break mode the item is rebound to its
    /// shared cached entry, and each click on a flagged card adds one to its break count.
    /// </summary>
    public void CardTableItemOnClick(GameObject tableItem)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
        CardTableItem cti = this.CheckAndAddComp<CardTableItem>(tableItem);

        if (IsAboutToBreaking)
        {
            ListCardInfo cardInfo;
            for (int i = 0; i < m_allCardInfo.Count; i++)
            {
                if (m_allCardInfo[i].Id == cti.lci.Id)
                {
                    cardInfo = m_allCardInfo[i];
                    cti.Init(cardInfo);
                    if (cardInfo.IsAboutToBreaking)
                    {
                        int breakCount4ThisCard = cti.BreakCount;
                        cti.BreakCount++;
                        cardInfo.BreakCount = cti.BreakCount;
                        // The totals change only if the item's BreakCount reads back higher than
                        // before the increment.
                        if (cti.BreakCount > breakCount4ThisCard)
                        {
                            UpdateBreakCardTipsLabel(cti.lci.Id, 1);
                        }

                        // The tip appears once the earlier count had already reached the owned
                        // count: with 2 owned, the third click shows it.
                        if (breakCount4ThisCard != 0 && breakCount4ThisCard >= cti.lci.Count)
                        {
                            //破碎数达到人物拥有数量的时候 要提示信息
                            MessageTipManager.ShowTips(11533);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Only in break mode: rebuilds the owned list, re-enables break state, which zeroes every
    /// card's count, and reselects the current tabs.
    /// </summary>
    public void UpdateCardCount()
    {
        if (IsAboutToBreaking)
        {
            InitLoopItemList();

            EnableBreakState(true);

            ShowSelectTab(selectType, subSelectType);

        }
    }
    /// <summary>
    /// Also bound to Event_UpdateBreakInfoByBatchBreakOpr with a card Id and a delta. The score
    /// total grows by DecomposeId times delta: three clicks on a card with DecomposeId 5 give 3
    /// cards and 15 score. A zero count shows text 11506.
    /// </summary>
    private void UpdateBreakCardTipsLabel(int cardId, int detaCount)
    {
        m_breakCardSum += detaCount;
        FB_CardBase itemCardBase = FB_CardBaseProvider.Instance.GetDataById(cardId);
        m_breakCardScoreSum += itemCardBase.DecomposeId * detaCount;

        if (m_breakCardSum == 0)
        {
            m_breakCardTipsLabel.text = StrDictionary.GetClientDictionaryString(11506);
        }
        else
        {
            m_breakCardTipsLabel.text = StrDictionary.GetClientDictionaryString(11514, m_breakCardSum, m_breakCardScoreSum);
        }
    }

    private int TotalCount;
    bool m_isAboutToBreak;
    public void OpenAllAttOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        InitAllAtt();
    }

    /// <summary>
    /// 显示总属性提升
    /// </summary>
    public void InitAllAtt()
    {
        // Same row lookup and merge as UpdateCombatLabel, but the lists are kept across all cards,
        // so they end as one total per attribute type. With no levelled cards it shows tip
        // 2011528; otherwise it opens the attribute tips at a fixed position.
        List<int> differentAttrTypeStatistics = new List<int>();    //记录已统计的属性类型
        List<long> differentAttrTypeValueStatistics = new List<long>();//记录已统计的属性数值
        int powerLevel = 0;
        int bigId = 0;
        FB_ChapterCardLevelUp forLevelUp;
        List<FB_ChapterCardBase> cardBases = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < cardBases.Count; i++)
        {
            powerLevel = m_cardGameData.GetCardLevel(cardBases[i].ID);
            if (powerLevel > 0)
            {
                bigId = cardBases[i].ID % 120000000 * 100 + powerLevel - 1;
                forLevelUp = FB_ChapterCardLevelUpProvider.Instance.GetDataById(bigId);
                if (forLevelUp == null)
                {
                    LogModule.ErrorLog("ChapterCardLevelUp表漏配，id: " + bigId);
                    continue;
                }
                for (int j = 0; j < forLevelUp.AttrTypeListLength; j++)
                {
                    if (differentAttrTypeStatistics.Contains(forLevelUp.GetAttrTypeList(j)))
                    {
                        for (int k = 0; k < differentAttrTypeStatistics.Count; k++)
                        {
                            if (differentAttrTypeStatistics[k] == forLevelUp.GetAttrTypeList(j))
                            {
                                differentAttrTypeValueStatistics[k] += forLevelUp.GetAttrValueList(j);
                                break;
                            }
                        }
                    }
                    else
                    {
                        differentAttrTypeStatistics.Add(forLevelUp.GetAttrTypeList(j));
                        differentAttrTypeValueStatistics.Add(forLevelUp.GetAttrValueList(j));
                    }
                }
            }
        }
        if (differentAttrTypeStatistics.Count < 1)
        {
            MessageTipManager.ShowTips(2011528);
            return;
        }
        string desc = StrDictionary.GetClientDictionaryString(2011507);//总属性加成
        Singleton<TipsManager>.Instance.ShowAttrTips(new Vector3(-385, -130, 0), differentAttrTypeStatistics, differentAttrTypeValueStatistics, desc);
    }

    public void BackBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1.0f);
        m_chapterDetailPanel.SetActive(false);
        m_chapterListPanel.SetActive(true);
        // Caching 0 stops Init from reopening a chapter on the next build.
        UIManager.AddCacheUIInfo(0);
    }

    /// <summary>
    /// Opens the chapter remembered by UpdateChapterRedPoint and forgets it, so the next refresh
    /// can pick another.
    /// </summary>
    public void SelectCanLevelChapter()
    {
        TableItemOnClick(m_FirstCanLevelObj);
        m_FirstCanLevelObj = null;
    }

    public void UpdateScore(int cardScore)
    {
        m_ScoreLabel.text = cardScore.ToString();
    }

    /// <summary>
    /// Clears every main red point, then lights the main button of each section that holds a card
    /// IsCanActive reports. The first hit in card table order becomes FirstTypeIndex when it is
    /// unset. Buttons are found by the type names given in InitPanel.
    /// </summary>
    public void CheckRedPoint()
    {
        for (int i = 0; i < m_MainGridTr.childCount; i++)
        {
            m_MainGridTr.GetChild(i).Find("RedPoint").gameObject.SetActive(false);
        }
        List<FB_ChapterCardBase> cardBases = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < cardBases.Count; i++)
        {
            if (m_cardGameData.IsCanActive(cardBases[i].ID))
            {
                for (int j = 0; j < tabStarmapSections.Count; j++)
                {
                    if (cardBases[i].ChapterID == tabStarmapSections[j].ID)
                    {
                        if (FirstTypeIndex == -1)
                        {
                            FirstTypeIndex = tabStarmapSections[j].MainGridType;
                        }
                        m_MainGridTr.Find(tabStarmapSections[j].MainGridType.ToString()).gameObject.transform.Find("RedPoint").gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only sections of the selected main type are checked. Their sub buttons must already be built
    /// and named by section ID by TypeBtnClick, since each is found by that name. The first
    /// activatable hit becomes SubFirstTypeIndex when it is unset.
    /// </summary>
    public void CheckSubRedPoint()
    {
        List<FB_ChapterCardBase> cardBases = FB_ChapterCardBaseProvider.Instance.ListData;
        for (int i = 0; i < m_SubGridTr.childCount; i++)
        {
            m_SubGridTr.GetChild(i).Find("RedPoint").gameObject.SetActive(false);
        }
        for (int i = 0; i < tabStarmapSections.Count; i++)
        {
            if (selectType == tabStarmapSections[i].MainGridType)
            {
                for (int j = 0; j < cardBases.Count; j++)
                {
                    if (cardBases[j].ChapterID == tabStarmapSections[i].ID)
                    {
                        bool isCanActive = m_cardGameData.IsCanActive(cardBases[j].ID);
                        GameObject subGo = m_SubGridTr.Find(tabStarmapSections[i].ID.ToString()).gameObject;
                        if (isCanActive)
                        {
                            if (SubFirstTypeIndex == -1)
                            {
                                SubFirstTypeIndex = tabStarmapSections[i].ID;
                            }
                            subGo.transform.Find("RedPoint").gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    #endregion
}
