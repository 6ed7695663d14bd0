/*
 * Drives a two-tab equipment training panel: a grid of equipped pieces on the left, and for the
 * selected piece either the strengthening view (Make) or the practice view with its costs,
 * level-to-level attribute comparison, progress bar and effects. Init fills the grid and picks a
 * piece, SetLeftTag records it in m_SelectItem and seeds the bar-animation fields, and the
 * Update*CenterEquipItem methods redraw the active tab from ZhanJiaData and the level-up tables.
 * Buttons only validate and send CG_ZhanJiaMakeOrPractice; results come back through
 * Event_ZhanJiaTrainUpdate into UpdateInfo, which redraws and lets Update animate the bar. Auto
 * modes resend every 0.2 seconds from timers until a check fails or a cancel, tab switch or
 * reselection removes them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Shark;

public class ZhanJiaTrainPanel : ComponentBase
{
    /// <summary>
    /// Reads the shared pool on every access rather than caching it, so each query sees the data as
    /// it stands at that moment.
    /// </summary>
    private ZhanJiaData ZhanJiaData { get => GameManager.gameManager.PlayerDataPool.ZhanJiaData; }
    private UIScrollView m_EquipScrollView;
    private UIGrid m_EquipGrid;
    private GameObject m_EquipItemObj;
    private GameObject m_NoEquip;

    /// <summary>
    /// Centre icon for the Make tab; it and m_PracticeEquipItemCtrl are both passed to ResetUnit,
    /// which draws the quality frame and effect for the selected piece.
    /// </summary>
    private ZhanJiaItemCtrl m_MakeEquipItemCtrl;
    private GameObject m_makeAttrRoot;
    private GameObject m_noMakeAttr;
    private UIProgressBar m_makeExpBar;
    private UILabel m_expLabel;

    private GameObject ShowEquip;
    private GameObject PracticeEffectPoint;

    private UILabel m_curLevel;
    private UILabel m_nextLevel;
    private GameObject m_levelRoot;
    private GameObject m_equipAttrRoot;
    private GameObject m_equipExpRoot;
    private GameObject m_makeDownRoot;
    private GameObject m_maxLevel;
    /// <summary>
    /// Six attribute rows on the Make tab, filled by InitBind; each row is looked up by child names
    /// AttrName, OldAttr, AttrName2, NewAttr and EffectRoot.
    /// </summary>
    private List<Transform> attrList;
    private UILabel m_makeExpCost;
    private GameObject StrengthenBtnActive;
    private GameObject StrengthenBtnUnActive;
    private GameObject StrengthenCanel;
    private GameObject StrengthenAuto;

    private GameObject PracticeBtnActive;
    private GameObject PracticeBtnUnActive;
    private GameObject PracticeCanel;
    private GameObject PracticeAuto;

    private GameObject m_MakePanelRoot;
    private GameObject m_PracticePanelRoot;
    private ZhanJiaItemCtrl m_PracticeEquipItemCtrl;
    private GameObject m_PracticeLevellRoot;
    private UILabel m_curPracticeLevel;
    private UILabel m_nextPracticeLevel;
    /// <summary>
    /// Seven attribute rows on the Practice tab; UpdatePracticeAttr shows one attribute per row and
    /// hides rows beyond the attribute count.
    /// </summary>
    private List<Transform> practiceAttrList;
    private GameObject m_consumeRoot;
    private GameObject m_coinConsumeRoot;
    private GameObject m_itemConsumeRoot;
    private UIProgressBar m_practiceExpBar;
    private UILabel m_practiceLabel;
    private UILabel m_practiceExpCost;
    private UIItemCtrl m_TuPoItemCtrl;
    private GameObject m_practiceMaxLevelFlag;
    private GameObject m_MakeTabBtn;
    private GameObject m_PracticeTabBtn;

    private GameObject m_QHBtnRedPoint;  //强化按钮红点
    private GameObject m_PracticeBtnRedPoint;//修炼按钮红点
    private GameObject m_TupoBtnRedPoint;//突破按钮红点

    private UILabel m_descLabel;   //部位介绍

    /// <summary>
    /// Empty node created in Awake and handed to NGUITools.HideChildren and GetChild in Init
    /// alongside the grid when its item objects are hidden and reused.
    /// </summary>
    private GameObject itemRoot01;

    /// <summary>
    /// The numeric values matter: 1 and 2 are sent as CG_ZhanJiaMakeOrPractice.Type and passed as
    /// the type argument to GetLevelData, IsShowTrainItemRedPoint and IsShowTrainRedPointByType.
    /// </summary>
    private enum TabType
    {
        MakeTab = 1,
        PracticeTab = 2,
    }

    private TabType m_tabType = TabType.MakeTab;

    /// <summary>
    /// The three lists must exist before InitBind, which clears and fills them. OnEnable is called
    /// here directly so both event listeners are registered from the start, and the frame timer
    /// lets Update run the bar animation. Speed and PracticeSpeed are exp added per second while
    /// animating.
    /// </summary>
    public override void Awake()
    {
        if(itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);
        }

        attrList = new List<Transform>();
        practiceAttrList = new List<Transform>();
        m_PracticeEffectList = new List<GameObject>();
        m_PracticeSpList = new List<GrayUISprite>();
        InitBind();
        OnEnable();
        CreateUpdateTimer(UpdateTimerType.FRAME);
        Speed = 100;
        PracticeSpeed = 300;
        IsShowExpEffect = false;
    }

    /// <summary>
    /// SetLeftTag answers grid clicks by component number; UpdateInfo answers the result of a make
    /// or practice request.
    /// </summary>
    public override void  OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ZhanJiaLeftSelect, SetLeftTag);
        CEventManager.Instance.RegisterEvent<bool,int, SMDLevelData, int>(EEventType.Event_ZhanJiaTrainUpdate, UpdateInfo);
    }

    /// <summary>
    /// Besides unregistering, stops both auto-repeat timers so no request is sent while the panel
    /// is inactive.
    /// </summary>
    public override void  OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ZhanJiaLeftSelect, SetLeftTag);
        CEventManager.Instance.UnRegisterEvent<bool, int, SMDLevelData, int>(EEventType.Event_ZhanJiaTrainUpdate, UpdateInfo);

        CheckAndRemoveTimer(timerId);
        CheckAndRemoveTimer(timerId2);
    }

    public override void OnDestroy()
    {
        OnDisable();
    }

    /// <summary>
    /// The piece whose data every centre-panel method reads; it is set only in SetLeftTag, and most
    /// methods use it without a null check.
    /// </summary>
    private SMDShenWangEquip m_SelectItem;
    /// <summary>
    /// Timer ids for auto strengthening and auto practice, set by the coroutines and removed by the
    /// cancel methods.
    /// </summary>
    private int timerId;
    private int timerId2;

    private GameObject m_MakeRedPoint;
    private GameObject m_PracticeRedPoint;

    /// <summary>
    /// Nine practice node effects and nine matching node sprites, indexed by the position of a
    /// level within its group of ten.
    /// </summary>
    private List<GameObject> m_PracticeEffectList;
    private List<GrayUISprite> m_PracticeSpList;

    public override void Update()
    {
        UpdateExpEffect();
    }

    /// <summary>
    /// Bar animation state: UpdateOld* and UpdatePracticeOld* are the level and exp currently
    /// shown, Cur* are the target the server reported. UpdateExpEffect moves the shown values
    /// toward the target while IsShowExpEffect is true.
    /// </summary>
    private bool IsShowExpEffect = false;
    private long UpdateOldExp;
    private int UpdateOldLevel;
    private long UpdatePracticeOldExp;
    private int UpdatePracticeOldLevel;
    private float Speed;
    private float PracticeSpeed;
    private int CurMakeLevel;
    private int CurMakeExp;
    private int CurPracticeLevel;
    private int CurPracticeExp;
    /// <summary>
    /// Runs every frame. The bar is filled per level: the table row for shown level + 1 gives the
    /// exp that level needs, the shown exp rises until it fills that row, then resets to 0 and the
    /// shown level goes up, repeating until the shown level and exp reach the target. Any missing
    /// table row ends the animation.
    /// </summary>
    private void UpdateExpEffect()
    {
        if (IsShowExpEffect == false)
        {
            return;
        }

        // The sound is requested on every frame in which the animation is running.
        GameManager.gameManager.SoundManager.PlaySoundEffect(22023);
        if (m_tabType == TabType.MakeTab)
        {
            // Make rows are keyed component * 1000 + level; for component 3 shown at level 4 the
            // row for level 5 is 3005.
            int nID = m_SelectItem.Component * 1000 + UpdateOldLevel + 1;
            FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
            if (dataById == null)
            {
                IsShowExpEffect = false;
                return;
            }
            long nAllExp = dataById.Exp;
            // True while the shown level is still below the target, so the bar must fill and wrap
            // at least once more.
            bool isLevelUp = UpdateOldLevel < CurMakeLevel;
            // With Speed 100 and a 0.02 second frame, the shown exp rises by 2; the cast to long
            // drops the fraction.
            UpdateOldExp = UpdateOldExp + (long)(Speed * Time.deltaTime);
            // On the target level, reaching the target exp snaps to it and ends the animation in
            // this frame.
            if (UpdateOldExp >= CurMakeExp && !isLevelUp)
            {
                UpdateOldLevel = CurMakeLevel;
                UpdateOldExp = CurMakeExp;
                IsShowExpEffect = false;
            }

            float exp = (float)UpdateOldExp / nAllExp;
            exp = Mathf.Clamp01(exp);
            m_makeExpBar.Set(exp, true);

            // Filling the whole row either wraps to an empty bar for the next level or, when
            // already on the target level, holds a full bar and stops; the shown level is advanced
            // in both cases.
            if (UpdateOldExp >= nAllExp)
            {
                if (isLevelUp)
                {
                    UpdateOldExp = 0;
                }
                else
                {
                    UpdateOldExp = nAllExp;
                    IsShowExpEffect = false;
                }
                UpdateOldLevel++;
            }
        }
        else if (m_tabType == TabType.PracticeTab)
        {
            // Practice rows also include the season: season * 100000 + component * 1000 + level,
            // so season 2, component 3, shown level 4 gives 203005 for the row of level 5.
            int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + UpdatePracticeOldLevel + 1;
            FB_ShenWangZhanJiaPracticeLevelUp curLevelData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
            if (curLevelData == null)
            {
                IsShowExpEffect = false;
                return;
            }
            // A level whose cost type is 2 is not animated: the shown level jumps to the target
            // and the bar is set once against the row after it.
            if (curLevelData.CostType == 2)
            {
                UpdatePracticeOldLevel = CurPracticeLevel;
                FB_ShenWangZhanJiaPracticeLevelUp nextLevelData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID + 1);
                if (nextLevelData != null)
                {
                    float exp = (float)UpdatePracticeOldExp / nextLevelData.Exp;
                    exp = Mathf.Clamp01(exp);
                    m_practiceExpBar.Set(exp, true);
                }
                IsShowExpEffect = false;
                return;
            }
            long nAllExp = curLevelData.Exp;
            bool isLevelUp = UpdatePracticeOldLevel < CurPracticeLevel;
            // Practice fills at PracticeSpeed, 300 exp per second, three times the Make speed.
            UpdatePracticeOldExp = UpdatePracticeOldExp + (long)(PracticeSpeed * Time.deltaTime);
            if (UpdatePracticeOldExp >= CurPracticeExp && !isLevelUp)
            {
                UpdatePracticeOldLevel = CurPracticeLevel;
                UpdatePracticeOldExp = CurPracticeExp;
                IsShowExpEffect = false;
            }

            float practiceExp = (float)UpdatePracticeOldExp / nAllExp;
            practiceExp = Mathf.Clamp01(practiceExp);
            m_practiceExpBar.Set(practiceExp, true);

            if (UpdatePracticeOldExp >= nAllExp)
            {
                if (isLevelUp && curLevelData.CostType == 2)
                {
                    UpdatePracticeOldExp = 0;
                    IsShowExpEffect = false;
                }
                else if (isLevelUp && curLevelData.CostType != 2)
                {
                    UpdatePracticeOldExp = 0;
                }
                else
                {
                    UpdatePracticeOldExp = nAllExp;
                    IsShowExpEffect = false;
                }
                UpdatePracticeOldLevel++;
            }
        }
    }

    /// <summary>
    /// Binds widgets by position: the order of the m_lstGameObj reads must match the order of the
    /// prefab's attribute list, 80 objects in all counting the loops of 6, 7, 9 and 9, and
    /// m_lstUIButton must hold at least nine buttons. Inserting or removing an entry shifts every
    /// later binding.
    /// </summary>
    private void InitBind()
    {
        AttributeList mAttributeList = GetAttrList();
        int control = 0;

        m_EquipScrollView = mAttributeList.m_lstGameObj[control++].GetComponent<UIScrollView>();
        m_EquipGrid = mAttributeList.m_lstGameObj[control++].GetComponent<UIGrid>();
        m_EquipItemObj = mAttributeList.m_lstGameObj[control++];
        m_NoEquip = mAttributeList.m_lstGameObj[control++];

        m_MakeEquipItemCtrl = CheckAndAddComp<ZhanJiaItemCtrl>(mAttributeList.m_lstGameObj[control++]);

        m_makeAttrRoot = mAttributeList.m_lstGameObj[control++];
        m_noMakeAttr = mAttributeList.m_lstGameObj[control++];
        m_makeExpBar = mAttributeList.m_lstGameObj[control++].GetComponent<UIProgressBar>();
        m_expLabel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();

        m_curLevel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        m_nextLevel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        m_levelRoot = mAttributeList.m_lstGameObj[control++];
        m_equipAttrRoot = mAttributeList.m_lstGameObj[control++];
        m_equipExpRoot = mAttributeList.m_lstGameObj[control++];
        m_maxLevel = mAttributeList.m_lstGameObj[control++];

        // Clearing first keeps a repeated bind from appending a second set of rows.
        attrList.Clear();
        for (int i = 0; i < 6; i++)
        {
            attrList.Add(mAttributeList.m_lstGameObj[control++].transform);
        }

        m_makeDownRoot = mAttributeList.m_lstGameObj[control++];
        m_makeExpCost = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        StrengthenBtnActive = mAttributeList.m_lstGameObj[control++];
        StrengthenBtnUnActive = mAttributeList.m_lstGameObj[control++];
        StrengthenAuto = mAttributeList.m_lstGameObj[control++];
        StrengthenCanel = mAttributeList.m_lstGameObj[control++];

        m_MakePanelRoot = mAttributeList.m_lstGameObj[control++];
        m_PracticePanelRoot = mAttributeList.m_lstGameObj[control++];

        m_PracticeEquipItemCtrl = CheckAndAddComp<ZhanJiaItemCtrl>(mAttributeList.m_lstGameObj[control++]);
        m_PracticeLevellRoot = mAttributeList.m_lstGameObj[control++];
        m_curPracticeLevel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        m_nextPracticeLevel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        practiceAttrList.Clear();
        for (int i = 0; i < 7; i++)
        {
            practiceAttrList.Add(mAttributeList.m_lstGameObj[control++].transform);
        }
        m_consumeRoot = mAttributeList.m_lstGameObj[control++];
        m_coinConsumeRoot = mAttributeList.m_lstGameObj[control++];
        m_itemConsumeRoot = mAttributeList.m_lstGameObj[control++];
        m_practiceExpBar = mAttributeList.m_lstGameObj[control++].GetComponent<UIProgressBar>();
        m_practiceLabel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        m_practiceExpCost = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();
        m_TuPoItemCtrl = CheckAndAddComp<UIItemCtrl>(mAttributeList.m_lstGameObj[control++]);
        m_practiceMaxLevelFlag = mAttributeList.m_lstGameObj[control++];
        m_MakeTabBtn = mAttributeList.m_lstGameObj[control++];
        m_PracticeTabBtn = mAttributeList.m_lstGameObj[control++];
        m_QHBtnRedPoint = mAttributeList.m_lstGameObj[control++];
        m_PracticeBtnRedPoint = mAttributeList.m_lstGameObj[control++];
        m_TupoBtnRedPoint = mAttributeList.m_lstGameObj[control++];
        m_descLabel = mAttributeList.m_lstGameObj[control++].GetComponent<UILabel>();

        m_MakeRedPoint = mAttributeList.m_lstGameObj[control++];
        m_PracticeRedPoint = mAttributeList.m_lstGameObj[control++];

        PracticeBtnActive = mAttributeList.m_lstGameObj[control++];
        PracticeBtnUnActive = mAttributeList.m_lstGameObj[control++];
        PracticeAuto = mAttributeList.m_lstGameObj[control++];
        PracticeCanel = mAttributeList.m_lstGameObj[control++];
        ShowEquip = mAttributeList.m_lstGameObj[control++];
        PracticeEffectPoint = mAttributeList.m_lstGameObj[control++];
        m_PracticeEffectList.Clear();
        for (int i = 0; i < 9; i++)
        {
            m_PracticeEffectList.Add(mAttributeList.m_lstGameObj[control++]);
        }
        m_PracticeSpList.Clear();
        for (int i = 0; i < 9; i++)
        {
            m_PracticeSpList.Add(mAttributeList.m_lstGameObj[control++].GetComponent<GrayUISprite>());
        }

        // Button 2 and button 8 are the cancel buttons and pass true so the cancel plays its sound
        // and redraws the selection.
        mAttributeList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickStrengthenAllQH));
        mAttributeList.m_lstUIButton[1].onClick.Add(new EventDelegate(OnClickStrengthenQH));
        mAttributeList.m_lstUIButton[2].onClick.Add(new EventDelegate(delegate ()
        {
            OnClickCanleStrengthen(true);
        }));

        mAttributeList.m_lstUIButton[3].onClick.Add(new EventDelegate(OnMakeTabClick));
        mAttributeList.m_lstUIButton[4].onClick.Add(new EventDelegate(OnPracticeTabClick));
        // Buttons 5 and 6 both run a single practice step.
        mAttributeList.m_lstUIButton[5].onClick.Add(new EventDelegate(OnClickPractice));
        mAttributeList.m_lstUIButton[6].onClick.Add(new EventDelegate(OnClickPractice));
        mAttributeList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnClickAutoPractice));
        mAttributeList.m_lstUIButton[8].onClick.Add(new EventDelegate(delegate ()
        {
            OnClickCanlePractice(true);
        }));
    }



    /// <summary>
    /// Rebuilds the grid from the current season's equipped pieces for components 1 to 7, naming
    /// each item by its component number. If index names a piece in the grid that piece is selected
    /// on the Make tab and scrolled into view; otherwise AutoSelect chooses one. With no pieces
    /// only the empty-state object is shown.
    /// </summary>
    public void Init(int index = -1)
    {
        m_tabType = TabType.MakeTab;

        // Hides the existing grid items so GetChild below can reuse them instead of stacking
        // duplicates.
        NGUITools.HideChildren(m_EquipGrid, itemRoot01, 0);

        int nSeasonID = this.ZhanJiaData.CurrSeasonId;
        List<SMDShenWangEquip> mList = this.ZhanJiaData.GetSMDShenWangEquip(nSeasonID, (int)ZhanJiaData.ZhangJiaShowSate.Show);
        bool IsSelectIndex = false;

        if (mList != null && mList.Count != 0)
        {
            m_NoEquip.SetActive(false);

            for (int i = 1; i <= 7; i++)
            {
                SMDShenWangEquip info = this.ZhanJiaData.GetEquipedZhanJiaByComponent(nSeasonID, i);
                if (info != null)
                {
                    GameObject item = NGUITools.GetChild(m_EquipGrid.gameObject, itemRoot01, m_EquipItemObj);
                    ZhanJiaTrainItem itemCtrl = CheckAndAddComp<ZhanJiaTrainItem>(item);
                    itemCtrl.InitEquip(info, (int)m_tabType);
                    item.name = i.ToString();

                    if (info.Component == index)
                    {
                        IsSelectIndex = true;
                    }
                }
            }

            // Reposition must run after all items are placed so the grid layout is current before
            // the scroll position is set.
            m_EquipGrid.Reposition();
            if (IsSelectIndex == true)
            {
                // The piece is recorded before SetPanel so the panel switch happens with
                // m_SelectItem already set.
                SetLeftTag(index);
                SetPanel(m_tabType);
                // When the grid has more than four items and the piece is past the fourth, the
                // scroll target moves down so the lower part of the list is in view.
                Vector3 resetPos = new Vector3(-416, -10, 0);
                if (m_EquipGrid.transform.childCount > 4 && index > 4)
                {
                    resetPos.y = 231;
                }

                m_EquipGrid.transform.localPosition = new Vector3(0, 174, 0);
                SpringPanel.Begin(m_EquipScrollView.gameObject, resetPos, 10);
            }
            else
            {
                AutoSelect();
            }
        }
        else
        {
            m_NoEquip.SetActive(true);
        }

        UpdateTabRedPoint();
    }

    /// <summary>
    /// Selection order: the first owned component with a Make red point, else the first with a
    /// Practice red point, else the first owned component on the Make tab. Components are checked
    /// from 1 to 7 in each pass. If nothing is owned the index stays -1, which matches no grid
    /// item.
    /// </summary>
    private void AutoSelect()
    {
        int nSeasonID = this.ZhanJiaData.CurrSeasonId;
        bool IsFindEquip = false;
        int nFirstHasEquipIndex = -1;
        bool IsHasEquip = false;
        for (int i = 1; i <= 7; i++)
        {
            SMDShenWangEquip info = this.ZhanJiaData.GetZhanJiaByComponent(nSeasonID, (int)ZhanJiaData.ZhangJiaState.Have, i);

            if (info != null)
            {
                if (IsHasEquip == false)
                {
                    nFirstHasEquipIndex = i;
                    IsHasEquip = true;
                }

                // The tab is set before SetLeftTag because SetLeftTag draws the centre panel for
                // m_tabType.
                if (ZhanJiaData.IsShowTrainItemRedPoint((int)TabType.MakeTab, info))
                {
                    m_tabType = TabType.MakeTab;
                    SetLeftTag(i);
                    SetPanel(TabType.MakeTab);
                    IsFindEquip = true;
                    Vector3 resetPos = new Vector3(-416, -10, 0);
                    if (m_EquipGrid.transform.childCount > 4 && i > 4)
                    {
                        resetPos.y = 231;
                    }
                    m_EquipGrid.transform.localPosition = new Vector3(0, 174, 0);
                    SpringPanel.Begin(m_EquipScrollView.gameObject, resetPos, 10);
                    break;
                }
            }
        }

        if (IsFindEquip == false)
        {
            for (int i = 1; i <= 7; i++)
            {
                SMDShenWangEquip info = this.ZhanJiaData.GetZhanJiaByComponent(nSeasonID, (int)ZhanJiaData.ZhangJiaState.Have, i);
                if (info != null)
                {
                    if (ZhanJiaData.IsShowTrainItemRedPoint((int)TabType.PracticeTab, info))
                    {
                        m_tabType = TabType.PracticeTab;
                        SetLeftTag(i);
                        SetPanel(TabType.PracticeTab);
                        IsFindEquip = true;
                        Vector3 resetPos = new Vector3(-416, -10, 0);
                        if (m_EquipGrid.transform.childCount > 4 && i > 4)
                        {
                            resetPos.y = 231;
                        }

                        m_EquipGrid.transform.localPosition = new Vector3(0, 174, 0);
                        SpringPanel.Begin(m_EquipScrollView.gameObject, resetPos, 10);
                        break;
                    }
                }
            }

        }

        if (IsFindEquip == false)
        {
            m_tabType = TabType.MakeTab;
            SetLeftTag(nFirstHasEquipIndex);
            SetPanel(m_tabType);
            // The fallback scrolls back to the start rather than to the selected item.
            m_EquipScrollView.ResetPosition();
            
        }
    }

    /// <summary>
    /// Refreshes each grid item's level label for the active tab and redraws the centre panel.
    /// levelData and component are forwarded only when type matches the active tab, so a result for
    /// the other tab redraws without animation.
    /// </summary>
    public void UpdateLeftTag(int type = -1, SMDLevelData levelData = null, int component = -1)
    {
        for (int i = 0; i < m_EquipGrid.GetChildList().Count; ++i)
        {

            ZhanJiaTrainItem scp = CheckAndAddComp<ZhanJiaTrainItem>(m_EquipGrid.GetChildList()[i].gameObject);
            scp.UpdateLevelLabel((int)m_tabType);
        }

        if (m_tabType == TabType.MakeTab)
        {
            if (type == (int)TabType.MakeTab)
            {
                UpdateMakeCenterEquipItem(levelData, component);
            }
            else
            {
                UpdateMakeCenterEquipItem();
            }
        }
        else
        {
            if (type == (int)TabType.PracticeTab)
            {
                UpdatePracticeCenterEquipItem(levelData, component);
            }
            else
            {
                UpdatePracticeCenterEquipItem();
            }
        }
    }

    /// <summary>
    /// Selects the grid item whose m_Index equals nIndex and redraws. Any auto-repeat is cancelled
    /// first because the timers act on m_SelectItem and would otherwise start sending for the newly
    /// selected piece. RemoveAllTimer passes false to both cancels, so it does not call back into
    /// this method.
    /// </summary>
    public void SetLeftTag(int nIndex)
    {
        IsShowExpEffect = false;
        //强化修炼界面切换数据是需要重置按钮状态
        RemoveAllTimer();

        for (int i = 0; i < m_EquipGrid.GetChildList().Count; ++i)
        {
            ZhanJiaTrainItem scp = CheckAndAddComp<ZhanJiaTrainItem>(m_EquipGrid.GetChildList()[i].gameObject);
            // Red points and level labels depend on the tab, so every item is refreshed, not only
            // the selected one.
            scp.UpdateRedPoint((int)m_tabType);
            if (scp.m_Index == nIndex)
            {
                scp.SetSelectTrue();
                m_SelectItem = scp.Item;
            }
            else
            {
                scp.SetSelectFalse();
            }
            scp.UpdateLevelLabel((int)m_tabType);
        }

        // Seeds the shown level and exp for both tabs from stored data, so a later animation
        // starts from what the player already has; a piece with no record starts from level 0 and
        // exp 0.
        SMDLevelData makeTargetLevel = ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeTargetLevel != null)
        {
            UpdateOldExp = makeTargetLevel.MakeExp;
            UpdateOldLevel = makeTargetLevel.MakeLevel;
        }
        else
        {
            UpdateOldExp = 0;
            UpdateOldLevel = 0;
        }

        SMDLevelData practiceTargetLevel = ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (practiceTargetLevel != null)
        {
            UpdatePracticeOldExp = practiceTargetLevel.MakeExp;
            UpdatePracticeOldLevel = practiceTargetLevel.MakeLevel;
        }
        else
        {
            UpdatePracticeOldExp = 0;
            UpdatePracticeOldLevel = 0;
        }
        if (m_tabType == TabType.MakeTab)
        {
            UpdateMakeCenterEquipItem();
        }
        else
        {
            UpdatePracticeCenterEquipItem();
        }
    }








    #region 强化

    /// <summary>
    /// Order matters: UpdateMakeProgressBar stores the animation target before UpdateMakeAttr,
    /// UpdateExpCost and UpdateMakeBtnState read the stored level, and all of them read the same
    /// GetLevelData result. levelData is non-null only when a Make result has arrived.
    /// </summary>
    private void UpdateMakeCenterEquipItem(SMDLevelData levelData = null, int equipSlot = -1)
    {
        m_MakeEquipItemCtrl.SetItem(m_SelectItem);
        ResetUnit(m_MakeEquipItemCtrl, m_SelectItem);
        UpdateMakeProgressBar(levelData, equipSlot);
        UpdateMakeAttr();
        UpdateExpCost();
        UpdateMakeBtnState();
    }


    /// <summary>
    /// Sets the frame sprite to "quality_" plus the table quality and replaces the quality effect
    /// under EffectRoot. The Quality effect group is cleared first, so a second call removes what
    /// the previous call created under that group name. Returns early when no piece is selected or
    /// its table row is missing.
    /// </summary>
    void ResetUnit(ZhanJiaItemCtrl ctrl, SMDShenWangEquip nItem)
    {
        if (nItem == null)
        {
            return;
        }
        FB_ShenWangZhanJiaEquip tempItem = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(nItem.TabId);
        if (tempItem != null)
        {
            Transform root = ctrl.transform;

            Transform QualityIcon = root.Find("QualityIcon");
            QualityIcon.GetComponent<UISprite>().spriteName = ("quality_" + tempItem.Quality);
            EffectManager.Instance.RemoveByGroupName("Quality");

            Transform Effect = root.Find("EffectRoot");

            string effectName = GetQualityString(tempItem.Quality, 2);
            EffectManager.Instance.CreateEffect(effectName, Effect.gameObject, 0, "Quality");
        }
    }

    /// <summary>
    /// Maps quality 2 to 5 onto effect paths; layer 2 picks the _tip variants used by ResetUnit.
    /// Any other quality or layer returns an empty path.
    /// </summary>
    string GetQualityString(int quality, int layer)
    {
        string qualityTxt = "";
        if (layer == 1)
        {
            switch (quality)
            {
                case 2: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_lan"); break;
                case 3: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_zi"); break;
                case 4: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_cheng"); break;
                case 5: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_hong"); break;
            }
        }
        else if (layer == 2)
        {
            switch (quality)
            {
                case 2: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_lan_tip"); break;
                case 3: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_zi_tip"); break;
                case 4: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_cheng_tip"); break;
                case 5: qualityTxt = ("WSUIeffect/WS_UI_SWzhanjia_02_hong_tip"); break;
            }
        }

        return qualityTxt;
    }

    /// <summary>
    /// 强化红点
    /// </summary>
    private void UpdateMakeBtnState()
    {
        // Red point shows when CurrIntegral covers the cost of the next level. When no next-level
        // row exists the method returns without touching the red point, leaving its previous
        // state.
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        bool IsShowRedPoint = dataById.CostMakeExp <= this.ZhanJiaData.CurrIntegral;
        m_QHBtnRedPoint.SetActive(IsShowRedPoint);
    }

    /// <summary>
    /// 更新强化消耗
    /// </summary>
    private void UpdateExpCost()
    {
        // Shows "owned/cost" for the next level, with the owned amount coloured when it is below
        // the cost. For CurrIntegral 2,500,000 and cost 300, FormatMoneyCount gives 250 in the
        // Utils.Wan format, shown coloured only if 2,500,000 were below 300, which it is not.
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        string exp1 = null;
        string myMoney = FormatMoneyCount(this.ZhanJiaData.CurrIntegral);
        if (this.ZhanJiaData.CurrIntegral < dataById.CostMakeExp)
        {
            exp1 = ChatTool.SetTextColor("[FF5D6B]", myMoney);
        }
        else
        {
            exp1 = myMoney;
        }

       
            StringBuilder temp = MyStrBuilder.Get();
            temp.Append(exp1);
            temp.Append("/");
            temp.Append(dataById.CostMakeExp);
            string allText = temp.ToString();
            MyStrBuilder.Recycle(temp);
            m_makeExpCost.text = allText;
        }

    /// <summary>
    /// 更新强化经验条
    /// </summary>
    /// <param name="targetLevelData"></param>
    /// <param name="component"></param>
    private void UpdateMakeProgressBar(SMDLevelData targetLevelData, int equipSlot)
    {
        // The bar fraction is stored exp over the exp needed for the next level: 120 of 500 gives
        // 0.24. Without target data the bar is set directly and any animation is stopped. With
        // target data the target is stored and the animation starts only when the result's slot is
        // the selected component.
        float fExp = 0;
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            fExp = makeLevelData.MakeExp;
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        float tempExp = fExp / dataById.Exp;
        if (targetLevelData == null)
        {
            IsShowExpEffect = false;
            UpdateExp(tempExp);
        }
        else
        {
            CurMakeExp = targetLevelData.MakeExp;
            CurMakeLevel = targetLevelData.MakeLevel;
            if (m_SelectItem.Component == equipSlot)
            {
                IsShowExpEffect = true;
            }

            if (tempExp == 0)
            {
                // The bar's Effect child is hidden whenever the bar is empty, both here and in
                // UpdateExp.
                m_makeExpBar.transform.Find("Effect").gameObject.SetActive(false);
            }
            else
            {
                m_makeExpBar.transform.Find("Effect").gameObject.SetActive(true);
            }
        }
        // The label shows the stored exp, not the animated value, for example 120/500.
        StringBuilder temp = MyStrBuilder.Get();
        temp.Append(fExp);
        temp.Append("/");
        temp.Append(dataById.Exp);
        string allText = temp.ToString();
        MyStrBuilder.Recycle(temp);
        m_expLabel.text = allText;
    }

    /// <summary>
    /// Values above 1 are clamped; values below 0 are not checked.
    /// </summary>
    private void UpdateExp(float nExp)
    {
        if (nExp > 1)
        {
            nExp = 1;
        }
        m_makeExpBar.value = nExp;
        if (nExp == 0)
        {
            m_makeExpBar.transform.Find("Effect").gameObject.SetActive(false);
            return;
        }
        m_makeExpBar.transform.Find("Effect").gameObject.SetActive(true);
    }

    /// <summary>
    /// On a practice level-up, a new level that is a multiple of ten plays the breakthrough effect;
    /// any other level lights node (level - 1) % 10, so level 13 lights index 2 and levels 1 to 9
    /// map to the nine nodes 0 to 8. Every visible attribute row then gets a rise effect. The sound
    /// plays even without a level-up.
    /// </summary>
    private void SetUpPracticeGradeEffect(bool isLevelUp)
    {
        if (isLevelUp)
        {
            int nLevel = 0;
            SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
            if (makeLevelData != null)
            {
                nLevel = makeLevelData.MakeLevel;
            }
                        if(nLevel%10 == 0)
            {
                if (PracticeEffectPoint != null)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SWzhanjia_06_JLTP", PracticeEffectPoint, 0, "BG_UI_QHTop", 1000);
                }
            }
            else
            {
                // The index is taken after the server has stored the new level, so it points at
                // the node just reached.
                int index = (nLevel - 1) % 10;
                if (m_PracticeEffectList[index] != null)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SWzhanjia_06_JLCG", m_PracticeEffectList[index], 0, "BG_UI_QHTop", 1000);
                }
                if (m_PracticeSpList[index] != null)
                {
                    m_PracticeSpList[index].ClearGray();
                }
            }
            for (int i = 0; i < practiceAttrList.Count; i++)
            {
                if (practiceAttrList[i].Find("AttrName").gameObject.activeSelf)
                {
                    EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_shuxingtisheng_01_tip", practiceAttrList[i].Find("EffectRoot").gameObject, 0, "BG_UI_QHTop", 1000);
                }
            }
        }
        GameManager.gameManager.SoundManager.PlaySoundEffect(22036);
    }

    /// <summary>
    /// Plays the success effect on the piece and the bar effect on a level-up, or the other effect
    /// on a step that did not level up. The sound plays only when the SuccessEffect child object is
    /// found.
    /// </summary>
    private void SetUpGradeEffect(bool isLevelUp)
    {
        GameObject effectobjParent = ShowEquip.transform.Find("SuccessEffect").gameObject;
        if (effectobjParent != null)
        {
            if (isLevelUp)
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SWzhanjia_05_QHCG", effectobjParent, 0, "BG_UI_QHTop", 1000);

                SetExpLevelUpEffect();
            }
            else
            {
                EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_SWzhanjia_05_QHYC", effectobjParent, 0, "BG_UI_QHTop", 1000);
            }

            GameManager.gameManager.SoundManager.PlaySoundEffect(22036);
        }
    }

    void SetExpLevelUpEffect()
    {
        GameObject Effect2 = m_makeExpBar.transform.Find("SuccessEffect").gameObject;
        if (Effect2 != null)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_jindutiao_02", Effect2, 0, "BG_UI_QHTop", 1000);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22035);
        }
    }

    /// <summary>
    /// 更新强化属性信息
    /// </summary>
    void UpdateMakeAttr()
    {
        // Builds two parallel lists of attribute id and value: old for the current level and new
        // for the next level, then writes them into the six rows. Both start from the piece's base
        // attributes.
        List<int> oldattrList = new List<int>();
        List<long> oldLongattrList = new List<long>();
        List<int> newattrList = new List<int>();
        List<long> newLongattrList = new List<long>();

        FB_ShenWangZhanJiaBase zhanJiaData = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(this.ZhanJiaData.CurrSeasonId);
        if (zhanJiaData == null) return;
        // AttrRatio is in ten-thousandths: 12000 gives 1.2, so a value of 500 shows as 600 after
        // the int cast.
        float nAttrRatio = zhanJiaData.AttrRatio / 10000.0f;

        SMDShenWangEquip selectEquip = m_SelectItem;
        if (selectEquip == null)
        {
            return;
        }
        bool IsMaxLevel = false;

        int nCurLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nCurLevel = makeLevelData.MakeLevel;
        }
        // Level 0 has no row of its own, so a missing current row is accepted only at level 0, and
        // the current-level bonus below is then skipped.
        int curNid = selectEquip.Component * 1000 + nCurLevel;
        FB_ShenWangZhanJiaMakeLevelUp curMakeData = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(curNid);
        if (curMakeData == null && nCurLevel != 0)
        {
            return;
        }

        int Nid = selectEquip.Component * 1000 + nCurLevel + 1;
        FB_ShenWangZhanJiaMakeLevelUp makeData = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(Nid);
        if (makeData == null)
        {
            IsMaxLevel = true;
        }
        else
        {
            // Nid is curNid + 1, so the division differs only when the next id would enter the
            // next component's range: component 3 at level 999 gives 3999 and 4000, whose
            // quotients 3 and 4 differ, and the piece counts as max level.
            if (Nid / 1000 != curNid / 1000)
            {
                IsMaxLevel = true;
            }
        }




        m_maxLevel.SetActive(IsMaxLevel);
        // At max level the comparison rows, exp bar and cost area are hidden and no attributes are
        // drawn.
        if (IsMaxLevel == true)
        {
            m_levelRoot.SetActive(false);
            m_equipAttrRoot.SetActive(false);
            m_equipExpRoot.SetActive(false);
            m_makeDownRoot.SetActive(false);
            return;
        }
        else
        {
            m_levelRoot.SetActive(true);
            m_equipAttrRoot.SetActive(true);
            m_equipExpRoot.SetActive(true);
            m_makeDownRoot.SetActive(true);
        }
        m_curLevel.text = "+" + nCurLevel.ToString();

        m_nextLevel.text = "+" + (nCurLevel + 1).ToString();


        FB_ShenWangZhanJiaEquip equipInfo = FB_ShenWangZhanJiaEquipProvider.Instance.GetDataById(selectEquip.TabId);
        if (equipInfo != null)
        {
            // Two passes over the base list place ids 319 and 320 after all others, unscaled, so
            // they land in the last rows; a negative id ends the list in each pass.
            for (int i = 0; i < equipInfo.AttrIdListLength; i++)
            {
                if (equipInfo.GetAttrIdList(i) < 0)
                {
                    break;
                }

                var hardWareValue = (int)(equipInfo.GetAttrValueList(i) * nAttrRatio);
                if (equipInfo.GetAttrIdList(i) != 319 && equipInfo.GetAttrIdList(i) != 320)//对移速和攻速做特殊处理
                {
                    oldattrList.Add(equipInfo.GetAttrIdList(i));
                    oldLongattrList.Add(hardWareValue);
                    newattrList.Add(equipInfo.GetAttrIdList(i));
                    newLongattrList.Add(hardWareValue);
                }
            }

            for (int i = 0; i < equipInfo.AttrIdListLength; i++)
            {
                if (equipInfo.GetAttrIdList(i) < 0)
                {
                    break;
                }

                var base3Value = (int)(equipInfo.GetAttrValueList(i));
                if (equipInfo.GetAttrIdList(i) == 319 || equipInfo.GetAttrIdList(i) == 320)
                {
                    oldattrList.Add(equipInfo.GetAttrIdList(i));
                    oldLongattrList.Add(base3Value);
                    newattrList.Add(equipInfo.GetAttrIdList(i));
                    newLongattrList.Add(base3Value);
                }
            }
        }


        // An id already in the list adds to its first matching entry; an unseen id is appended, so
        // one row shows one attribute's total.
        if (nCurLevel != 0)
        {
            //主强化属性!
            for (int i = 0; i < curMakeData.AttrIdListLength; i++)
            {
                if (curMakeData.GetAttrIdList(i) < 0)
                {
                    break;
                }

                var master = (int)(curMakeData.GetAttrValueList(i) * nAttrRatio);
                if (curMakeData.GetAttrIdList(i) == 319 || curMakeData.GetAttrIdList(i) == 320)
                {
                    master = curMakeData.GetAttrValueList(i);
                }
                if (oldattrList.Contains(curMakeData.GetAttrIdList(i)))
                {
                    for (int j = 0; j < oldattrList.Count; ++j)
                    {
                        if (oldattrList[j] == curMakeData.GetAttrIdList(i))
                        {
                            oldLongattrList[j] += master;
                            break;
                        }
                    }
                }
                else
                {
                    oldattrList.Add(curMakeData.GetAttrIdList(i));
                    oldLongattrList.Add(master);
                }
            }
        }


        // The new list gets base values plus the next-level row, with the same scaling rule as the
        // current row: every id is scaled by the ratio except 319 and 320.
        for (int i = 0; i < makeData.AttrIdListLength; i++)
        {
            if (makeData.GetAttrIdList(i) < 0)
            {
                break;
            }

            var master = (int)(makeData.GetAttrValueList(i) * nAttrRatio);
            if (makeData.GetAttrIdList(i) == 319 || makeData.GetAttrIdList(i) == 320)
            {
                master = makeData.GetAttrValueList(i);
            }
            if (newattrList.Contains(makeData.GetAttrIdList(i)))
            {
                for (int j = 0; j < newattrList.Count; ++j)
                {
                    if (newattrList[j] == makeData.GetAttrIdList(i))
                    {
                        newLongattrList[j] += master;
                        break;
                    }
                }
            }
            else
            {
                newattrList.Add(makeData.GetAttrIdList(i));
                newLongattrList.Add(master);
            }
        }
        // Attributes beyond the sixth row are not shown; rows past the list length have their
        // labels hidden.
        for (int i = 0; i < attrList.Count; i++)
        {
            if (i < oldattrList.Count)
            {
                attrList[i].Find("AttrName").GetComponent<UILabel>().text = UIManager.GetAttrNameById(oldattrList[i]);
                UITool.AdjustLabelXSpace(attrList[i].Find("AttrName").GetComponent<UILabel>(),"：");
                attrList[i].Find("OldAttr").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(oldLongattrList[i], (EPropertyType)oldattrList[i], 0);
                attrList[i].Find("AttrName").gameObject.SetActive(true);
                attrList[i].Find("OldAttr").gameObject.SetActive(true);
            }
            else
            {
                attrList[i].Find("AttrName").gameObject.SetActive(false);
                attrList[i].Find("OldAttr").gameObject.SetActive(false);
            }

            //新属性

            if (i < newattrList.Count)
            {
                attrList[i].Find("AttrName2").GetComponent<UILabel>().text = UIManager.GetAttrNameById(newattrList[i]);
                UITool.AdjustLabelXSpace(attrList[i].Find("AttrName2").GetComponent<UILabel>(), "：");
                attrList[i].Find("NewAttr").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(newLongattrList[i], (EPropertyType)newattrList[i], 0);
                attrList[i].Find("AttrName2").gameObject.SetActive(true);
                attrList[i].Find("NewAttr").gameObject.SetActive(true);
            }
            else
            {
                attrList[i].Find("AttrName2").gameObject.SetActive(false);
                attrList[i].Find("NewAttr").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Handles Event_ZhanJiaTrainUpdate: redraws the grid and centre panel with the result (which
    /// may start the bar animation), refreshes both tab red points, then plays the effects of
    /// whichever tab is active.
    /// </summary>
    private void UpdateInfo(bool isLevelUp, int type, SMDLevelData levelData, int equipSlot)
    {
        UpdateLeftTag(type, levelData, equipSlot);
        UpdateTabRedPoint();
        if (m_tabType == TabType.MakeTab)
        {
            SetUpGradeEffect(isLevelUp);
        }
        else if (m_tabType == TabType.PracticeTab)
        {
            SetUpPracticeGradeEffect(isLevelUp);
        }
    }

    /// <summary>
    /// Tab red points come from data for all pieces, not only the selected one.
    /// </summary>
    private void UpdateTabRedPoint()
    {
        bool showMakeRed = ZhanJiaData.IsShowTrainRedPointByType((int)TabType.MakeTab);
        bool showPracticeRed = ZhanJiaData.IsShowTrainRedPointByType((int)TabType.PracticeTab);

        m_MakeRedPoint.SetActive(showMakeRed);
        m_PracticeRedPoint.SetActive(showPracticeRed);
    }

    /// <summary>
    /// Validates that a next level exists and that CurrIntegral covers its cost, then sends one
    /// Make request for the selected component. No display changes here; the panel refreshes when
    /// UpdateInfo handles the result.
    /// </summary>
    void OnClickStrengthenQH()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        if (dataById.CostMakeExp > this.ZhanJiaData.CurrIntegral)
        {
            MessageTipManager.ShowTips(1150037);
            return;
        }

        CG_ZhanJiaMakeOrPractice data = new CG_ZhanJiaMakeOrPractice();
        data.Type = (int)TabType.MakeTab;
        data.Component = m_SelectItem.Component;
        NetworkSystem.Instance.SendMessage(data);

    }

    /// <summary>
    /// Starts auto strengthening after the same two checks as a single step; a failed check resets
    /// the buttons without sound. The button visuals switch to the running state before the timer
    /// exists.
    /// </summary>
    void OnClickStrengthenAllQH()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = m_SelectItem.Component * 1000 + nLevel + 1;
        FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            OnClickCanleStrengthen(false);
            return;
        }

        if (dataById.CostMakeExp > this.ZhanJiaData.CurrIntegral)
        {
            MessageTipManager.ShowTips(1150037);
            OnClickCanleStrengthen(false);
            return;
        }
        StrengthenBtnActive.SetActive(false);
        StrengthenBtnUnActive.SetActive(true);
        StrengthenAuto.SetActive(false);
        StrengthenCanel.SetActive(true);
        AddAndProcessCoroutine(StartStrengthenAuto());
    }
    /// <summary>
    /// Waits one yield before creating a timer that calls StrengthenEquip every 0.2 seconds with a
    /// repeat count of -1; the timer is stopped only by removing timerId.
    /// </summary>
    IEnumerator StartStrengthenAuto()
    {
        yield return new WaitForSeconds(0f);
        timerId = CreateAndAddTimer(0f, 0.2f, -1, false, (object o) =>
        {
            StrengthenEquip(o);
        });
    }
    /// <summary>
    /// Each tick re-reads the stored level and integral, because each earlier request may have
    /// changed them; reaching max level or running out of integral stops the repetition, the latter
    /// with a tip.
    /// </summary>
    void StrengthenEquip(object o)
    {
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.MakeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaMakeLevelUp dataById = FB_ShenWangZhanJiaMakeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            OnClickCanleStrengthen(false);
            return;
        }

        if (dataById.CostMakeExp > this.ZhanJiaData.CurrIntegral)
        {
            MessageTipManager.ShowTips(1150037);
            OnClickCanleStrengthen(false);
            return;
        }

        CG_ZhanJiaMakeOrPractice data = new CG_ZhanJiaMakeOrPractice();
        data.Type = (int)TabType.MakeTab;
        data.Component = m_SelectItem.Component;
        NetworkSystem.Instance.SendMessage(data);

    }

    /// <summary>
    /// Restores the idle buttons and removes the auto timer. With true, which the cancel button
    /// passes, it also plays the click sound, stops the bar animation and reselects the same piece
    /// so the panel is redrawn from stored data.
    /// </summary>
    void OnClickCanleStrengthen(bool isPlayCancleSound)
    {
        StrengthenBtnActive.SetActive(true);
        StrengthenBtnUnActive.SetActive(false);
        StrengthenCanel.SetActive(false);
        StrengthenAuto.SetActive(true);

        StrengthenAutoCanel();

        if (isPlayCancleSound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            IsShowExpEffect = false;
            //取消强化是恢复显示
            SetLeftTag(m_SelectItem.Component);
        }
    }

    void StrengthenAutoCanel()
    {
        RemoveTimer(timerId);
    }
    #endregion


    #region 修炼

    /// <summary>
    /// Draws the Practice tab for the selected piece. At max level the level and cost areas are
    /// hidden and the animation stops. Otherwise the next row's cost type picks the display: type 1
    /// shows an integral cost and the exp bar, any other type shows an item cost and jumps the
    /// shown state straight to the result with no animation. Attributes and nodes are drawn in
    /// every case.
    /// </summary>
    private void UpdatePracticeCenterEquipItem(SMDLevelData targetLevelData = null, int equipSlot = -1)
    {
        if (m_SelectItem == null)
        {
            return;
        }
        m_PracticeEquipItemCtrl.SetItem(m_SelectItem);
        ResetUnit(m_PracticeEquipItemCtrl, m_SelectItem);

        bool IsMaxLevel = false;

        int nLevel = 0;
        SMDLevelData practiceLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (practiceLevelData != null)
        {
            nLevel = practiceLevelData.MakeLevel;
        }


        int curNid = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel;
        FB_ShenWangZhanJiaPracticeLevelUp curLevelData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(curNid);
        // Level 0 has no current row, so only a missing row above level 0 aborts the redraw.
        if (curLevelData == null && nLevel != 0)
        {
            return;
        }

        int Nid = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;
        FB_ShenWangZhanJiaPracticeLevelUp nextLevelData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(Nid);
        if (nextLevelData == null)
        {
            IsMaxLevel = true;
        }

        if (IsMaxLevel)
        {
            IsShowExpEffect = false;
            m_practiceMaxLevelFlag.SetActive(true);
            m_PracticeLevellRoot.SetActive(false);
            m_consumeRoot.SetActive(false);

        }
        else
        {
            m_practiceMaxLevelFlag.SetActive(false);

            if (nextLevelData.CostType == 1)
            {
                UpdatePracticeExpCost(nextLevelData.CostPractice, targetLevelData, equipSlot);
            }
            else
            {
                if (targetLevelData != null)
                {
                    UpdatePracticeOldExp = targetLevelData.MakeExp;
                    UpdatePracticeOldLevel = targetLevelData.MakeLevel;
                    CurPracticeExp = targetLevelData.MakeExp;
                    CurPracticeLevel = targetLevelData.MakeLevel;
                    IsShowExpEffect = false;
                }

                UpdatePracticeItemCost();
            }

            m_PracticeLevellRoot.SetActive(true);
            m_consumeRoot.SetActive(true);

            UpdatePracticeBtnState();
        }

        UpdatePracticeAttr();
        UpdatePracticeEffect(nLevel, IsMaxLevel);


    }

    /// <summary>
    /// Lights the first level % 10 nodes and grays the rest; level 13 lights nodes 0 to 2. At max
    /// level every node is lit.
    /// </summary>
    void UpdatePracticeEffect(int level, bool isMax)
    {
        for (int i = 0; i < m_PracticeEffectList.Count; i++)
        {
            m_PracticeEffectList[i].SetActive(i < level % 10 || isMax);
        }

        for (int i = 0; i < m_PracticeSpList.Count; i++)
        {
            if (i < level % 10 || isMax)
                m_PracticeSpList[i].ClearGray();
            else
                m_PracticeSpList[i].SetGray();
        }
    }

    /// <summary>
    /// 修炼（突破）红点
    /// </summary>
    private void UpdatePracticeBtnState()
    {
        // Type 1 rows compare CostPractice with PracticeIntegral; other rows compare the owned
        // practice item count with the row's Exp value, which serves as the required count. Both
        // the practice and breakthrough red points get the same result; no next row leaves them
        // unchanged.
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        bool IsShowRedPoint = false;
        int nItemCount = this.ZhanJiaData.GetPracticeItemCount();
        if (dataById.CostType == 1)
        {
            IsShowRedPoint = dataById.CostPractice <= this.ZhanJiaData.PracticeIntegral;
        }
        else
        {
            IsShowRedPoint = nItemCount >= dataById.Exp;
        }

        m_PracticeBtnRedPoint.SetActive(IsShowRedPoint);
        m_TupoBtnRedPoint.SetActive(IsShowRedPoint);
    }

    /// <summary>
    /// Shows "owned/cost" for integral practice, coloured when PracticeIntegral is short, then
    /// updates the bar and shows the integral cost area in place of the item cost area.
    /// </summary>
    void UpdatePracticeExpCost(int cost, SMDLevelData targetLevelData, int equipSlot)
    {
        m_itemConsumeRoot.SetActive(false);
        //更新突破成本

        string exp1 = null;
        string myMoney = FormatMoneyCount(this.ZhanJiaData.PracticeIntegral);
        if (this.ZhanJiaData.PracticeIntegral < cost)
        {
            exp1 = ChatTool.SetTextColor("[FF5D6B]", myMoney);
        }
        else
        {
            exp1 = myMoney;
        }

        StringBuilder temp = MyStrBuilder.Get();
        temp.Append(exp1);
        temp.Append("/");
        temp.Append(cost);
        string allText = temp.ToString();
        MyStrBuilder.Recycle(temp);
        m_practiceExpCost.text = allText;
        //更新突破经验条
        UpdatePracticeProgressBar(targetLevelData, equipSlot);
        m_coinConsumeRoot.SetActive(true);
    }

    /// <summary>
    /// Shows the item cost: a temporary item with the owned count is displayed against a required
    /// count equal to the next row's Exp value. Clicks on the item do nothing.
    /// </summary>
    void UpdatePracticeItemCost()
    {
        m_coinConsumeRoot.SetActive(false);

        int nItemCount = this.ZhanJiaData.GetPracticeItemCount();

        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        var itemInfo = new Games.Item.CItem();

        itemInfo.CleanUp();
        itemInfo.ItemId = 250000010;
        itemInfo.ItemCount = nItemCount;



        m_TuPoItemCtrl.SetNeedCount(dataById.Exp, true);
        m_TuPoItemCtrl.ChangeItem(itemInfo, Utils.GetBitNumOfItemShowTypeList((int)ENumericalType.RoleExp));
        m_TuPoItemCtrl.SetBtnOnClickNoneBtn();
        m_itemConsumeRoot.SetActive(true);
    }

    /// <summary>
    /// Same rules as UpdateMakeProgressBar but with the practice data and keys, and with the bar's
    /// first child as the effect object.
    /// </summary>
    private void UpdatePracticeProgressBar(SMDLevelData targetLevelData, int equipSlot)
    {
        int nLevel = 0;
        float fExp = 0;
        SMDLevelData practiceLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (practiceLevelData != null)
        {
            nLevel = practiceLevelData.MakeLevel;
            fExp = practiceLevelData.MakeExp;
        }

        int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        float tempExp = fExp / dataById.Exp;
        if (targetLevelData == null)
        {
            IsShowExpEffect = false;
            UpdatePracticeExp(tempExp);
        }
        else
        {
            CurPracticeExp = targetLevelData.MakeExp;
            CurPracticeLevel = targetLevelData.MakeLevel;
            if (m_SelectItem.Component == equipSlot)
            {
                IsShowExpEffect = true;
            }

            if (tempExp == 0)
            {
                m_practiceExpBar.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                m_practiceExpBar.transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        StringBuilder temp = MyStrBuilder.Get();
        temp.Append(fExp);
        temp.Append("/");
        temp.Append(dataById.Exp);
        string allText = temp.ToString();
        MyStrBuilder.Recycle(temp);
        m_practiceLabel.text = allText;
    }

    /// <summary>
    /// Clamps above 1, hides the first child at zero and shows it otherwise.
    /// </summary>
    private void UpdatePracticeExp(float nExp)
    {
        if (nExp > 1)
        {
            nExp = 1;
        }
        m_practiceExpBar.value = nExp;

        if (nExp == 0)
        {
            m_practiceExpBar.transform.GetChild(0).gameObject.SetActive(false);

            return;
        }
        m_practiceExpBar.transform.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// 更新修炼属性信息
    /// </summary>
    void UpdatePracticeAttr()
    {
        // Builds old and new lists for the seven practice rows from the piece's base attributes
        // for this season, adding current-level values to old and next-level values to new. Normal
        // attributes are scaled by AttrRatio; legend attributes are added unscaled. A negative id
        // ends each list.
        List<int> oldattrList = new List<int>();
        List<long> oldLongattrList = new List<long>();
        List<int> newattrList = new List<int>();
        List<long> newLongattrList = new List<long>();

        FB_ShenWangZhanJiaBase zhanJiaData = FB_ShenWangZhanJiaBaseProvider.Instance.GetDataById(this.ZhanJiaData.CurrSeasonId);
        if (zhanJiaData == null) return;
        float nAttrRatio = zhanJiaData.AttrRatio / 10000.0f;

        SMDShenWangEquip selectEquip = m_SelectItem;
        if (selectEquip == null)
        {
            return;
        }
        bool IsMaxLevel = false;

        int nCurLevel = 0;
        SMDLevelData practiceLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (practiceLevelData != null)
        {
            nCurLevel = practiceLevelData.MakeLevel;
        }

        int curNid = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nCurLevel;
        FB_ShenWangZhanJiaPracticeLevelUp curPracticeData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(curNid);
        if (curPracticeData == null && nCurLevel != 0)
        {
            return;
        }

        int Nid = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nCurLevel + 1;
        FB_ShenWangZhanJiaPracticeLevelUp PracticeData = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(Nid);
        if (PracticeData == null)
        {
            IsMaxLevel = true;
        }

        // Level labels are updated only when a next level exists; at max level they keep their
        // previous text, while m_PracticeLevellRoot is hidden by the caller.
        m_practiceMaxLevelFlag.SetActive(IsMaxLevel);
        if (!IsMaxLevel)
        {
            m_curPracticeLevel.text = "+" + nCurLevel.ToString();
            m_nextPracticeLevel.text = "+" + (nCurLevel + 1).ToString();
        }



        //武器主属性
        FB_ShenWangZhanJiaLegendAttr curAttrData = FB_ShenWangZhanJiaLegendAttrProvider.Instance.GetDataById(this.ZhanJiaData.CurrSeasonId * 100000 + selectEquip.TabId);
        // Base attributes are keyed season * 100000 + equipment table id and go into both lists
        // identically, so the first entries line up by position.
        if (curAttrData != null)
        {
            for (int i = 0; i < curAttrData.AttrIdListLength; i++)
            {
                if (curAttrData.GetAttrIdList(i) < 0)
                {
                    break;
                }

                oldattrList.Add(curAttrData.GetAttrIdList(i));
                oldLongattrList.Add(curAttrData.GetAttrValueList(i));
                newattrList.Add(curAttrData.GetAttrIdList(i));
                newLongattrList.Add(curAttrData.GetAttrValueList(i));
            }
        }



        if (curPracticeData != null)
        {
            //突破等级属性增幅
            for (int i = 0; i < curPracticeData.AttrIdListLength; i++)
            {
                if (curPracticeData.GetAttrIdList(i) < 0)
                {
                    break;
                }

                var master = (int)(curPracticeData.GetAttrValueList(i) * nAttrRatio);
                if (oldattrList.Contains(curPracticeData.GetAttrIdList(i)))
                {
                    for (int j = 0; j < oldattrList.Count; ++j)
                    {
                        if (oldattrList[j] == curPracticeData.GetAttrIdList(i))
                        {
                            oldLongattrList[j] += master;
                            break;
                        }
                    }
                }
                else
                {
                    oldattrList.Add(curPracticeData.GetAttrIdList(i));
                    oldLongattrList.Add(master);
                }
            }

            //突破等级加成
            for (int i = 0; i < curPracticeData.LegendAttrIdListLength; i++)
            {
                if (curPracticeData.GetLegendAttrIdList(i) < 0)
                {
                    break;
                }
                var master = (int)(curPracticeData.GetLegendAttrValueList(i));
                if (oldattrList.Contains(curPracticeData.GetLegendAttrIdList(i)))
                {
                    for (int j = 0; j < oldattrList.Count; ++j)
                    {
                        if (oldattrList[j] == curPracticeData.GetLegendAttrIdList(i))
                        {
                            oldLongattrList[j] += master;
                            break;
                        }
                    }
                }
                else
                {
                    oldattrList.Add(curPracticeData.GetLegendAttrIdList(i));
                    oldLongattrList.Add(master);
                }
            }
        }

        // At max level there is no next row, so the new list holds only the base attributes.
        if (!IsMaxLevel)
        {
            //进阶属性增幅
            for (int i = 0; i < PracticeData.AttrIdListLength; i++)
            {
                if (PracticeData.GetAttrIdList(i) < 0)
                {
                    break;
                }
                var findLevleValue = PracticeData.GetAttrValueList(i);
                var master = (int)(findLevleValue * nAttrRatio);
                if (newattrList.Contains(PracticeData.GetAttrIdList(i)))
                {
                    for (int j = 0; j < newattrList.Count; ++j)
                    {
                        if (newattrList[j] == PracticeData.GetAttrIdList(i))
                        {
                            newLongattrList[j] += master;
                            break;
                        }
                    }
                }
                else
                {
                    newattrList.Add(PracticeData.GetAttrIdList(i));
                    newLongattrList.Add(master);
                }
            }

            //进阶属性加成
            for (int i = 0; i < PracticeData.LegendAttrIdListLength; i++)
            {
                if (PracticeData.GetLegendAttrIdList(i) < 0)
                {
                    break;
                }
                var master = (int)(PracticeData.GetLegendAttrValueList(i));
                if (newattrList.Contains(PracticeData.GetLegendAttrIdList(i)))
                {
                    for (int j = 0; j < newattrList.Count; ++j)
                    {
                        if (newattrList[j] == PracticeData.GetLegendAttrIdList(i))
                        {
                            newLongattrList[j] += master;
                            break;
                        }
                    }
                }
                else
                {
                    newattrList.Add(PracticeData.GetLegendAttrIdList(i));
                    newLongattrList.Add(master);
                }
            }
        }




        // A new value is shown next to the old one only when it is strictly greater at the same
        // position. Positions past the base entries line up only when both level rows list their
        // new ids in the same order.
        for (int i = 0; i < practiceAttrList.Count; i++)
        {
            if (i < oldattrList.Count)
            {
                practiceAttrList[i].Find("AttrName").GetComponent<UILabel>().text = UIManager.GetAttrNameById(oldattrList[i]);

                practiceAttrList[i].Find("OldAttr").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(oldLongattrList[i], (EPropertyType)oldattrList[i], 0);
                practiceAttrList[i].Find("AttrName").gameObject.SetActive(true);
                practiceAttrList[i].Find("OldAttr").gameObject.SetActive(true);
                practiceAttrList[i].Find("NewAttr").gameObject.SetActive(false);

                if(i< newattrList.Count)
                {
                    if (newLongattrList[i] > oldLongattrList[i])
                    {
                        practiceAttrList[i].Find("NewAttr").GetComponent<UILabel>().text = UIManager.GetAttrValueTxt(newLongattrList[i], (EPropertyType)newattrList[i], 0);
                        practiceAttrList[i].Find("NewAttr").gameObject.SetActive(true);
                    }
                    else
                    {
                        practiceAttrList[i].Find("NewAttr").gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                practiceAttrList[i].Find("AttrName").gameObject.SetActive(false);
                practiceAttrList[i].Find("OldAttr").gameObject.SetActive(false);
                practiceAttrList[i].Find("NewAttr").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Validates against the cost type of the next row: type 1 needs enough PracticeIntegral, any
    /// other type needs enough practice items, each with its own tip. It then sends one Practice
    /// request; the display changes only through UpdateInfo.
    /// </summary>
    void OnClickPractice()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            return;
        }

        int nItemCount = this.ZhanJiaData.GetPracticeItemCount();
        if (dataById.CostType == 1)
        {
            if (dataById.CostPractice > this.ZhanJiaData.PracticeIntegral)
            {
                MessageTipManager.ShowTips(1150038);
                return;
            }
        }
        else
        {
            if (nItemCount < dataById.Exp)
            {
                MessageTipManager.ShowTips(1150039);
                return;
            }
        }

        CG_ZhanJiaMakeOrPractice data = new CG_ZhanJiaMakeOrPractice();
        data.Type = (int)TabType.PracticeTab;
        data.Component = m_SelectItem.Component;
        NetworkSystem.Instance.SendMessage(data);
    }

    /// <summary>
    /// Auto practice runs only for integral-cost levels: a missing row, a cost type 2 row or too
    /// little integral resets the buttons instead of starting.
    /// </summary>
    void OnClickAutoPractice()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            OnClickCanlePractice(false);
            return;
        }

        if (dataById.CostType == 2)
        {
            OnClickCanlePractice(false);
            return;
        }

        if (dataById.CostPractice > this.ZhanJiaData.PracticeIntegral)
        {
            MessageTipManager.ShowTips(1150038);
            OnClickCanlePractice(false);
            return;
        }

        PracticeBtnActive.SetActive(false);
        PracticeBtnUnActive.SetActive(true);
        PracticeAuto.SetActive(false);
        PracticeCanel.SetActive(true);
        AddAndProcessCoroutine(StartPracticeAuto());
    }
    /// <summary>
    /// Same timing as StartStrengthenAuto, stored in timerId2.
    /// </summary>
    IEnumerator StartPracticeAuto()
    {
        yield return new WaitForSeconds(0f);
        timerId2 = CreateAndAddTimer(0f, 0.2f, -1, false, (object o) =>
        {
            PracticeEquip(o);
        });
    }
    /// <summary>
    /// Each tick re-checks the next row, so auto practice stops by itself when the next level is a
    /// cost type 2 level or the integral runs out.
    /// </summary>
    void PracticeEquip(object o)
    {
        int nLevel = 0;
        SMDLevelData makeLevelData = this.ZhanJiaData.GetLevelData((int)TabType.PracticeTab, m_SelectItem.Component);
        if (makeLevelData != null)
        {
            nLevel = makeLevelData.MakeLevel;
        }
        int nID = this.ZhanJiaData.CurrSeasonId * 100000 + m_SelectItem.Component * 1000 + nLevel + 1;

        FB_ShenWangZhanJiaPracticeLevelUp dataById = FB_ShenWangZhanJiaPracticeLevelUpProvider.Instance.GetDataById(nID);
        if (dataById == null)
        {
            OnClickCanlePractice(false);
            return;
        }

        if (dataById.CostType == 2)
        {
            OnClickCanlePractice(false);
            return;
        }

        if (dataById.CostPractice > this.ZhanJiaData.PracticeIntegral)
        {
            MessageTipManager.ShowTips(1150038);
            OnClickCanlePractice(false);
            return;
        }

        CG_ZhanJiaMakeOrPractice data = new CG_ZhanJiaMakeOrPractice();
        data.Type = (int)TabType.PracticeTab;
        data.Component = m_SelectItem.Component;
        NetworkSystem.Instance.SendMessage(data);
    }

    /// <summary>
    /// Practice counterpart of OnClickCanleStrengthen, with the same effect of the flag.
    /// </summary>
    void OnClickCanlePractice(bool isPlayCancleSound)
    {
        PracticeBtnActive.SetActive(true);
        PracticeBtnUnActive.SetActive(false);
        PracticeCanel.SetActive(false);
        PracticeAuto.SetActive(true);

        PracticeAutoCanel();

        if (isPlayCancleSound)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
            IsShowExpEffect = false;
            SetLeftTag(m_SelectItem.Component);
        }
    }

    void PracticeAutoCanel()
    {
        RemoveTimer(timerId2);
    }

    /// <summary>
    /// Cancels both auto modes without sound or redraw, so it is safe to call from SetLeftTag,
    /// which the redrawing path itself calls.
    /// </summary>
    public void RemoveAllTimer()
    {
        OnClickCanlePractice(false);
        OnClickCanleStrengthen(false);
    }
    #endregion

    #region Tab切换
    /// <summary>
    /// Only a real switch redraws: the centre panel is redrawn for the new tab without animation,
    /// the panel roots and description swap, and any running auto mode is cancelled.
    /// </summary>
    private void OnMakeTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_tabType != TabType.MakeTab)
        {
            m_tabType = TabType.MakeTab;
            UpdateLeftTag();
            SetPanel(m_tabType);
            RemoveAllTimer();
        }
    }

    private void OnPracticeTabClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        if (m_tabType != TabType.PracticeTab)
        {
            m_tabType = TabType.PracticeTab;
            UpdateLeftTag();
            SetPanel(m_tabType);
            RemoveAllTimer();
        }
    }

    /// <summary>
    /// Hides both panels and both tab highlights first, so exactly one tab is shown for either enum
    /// value; the description label text comes from the client dictionary per tab.
    /// </summary>
    private void SetPanel(TabType type)
    {
        m_MakePanelRoot.SetActive(false);
        m_PracticePanelRoot.SetActive(false);

        SetTabActive(m_MakeTabBtn.transform, false);
        SetTabActive(m_PracticeTabBtn.transform, false);

        switch (type)
        {
            case TabType.MakeTab:
                SetTabActive(m_MakeTabBtn.transform, true);
                m_MakePanelRoot.SetActive(true);
                m_descLabel.text = StrDictionary.GetClientDictionaryString(1150034);
                break;
            case TabType.PracticeTab:
                SetTabActive(m_PracticeTabBtn.transform, true);
                m_PracticePanelRoot.SetActive(true);
                m_descLabel.text = StrDictionary.GetClientDictionaryString(1150035);
                break;
        }
    }

    /// <summary>
    /// A tab without an ActivityBtn child is left untouched, including its InactiveBtn child.
    /// </summary>
    private void SetTabActive(Transform t, bool bActive)
    {
        Transform activeTran = t.Find("ActivityBtn");
        if (activeTran == null)
        {
            return;
        }
        activeTran.gameObject.SetActive(bActive);

        Transform inActiveTran = t.Find("InactiveBtn");
        if (inActiveTran == null)
        {
            return;
        }
        inActiveTran.gameObject.SetActive(!bActive);
    }
    #endregion

    #region Common
    /// <summary>
    /// Divides by the largest fitting unit and fills the matching Utils format: 10^16, 10^12, 10^8,
    /// and from 10^6 a division by 10^4. So 2,500,000 becomes 250 in the Utils.Wan format, while
    /// 999,999 is printed as digits. Integer division drops the remainder.
    /// </summary>
    private string FormatMoneyCount(long nMoney)
    {
        string strMoney = "";
        if (nMoney / (100000000L * 10000 * 10000) > 0) //亿亿
        {
            nMoney /= (100000000L * 10000 * 10000);
            strMoney = string.Format(Utils.YiYi, nMoney);
        }
        else if (nMoney / (100000000L * 10000) > 0)   //亿万
        {
            nMoney /= (100000000L * 10000);
            strMoney = string.Format(Utils.WanYi, nMoney);
        }
        else if (nMoney / 100000000L > 0)   //亿
        {
            nMoney /= 100000000L;
            strMoney = string.Format(Utils.Yi, nMoney);
        }
        else if (nMoney / (10000 * 100L) > 0)   //万万
        {
            nMoney /= 10000L;
            strMoney = string.Format(Utils.Wan, nMoney);
        }
        else
        {
            strMoney = nMoney.ToString();
        }
        return strMoney;
    }
    #endregion

}
