/*
 * Shows the star pictures of one chapter in two tabs: pictures not yet lightened and pictures
 * already lightened, which can be redrawn. Init splits the chapter list into m_doubleList by
 * lightened state, picks the starting tab, builds the property totals and the filter drop list,
 * and then shows the chosen tab through a wrap-content helper that refreshes after a short
 * coroutine delay. The totals sum the attribute values of lightened pictures, plus any extra
 * values from redraws, keyed by property id. Choosing an entry in the drop list narrows both the
 * totals and the shown list to one property. When a single picture is lightened, its event handler
 * moves that picture between the tabs and re-applies the current filter.
 */
using Common;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class ChapterDetailInfoPanel : ComponentBase
{
    /// <summary>
    /// SetAttributes overwrites every public reference below with fixed entries 0 to 17 of the
    /// attribute list, so any inspector value is replaced and the prefab's attribute order must
    /// match those indices.
    /// </summary>
    public GameObject m_prfbPropertyTableItem;
    public UIScrollView m_newScrollView;
    public UICustomWrapContent m_wrapContent;
    public UILabel m_emptyListTipsLabel;
    public GameObject m_emptyContainer;
    public UILabel m_popupListLable;
    public Transform m_arraw;
    public UIScrollView m_propertyScrollView;
    public UIGrid m_propertyGrid;
    public Transform m_propertyGridTr;
    public GameObject m_lightenBtn;
    public GameObject m_redrawBtn;

    public GameObject m_cardShortageMsgBox;
    public GameObject m_popupListBtn;
    public GameObject m_popScrollableDropList;

    public UISprite m_chapterBgSprite;
    public UILabel m_chapterNameLabel;
    public UILabel m_chapterOrderNameLabel;
    public UILabel m_chapterCenterNameLabel;


    private ChapterTableItem m_chapterTableItem;
    private CardGameData m_cardGameData;

    /// <summary>
    /// Full chapter list from Init; every lighten update recomputes the property totals from it,
    /// not from either tab list.
    /// </summary>
    private List<ListStarPictureInfo> m_listStarPictureInfo;
    /// <summary>
    /// The list the wrap content is currently showing. It is either a tab list itself or a filtered
    /// copy made by GetListByPropertyId, and row lookups read from it.
    /// </summary>
    private List<ListStarPictureInfo> m_currentStarPictureList;
    /// <summary>
    /// Distinct attribute ids found across all chapter pictures, lightened or not; sorted ascending
    /// before the drop list is built.
    /// </summary>
    private List<int> m_allPropertyNames;
    /// <summary>
    /// Totals keyed by property id; only lightened pictures add to them.
    /// </summary>
    private Dictionary<int, ProperSumInfo> m_allPropertySum;

    private CardGamePanel m_parentPanel;
    private Vector3 m_scrollViewOrgPosit;

    private UIWrapContentHelper m_wrapContentHelper;


    private CommonStarPictureTableItem m_cspti;
    /// <summary>
    /// Label text that stands for the unfiltered view; it is the first drop list entry, and
    /// InitStarPictureTableList compares the popup label against it to choose the empty-list tip.
    /// </summary>
    private string PROPERTY_FILTER_NAME = "";

/// 点亮和重绘
    private eTabIndex m_tabIndex;
    /// <summary>
    /// Index 0 (FB_LIGHTEN) holds unlightened pictures and index 1 (FB_REDRAW) holds lightened
    /// ones; code indexes it with (int)m_tabIndex.
    /// </summary>
    private List<ListStarPictureInfo>[] m_doubleList;
    /// <summary>
    /// The list is laid out two pictures per row; GetDoubleStarPictureInfoByIndex uses this value
    /// to map a row to item positions.
    /// </summary>
    private int COLUMN_COUNT = 2;
    /// <summary>
    /// Guards the one-time setup in Awake so the helper, dictionary text and drop list are created
    /// only once.
    /// </summary>
    private bool isFirstTime = true;
    /// <summary>
    /// First entry is the no-filter text, followed by property names in ascending id order; a
    /// selection is matched by its label text, not by its position.
    /// </summary>
    private List<string> m_dropList;

    /// <summary>
    /// Binds the widgets, runs the one-time setup, then calls OnEnable directly so the event
    /// handlers are registered by the end of Awake.
    /// </summary>
    public override void Awake()
    {
        SetAttributes();
        if(isFirstTime)
        {
            isFirstTime = false;
            PROPERTY_FILTER_NAME = StrDictionary.GetClientDictionaryString(1667004);
            m_wrapContentHelper = UIWrapContentHelper.Create(m_wrapContent);
            m_scrollViewOrgPosit = m_newScrollView.transform.localPosition;
            // Zeroing the clip offset makes the list panel start unscrolled before the wrap
            // content is first refreshed.
            m_newScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
            m_dropList = new List<string>();
        }


        OnEnable();
    }
    #region Init
    /// <summary>
    /// Entry 0 is the row prefab, entries 1 to 17 are widgets, and entries 18 and 19 are the back
    /// and help buttons. The last two calls make sure the message box and drop list objects carry
    /// their components before they are shown.
    /// </summary>
    void SetAttributes()
    {
        AttributeList attrList = GetAttrList();
        m_prfbPropertyTableItem = attrList.m_lstGameObj[0];
        m_newScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
        m_wrapContent = attrList.m_lstGameObj[2].GetComponent<UICustomWrapContent>();

        m_emptyListTipsLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
        m_emptyContainer = attrList.m_lstGameObj[4];


        m_popupListLable = attrList.m_lstGameObj[5].GetComponent<UILabel>();
        m_arraw = attrList.m_lstGameObj[6].transform;

        m_propertyScrollView = attrList.m_lstGameObj[7].GetComponent<UIScrollView>();
        m_propertyGrid = attrList.m_lstGameObj[8].GetComponent<UIGrid>();
        m_propertyGridTr = m_propertyGrid.transform;


        m_lightenBtn = attrList.m_lstGameObj[9];
        m_redrawBtn = attrList.m_lstGameObj[10];

        m_cardShortageMsgBox = attrList.m_lstGameObj[11];

        m_popupListBtn = attrList.m_lstGameObj[12];
        m_popScrollableDropList = attrList.m_lstGameObj[13];

        m_chapterBgSprite = attrList.m_lstGameObj[14].GetComponent<UISprite>();
        m_chapterNameLabel = attrList.m_lstGameObj[15].GetComponent<UILabel>();
        m_chapterOrderNameLabel = attrList.m_lstGameObj[16].GetComponent<UILabel>();
        m_chapterCenterNameLabel = attrList.m_lstGameObj[17].GetComponent<UILabel>();



        attrList.m_lstGameObj[18].GetComponent<UIButton>().onClick.Add(new EventDelegate(GoBackBtnOnClick));
        attrList.m_lstGameObj[19].GetComponent<UIButton>().onClick.Add(new EventDelegate(HelpTipsBtnOnClick));

        m_lightenBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(LightenBtnOnClick));
        m_redrawBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(RedrawBtnOnClick));

        m_popupListBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(PopupListBtnOnClick));

        CheckAndAddComp<CardShortageMessageBox>(m_cardShortageMsgBox);
        CheckAndAddComp<PopScrollableDropList>(m_popScrollableDropList);
    }

    /// <summary>
    /// Rebuilds both property collections from the given list. Every attribute id other than -1
    /// goes into the name list, but only lightened pictures are summed. For example, two lightened
    /// pictures whose first attribute is id 5, with values 10 and 20, give
    /// m_allPropertySum[5].m_value = 30, plus any redraw extras.
    /// </summary>
    void UpdateAllPropertyInfo(List<ListStarPictureInfo> list)
    {
        ListStarPictureInfo lspi = null;

        if (m_allPropertySum == null)
            m_allPropertySum = new Dictionary<int, ProperSumInfo>();
        else
            m_allPropertySum.Clear();
        if (m_allPropertyNames == null)
            m_allPropertyNames = new List<int>();
        else
            m_allPropertyNames.Clear();

        int propertyKey1 = -1;
        int propertyKey2 = -1;
        for (int i = 0; i < list.Count; i++)
        {
            lspi = list[i];

            if (lspi.m_starPictureBase.Attribute1ID != -1)
            {
                propertyKey1 = lspi.m_starPictureBase.Attribute1ID;
                if (!m_allPropertyNames.Contains(lspi.m_starPictureBase.Attribute1ID))
                    m_allPropertyNames.Add(lspi.m_starPictureBase.Attribute1ID);
            }
            if (lspi.m_starPictureBase.IsDoubleAttr)
            {
                propertyKey2 = lspi.m_starPictureBase.Attribute2ID;
                if (!m_allPropertyNames.Contains(lspi.m_starPictureBase.Attribute2ID))
                    m_allPropertyNames.Add(lspi.m_starPictureBase.Attribute2ID);
            }

            // For the second attribute, AddProperty is called with index 1 so that it reads
            // Attribute2Value and the second redraw extra slot.
            if (m_cardGameData.IsLightened(lspi.m_starPictureId))
            {
                AddProperty(m_allPropertySum, propertyKey1, lspi, 0);
                if (lspi.m_starPictureBase.IsDoubleAttr)
                    AddProperty(m_allPropertySum, propertyKey2, lspi, 1);
            }
        }
    }

    /// <summary>
    /// isReset is true only from Init. It resets the popup label to the no-filter text and forces
    /// the grid to reposition. Lighten updates pass false, so the current filter text survives and
    /// the caller re-applies it afterwards.
    /// </summary>
    void UpdatePropertyTableList(bool isReset, List<ListStarPictureInfo> list)
    {
        UpdateAllPropertyInfo(list);

        m_dropList.Clear();
        m_dropList.Add(PROPERTY_FILTER_NAME);
        // Sorting the ids fixes the drop list order as ascending by property id.
        m_allPropertyNames.Sort();
        for (int i = 0; i < m_allPropertyNames.Count; i++)
        {
            m_dropList.Add(CardGameData.GetPropertyNameById(m_allPropertyNames[i]));
        }

        if (isReset)
            m_popupListLable.text = PROPERTY_FILTER_NAME;


        UpdatePropertyScollView(m_allPropertySum, isReset);


    }

    /// <summary>
    /// Reuses grid children as pooled rows. It adds rows when the dictionary outgrows the grid,
    /// hides surplus rows when it shrinks, and fills rows in ascending key order. For example, 3
    /// entries with 5 children gives count -2, so children 3 and 4 are hidden and 0 to 2 are
    /// filled. With 4 entries and 2 children, two rows are added and the grid repositions.
    /// </summary>
    void UpdatePropertyScollView(Dictionary<int, ProperSumInfo> dict, bool bForeceUpdate = false)
    {

        // An empty or null dictionary hides the whole grid but keeps its children for later reuse.
        if (dict == null || dict.Count == 0)
        {
            m_propertyGrid.gameObject.SetActive(false);
            return;
        }
        m_propertyGrid.gameObject.SetActive(true);

        GameObject node;
        int count = dict.Count - m_propertyGridTr.childCount;
        bool isCountChanged = count > 0;

        int propertyId = 0;
        PropertyTableItem children;
        // Rows are filled in key order, so the row for the lowest property id comes first.
        var dictOrderrdList = dict.OrderBy(property => { return property.Key; }).ToList();
        ProperSumInfo pti;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                node = NGUITools.AddChild(m_propertyGrid.gameObject, m_prfbPropertyTableItem);
            }
        }
        else if (count < 0)
        {
            for (int i = dict.Count; i < m_propertyGridTr.childCount; i++)
            {
                m_propertyGridTr.GetChild(i).gameObject.SetActive(false);
            }
        }

        string propertyValue;

        StringBuilder propertyStrBd = new StringBuilder();
        for (int i = 0; i < dict.Count; i++)
        {
            node = m_propertyGridTr.GetChild(i).gameObject;
            pti = dictOrderrdList[i].Value;
            children = CheckAndAddComp<PropertyTableItem>(node);
            if (children == null)
                children = CheckAndAddComp<PropertyTableItem>(node);
            children.gameObject.SetActive(true);

            // The property id is looked up again from the display name so the value is formatted
            // for its EPropertyType.
            propertyId = CardGameData.GetPropertyIdByName(pti.m_name);


            // One builder is cleared and reused for every row; each value is shown with a leading
            // plus sign.
            propertyStrBd.Remove(0, propertyStrBd.Length);
            propertyStrBd.Append("+").Append(UIManager.GetAttrValueTxt(pti.m_value, (EPropertyType)propertyId, 0));
            propertyValue = propertyStrBd.ToString();

            children.m_nameLabel.text = pti.m_name;
            children.m_valueLabel.text = propertyValue;

        }


        // Repositioning and resetting the scroll only when rows were added or the caller forces it
        // keeps the user's scroll position during plain value updates.
        if (isCountChanged || bForeceUpdate)
        {
            m_propertyGrid.RepositionNow = true;
            m_propertyScrollView.ResetPosition();
        }
        propertyStrBd = null;
    }

    /// <summary>
    /// Creates or accumulates the total for property nId. Ids whose name lookup returns an empty
    /// string are skipped. index 0 or 1 chooses which attribute value and which redraw extra slot
    /// to add.
    /// </summary>
    void AddProperty(Dictionary<int, ProperSumInfo> dict, int nId, ListStarPictureInfo lspi, int index)
    {
        ProperSumInfo pti = null;
        string name = CardGameData.GetPropertyNameById(nId);
        if (name != "")
        {
            if (dict.ContainsKey(nId))
                pti = dict[nId];
            else
            {
                pti = new ProperSumInfo();
                dict.Add(nId, pti);
            }

            pti.m_propertyId = CardGameData.GetPropertyIdByName(name);
            pti.m_name = name;
            if (index == 0)
                pti.m_value += lspi.m_starPictureBase.Attribute1Value;
            else
                pti.m_value += lspi.m_starPictureBase.Attribute2Value;


            // Redrawn pictures add the extra value stored for that attribute slot on top of the
            // base value.
            if (m_cardGameData.IsRedrawed(lspi.m_starPictureId))
                pti.m_value += m_cardGameData.GetExtraProperty(lspi.m_starPictureId, index);

        }


    }

    /// <summary>
    /// One row of the totals grid: property id, display name and running sum, starting at zero.
    /// </summary>
    class ProperSumInfo
    {
        public int m_propertyId;
        public string m_name;
        public int m_value;

        public ProperSumInfo()
        {
            m_value = 0;
        }
    }

    /// <summary>
    /// Orders totals by descending property id: it returns 1 when y has the larger id, so larger
    /// ids sort first.
    /// </summary>
    class SortedByPropertyId : IComparer<ProperSumInfo>
    {
        public int Compare(ProperSumInfo x, ProperSumInfo y)
        {
            if (y.m_propertyId > x.m_propertyId)
                return 1;
            else if (x.m_propertyId == y.m_propertyId)
                return 0;
            else
                return -1;
        }
    }


    public void TargetItemOnClick(GameObject targetItem)
    {
    }



    #endregion Init

    #region ListenMessage
    /// <summary>
    /// Reports a failed challenge for the picture that m_cspti currently returns; SuccessChallenge
    /// differs only in isSuccess.
    /// </summary>
    void FailedChallenge()
    {
        CG_StarPicture_GetChallengeResult_Ask req = new CG_StarPicture_GetChallengeResult_Ask();
        req.starPictureId = m_cspti.GetCurrentListStarPictureInfo().m_starPictureId;
        req.isSuccess = false;
        NetworkSystem.Instance.SendMessage(req);
    }

    void SuccessChallenge()
    {
        CG_StarPicture_GetChallengeResult_Ask req = new CG_StarPicture_GetChallengeResult_Ask();
        req.starPictureId = m_cspti.GetCurrentListStarPictureInfo().m_starPictureId;
        req.isSuccess = true;
        NetworkSystem.Instance.SendMessage(req);
    }


    /// <summary>
    /// Handler for Event_UpdateSingleLightenState. It recomputes the totals with isReset false,
    /// moves the first matching picture from the lighten list to the redraw list, and re-sorts both
    /// lists. It then re-applies the current filter, which refreshes both the grid and the shown
    /// list. If the id is not in the lighten list, only the re-sort happens.
    /// </summary>
    void UpdateLightenState(int starPictureId, List<int> cardsId, byte[] cardsAmount)
    {

        UpdatePropertyTableList(false,m_listStarPictureInfo);

        int count = m_doubleList[0].Count;
        for (int i = 0; i < count; i++)
        {
            if(starPictureId==m_doubleList[0][i].m_starPictureId)
            {
                m_doubleList[1].Add(m_doubleList[0][i]);
                m_doubleList[0].RemoveAt(i);
                break;
            }
        }
        m_doubleList[0].Sort(new SortedByLightenable());
        m_doubleList[1].Sort(new SortedByRedrawable());

        CommonPopupListValueChange();
    }

    void OnPopListCloseFinished()
    {
        m_popScrollableDropList.gameObject.SetActive(false);
    }
    #endregion ListenMessage

    #region UIEvent
    /// <summary>
    /// Acts as a toggle. If the drop list is already active, it closes it if it is showing and
    /// returns without a sound; otherwise it animates the list open and shows the current
    /// m_dropList.
    /// </summary>
    public void PopupListBtnOnClick()
    {
        PopScrollableDropList popScrollDropList = m_popScrollableDropList.GetComponent<PopScrollableDropList>();
        if (m_popScrollableDropList.gameObject.activeSelf)
        {
            if (popScrollDropList.IsOnShow())
                popScrollDropList.CloseUI();
            return;
        }

        //拉弹动画
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.UIAnimationStyle.PopFromCenter, m_popScrollableDropList.gameObject);


        popScrollDropList.ShowUI(m_dropList, DropListItemOnClick, OnClosePopScrollableDropListUI);



        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundKey.UI_CLICK);
    }

    /// <summary>
    /// Takes the selected text from the item's "Label" child. Picking the entry already shown does
    /// nothing; a new one becomes the popup label text, which drives the filter.
    /// </summary>
    void DropListItemOnClick(GameObject go)
    {
        if (go == null)
            return;
        var node = go.transform.Find("Label");
        var label = node.GetComponent<UILabel>();

        if (label == null)
            return;

        if (this.m_popupListLable.text == label.text)
            return;

        this.m_popupListLable.text = label.text;

        CommonPopupListValueChange();


    }

    public void OnClosePopScrollableDropListUI()
    {

    }


    /// <summary>
    /// Also registered in OnEnable for the return-to-main-panel and close-chapter-panel events; the
    /// object is deactivated only after the close animation finishes.
    /// </summary>
    public void GoBackBtnOnClick()
    {
        UIAnimationUtil.CommonCloseUI(gameObject, OnCloseFinished);
    }
    void OnCloseFinished()
    {
        gameObject.SetActive(false); ;
    }

    /// <summary>
    /// Returns a new list of the current tab's pictures that have propertyId as either attribute,
    /// keeping the tab list's sorted order.
    /// </summary>
    List<ListStarPictureInfo> GetListByPropertyId(int propertyId)
    {
        List<ListStarPictureInfo> list = new List<ListStarPictureInfo>();
        ListStarPictureInfo lspi = null;

        var currList = m_doubleList[(int)m_tabIndex];
        int count = currList.Count;
        for (int i = 0; i < count; i++)
        {
            lspi = currList[i];
            if (lspi.m_starPictureBase.Attribute1ID == propertyId || lspi.m_starPictureBase.Attribute2ID == propertyId)
                list.Add(lspi);
        }


        return list;
    }

    /// <summary>
    /// Maps the popup label text to a property id, where -1 means no filter. When filtered, the
    /// grid shows only that property's total, or is hidden if no lightened picture has it, and the
    /// list is narrowed. When unfiltered, it shows all totals and the whole tab list.
    /// </summary>
    void CommonPopupListValueChange()
    {
        int popPpropertyId = CardGameData.GetPropertyIdByName(m_popupListLable.text);
        if (popPpropertyId != -1)
        {
            var list = GetListByPropertyId(popPpropertyId);
            Dictionary<int, ProperSumInfo> dict = new Dictionary<int, ProperSumInfo>();
            if (m_allPropertySum.ContainsKey(popPpropertyId))
                dict.Add(popPpropertyId, m_allPropertySum[popPpropertyId]);


            UpdatePropertyScollView(dict, true);
            InitStarPictureTableList(list);
        }
        else
        {
            UpdatePropertyScollView(m_allPropertySum, true);
            InitStarPictureTableList(m_doubleList[(int)m_tabIndex]);
        }
    }

    public void OnPopupListValueChange()
    {

    }

    /// <summary>
    /// Plays the back sound and leaves the actual closing to the parent panel.
    /// </summary>
    public void CloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundKey.UI_BACK);
        m_parentPanel.CloseBtnOnClick();
    }

    /// <summary>
    /// Returns the one or two pictures in a row of the two-column layout. With 5 items, row 0 gives
    /// items 0 and 1, and row 2 gives item 4 alone. Row 3 fails the first check because 5/2 = 2
    /// &lt; 3. With 4 items, row 2 passes that check but is caught because index1 = 4 &gt;= 4.
    /// </summary>
    List<ListStarPictureInfo> GetDoubleStarPictureInfoByIndex(int index)
    {
        if (m_currentStarPictureList == null || m_currentStarPictureList.Count == 0)
            return null;

        if (index < 0)
            return null;

        if (m_currentStarPictureList.Count / COLUMN_COUNT < index)
            return null;


        int index1 = index * COLUMN_COUNT;
        if (index1 >= m_currentStarPictureList.Count)
            return null;

        List<ListStarPictureInfo> list = new List<ListStarPictureInfo>();
        list.Add(m_currentStarPictureList[index1]);
        if((index1+1)<m_currentStarPictureList.Count)
            list.Add(m_currentStarPictureList[index1 + 1]);

        return list;
    }

    void ShowProperDescTips(GameObject go, string msg, Vector3 offset)
    {
    }


    #endregion UIEvent

    #region Init
    /// <summary>
    /// Prepares the panel for one chapter. The order matters: SeperateList must run before
    /// SwitchBtn, because the tab choice reads the lighten list. UpdatePropertyTableList(true) also
    /// resets the popup label before InitStarPictureTableList reads it for the empty-list tip.
    /// </summary>
    public void Init(CardGamePanel parentPanel, ChapterTableItem cti)
    {
        StringBuilder tempStrBuilder = new StringBuilder();
        // The sprite name is "starpic_0" plus the sprite index plus one; for example, sprite index
        // 2 gives "starpic_03".
        tempStrBuilder.Append("starpic_0").Append(cti.GetSpriteIndex() + 1);
        m_chapterBgSprite.spriteName = tempStrBuilder.ToString();
        m_chapterOrderNameLabel.text = cti.m_ss.OrderName;
        m_chapterNameLabel.text = cti.GetName();
        // The centre label joins the order name and the chapter name with a middle dot; the pooled
        // builder is returned right after use.
        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append(m_chapterOrderNameLabel.text);
        strBuilder.Append("·");
        strBuilder.Append(cti.GetName());
        string centerName = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        m_chapterCenterNameLabel.text = centerName;

        m_parentPanel = parentPanel;
        m_cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
        m_chapterTableItem = cti;

        // The two tab lists are created on the first Init and cleared on later calls, so the same
        // list objects are reused across chapters.
        if (m_doubleList == null)
        {
            m_doubleList = new List<ListStarPictureInfo>[2];
            m_doubleList[0] = new List<ListStarPictureInfo>();
            m_doubleList[1] = new List<ListStarPictureInfo>();
        }
        else
        {
            if (m_doubleList[0] != null)
                m_doubleList[0].Clear();
            if (m_doubleList[1] != null)
                m_doubleList[1].Clear();
        }

        m_listStarPictureInfo = m_cardGameData.GetStarPictureListByChapterId(cti.Id);

        SeperateList(m_listStarPictureInfo);

        // A pending request to open on a specific picture is consumed here. The panel opens on the
        // lighten tab only if that picture is still unlightened, otherwise on the redraw tab.
        // Without a request, it opens on the lighten tab when that tab has any entries.
        if (m_cardGameData.ShouldOpenPanel)
        {
            m_cardGameData.ShouldOpenPanel = false;
            SwitchBtn(IsStarPictureInLightenList(m_cardGameData.OpenPanelForStarPictureId));
        }
        else
        {
            SwitchBtn(m_doubleList[(int)eTabIndex.FB_LIGHTEN].Count > 0);
        }

        UpdatePropertyTableList(true,m_listStarPictureInfo);
        InitStarPictureTableList(m_doubleList[(int)m_tabIndex]);
        tempStrBuilder = null;
    }

    /// <summary>
    /// Linear search of the lighten tab list by picture id.
    /// </summary>
    bool IsStarPictureInLightenList(int starPictureId)
    {
        int count= m_doubleList[(int)eTabIndex.FB_LIGHTEN].Count;
        for (int i = 0; i < count; i++)
        {
            if (m_doubleList[(int)eTabIndex.FB_LIGHTEN][i].m_starPictureId== starPictureId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Splits pictures by lightened state and sorts each tab list with its comparer after every
    /// add, so both lists stay ordered.
    /// </summary>
    void SeperateList(List<ListStarPictureInfo> list)
    {
        int count = list.Count;
        for (int i = 0; i < count; i++)
        {
            if (!m_cardGameData.IsLightened(list[i].m_starPictureId))
            {
                m_doubleList[(int)eTabIndex.FB_LIGHTEN].Add(list[i]);
                m_doubleList[(int)eTabIndex.FB_LIGHTEN].Sort(new SortedByLightenable());
            }
            else
            {
                m_doubleList[(int)eTabIndex.FB_REDRAW].Add(list[i]);
                m_doubleList[(int)eTabIndex.FB_REDRAW].Sort(new SortedByRedrawable());
            }
        }
    }
    /// <summary>
    /// Stores the given list by reference as the shown list. An empty list shows the empty
    /// container with one of three tips: lighten tab unfiltered, lighten tab filtered, or redraw
    /// tab. A non-empty list restarts DelayRefresh so only one refresh is pending.
    /// </summary>
    void InitStarPictureTableList(List<ListStarPictureInfo> list)
    {
        m_currentStarPictureList = list;

        if (m_currentStarPictureList.Count == 0)
        {
            m_emptyContainer.gameObject.SetActive(true);
            if (m_tabIndex == eTabIndex.FB_LIGHTEN)
            {
                if (m_popupListLable.text == PROPERTY_FILTER_NAME)
                    m_emptyListTipsLabel.text = StrDictionary.GetClientDictionaryString(11526);
                else
                    m_emptyListTipsLabel.text = StrDictionary.GetClientDictionaryString(11535);
            }
            else
                m_emptyListTipsLabel.text = StrDictionary.GetClientDictionaryString(11527);

            m_newScrollView.gameObject.SetActive(false);

        }
        else
        {
            m_emptyContainer.gameObject.SetActive(false);
            m_newScrollView.gameObject.SetActive(true);

            RemoveCoroutine(DelayRefresh());
            AddAndProcessCoroutine(DelayRefresh());
        }
    }

    /// <summary>
    /// Waits 0.01 seconds of scaled time before resetting the scroll and refreshing the wrap
    /// content. The count is read after the wait, so it reflects the latest shown list.
    /// </summary>
    IEnumerator DelayRefresh()
    {
        yield return new WaitForSeconds(0.01f);
        m_wrapContentHelper.ResetScroll();
        m_wrapContentHelper.Refresh(m_currentStarPictureList.Count);
    }

    /// <summary>
    /// Sets the tab and toggles each button's Selected and UnSelected children, so exactly one
    /// button looks selected.
    /// </summary>
    void SwitchBtn(bool isSelectLighten)
    {
        if(isSelectLighten)
        {
            m_tabIndex = eTabIndex.FB_LIGHTEN;
        }
        else
        {
            m_tabIndex = eTabIndex.FB_REDRAW;
        }
        m_lightenBtn.transform.Find("Selected").gameObject.SetActive(isSelectLighten);
        m_lightenBtn.transform.Find("UnSelected").gameObject.SetActive(!isSelectLighten);
        m_redrawBtn.transform.Find("Selected").gameObject.SetActive(!isSelectLighten);
        m_redrawBtn.transform.Find("UnSelected").gameObject.SetActive(isSelectLighten);
    }
    /// <summary>
    /// Keeps the current filter across a tab switch. With no filter, both lists are re-sorted
    /// first, since the comparers read current card data each time they compare.
    /// </summary>
    void CommonTabBtnOnClick()
    {
        int popPpropertyId = CardGameData.GetPropertyIdByName(m_popupListLable.text);
        if (popPpropertyId != -1)
        {
            var list = GetListByPropertyId(popPpropertyId);
            InitStarPictureTableList(list);
        }
        else
        {
            m_doubleList[(int)eTabIndex.FB_LIGHTEN].Sort(new SortedByLightenable());
            m_doubleList[(int)eTabIndex.FB_REDRAW].Sort(new SortedByRedrawable());
            InitStarPictureTableList(m_doubleList[(int)m_tabIndex]);
        }
    }
    /// <summary>
    /// Clicking the tab that is already active only plays the click sound.
    /// </summary>
    public void LightenBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundKey.UI_CLICK);
        if (m_tabIndex == eTabIndex.FB_LIGHTEN)
        {
            return;
        }
        SwitchBtn(true);
        CommonTabBtnOnClick();

    }

    public void RedrawBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundKey.UI_CLICK);
        if (m_tabIndex == eTabIndex.FB_REDRAW)
        {
            return;
        }
        SwitchBtn(false);
        CommonTabBtnOnClick();
    }

    /// <summary>
    /// Plays the pop animation, then fills the message box with the picture, texts and card list.
    /// </summary>
    public void ShowCardShortageMsgBox(ListStarPictureInfo lspi, string title, string content, List<ListCardInfo> list)
    {

        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.UIAnimationStyle.PopFromCenter, m_cardShortageMsgBox.gameObject);

        CardShortageMessageBox cardShortageMessageBox = CheckAndAddComp<CardShortageMessageBox>(m_cardShortageMsgBox);

        cardShortageMessageBox.Init(lspi, title, content, list);
    }

    public void ShowCardTipsPanel(int nCardId)
    {
    }
    #endregion Init

    public void HelpTipsBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundKey.UI_CLICK);
        // Literal backslash-n sequences in the dictionary text are turned into real line breaks
        // before the help box opens.
        string tips = StrDictionary.GetClientDictionaryString(11532).Replace("\\n", "\n");
        string title = StrDictionary.GetClientDictionaryString(11531);
        HelpTipsUI.OpenWaitBox(tips, title, NGUIText.Alignment.Left);
    }

    /// <summary>
    /// Registers the lighten-update handler and the two events that close the panel; OnDisable
    /// removes exactly the same three.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int, List<int>, byte[]>(EEventType.Event_UpdateSingleLightenState, UpdateLightenState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_GetBackToCardMainPanel, GoBackBtnOnClick);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CloseChapterDetailPanel, GoBackBtnOnClick);

    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, List<int>, byte[]>(EEventType.Event_UpdateSingleLightenState, UpdateLightenState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_GetBackToCardMainPanel, GoBackBtnOnClick);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CloseChapterDetailPanel, GoBackBtnOnClick);
    }

    /// <summary>
    /// Calls OnDisable so the event handlers are removed when the panel is destroyed.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
    }
    /// <summary>
    /// Values 0 and 1 are used directly as indices into m_doubleList.
    /// </summary>
    enum eTabIndex

    {
        FB_LIGHTEN,
        FB_REDRAW,
    }
    /// <summary>
    /// Puts pictures with enough cards before those without, and orders each group by descending
    /// Quality. For example, x with enough cards at Quality 3 and y without at Quality 5 gives -1 -
    /// 2 = -3, so x comes first. If both have enough cards, 5 - 3 = 2 puts y first.
    /// </summary>
    class SortedByRedrawable : IComparer<ListStarPictureInfo>
    {
        public int Compare(ListStarPictureInfo x, ListStarPictureInfo y)
        {
            CardGameData cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
            if ((cardGameData.IsCardEnoughForStarPicture(x.m_starPictureBase) && cardGameData.IsCardEnoughForStarPicture(y.m_starPictureBase))
                || (!cardGameData.IsCardEnoughForStarPicture(x.m_starPictureBase) && !cardGameData.IsCardEnoughForStarPicture(y.m_starPictureBase)))
            {
                return y.m_starPictureBase.Quality - x.m_starPictureBase.Quality;
            }
            else if (cardGameData.IsCardEnoughForStarPicture(x.m_starPictureBase) && !cardGameData.IsCardEnoughForStarPicture(y.m_starPictureBase))
            {
                return -1 + -Math.Abs(y.m_starPictureBase.Quality - x.m_starPictureBase.Quality);
            }
            else
                return 1 + Math.Abs(y.m_starPictureBase.Quality - x.m_starPictureBase.Quality);
        }
    }
    /// <summary>
    /// Uses the same ordering as SortedByRedrawable: pictures with enough cards first, then higher
    /// Quality first within each group.
    /// </summary>
    class SortedByLightenable : IComparer<ListStarPictureInfo>
    {
        public int Compare(ListStarPictureInfo x, ListStarPictureInfo y)
        {
            CardGameData cardGameData = GameManager.gameManager.PlayerDataPool.CardGameData;
            if ((cardGameData.IsCardEnoughForStarPicture(x.m_starPictureBase) && cardGameData.IsCardEnoughForStarPicture(y.m_starPictureBase))
                || (!cardGameData.IsCardEnoughForStarPicture(x.m_starPictureBase) && !cardGameData.IsCardEnoughForStarPicture(y.m_starPictureBase)))
            {
                return y.m_starPictureBase.Quality - x.m_starPictureBase.Quality;
            }
            else if (cardGameData.IsCardEnoughForStarPicture(x.m_starPictureBase) && !cardGameData.IsCardEnoughForStarPicture(y.m_starPictureBase))
            {
                return -1 + -Math.Abs(y.m_starPictureBase.Quality - x.m_starPictureBase.Quality);
            }
            else
                return 1 + Math.Abs(y.m_starPictureBase.Quality - x.m_starPictureBase.Quality);
        }
    }
}
