/*
 * Drives a title browsing panel: a left scroll view holding a fixed overview tab followed by one
 * tab per title class, a sub grid of titles that opens under the selected class tab, a right side
 * that can show one of three panels, and a preview of the player's title graphic. Awake binds the
 * widgets from the attribute list, then Start positions the preview and Init builds the left tabs,
 * then OnEnable registers events, requests the title list and resets the selection to the overview
 * tab. Clicking a class tab starts the delayCall coroutine. delayCall builds that class's titles
 * from GetTitleListByClassId, lays them out, picks an item to open and pushes the later tabs down.
 * Read flags in HonorData.m_titleReadFlagDict drive the red points on the sub items and tabs,
 * where a false value means unread.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;


public class TitlePanel : ComponentBase
{
    /// <summary>
    /// Chooses what SetActivePanel shows on the right. TOTAL shows the main right panel, SUB_TITLE
    /// shows the details of a clicked sub item, and CHANGE_TITLE shows the separately loaded
    /// change-title panel.
    /// </summary>
    public enum ePanelType
    {
        TOTAL,
        SUB_TITLE,
        CHANGE_TITLE
    };

    public GameObject m_mainRightPanel;
    public GameObject m_subRightPanel;
    public UIScrollView m_mainTypeScrollView;
    public UIGrid m_mainTypeGrid;
    public UIGrid m_subTypeGrid;
    public Transform m_mainTypeGridTr;
    public Transform m_subTypeGridTr;
    public GameObject m_prfbMainTitleTableItemBtn;
    public GameObject m_prfbSubTitleTableItemBtn;

    /// <summary>
    /// Stays null until OnClickChangeTitleBtnBackCall assigns the loaded instance. SetActivePanel
    /// uses the null check to choose between loading the panel and reusing it.
    /// </summary>
    GameObject m_changeTitlePanel = null;

    HonorData m_honorData = null;

    /// <summary>
    /// Caches the EffectName last applied to the effect animation, so the atlas and name prefix are
    /// only reassigned when the effect changes. It starts empty, so the first non-empty effect is
    /// always applied.
    /// </summary>
    string effectName = "";
    GameObject m_effectPoint;
    UILabel m_wareBtnDisLabel = null;

    MainTitleTableItemBtn m_currentMainSelectItem;
    SubTitleTableItemBtn m_currentSubSelectItem;
    List<MainTitleTableItemBtn> m_mainBtnList;
    List<SubTitleTableItemBtn> m_subBtnList;

    TitleWarePanel m_wareTitlePanel = null;

    const int SPRINT_OFFSET = 2;
    /// <summary>
    /// Local position of the main scroll view, captured once the left list is first laid out.
    /// Springs that return the view to its start use it as their target.
    /// </summary>
    Vector3 m_orgMainScrollViewPos;
    int m_currentSelectSubItemIndex;
    /// <summary>
    /// Set to true on every main tab click and cleared only when a tab near the bottom is
    /// collapsed. While it is true, tab and sub item clicks call ReturnOldScrollViewPosition.
    /// </summary>
    bool m_isReturnOldScrollViewPosition = true;

    /// <summary>
    /// Value yielded at the start of delayCall, before the sub list is built.
    /// </summary>
    const int FRAMES_TO_DELAY = 5;

    int m_subClassId = 0;
    int m_subAchvedPointSum = 0;

    UILabel m_heroNameLabel;
    UILabel m_heroTitleNameLabel;
    UISprite m_heroTitleImageSprite;

    Transform m_titleShowRootGo;
    Transform m_titleObj;

    /// <summary>
    /// Empty node passed with the sub grid to the HideChildren and HideChild calls that hide sub
    /// title items.
    /// </summary>
    GameObject itemRoot01;

    /// <summary>
    /// Empty node passed with the main grid to HideChildren and GetChild when the main tab buttons
    /// are rebuilt.
    /// </summary>
    GameObject itemRoot02;

    SpringPanel m_scrollViewSpringPanel;
    UISprite m_effectSprite;
    UISpriteAnimation m_effectAnimation;

    /// <summary>
    /// Holds the ids of sub panels that have already been attached. A load callback that finds its
    /// id here recycles the new instance instead of attaching it. OnDestroy clears the list.
    /// </summary>
    List<int> m_AlreadyLoadElement;

    /// <summary>
    /// Titles of the class tab that is currently open, assigned in delayCall.
    /// </summary>
    List<SMDTitleUnitData> list;
    GameObject m_RightTweenRoot;
    GameObject m_LeftTweenRoot;

    /// <summary>
    /// Spring target that ReturnOldScrollViewPosition(false) uses. Each main tab click resets it to
    /// m_orgMainScrollViewPos, and the collapse branch may replace it with a lifted position.
    /// </summary>
    Vector3 m_scrollViewMovePosition = Vector3.zero;
    private string m_WuChengHao;
    /// <summary>
    /// The order matters. SetAttributes binds every field before Start and Init use them, and Init
    /// fills m_mainBtnList, which OnEnable's RestorLeftScrollView indexes.
    /// </summary>
    public override void Awake()
    {
        m_WuChengHao = StrDictionary.GetClientDictionaryString(2010215);
        m_AlreadyLoadElement = new List<int>();
        SetAttributes();
        Start();
        OnEnable();
    }

    private void SetAttributes()
    {
        // The attribute list indices are fixed. Indices 0 to 6 are the scroll view, grids, prefabs
        // and right panels, 8 is the change-title button, 10 to 17 are preview widgets and 21 and
        // 22 are tween roots. Index 17 supplies both the effect sprite and its animation.
        AttributeList attrList = GetAttrList();
        m_mainTypeScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
        m_mainTypeGrid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
        m_subTypeGrid = attrList.m_lstGameObj[2].GetComponent<UIGrid>();
        m_prfbMainTitleTableItemBtn = attrList.m_lstGameObj[3];
        m_prfbSubTitleTableItemBtn = attrList.m_lstGameObj[4];
        m_mainRightPanel = attrList.m_lstGameObj[5];
        m_subRightPanel = attrList.m_lstGameObj[6];

        m_heroNameLabel = attrList.m_lstGameObj[10].GetComponent<UILabel>();
        m_heroTitleNameLabel = attrList.m_lstGameObj[11].GetComponent<UILabel>();
        m_heroTitleImageSprite = attrList.m_lstGameObj[12].GetComponent<UISprite>();

        m_effectPoint = attrList.m_lstGameObj[13];
        m_wareBtnDisLabel = attrList.m_lstGameObj[14].GetComponent<UILabel>();
        
        m_titleShowRootGo = attrList.m_lstGameObj[15].transform;
        m_titleObj = attrList.m_lstGameObj[16].transform;
        m_effectSprite = attrList.m_lstGameObj[17].GetComponent<UISprite>();
        m_effectAnimation = attrList.m_lstGameObj[17].GetComponent<UISpriteAnimation>();

        // The null checks stop a repeated call from creating extra empty nodes.
        if (itemRoot01==null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(gameObject);
        }

        if (itemRoot02 == null)
        {
            itemRoot02 = UIManager.CreateEmptyNode(gameObject);
        }

        m_LeftTweenRoot = attrList.m_lstGameObj[21];
        m_RightTweenRoot = attrList.m_lstGameObj[22];

        // Makes sure the right panel components exist. SetActivePanel later fetches the same
        // components with CheckAndAddComp.
        CheckAndAddComp<TitleMainRightPanel>(m_mainRightPanel);
        CheckAndAddComp<TitleSubRightPanel>(m_subRightPanel);
        GameObject changeTitleBtn = attrList.m_lstGameObj[8];
        changeTitleBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(new EventDelegate.Callback(ChangeTitleBtnOnClick)));
        m_mainTypeGridTr = m_mainTypeGrid.transform;
        m_subTypeGridTr = m_subTypeGrid.transform; 
    }


    void Start()
    {
        SetPlayerTitleShowPosition();
        Init();
    }

    public void Init()
    {
        // Hides the sub items before the left list is rebuilt. m_honorData is cached here and read
        // by every later handler. The two button lists are recreated, so FillLefScrollView must
        // run after this.
        NGUITools.HideChildren(m_subTypeGrid.gameObject, itemRoot01);
        m_honorData = GameManager.gameManager.PlayerDataPool.HonorData; 

        m_mainBtnList = new List<MainTitleTableItemBtn>();
        m_subBtnList = new List<SubTitleTableItemBtn>();
        m_currentSelectSubItemIndex = -1;

        SetPlayerNameAndTitleShow();
        FillLefScrollView();
    }

    void SetPlayerTitleShowPosition()
    {
        // Moves m_titleObj according to MainPlayer.MenPai. Values 20 and 30 only set y to 0,
        // values 10 and 40 set both x and y, and any other value leaves the position unchanged. z
        // is kept in every case.
        int profession = Singleton<ObjManager>.Instance.MainPlayer.MenPai;
        switch (profession)
        {
            case 10:
                m_titleObj.localPosition = new Vector3(-35, 10, m_titleObj.localPosition.z);
                break;
            case 20:
                m_titleObj.localPosition = new Vector3(m_titleObj.localPosition.x, 0, m_titleObj.localPosition.z);
                break;
            case 30:
                m_titleObj.localPosition = new Vector3(m_titleObj.localPosition.x, 0, m_titleObj.localPosition.z);
                break;
            case 40:
                m_titleObj.localPosition = new Vector3(-17, -55, m_titleObj.localPosition.z);
                break;
            default:
                break;
        }
    }

    void SetPlayerNameAndTitleShow()
    {
        // Resets the preview from HonorData.CurrentTitleId. The name label is filled but kept
        // hidden. This method is also the handler for Event_UpdatePlayerShowTitleSprite.
        m_effectPoint.SetActive(false);

        m_heroNameLabel.text = Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.RoleName;
        m_heroNameLabel.gameObject.SetActive(false);

        var currentTitle = FB_TitleBaseProvider.Instance.GetDataById(GameManager.gameManager.PlayerDataPool.HonorData.CurrentTitleId);

        if (null != currentTitle)
        {
            // When the player has a guild name, the label takes the title built by
            // MakeGuildTitleName instead of the table Name. With no title record it takes a
            // fallback dictionary string.
            if (string.IsNullOrEmpty(GameManager.gameManager.PlayerDataPool.GuildName) == false)
            {
                int unguildname = GameManager.gameManager.PlayerDataPool.GuildPosition;

                m_heroTitleNameLabel.text = GameManager.gameManager.PlayerDataPool.HonorData.MakeGuildTitleName(GameManager.gameManager.PlayerDataPool.GuildName, unguildname);
            }
            else
            {
                m_heroTitleNameLabel.text = currentTitle.Name;
            }
        }
        else
        {
            m_heroTitleNameLabel.text = StrDictionary.GetClientDictionaryString(1667028);
        }
        
        // Hides both preview widgets and returns early when the text matches m_WuChengHao, when
        // there is no title record, or when the title ID is 0. In every other case the label stays
        // hidden too, and the title is shown only through the effect or the icon.
        if(m_heroTitleNameLabel.text.Equals(m_WuChengHao) || currentTitle == null || currentTitle.ID == 0)
        {
            m_heroTitleNameLabel.gameObject.SetActive(false);
            m_heroTitleImageSprite.gameObject.SetActive(false);
            return;
        }

        m_heroTitleNameLabel.gameObject.SetActive(false);
        
        // A title with an EffectName plays the sprite animation and hides the icon. Otherwise the
        // static icon is shown, so only one of the two is active.
        if (string.IsNullOrEmpty(currentTitle.EffectName) == false)
        {
            if (effectName != currentTitle.EffectName)
            {
                UIManager.SetTitleAtlas(m_effectSprite, currentTitle.AtlasId);
                m_effectAnimation.namePrefix = currentTitle.EffectName;
                effectName = currentTitle.EffectName;
            }
            m_effectPoint.SetActive(true);
            m_heroTitleImageSprite.gameObject.SetActive(false);
        }
        else
        {
            m_heroTitleImageSprite.spriteName = currentTitle.Icon;
            // Resizes the sprite to the icon's own pixel size, because icons can differ in size.
            m_heroTitleImageSprite.MakePixelPerfect();
            m_heroTitleImageSprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// TOTAL and SUB_TITLE each switch between the two right panels and hide the change-title panel
    /// if it has been loaded. TOTAL also re-initialises the main panel and refreshes the tab red
    /// points.
    /// </summary>
    public void SetActivePanel(ePanelType type, SubTitleTableItemBtn stti = null)
    {
        switch (type)
        {
            case ePanelType.TOTAL:
                m_mainRightPanel.gameObject.SetActive(true);
                m_subRightPanel.gameObject.SetActive(false);
                if (m_wareTitlePanel != null)
                {
                    m_wareTitlePanel.gameObject.SetActive(false);
                }
                {
                    var panel = CheckAndAddComp<TitleMainRightPanel>(m_mainRightPanel);
                    panel.Init();
                    UpdateRedPoints();
                }
                
                break;
            case ePanelType.SUB_TITLE:
                {
                    m_mainRightPanel.gameObject.SetActive(false);
                    m_subRightPanel.gameObject.SetActive(true);
                    if (m_wareTitlePanel != null)
                    {
                        m_wareTitlePanel.gameObject.SetActive(false);
                    }
                    var panel = CheckAndAddComp<TitleSubRightPanel>(m_subRightPanel);

                    // When SubTitleTableItemBtnOnClick makes this call, stti and
                    // m_currentSubSelectItem are the same item, because that handler assigns the
                    // selection first.
                    panel.Init(stti,m_currentSubSelectItem, m_subTypeGrid);
                    m_subTypeGrid.Reposition();
                    break;
                }
            case ePanelType.CHANGE_TITLE:
                {
                    // The first request loads sub panel 613 asynchronously and finishes in
                    // OnClickChangeTitleBtnBackCall. Later requests reuse the loaded panel.
                    if (m_changeTitlePanel == null)
                    {
                        UIManager.LoadUISubPanel(613, OnClickChangeTitleBtnBackCall);
                    }
                    else
                    {
                        ShowChangeTitlePanel();
                    }            
                    break;
                }            
            default:
                break;
        }
    }

    public void OnClickChangeTitleBtnBackCall(GameObject resItem, object param1)
    {
        // m_changeTitlePanel stays null until the load completes, so two quick clicks can both
        // start a load. The Contains check sends the second instance back to ABManager.Recycle,
        // and so does a callback that arrives without a gameObject.
        if (m_AlreadyLoadElement.Contains(613) || gameObject == null)
        {
            GameManager.gameManager.ABManager.Recycle(resItem);
            return;
        }

        m_AlreadyLoadElement.Add(613);
        m_changeTitlePanel = resItem;
        Transform changeTitleTransform = m_changeTitlePanel.transform;
        // After reparenting, the local transform is reset so the panel sits at this object's
        // origin with unit scale and no rotation.
        changeTitleTransform.parent = gameObject.transform; //has parent
        changeTitleTransform.localPosition = Vector3.zero;
        changeTitleTransform.localScale = Vector3.one;
        changeTitleTransform.localRotation = Quaternion.identity;
        m_wareTitlePanel = CheckAndAddComp<TitleWarePanel>(m_changeTitlePanel);
        ShowChangeTitlePanel();
    }

    private void ShowChangeTitlePanel()
    {
        // Needs m_wareTitlePanel to be non-null. It is assigned together with m_changeTitlePanel,
        // which is what gates this call. The ware panel gets a pop animation, then
        // ProcessInit(null), then Init(this) with a reference back to this panel.
        UIAnimationUtil.AddPopUIAnimation(2, m_wareTitlePanel.gameObject);
        m_wareTitlePanel.ProcessInit(null);
        m_wareTitlePanel.Init(this);
    }

    private void FillLefScrollView()
    {
        // First builds tab 0, the overview, with no arrow and selected. Then it adds one tab per
        // class, looking up class ids 1 to ListData.Count. A tab's Index equals its class id and
        // its position in m_mainBtnList. delayCall and UpdateRedPoints both depend on that match.
        NGUITools.HideChildren(m_mainTypeGrid.gameObject, itemRoot02);
        m_mainBtnList.Clear();
        GameObject mainItemBtn = NGUITools.GetChild(m_mainTypeGrid.gameObject, itemRoot02, m_prfbMainTitleTableItemBtn);

        MainTitleTableItemBtn mainTitlteItemBtn = CheckAndAddComp<MainTitleTableItemBtn>(mainItemBtn);
        m_mainBtnList.Add(mainTitlteItemBtn);
        mainTitlteItemBtn.Index = 0;
        mainTitlteItemBtn.SetNameLabel(StrDictionary.GetClientDictionaryString(1667027));
        mainTitlteItemBtn.HideArrow();
        m_currentMainSelectItem = mainTitlteItemBtn;
        m_currentMainSelectItem.Selected = true;
        m_currentMainSelectItem.ShowSelectedBtn(true);
        // The = assignment replaces any handler left on a reused button, and the += then adds the
        // click sound. Only tab 0 gets the sound here.
        UIEventListener.Get(mainTitlteItemBtn.gameObject).onClick = MainTitleTableItemBtnOnClick;
        UIEventListener.Get(mainTitlteItemBtn.gameObject).onClick += PlayTabClickSounds; 

        // This runs before any class tab exists, so the UpdateRedPoints inside it only sees tab 0.
        // The call at the end of the method covers the class tabs.
        SetActivePanel(ePanelType.TOTAL);

        var classList = FB_TitleClassProvider.Instance.ListData;
        int len = classList.Count;
        FB_TitleClass curClass = default;
        for (int i = 0; i < len; ++i)
        {
            curClass = FB_TitleClassProvider.Instance.GetDataById(i + 1);
            mainItemBtn = NGUITools.GetChild(m_mainTypeGrid.gameObject, itemRoot02, m_prfbMainTitleTableItemBtn);
            mainTitlteItemBtn = CheckAndAddComp<MainTitleTableItemBtn>(mainItemBtn);
            m_mainBtnList.Add(mainTitlteItemBtn);
            mainTitlteItemBtn.Index = i + 1;
            mainTitlteItemBtn.SetNameLabel(curClass.Name);
            mainTitlteItemBtn.DownArrow();
            mainTitlteItemBtn.Selected = false;
            mainTitlteItemBtn.ShowSelectedBtn(false);
            UIEventListener.Get(mainTitlteItemBtn.gameObject).onClick = MainTitleTableItemBtnOnClick;
        }
        
        // The position is captured only after the reset and reposition, so m_orgMainScrollViewPos
        // is the laid-out starting position.
        m_mainTypeScrollView.ResetPosition();
        m_mainTypeGrid.Reposition();
        UpdateRedPoints();
        m_orgMainScrollViewPos = m_mainTypeScrollView.transform.localPosition;
    }

    private void PlayTabClickSounds(object o)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
    }

    /// <summary>
    /// Has three paths. Clicking the selected tab collapses it and returns. Clicking another tab
    /// collapses the previous one, selects the new one and starts delayCall. Clicking an unselected
    /// current tab falls through and selects it again.
    /// </summary>
    void MainTitleTableItemBtnOnClick(GameObject go)
    {
        m_isReturnOldScrollViewPosition = true;
        m_scrollViewMovePosition = m_orgMainScrollViewPos;
        MainTitleTableItemBtn item = CheckAndAddComp<MainTitleTableItemBtn>(go);
        // Read before the sub items are hidden, so it still counts the items that were open under
        // the tab. The count sets how far the view is lifted.
        int numOfSubItem = m_subTypeGridTr.childCount;
        NGUITools.HideChildren(m_subTypeGrid.gameObject, itemRoot01);
        if (m_currentMainSelectItem == item)
        {
            if (!m_currentMainSelectItem.Selected)
            {
                
            }
            else
            {
                m_currentMainSelectItem.Selected = false;
                if (m_currentMainSelectItem.Index != 0)
                {
                    m_currentMainSelectItem.DownArrow();
                    m_mainTypeGrid.Reposition();
                    // Only tabs among the last four grid children, and only while the view is
                    // scrolled to a clip offset of -100 or less, lift the view on collapse.
                    // Example: with 8 tabs (Index 0 to 7), tabs 4 to 7 qualify.
                    if (m_currentMainSelectItem.Index >= m_mainTypeGridTr.childCount - 4)
                    {
                        m_isReturnOldScrollViewPosition = false;
                        if (m_mainTypeScrollView.panel.clipOffset.y <= -100f)
                        {
                            // Example: 6 sub items with a cellHeight of 60 move the view down by
                            // 6*60/2+20 = 200. The last tab, or a target below the original y,
                            // springs to m_orgMainScrollViewPos instead.
                            Vector3 newPos = m_mainTypeScrollView.transform.localPosition - new Vector3(0, numOfSubItem * m_subTypeGrid.cellHeight / 2 + 20, 0);
                            if (m_currentMainSelectItem.Index == m_mainTypeGridTr.childCount - 1)
                            {
                                SpringPanel.Begin(m_mainTypeScrollView.gameObject, m_orgMainScrollViewPos, 10);
                                m_scrollViewMovePosition = m_orgMainScrollViewPos;
                                return;
                            }
                            else
                            {
                                if (newPos.y < m_orgMainScrollViewPos.y)
                                {
                                    SpringPanel.Begin(m_mainTypeScrollView.gameObject, m_orgMainScrollViewPos, 10);
                                    m_scrollViewMovePosition = m_orgMainScrollViewPos;
                                    return;
                                }
                                SpringPanel.Begin(m_mainTypeScrollView.gameObject, newPos, 10);
                                m_scrollViewMovePosition = newPos;
                            }
                        }
                    }
                }
                return;
            }
        }
        else
        {
            // Switching tabs removes the previous tab's highlight. If that tab was open, it is
            // collapsed and the grid repositioned. The view is also reset if it was scrolled to
            // -200 or further.
            m_currentSelectSubItemIndex = -1;
            m_currentMainSelectItem.ShowSelectedBtn(false);
            if (m_currentMainSelectItem.Selected)
            {
                m_currentMainSelectItem.Selected = false;//选择下一个的时候上一个置位
                m_currentMainSelectItem.DownArrow();
                m_mainTypeGrid.Reposition();

                if (m_mainTypeScrollView.panel.clipOffset.y <= -200f)
                {
                    m_mainTypeScrollView.ResetPosition();
                }
            }
        }

        if (m_isReturnOldScrollViewPosition)// 值改变后便不会再改变刷新，直到再打开
        {
            ReturnOldScrollViewPosition(false);
        }

        item.Selected = true;
        m_currentMainSelectItem = item;
        m_currentMainSelectItem.ShowSelectedBtn(true);


        // The overview tab restores the right panel and the preview of the current title, which
        // sub item clicks may have replaced. delayCall still starts for it but does nothing when
        // Index is 0.
        if (item.Index == 0)//设置右侧面板
        {
            SetActivePanel(ePanelType.TOTAL);
            SetPlayerNameAndTitleShow();
        }
        AddAndProcessCoroutine(delayCall());
    }

    /// <summary>
    /// Does nothing unless a SpringPanel is already on the scroll view. SpringPanel.Begin adds one
    /// on first use. For sub buttons it only re-enables the existing spring, which resumes its last
    /// target, and only when the clip offset y is 0 or more. Otherwise it starts a new spring to
    /// m_scrollViewMovePosition.
    /// </summary>
    void ReturnOldScrollViewPosition(bool isSubBtn)
    {
        m_scrollViewSpringPanel = m_mainTypeScrollView.GetComponent<SpringPanel>();
        if(m_scrollViewSpringPanel != null)
        {
            if (isSubBtn==true)
            {
                if(m_mainTypeScrollView.panel.clipOffset.y >= 0)
                {
                    m_scrollViewSpringPanel.enabled = true;
                }
            }
            else
            {
                SpringPanel.Begin(m_mainTypeScrollView.gameObject, m_scrollViewMovePosition, 10);
            }
        }
        
    }

    IEnumerator delayCall()
    {
        yield return FRAMES_TO_DELAY;

        if (m_currentMainSelectItem.Index != 0)//下方称号
        {
            m_subBtnList.Clear();
            m_currentMainSelectItem.UpArrow();

            list = GetTitleListByClassId(m_currentMainSelectItem.Index);
            // Matches the child count to the list size. Example: a list of 5 with 3 children adds
            // 2 from the prefab. A list of 2 with 5 children hides children 2 to 4.
            int count = list.Count - m_subTypeGridTr.childCount;
            if (count > 0) //添加
            {
                for (int i = 0; i < count; ++i)
                {
                    NGUITools.AddChild(m_subTypeGrid.gameObject, m_prfbSubTitleTableItemBtn, false);
                }
            }
            else if (count < 0)
            {
                for (int i = list.Count; i < m_subTypeGridTr.childCount; ++i)
                {
                    NGUITools.HideChild(itemRoot01, m_subTypeGridTr.GetChild(i).gameObject);
                }
            }

            FB_TitleBase tb = null;
            bool isSelectSubItem = false;
            bool isReport = false;
            SubTitleTableItemBtn defaultOpenItem = null;
            for (int i = 0; i < list.Count; ++i)
            {
                tb = FB_TitleBaseProvider.Instance.GetDataById(list[i].Id);
                GameObject item = m_subTypeGridTr.GetChild(i).gameObject;
                // Places the item by hand one cell lower per index. Example: index 3 with a
                // cellHeight of 40 goes to y = -120.
                item.transform.localPosition = new Vector3(0, i * -m_subTypeGrid.cellHeight, 0);
                SubTitleTableItemBtn stti = CheckAndAddComp<SubTitleTableItemBtn>(item);
                UIEventListener.Get(stti.gameObject).onClick = SubTitleTableItemBtnOnClick;
                if (m_honorData.m_titleReadFlagDict.ContainsKey(list[i].Id))
                {
                    // For class 1, every item with a flag entry becomes the default item in turn.
                    // For classes 2, 3 and 4, an item deeper than 4, 3 or 2 rows lifts the scroll
                    // view so the item is brought into sight.
                    if (m_currentMainSelectItem.Index == 1 )
                    {
                        stti.Data = list[i];
                        defaultOpenItem = stti;
                    }
                    else if (m_currentMainSelectItem.Index == 2 )
                    {
                        if (i > 4)
                        {
                            // Example: class 2, i = 6 and a cellHeight of 60 lift the view by
                            // (6-4)*60/2 = 60, minus the tab's local y.
                            SpringPanel.Begin(m_mainTypeScrollView.gameObject, m_mainTypeScrollView.transform.localPosition + new Vector3(0, (i - 4) * m_subTypeGrid.cellHeight / 2 - m_currentMainSelectItem.gameObject.transform.localPosition.y, 0), 10);
                        }
                    }
                    else if (m_currentMainSelectItem.Index == 3)
                    {
                        if (i > 3)
                        {
                            SpringPanel.Begin(m_mainTypeScrollView.gameObject, m_mainTypeScrollView.transform.localPosition + new Vector3(0, (i - 3) * m_subTypeGrid.cellHeight / 2 - m_currentMainSelectItem.gameObject.transform.localPosition.y, 0), 10);
                        }
                    }
                    else if (m_currentMainSelectItem.Index == 4)
                    {
                        if (i > 2)
                        {
                            SpringPanel.Begin(m_mainTypeScrollView.gameObject, m_mainTypeScrollView.transform.localPosition + new Vector3(0, (i - 2) * m_subTypeGrid.cellHeight / 2 - m_currentMainSelectItem.gameObject.transform.localPosition.y, 0), 10);
                        }
                    }
                    // While HonorData reports any unread title, the first flagged item seen here
                    // also becomes the default.
                    if (m_honorData.IsHasNewTitle() && !isReport)
                    {
                        isReport = true;
                        stti.Data = list[i];
                        defaultOpenItem = stti;
                    }
                }
                else if (i == 0)
                {
                    // Item 0 without a flag entry is the fallback default. A later flagged item
                    // can still replace it.
                    isReport = false;
                    stti.Data = list[0];
                    defaultOpenItem = stti;
                }
                stti.Init(i, tb, SubTitleTableItemBtnOnClick);
                stti.Data = list[i];
                // Placeholder entries built with ExpireTime -1 in GetTitleListByClassId count as
                // not owned.
                stti.Owned = stti.Data.ExpireTime >= 0;
                // A worn item is marked as read and shows no red point. Other items with a flag
                // entry show a red point while the flag is false.
                if (stti.m_wareFlag.activeSelf)
                {
                    if (m_honorData.m_titleReadFlagDict.ContainsKey(tb.ID))
                    {
                        m_honorData.m_titleReadFlagDict[tb.ID] = true;
                    }
                    stti.m_redPoint.SetActive(false);
                }
                else if (m_honorData.m_titleReadFlagDict.ContainsKey(tb.ID))
                {
                    stti.m_redPoint.SetActive(!m_honorData.m_titleReadFlagDict[tb.ID]);
                }
                else
                {
                    stti.m_redPoint.SetActive(false);
                }
                
                // The player's current title is clicked in code when there are no unread titles,
                // which selects it and opens its details. Every other item is deselected.
                if (m_honorData.CurrentTitleId == tb.ID && !m_honorData.IsHasNewTitle())
                {
                    isSelectSubItem = true;
                    SubTitleTableItemBtnOnClick(stti.gameObject);
                }
                else
                {
                    stti.Selected = false;
                }

                m_subTypeGrid.Reposition();
            }

            // When nothing was selected but a default exists, the default is opened.
            if (!isSelectSubItem && defaultOpenItem != null)
            {
                SubTitleTableItemBtnOnClick(defaultOpenItem.gameObject);
            }
            // Puts the sub grid just under the selected tab. Example: Index 2 with a main
            // cellHeight of 70 gives an offset of -210. The later tabs then move down by
            // list.Count*subCellHeight+1, which is 301 for 5 items of 60. The main grid's
            // Reposition on collapse undoes these shifts.
            m_subTypeGridTr.localPosition = m_currentMainSelectItem.transform.parent.localPosition + new Vector3(0, (m_currentMainSelectItem.Index + 1) * -m_mainTypeGrid.cellHeight, 0);
            float offset = list.Count * m_subTypeGrid.cellHeight + 1;
            for (int i = m_currentMainSelectItem.Index + 1; i < m_mainTypeGridTr.childCount; ++i)
            {
                m_mainTypeGridTr.GetChild(i).transform.localPosition -= new Vector3(0, offset, 0);
            }

            UpdateRedPoints();
        }
    }

    public int SortById(SMDTitleUnitData x, SMDTitleUnitData y)
    {
        // Sorts by ascending Id using subtraction.
        return x.Id - y.Id;
    }

    bool IsTitleExist(List<SMDTitleUnitData> list, int titleId)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Id == titleId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Collects the player's TitleList entries whose table class matches. It then adds a
    /// placeholder with ExpireTime -1 for each title in the class's table list that is missing and
    /// not IsShowAfterGetting. A -1 ends the class's table list. Titles missing from the table are
    /// skipped.
    /// </summary>
    List<SMDTitleUnitData> GetTitleListByClassId(int classId)//筛选每个称号类型所对应的个数
    {
        List<SMDTitleUnitData> list = new List<SMDTitleUnitData>();
        SMDTitleUnitData data = null;
        for (int i = 0; i < m_honorData.TitleList.Count; ++i)
        {
            FB_TitleBase tb = FB_TitleBaseProvider.Instance.GetDataById(m_honorData.TitleList[i].Id);
            if (tb != null)
            {
                if (tb.TitleClassID == classId)
                {
                    list.Add(m_honorData.TitleList[i]);
                }
            }
        }

        var tc = FB_TitleClassProvider.Instance.GetDataById(classId);
        if (tc != null)
        {
            for (int i = 0; i < tc.TitleIDListLength; ++i)
            {
                if (tc.GetTitleIDList(i) == -1)
                {
                    break;
                }
                FB_TitleBase tb = FB_TitleBaseProvider.Instance.GetDataById(tc.GetTitleIDList(i));

                if (tb != null)
                { 
                    //缺失称号添加
                    if (IsTitleExist(list, tc.GetTitleIDList(i)) == false && false == tb.IsShowAfterGetting)
                    {
                        data = new SMDTitleUnitData();
                        data.Id = tc.GetTitleIDList(i);
                        data.ExpireTime = -1;
                        list.Add(data);
                    }
                }
            }
        }
        
        // Lists of 0 or 1 entries skip both the sort and the filter.
        if (list.Count > 1)
        {
            list.Sort((SMDTitleUnitData x, SMDTitleUnitData y) =>
            {
                return SortById(x, y);
            });
            // When IsDownLoadFirstZip is set, TableDataLimit filters the sorted list. Classes 1
            // and 2 pass only a whitelist predicate and 4. Classes 3 and 4 pass both whitelist and
            // blacklist predicates.
            if(GameManager.gameManager.IsDownLoadFirstZip == true)
            {            
                if (classId == 1 || classId == 2)
                {
                    list = TableDataLimit<SMDTitleUnitData>.Inst.GetTableDataByLimit(list,
                    (SMDTitleUnitData unit, List<int> wList) =>
                    {
                        return wList.Contains(unit.Id);
                    },
                    null
                    , 4);
                }
                else if (classId == 3 || classId == 4)
                {
                    list = TableDataLimit<SMDTitleUnitData>.Inst.GetTableDataByLimit(list,
                    (SMDTitleUnitData unit, List<int> wList) =>
                    {
                        return wList.Contains(unit.Id);
                    },
                    (SMDTitleUnitData unit, List<int> bList) =>
                    {
                        return bList.Contains(unit.Id);
                    }
                    );
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Runs from user clicks and is also called in code by delayCall. It swaps the selection and
    /// clears the item's unread state. It sets the wear button text from Owned, updates the preview
    /// from the item's label and m_tb, then shows the sub panel.
    /// </summary>
    void SubTitleTableItemBtnOnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
       
        if (m_isReturnOldScrollViewPosition)// 值改变后便不会再改变刷新，直到再打开
        {
            ReturnOldScrollViewPosition(true);
        }

        if (m_currentSubSelectItem != null)
        {
            m_currentSubSelectItem.Selected = false;
        }

        SubTitleTableItemBtn stti = CheckAndAddComp<SubTitleTableItemBtn>(go);
        m_currentSubSelectItem = stti;
        m_currentSubSelectItem.Selected = true;
        // Only an item whose red point was showing marks its flag read, refreshes the tab red
        // points and fires both events.
        if (m_currentSubSelectItem.m_redPoint.activeSelf)
        {
            m_currentSubSelectItem.m_redPoint.SetActive(false);
            if (m_honorData.m_titleReadFlagDict.ContainsKey(m_currentSubSelectItem.m_tb.ID))
            {
                m_honorData.m_titleReadFlagDict[m_currentSubSelectItem.m_tb.ID] = true;
            }
            UpdateRedPoints();
            CEventManager.Instance.FireEvent(EEventType.Event_UpdateTitleRedPoint, m_honorData.IsHasNewTitle());
            CEventManager.Instance.FireEvent(EEventType.Event_ShowRedPointOnRoleBtn, false, true);
        }

        if (stti.Owned)
        {
            m_wareBtnDisLabel.text = StrDictionary.GetClientDictionaryString(1662158);
        }
        else
        {
            m_wareBtnDisLabel.text = StrDictionary.GetClientDictionaryString(2010007);
        }

        m_heroTitleNameLabel.text = stti.m_ownedNormalNameLabel.text;
        m_effectPoint.SetActive(false);

        if (m_heroTitleNameLabel.text.Equals(m_WuChengHao))
        {
            m_heroTitleNameLabel.gameObject.SetActive(false);
            m_heroTitleImageSprite.gameObject.SetActive(false);
        }
        else
        {
            m_heroTitleNameLabel.gameObject.SetActive(false);
            if (string.IsNullOrEmpty(stti.m_tb.EffectName) == false)
            {
                if (effectName != stti.m_tb.EffectName)
                {
                    UIManager.SetTitleAtlas(m_effectSprite, stti.m_tb.AtlasId);
                    m_effectAnimation.namePrefix = stti.m_tb.EffectName;
                    effectName = stti.m_tb.EffectName;
                }
                m_effectPoint.SetActive(true);
                m_heroTitleImageSprite.gameObject.SetActive(false);
            }
            else
            {
                m_heroTitleImageSprite.spriteName = stti.m_tb.Icon;
                m_heroTitleImageSprite.MakePixelPerfect();
                m_heroTitleImageSprite.gameObject.SetActive(true);
            }
        }

        // Removing the entry takes the title out of later checks, so UpdateRedPoints and delayCall
        // treat it as having no flag.
        m_honorData.m_titleReadFlagDict.Remove(stti.Data.Id);
        SetActivePanel(ePanelType.SUB_TITLE, stti);
    }

    public void ChangeTitleBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SetActivePanel(ePanelType.CHANGE_TITLE);
    }

    /// <summary>
    /// Handler for Event_UpdateMainTitlePanel. It calls ProcessInit on the main right panel before
    /// refreshing it from the title list.
    /// </summary>
    void UpdateByTitleList()
    {
        CheckAndAddComp<TitleMainRightPanel>(m_mainRightPanel).ProcessInit();
        CheckAndAddComp<TitleMainRightPanel>(m_mainRightPanel).UpdateByTitleList();
    }

    /// <summary>
    /// Groups the read flags by the TitleClassID of each title and drops ids the table lacks. A
    /// class tab gets a red point when any of its flags is false. Tab 0 is skipped. Example: flags
    /// {101: true, 102: false}, both in class 2, turn on tab 2.
    /// </summary>
    public void UpdateRedPoints()
    {
        var mgr = GameManager.gameManager;
        var data = mgr.PlayerDataPool.HonorData;

        var info = new Dictionary<int, List<KeyValuePair<int, bool>>>();
        var it = data.m_titleReadFlagDict.GetEnumerator();
        FB_TitleBase tb;
        while (it.MoveNext())
        {
            tb = FB_TitleBaseProvider.Instance.GetDataById(it.Current.Key);
            if (tb != null)
            {
                if (info.ContainsKey(tb.TitleClassID))
                {
                    info[tb.TitleClassID].Add(it.Current);
                }
                else
                {
                    info.Add(tb.TitleClassID, new List<KeyValuePair<int, bool>>());
                    info[tb.TitleClassID].Add(it.Current);
                }
            }
        }

        for (int i = 1; i < m_mainBtnList.Count; ++i)
        {
            if (info.ContainsKey(i))
            {
                if (IsHasNewTitle(info[i]))
                {
                    m_mainBtnList[i].m_redPoint.SetActive(true);
                    // Fires for every class that has flag entries, in tab order, so listeners
                    // receive one event per such class.
                    CEventManager.Instance.FireEvent(EEventType.Event_TitleTabShowRedPoint, true);
                }
                else
                {
                    m_mainBtnList[i].m_redPoint.SetActive(false);
                    CEventManager.Instance.FireEvent(EEventType.Event_TitleTabShowRedPoint, false);
                }
            }
            else
            {
                m_mainBtnList[i].m_redPoint.SetActive(false);
            }
        }
    }

    bool IsHasNewTitle(List<KeyValuePair<int, bool>> lst)
    {
        // Returns true at the first false (unread) value. A null or empty list is false.
        if (lst == null || lst.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < lst.Count; ++i)
        {
            if (lst[i].Value == false)
            {
                return true;
            }
        }
        return false;
    }

    public override void OnEnable()
    {

        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdatePlayerShowTitleSprite, SetPlayerNameAndTitleShow);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateMainTitlePanel, UpdateByTitleList);

        // Asks HonorData for a fresh title list each time the panel is enabled, then resets the
        // left list to the overview tab.
        GameManager.gameManager.PlayerDataPool.HonorData.RequestTitleList();

        RestorLeftScrollView();

    }

    public override void OnDisable()
    {

        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdatePlayerShowTitleSprite, SetPlayerNameAndTitleShow);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateMainTitlePanel, UpdateByTitleList);

        CheckAndAddComp<TitleMainRightPanel>(m_mainRightPanel).CancleUpdateTime();
        // Hides the sub items, so the panel opens collapsed the next time it is enabled.
        NGUITools.HideChildren(m_subTypeGrid.gameObject, itemRoot01);
    }

    public override void OnDestroy()
    {
        m_AlreadyLoadElement.Clear();
        // Calls OnDisable so the event handlers are also unregistered when the panel is destroyed.
        OnDisable();
    }

    private void RestorLeftScrollView()
    {
        // When a class tab is selected, it is collapsed and tab 0 is clicked in code. That click
        // takes the switching path, selects tab 0 and shows the overview panel. The Selected flag
        // was cleared here first, so the switching path does not collapse the tab a second time.
        if (m_currentMainSelectItem != m_mainBtnList[0])
        {
            m_currentMainSelectItem.ShowSelectedBtn(false);
            if (m_currentMainSelectItem.Selected)
            {
                m_currentMainSelectItem.Selected = false;
                m_currentMainSelectItem.DownArrow();

            }
            MainTitleTableItemBtnOnClick(m_mainBtnList[0].gameObject);//清除右侧面板内容 以及 重置和默认选择了情况
        }
        m_mainTypeScrollView.ResetPosition();
        m_mainTypeGrid.Reposition();
    }
}
