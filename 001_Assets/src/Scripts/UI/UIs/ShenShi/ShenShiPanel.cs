/*
 * Drives the ShenShi skill screen: up to four category tabs on the left, a grid of skill slots in
 * the centre, and a detail pane with unlock conditions, current and next level text, a level-up
 * button and a reset popup. Awake binds the prefab's AttributeList entries to fields by index,
 * builds a slot array per tab from child names, registers the level-up and reset events, then
 * Start picks a tab and skill, restoring the selection saved in PlayerPreferenceData. The
 * selection lives in CurType and CurId: InitCenterPanel fills the CurType slots from the
 * FB_ShenShiBase table and renames each used slot to its table key, and InitRightPanel reads CurId
 * from that table. Level-up and reset only send requests; both panels are redrawn when the ShenShi
 * level-up and reset events fire.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.Item;
using Shark;

public class ShenShiPanel : ComponentBase
{
    #region  ********************其他属性*********************
    /// <summary>
    /// Reads the shared player data pool on every access, so each redraw sees the pool's current
    /// ShenShi state rather than a copy taken at Awake.
    /// </summary>
    private ShenShiData ShenShiData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.ShenShiData;
        }
    }
    #endregion

    #region  ********************Shenshi************************
    /// <summary>
    /// One centre panel per tab. InitCenterPanel indexes this array with CurType - 1, so a tab's
    /// panel sits at its type value minus one, in the order attack, defence, universal, standby.
    /// </summary>
    private GameObject[] m_skillPanelList;
    /// <summary>
    /// Slot transforms for each tab, indexed by the slot's original numeric name minus one as built
    /// by SetSkillList. InitCenterPanel later renames each used slot to its table key.
    /// </summary>
    private Transform[] m_attackSkillList;
    private Transform[] m_defenceSkillList;
    private Transform[] m_universalSkillList;
    private Transform[] m_standbySkillList;
    #endregion
    #region  ********************buttonAndpanelAbout************************
    /// <summary>
    /// Tab buttons. Each button's GameObject name must parse as its ShenShi type number, because
    /// OnTypeBtnClick reads the type from the name and Start matches the saved tab against it.
    /// </summary>
    private GameObject m_attrBtn;
    private GameObject m_defenseBtn;
    private GameObject m_universalBtn;
    private GameObject m_standyBtn;
    /// <summary>
    /// The max-level pane holds the description shown for a ShenShi not yet learned, and the
    /// current pane shows the learned level. m_maxLevelShow replaces the next-level text once the
    /// cap is reached.
    /// </summary>
    private GameObject m_maxLevelPanel;
    private GameObject m_curLevelPanel;
    private GameObject m_nextLevelPanel;
    private GameObject m_maxLevelShow;
    /// <summary>
    /// Tab backgrounds switched by OnTypeBtnClick. The universal and standby tabs both use the blue
    /// one.
    /// </summary>
    private GameObject m_shenShiRedUiBg;
    private GameObject m_shenShiGoldenUiBg;
    private GameObject m_shenShiBlueUiBg;
    private Transform m_leftBtnsGridTrans;
    private UIGrid m_leftBtnsGrid;
    private Transform m_levelUpEffectRoot;
    private UIScrollView m_skillsShowScrollView;
    private GrayUISprite m_skillDescIcon;
    /// <summary>
    /// Shown when ShenShiData reports that the selected ShenShi can level up.
    /// </summary>
    private GameObject m_redPointGo;
    private UIScrollView m_skillMaxDescScrollView;
    private UIScrollView m_skillCurDescScrollView;
    private UIScrollView m_skillNextDescScrollView;
    /// <summary>
    /// Reset popup, plus the item slot inside it that shows how many reset items the player owns
    /// against a need of one.
    /// </summary>
    private GameObject m_resetPanel;
    private UIItemCtrl m_resetItemCtrl;
    #endregion

    #region  ********************ToStartPos************************
    /// <summary>
    /// Prefab for the level-up effect. InitAttrbutes creates one instance from it, and that
    /// instance is reused for every level-up.
    /// </summary>
    private GameObject m_levelUpEffectPrefab;
    private GameObject m_levelUpEffect;
    /// <summary>
    /// Roots of the three unlock-condition rows. Each row has an UnLockFront and a LevelDesc label,
    /// collected into the two label arrays below.
    /// </summary>
    private GameObject m_UnlockShenshi;
    private GameObject m_FirstUnLock;
    private GameObject m_SecondUnLock;
    private UIGrid m_UnlockGrid;
    #endregion
    #region  ********************lable************************
    private UILabel m_skillLeftTitleNameLabel;
    private UILabel m_skillRightTitleNameLabel;
    private UILabel m_leftJingTongLevelLabel;
    private UILabel m_rightJingTongLevelLabel;
    private UILabel m_skillDescTitleNameLabel;
    private UILabel m_skillLearnLevelLabel;
    private UILabel m_skillPointsLabel;
    private UILabel m_levelUpBtnLabel;
    private UILabel m_resetPanelDescLabel;
    private UILabel m_maxLevelDescLabel;
    private UILabel m_curLevelDescLabel;
    private UILabel m_nextLevelDescLabel;
    /// <summary>
    /// Row i of the unlock conditions uses element i here and in m_unLockDescList. Each label's
    /// parent is the row object that is shown or hidden.
    /// </summary>
    private UILabel[] m_unLockLabelList;
    private UILabel[] m_unLockDescList;
    #endregion


    /// <summary>
    /// Bit number of the star show type, passed to the reset item slot's ChangeItem.
    /// </summary>
    private int m_bit;
    //当前选中的神识系
    private int CurType = -1;
    //当前选中的神识
    private int CurId = -1;
    //“系”名称
    private string[] m_xiNameList;
    //左边系列表
    private bool isOpenAttr;
    /// <summary>
    /// Set by CheckSkillOpen from the FunctionOpen bit flags. A closed tab's button is hidden and
    /// left out of m_leftBtnsGoList.
    /// </summary>
    private bool isOpenDefense;
    private bool isOpenUniversal;
    private bool isOpenStandby;
    /// <summary>
    /// Open tab buttons, kept in the order attack, defence, universal, standby. Start falls back to
    /// the first entry when no saved tab matches.
    /// </summary>
    private List<GameObject> m_leftBtnsGoList;
    //额外显示神识系
    List<int> m_showSkillPositionList;
    //Ui“神识系”颜色
    private const string SKILLDESCCOLOR_BLUE = "[399ff6ff]";
    //未达到等级所需UI颜色“神识系”颜色
    private const string SKILLDESCCOLOR_RED = "[c51c3cff]";
    /// <summary>
    /// Looked up from ObjManager on every access. InitCenterPanel returns early when it is null.
    /// </summary>
    private Games.LogicObj.Obj_MainPlayer vMainPlayer
    {
        get { return Singleton<ObjManager>.Instance.MainPlayer; }
    }

    /// <summary>
    /// True from InitAttrbutes until OnShow's first run. While it is set, OnTypeBtnClick tries to
    /// restore the saved skill, so that lookup happens only for the selection made in Start.
    /// </summary>
    private bool isAwake;
    /// <summary>
    /// Runs setup in a fixed order: names first, then AttributeList binding and slot arrays, then
    /// event registration, then Start to choose the first tab and skill. Start needs the tab
    /// buttons and slot arrays, so it must follow InitAttrbutes.
    /// </summary>
    public override void Awake()
    {
        InitProperties();
        InitAttrbutes();
        
        this.OnEnable();
        Start();
    }

    private void InitProperties()
    {
        // Eight system names, two per tab in tab order: indices 0-1 attack, 2-3 defence, 4-5
        // universal, 6-7 standby. They match the left and right titles in InitCenterPanel, and
        // InitRightPanel reads entry id - 1 for point-type unlock conditions.
        m_xiNameList = new string[8];
        // Offset of the player's MenPai into each block of name keys. For example, MenPai 30 gives
        // 30 / 10 - 1 = 2, so the first name reads key 195002 and the second reads 195022.
        int nFindValue = vMainPlayer.MenPai / 10 - 1;
        m_xiNameList[0] = StrDictionary.GetClientDictionaryString(195000 + nFindValue);
        m_xiNameList[1] = StrDictionary.GetClientDictionaryString(195020 + nFindValue);
        m_xiNameList[2] = StrDictionary.GetClientDictionaryString(195100 + nFindValue);
        m_xiNameList[3] = StrDictionary.GetClientDictionaryString(195120 + nFindValue);
        m_xiNameList[4] = StrDictionary.GetClientDictionaryString(195200 + nFindValue);
        m_xiNameList[5] = StrDictionary.GetClientDictionaryString(195220 + nFindValue);
        m_xiNameList[6] = StrDictionary.GetClientDictionaryString(195300 + nFindValue);
        m_xiNameList[7] = StrDictionary.GetClientDictionaryString(195320 + nFindValue);
        // Capacity only. The list is cleared and refilled on every InitCenterPanel call.
        m_showSkillPositionList = new List<int>(32);
    }

    private void InitAttrbutes()
    {
        // Set before the AttributeList check, so OnShow clears the flag once whether or not
        // binding happens.
        isAwake = true;
        AttributeList attrList = this.GetAttrList();
        if (null == attrList)
        {
            return;
        }
        // All bindings below depend on the order of entries in the prefab's AttributeList. Objects
        // 0-3 are the tab panels and 4-7 the tab buttons, continuing up to 29, so inserting an
        // entry shifts every later index.
        List<GameObject> attrObjList = attrList.m_lstGameObj;
        m_skillPanelList = new GameObject[4];
        m_skillPanelList[0] = attrObjList[0];
        m_skillPanelList[1] = attrObjList[1];
        m_skillPanelList[2] = attrObjList[2];
        m_skillPanelList[3] = attrObjList[3];
        m_attrBtn = attrObjList[4];
        m_defenseBtn = attrObjList[5];
        m_universalBtn = attrObjList[6];
        m_standyBtn = attrObjList[7];
        m_maxLevelPanel = attrObjList[8];
        m_curLevelPanel = attrObjList[9];
        m_nextLevelPanel = attrObjList[10];
        m_maxLevelShow = attrObjList[11];
        m_shenShiRedUiBg = attrObjList[12];
        m_shenShiGoldenUiBg = attrObjList[13];
        m_shenShiBlueUiBg = attrObjList[14];
        m_leftBtnsGridTrans = attrObjList[15].transform;
        m_leftBtnsGrid = m_leftBtnsGridTrans.GetComponent<UIGrid>();
        m_levelUpEffectRoot = attrObjList[16].transform;
        m_skillsShowScrollView = attrObjList[17].GetComponent<UIScrollView>();
        m_skillDescIcon = attrObjList[18].GetComponent<GrayUISprite>();
        m_redPointGo = attrObjList[19];
        m_skillMaxDescScrollView = attrObjList[20].GetComponent<UIScrollView>();
        m_skillCurDescScrollView = attrObjList[21].GetComponent<UIScrollView>();
        m_skillNextDescScrollView = attrObjList[22].GetComponent<UIScrollView>();
        m_resetPanel = attrObjList[23];
        m_resetItemCtrl = CheckAndAddComp<UIItemCtrl>(attrObjList[24]);
        m_levelUpEffectPrefab = attrObjList[25];
        m_UnlockShenshi = attrObjList[26];
        m_FirstUnLock = attrObjList[27];
        m_SecondUnLock = attrObjList[28];
        m_UnlockGrid = attrObjList[29].GetComponent<UIGrid>();
        // Labels 0-8 are bound by index. The three description labels are found by the child name
        // Desc inside each description scroll view.
        List<UILabel> labelObjList = attrList.m_lstLabel;
        m_skillLeftTitleNameLabel = labelObjList[0];
        m_skillRightTitleNameLabel = labelObjList[1];
        m_leftJingTongLevelLabel = labelObjList[2];
        m_rightJingTongLevelLabel = labelObjList[3];
        m_skillDescTitleNameLabel = labelObjList[4];
        m_skillLearnLevelLabel = labelObjList[5];
        m_skillPointsLabel = labelObjList[6];
        m_levelUpBtnLabel = labelObjList[7];
        m_resetPanelDescLabel = labelObjList[8];
        m_maxLevelDescLabel = m_skillMaxDescScrollView.transform.Find("Desc").GetComponent<UILabel>();
        m_curLevelDescLabel = m_skillCurDescScrollView.transform.Find("Desc").GetComponent<UILabel>();
        m_nextLevelDescLabel = m_skillNextDescScrollView.transform.Find("Desc").GetComponent<UILabel>();
        m_unLockLabelList = new UILabel[3];
        // Each unlock row is searched by child name, so all three rows must carry both UnLockFront
        // and LevelDesc children.
        m_unLockLabelList[0] = m_UnlockShenshi.transform.Find("UnLockFront").GetComponent<UILabel>();
        m_unLockLabelList[1] = m_FirstUnLock.transform.Find("UnLockFront").GetComponent<UILabel>();
        m_unLockLabelList[2] = m_SecondUnLock.transform.Find("UnLockFront").GetComponent<UILabel>();
        m_unLockDescList = new UILabel[3];
        m_unLockDescList[0] = m_UnlockShenshi.transform.Find("LevelDesc").GetComponent<UILabel>();
        m_unLockDescList[1] = m_FirstUnLock.transform.Find("LevelDesc").GetComponent<UILabel>();
        m_unLockDescList[2] = m_SecondUnLock.transform.Find("LevelDesc").GetComponent<UILabel>();
        // The button's position in the list fixes its handler. Entries 7 and 9 both close the
        // reset popup, 8 confirms the reset, and 4 opens it.
        List<UIButton> btnList = attrList.m_lstUIButton;
        btnList[0].onClick.Add(new EventDelegate(this.OnClickAttrBtn));
        btnList[1].onClick.Add(new EventDelegate(this.OnClickDefenseBtn));
        btnList[2].onClick.Add(new EventDelegate(this.OnClickUniversalBtn));
        btnList[3].onClick.Add(new EventDelegate(this.OnClickStandbyBtn));
        btnList[4].onClick.Add(new EventDelegate(this.OnClickResetBtn));
        btnList[5].onClick.Add(new EventDelegate(this.OnClickHelpBtn));
        btnList[6].onClick.Add(new EventDelegate(this.OnClickLevelUp));
        btnList[7].onClick.Add(new EventDelegate(this.OnCloseResetPanelBtnClick));
        btnList[8].onClick.Add(new EventDelegate(this.OnResetBtnClick));
        btnList[9].onClick.Add(new EventDelegate(this.OnCloseResetPanelBtnClick));
        // The slot arrays are built here, before any InitCenterPanel call renames slots, because
        // SetSkillList places each slot by its original numeric name.
        m_attackSkillList = SetSkillList(m_skillPanelList[0].transform);
        m_defenceSkillList = SetSkillList(m_skillPanelList[1].transform);
        m_universalSkillList = SetSkillList(m_skillPanelList[2].transform);
        m_standbySkillList = SetSkillList(m_skillPanelList[3].transform);
        // Every slot of every tab shares OnSkillBtnClick, which reads the ShenShi id from the
        // clicked slot's name.
        for (int i = 0; i < m_attackSkillList.Length; i++)
        {
            UIEventListener.Get(m_attackSkillList[i].gameObject).onClick = this.OnSkillBtnClick;
        }
        for (int i = 0; i < m_defenceSkillList.Length; i++)
        {
            UIEventListener.Get(m_defenceSkillList[i].gameObject).onClick = this.OnSkillBtnClick;
        }
        for (int i = 0; i < m_universalSkillList.Length; i++)
        {
            UIEventListener.Get(m_universalSkillList[i].gameObject).onClick = this.OnSkillBtnClick;
        }
        for (int i = 0; i < m_standbySkillList.Length; i++)
        {
            UIEventListener.Get(m_standbySkillList[i].gameObject).onClick = this.OnSkillBtnClick;
        }
            // A single effect instance is created under the effect root and kept hidden until a
            // level-up event turns it on.
            m_levelUpEffect = Object.Instantiate(m_levelUpEffectPrefab, m_levelUpEffectRoot)as GameObject;
        m_levelUpEffect.SetActive(false);
        m_bit = Utils.GetBitNumOfItemShowTypeList(KItemShowType.eItemShowType_Star);
    }
    /// <summary>
    /// Subscribes to the level-up event, which carries a ShenShi id, and the reset event, which
    /// carries whether to show a tip. OnDisable removes the same handlers.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShenShiLevelUp, OnShenShiLevelUp);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShenShiReset, OnResetShenShi);
    }

    /// <summary>
    /// Unsubscribes both handlers, then hides the level-up effect through OnHide.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShenShiLevelUp, OnShenShiLevelUp);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShenShiReset, OnResetShenShi);
        this.OnHide();
    }

    /// <summary>
    /// Unsubscribes through OnDisable before dropping references, so a later event cannot reach a
    /// handler that would use the nulled fields.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();
        m_skillPanelList = null;
        m_attackSkillList = null;
        m_defenceSkillList = null;
        m_universalSkillList = null;
        m_standbySkillList = null;
        m_leftBtnsGoList = null;
        m_xiNameList = null;
        CurType = -1;
        CurId = -1;
        m_attrBtn = null;
        m_defenseBtn = null;
        m_universalBtn = null;
        m_standyBtn = null;
        m_maxLevelPanel = null;
        m_curLevelPanel = null;
        m_nextLevelPanel = null;
        m_maxLevelShow = null;
        m_shenShiRedUiBg = null;
        m_shenShiGoldenUiBg = null;
        m_shenShiBlueUiBg = null;
        m_leftBtnsGridTrans = null;
        m_leftBtnsGrid = null;
        m_levelUpEffectRoot = null;
        m_skillsShowScrollView = null;
        m_skillDescIcon = null;
        m_redPointGo = null;
        m_skillMaxDescScrollView = null;
        m_skillCurDescScrollView = null;
        m_skillNextDescScrollView = null;
        m_resetPanel = null;
        m_resetItemCtrl = null;
        m_levelUpEffectPrefab = null;
        m_levelUpEffect = null;
        m_UnlockShenshi = null;
        m_FirstUnLock = null;
        m_SecondUnLock = null;
        m_UnlockGrid = null;
        m_skillLeftTitleNameLabel = null;
        m_skillRightTitleNameLabel = null;
        m_leftJingTongLevelLabel = null;
        m_rightJingTongLevelLabel = null;
        m_skillDescTitleNameLabel = null;
        m_skillLearnLevelLabel = null;
        m_skillPointsLabel = null;
        m_levelUpBtnLabel = null;
        m_resetPanelDescLabel = null;
        m_maxLevelDescLabel = null;
        m_curLevelDescLabel = null;
        m_nextLevelDescLabel = null;
        m_unLockLabelList = null;
        m_unLockDescList = null;
        m_showSkillPositionList = null;
    }

    void Start()
    {
        CheckSkillOpen();
        // With no open tab, no tab or skill is selected and only OnShow runs.
        if (m_leftBtnsGoList.Count > 0)
        {
            // The saved value packs CurId * 100 + CurType, so % 100 recovers the tab: 3702 gives
            // tab 2. A saved value of zero or below skips straight to the first open tab.
            if (PlayerPreferenceData.ShenShiFirstSelectId > 0)
            {
                int id = PlayerPreferenceData.ShenShiFirstSelectId % 100;
                for (int i = 0; i < m_leftBtnsGoList.Count; i++)
                {
                    if (int.Parse(m_leftBtnsGoList[i].name) == id)
                    {
                        // OnShow must run after OnTypeBtnClick: OnTypeBtnClick reads isAwake to
                        // restore the saved skill, and OnShow clears that flag.
                        OnTypeBtnClick(m_leftBtnsGoList[i]);
                        OnShow();
                        return;
                    }
                }
            }
            OnTypeBtnClick(m_leftBtnsGoList[0]);
            
        }
        OnShow();
    }

    /// <summary>
    /// Rebuilds m_leftBtnsGoList from the FunctionOpen bit flags, one flag per tab. Each closed
    /// tab's button is hidden, and the grid is repositioned after the visibility changes.
    /// </summary>
    public void CheckSkillOpen()
    {
        m_leftBtnsGoList = new List<GameObject>(4);
        isOpenAttr = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.ATTR_SKILL_ATTACK);//攻击神识系 
        if (isOpenAttr)
        {
            m_leftBtnsGoList.Add(m_attrBtn);
        }
        else
        {
            m_attrBtn.SetActive(false);
        }
        isOpenDefense = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.ATTR_SKILL_DEFENSE);//防御神识系
        if (isOpenDefense)
        {
            m_leftBtnsGoList.Add(m_defenseBtn);
        }
        else
        {
            m_defenseBtn.SetActive(false);
        }
        isOpenUniversal = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.ATTR_SKILL_UNIVERSAL);//万能神识系
        if (isOpenUniversal)
        {
            m_leftBtnsGoList.Add(m_universalBtn);
        }
        else
        {
            m_universalBtn.SetActive(false);
        }
        isOpenStandby = BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)FunctionOpenType.ATTR_SKILL_STAND);//备用神识系
        if (isOpenStandby)
        {
            m_leftBtnsGoList.Add(m_standyBtn);
        }
        else
        {
            m_standyBtn.SetActive(false);
        }
        m_leftBtnsGrid.Reposition();
    }

    /// <summary>
    /// Runs OnShenShiEnable at most once after Awake, using isAwake as a one-shot flag.
    /// </summary>
    public void OnShow()
    {
        if (isAwake)
        {
            OnShenShiEnable();
            isAwake = false;
        }
    }
    /// <summary>
    /// Null-checked because the effect exists only after InitAttrbutes has instantiated it.
    /// </summary>
    public void OnHide()
    {
        if(null != m_levelUpEffect)
            m_levelUpEffect.SetActive(false);
    }
    /// <summary>
    /// Reads the cached UI request and opens the reset popup only when the request targets this
    /// screen with a reset-panel follow-up.
    /// </summary>
    private void OnShenShiEnable()
    {
        int cacheInfo = UIManager.GetCacheUIInfo();
        // The cached value is split by digit groups. For example, cacheInfo 1234567 gives
        // involvedid 67 from the last two digits, nextFunctionOpenType 12345 % 1000 = 345 from the
        // next three, and skillType 12 from the rest. A negative skillType stops here.
        int involvedid = cacheInfo % 100;
        int skillType = cacheInfo / 100000;
        int nextFunctionOpenType = (cacheInfo / 100) % 1000;    //下级弹框功能类型
        if (involvedid == (int)FunctionOpenType.ATTR_SKILL_OPEN)
        {
           if(skillType <0)
                return;
            if (nextFunctionOpenType == (int)FunctionOpenType.ATTR_SKILL_OPENRESETPANEL)//打开洗炼弹框
            {
                OnClickResetBtn();
            }
        }
    }

    /// <summary>
    /// Gathers a tab panel's grandchildren (rows, then slots) into one array sized by their total
    /// count. Each slot is placed at its name minus one, so a slot named 5 lands at index 4.
    /// Children whose names do not parse add to the length but are not placed.
    /// </summary>
    private Transform[] SetSkillList(Transform panel)
    {
        int length = 0;
        for (int i = 0; i < panel.childCount; i++)
        {
            length += panel.GetChild(i).childCount;
        }
        Transform[] childList = new Transform[length];
        for (int i = 0; i < panel.childCount; i++)
        {
            Transform itemRoot = panel.GetChild(i);
            for (int j = 0; j < itemRoot.childCount; j++)
            {
                int id = -1;
                Transform item = itemRoot.GetChild(j);
                if (int.TryParse(item.name, out id))
                {
                    childList[id - 1] = item;
                }
            }
        }
        return childList;
    }


    /// <summary>
    /// Saves the current selection as CurId * 100 + CurType (ShenShi 37 on tab 2 is stored as 3702)
    /// so the next Start can reopen it. It then redraws both panels and shows the effect if the
    /// levelled entry's Position maps to a slot of the current tab.
    /// </summary>
    private void OnShenShiLevelUp(int nId)
    {
        PlayerPreferenceData.ShenShiFirstSelectId = CurId * 100 + CurType;
        InitCenterPanel();
        InitRightPanel();
        Transform[] childList = GetTransformArray();
        FB_ShenShiBase nowData = FB_ShenShiBaseProvider.Instance.GetDataById(nId);
        if (null != nowData)
        {
            int nIndex = nowData.Position - 1;
            if (nIndex >= 0 && nIndex < childList.Length)
            {
                // Turning the effect off first makes SetActive(true) re-enable it even when it is
                // already showing, since activating an active object changes nothing.
                m_levelUpEffect.SetActive(false);
                m_levelUpEffect.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Shows a tip when the event asks for one, then redraws the centre and detail panels from the
    /// current ShenShiData.
    /// </summary>
    private void OnResetShenShi(bool isShowTips)
    {
        if (isShowTips)
        {
            MessageTipManager.ShowTips(195509);
        }
        InitCenterPanel();
        InitRightPanel();
    }
    /// <summary>
    /// Switches to the tab whose button name is a type number. It sets CurType, picks the
    /// background, marks the button selected, redraws the centre and then selects a skill. A name
    /// that fails to parse or is negative leaves everything unchanged.
    /// </summary>
    public void OnTypeBtnClick(GameObject go)
    {
        int tempType = -1;
        if (!int.TryParse(go.name, out tempType))
        {
            return;
        }
        if (tempType < 0)
        {
            return;
        }
        // Hides any effect still showing from the previous tab.
        m_levelUpEffect.SetActive(false);
        CurType = tempType;
        switch (CurType)
        {
            case (int)ShenShiType.shenshi_Attack:
                m_shenShiRedUiBg.SetActive(true);
                m_shenShiBlueUiBg.SetActive(false);
                m_shenShiGoldenUiBg.SetActive(false);
                break;
            case (int)ShenShiType.shenshi_Defence:
                m_shenShiRedUiBg.SetActive(false);
                m_shenShiBlueUiBg.SetActive(false);
                m_shenShiGoldenUiBg.SetActive(true);
                break;
            case (int)ShenShiType.shenshi_universal:
                m_shenShiRedUiBg.SetActive(false);
                m_shenShiBlueUiBg.SetActive(true);
                m_shenShiGoldenUiBg.SetActive(false);
                break;
            case (int)ShenShiType.shenshi_stand:
                m_shenShiRedUiBg.SetActive(false);
                m_shenShiBlueUiBg.SetActive(true);
                m_shenShiGoldenUiBg.SetActive(false);
                break;
        }

        // ClearAllButton restores every tab button first. The chosen tab's button is then
        // disabled, so another click on it does nothing, and its SelectedBg is shown.
        ClearAllButton();
        UIButton btn = go.GetComponent<UIButton>();
        if (null != btn)
        {
            btn.isEnabled = false;
        }
        Transform bgTrans = go.transform.Find("SelectedBg");
        if (null != bgTrans)
        {
            bgTrans.gameObject.SetActive(true);
        }

        // Passing true scrolls the slot grid back to its start for the new tab.
        InitCenterPanel(true);

        Transform[] childList = GetTransformArray();
        if (null != childList)
        {
            // This branch runs only for the first selection after Awake. The saved value / 100
            // gives the skill id (3702 gives 37), and the visible slot whose renamed name matches
            // is selected and scrolled into view.
            if (isAwake && PlayerPreferenceData.ShenShiFirstSelectId > 0)
            {
                int skillId = PlayerPreferenceData.ShenShiFirstSelectId / 100;
                for (int i = 0; i < childList.Length; i++)
                {
                    if (childList[i].gameObject.activeSelf)
                    {
                        if (int.Parse(childList[i].name) == skillId)
                        {
                            OnSkillBtnClick(childList[i].gameObject);
                            OnMoveScrollViewToTarget(childList[i].gameObject);
                            return;
                        }
                    }
                }
            }
            // Otherwise the first visible slot in position order is selected and the scroll view
            // is reset. A tab with no visible slot leaves the previous CurId and detail pane as
            // they were.
            for (int i = 0; i < childList.Length; i++)
            {
                if (childList[i].gameObject.activeSelf)
                {
                    OnSkillBtnClick(childList[i].gameObject);
                    m_skillsShowScrollView.ResetPosition();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound first. If the slot name parses to a non-negative id, it stores that id
    /// as CurId, moves the SelectedBg highlight to this slot and redraws the detail pane. Slot
    /// names are the table keys written by InitCenterPanel, so CurId is an FB_ShenShiBase id, not a
    /// position.
    /// </summary>
    public void OnSkillBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundConfig.Sound_ShenShiLearnBtn);
        int tempId = -1;
        if (!int.TryParse(go.name, out tempId))
        {
            return;
        }
        if (tempId < 0)
        {
            return;
        }
        CurId = tempId;
        ClearAllSelectPanel();
        Transform bgTrans = go.transform.Find("SelectedBg");
        if (null != bgTrans)
        {
            bgTrans.gameObject.SetActive(true);
        }

        InitRightPanel();
    }

    //初始化center panel
    private void InitCenterPanel(bool NeedResetPosition = false)
    {
        // Redraws the centre for CurType. It hides all tab panels and titles, shows the panel at
        // CurType - 1, sets the two system names with their point totals, then fills the slots
        // from the table.
        if (null == vMainPlayer)
        { 
            return; 
        }

        ClearAllCenterPanel();
        m_skillPanelList[CurType - 1].SetActive(true);

        switch (CurType)
        {
            case (int)ShenShiType.shenshi_Attack:
                {
                    UIManager.SetLabel(m_skillLeftTitleNameLabel, m_xiNameList[0]);
                    UIManager.SetLabel(m_skillRightTitleNameLabel, m_xiNameList[1]);
                    // Each side pairs a name from m_xiNameList with the point total that
                    // ShenShiData.GetSystemPoint returns for the matching sub-system, formatted
                    // through the same dictionary entry.
                    UIManager.SetLabel(m_leftJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513,ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_AttackPhysics)));
                    UIManager.SetLabel(m_rightJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_AttackSpell)));
                }
                break;
            case (int)ShenShiType.shenshi_Defence:
                {
                    UIManager.SetLabel(m_skillLeftTitleNameLabel, m_xiNameList[2]);
                    UIManager.SetLabel(m_skillRightTitleNameLabel, m_xiNameList[3]);
                    UIManager.SetLabel(m_leftJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_DefensePhysics)));
                    UIManager.SetLabel(m_rightJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_DefenseSpell)));
                }
                break;
            case (int)ShenShiType.shenshi_universal:
                {
                    UIManager.SetLabel(m_skillLeftTitleNameLabel, m_xiNameList[4]);
                    UIManager.SetLabel(m_skillRightTitleNameLabel, m_xiNameList[5]);
                    UIManager.SetLabel(m_leftJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_InstantSkill)));
                    UIManager.SetLabel(m_rightJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_Other)));
                }
                break;
            case (int)ShenShiType.shenshi_stand:
                {
                    UIManager.SetLabel(m_skillLeftTitleNameLabel, m_xiNameList[6]);
                    UIManager.SetLabel(m_skillRightTitleNameLabel, m_xiNameList[7]);
                    UIManager.SetLabel(m_leftJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_standby1)));
                    UIManager.SetLabel(m_rightJingTongLevelLabel, StrDictionary.GetClientDictionaryString(195513, ShenShiData.GetSystemPoint((int)ShenShiType.shenshi_standby2)));
                }
                break;
            default:
                break;
        }
        m_skillLeftTitleNameLabel.gameObject.SetActive(true);
        m_skillRightTitleNameLabel.gameObject.SetActive(true);
        m_leftJingTongLevelLabel.gameObject.SetActive(true);
        m_rightJingTongLevelLabel.gameObject.SetActive(true);
        if (NeedResetPosition)
        {
            m_skillsShowScrollView.ResetPosition();
        }
        // The position list is cleared before the null check, so a missing slot array leaves no
        // stale positions behind.
        Transform[] childList = GetTransformArray();
        m_showSkillPositionList.Clear();
        if (null == childList)
        {
            return;
        }

        Transform iconTrans = null;
        int nMenPai = vMainPlayer.MenPai;
        SMDShenShiUnit shenShiUnit = null;
        // Table entries with MenPai 0 or below apply to every MenPai; any other entry is skipped
        // unless it equals the player's. Each remaining entry of the current type goes to slot
        // Position - 1 when that index fits the array, and out-of-range positions are ignored.
        foreach (var pair in FB_ShenShiBaseProvider.Instance.GetData())
        {
            if (pair.Value.MenPai > 0)
            {
                if (pair.Value.MenPai != nMenPai)
                { 
                    continue; 
                }
            }
            if (pair.Value.Type == CurType)
            {
                int nIndex = pair.Value.Position - 1;
                if (nIndex >= 0 && nIndex < childList.Length)
                {
                    Transform item = childList[nIndex];
                    // Renaming the slot to the table key is what lets OnSkillBtnClick and the
                    // saved selection identify the ShenShi from the slot name later.
                    item.name = pair.Key.ToString();
                    item.gameObject.SetActive(true);
                    m_showSkillPositionList.Add(nIndex);
                    shenShiUnit = ShenShiData.GetShenShiUnit(pair.Key);
                    // No unit in ShenShiData means not learned: the icon is grayed and the level
                    // reads 0/max, e.g. 0/10. A learned unit at level 3 reads 3/10 with a normal
                    // icon.
                    bool isUnActive = (null == shenShiUnit);
                    iconTrans = item.Find("Icon");
                    if (null != iconTrans)
                    {
                        GrayUISprite iconImg = iconTrans.GetComponent<GrayUISprite>();
                        if (null != iconImg)
                        {
                            UIManager.SetSprite(iconImg, pair.Value.Icon);
                            if (isUnActive)
                            {
                                iconImg.SetGray();
                            }
                            else
                            {
                                iconImg.ClearGray();
                            }
                        }
                    }
                    iconTrans = item.Find("SkillLevel");
                    if(null != iconTrans)
                    {
                        int skillLevel = isUnActive ? 0 : shenShiUnit.Level;
                        UIManager.SetLabel(iconTrans.GetComponent<UILabel>(), skillLevel + "/" + pair.Value.MaxLevel);
                    }
                    iconTrans = item.Find("Add");
                    if (null != iconTrans)
                    {
                        // The Add marker follows ShenShiData.CanLevelUp for this table key.
                        iconTrans.gameObject.SetActive(ShenShiData.CanLevelUp(pair.Key));
                    }


                    // For the three listed SkillType values, exactly one border is shown. Any
                    // other value leaves the borders as they were.
                    switch (pair.Value.SkillType)
                    {
                        case (int)ShenShiSkillType.ShenShiSkillType_Best:

                            {
                                iconTrans = item.Find("BestBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(true);
                                }
                                iconTrans = item.Find("HigherBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(false);
                                }
                                iconTrans = item.Find("NormalBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case (int)ShenShiSkillType.ShenShiSkillType_Higher:
                            {
                                iconTrans = item.Find("BestBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(false);
                                }
                                iconTrans = item.Find("HigherBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(true);
                                }
                                iconTrans = item.Find("NormalBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(false);
                                }
                            }
                            break;
                        case (int)ShenShiSkillType.ShenShiSkillType_Passive:
                            {
                                iconTrans = item.Find("BestBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(false);
                                }
                                iconTrans = item.Find("HigherBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(false);
                                }
                                iconTrans = item.Find("NormalBorder");
                                if (null != iconTrans)
                                {
                                    iconTrans.gameObject.SetActive(true);
                                }
                            }
                            break;
                    }
                }
            }
        }
        // Slots that received no table entry are hidden, so a tab shows only the positions its
        // entries use.
        for (int i = 0; i < childList.Length; i++)
        {
            if (!m_showSkillPositionList.Contains(i))
            {
                childList[i].gameObject.SetActive(false);
            }
        }
    }

    //初始化下方desc
    private void InitRightPanel()
    {

        // Redraws the detail pane for CurId, returning without changes when the table has no such
        // id. The layout depends on whether ShenShiData holds a unit for it (learned) and whether
        // that unit's level has reached MaxLevel.
        FB_ShenShiBase nowData = FB_ShenShiBaseProvider.Instance.GetDataById(CurId);
        if (null == nowData)
        {
            return;
        }
        SMDShenShiUnit shenShiUnit = ShenShiData.GetShenShiUnit(CurId);
        bool isUnActive = (null == shenShiUnit);
        UIManager.SetSprite(m_skillDescIcon, nowData.Icon);
        if (isUnActive)
        {
            m_skillDescIcon.SetGray();
        }
        else
        {
            m_skillDescIcon.ClearGray();
        }
        UIManager.SetLabel(m_skillDescTitleNameLabel, nowData.Name);
        // Not learned shows 0/max in red. Learned shows level/max in blue.
        UIManager.SetLabel(m_skillLearnLevelLabel, ChatTool.SetTextColor(isUnActive ? SKILLDESCCOLOR_RED : SKILLDESCCOLOR_BLUE, (isUnActive ? 0 : shenShiUnit.Level) + "/" + nowData.MaxLevel));
        //激活条件
        int activeLabelNum = 0;
        // Unlock row i is shown only when its type is positive. A point-type condition names the
        // system at m_xiNameList[id - 1] and compares that system's points with the required
        // value. Any other type treats the id as another ShenShi and compares its level: needing
        // level 5 while at 3 shows its name with 3/5 in red.
        for(int i = 0; i < nowData.UnLockTypeListLength; i++)
        {
            int unlocktype = nowData.GetUnLockTypeList(i);
            m_unLockLabelList[i].transform.parent.gameObject.SetActive(unlocktype>0);
            if (unlocktype > 0)
            {
                if (unlocktype == (int)ShenShiSkill_LevelType.PointType)
                {
                    UIManager.SetLabel(m_unLockDescList[i], m_xiNameList[nowData.GetUnLockIdList(i) - 1]);
                    int pointNum = ShenShiData.GetSystemPoint(nowData.GetUnLockIdList(i));
                    string desc = ChatTool.SetTextColor((pointNum >= nowData.GetUnLockValueList(i)) ? SKILLDESCCOLOR_BLUE : SKILLDESCCOLOR_RED, pointNum + "/" + nowData.GetUnLockValueList(i));
                    UIManager.SetLabel(m_unLockLabelList[i], desc);
                    activeLabelNum++;
                }
                else
                {
                    FB_ShenShiBase pointData = FB_ShenShiBaseProvider.Instance.GetDataById(nowData.GetUnLockIdList(i));
                    if (null != pointData)
                    {
                        UIManager.SetLabel(m_unLockDescList[i], StrDictionary.GetClientDictionaryString(60000025));
                        SMDShenShiUnit shareSkill = ShenShiData.GetShenShiUnit(pointData.ID);
                        int pointNum = (null == shareSkill) ? 0 : shareSkill.Level;
                        string desc = ChatTool.SetTextColor(pointNum >= nowData.GetUnLockValueList(i) ? SKILLDESCCOLOR_BLUE : SKILLDESCCOLOR_RED, pointData.Name + " " + pointNum + "/" + nowData.GetUnLockValueList(i));
                        UIManager.SetLabel(m_unLockLabelList[i], desc);
                        activeLabelNum++;
                    }
                }
            }
        }
        // Hides rows from activeLabelNum onward, counting from the number of rows filled, then
        // repositions the grid.
        if(activeLabelNum < m_unLockLabelList.Length)
        {
            for(int i = activeLabelNum; i < m_unLockLabelList.Length; i++)
            {
                m_unLockLabelList[i].transform.parent.gameObject.SetActive(false);
            }
        }
        m_UnlockGrid.Reposition();

        // isMaxLevel can be true only for a learned ShenShi, so an unlearned one always gets a
        // next-level line.
        bool isMaxLevel = (!isUnActive && shenShiUnit.Level >= nowData.MaxLevel);
        m_maxLevelPanel.SetActive(isUnActive);
        m_curLevelPanel.SetActive(!isUnActive);
        // Only positive description parameters are kept. A zero or negative entry is dropped, and
        // the parameters after it move up one place in the format arguments.
        List<float> descParamList = new List<float>();
        for (int i = 0; i < nowData.DescParamListLength; i++)
        {
            if (nowData.GetDescParamList(i) > 0)
            {
                descParamList.Add(nowData.GetDescParamList(i));
            }
        }
        // Not learned shows the description at MaxLevel in the max-level pane. Learned shows it at
        // the current level in the current pane.
        if (isUnActive)
        {
            string desc = GetDescString(nowData.MaxLevel, nowData.StrDescId, descParamList);
            UIManager.SetLabel(m_maxLevelDescLabel, desc);
            m_skillMaxDescScrollView.ResetPosition();
        }
        else
        {
            string desc = GetDescString(shenShiUnit.Level, nowData.StrDescId, descParamList);
            UIManager.SetLabel(m_curLevelDescLabel, desc);
            m_skillCurDescScrollView.ResetPosition();
        }
            
        m_nextLevelDescLabel.gameObject.SetActive(!isMaxLevel);
        m_maxLevelShow.SetActive(isMaxLevel);
        if (!isMaxLevel)
        {
            // The next level is the current level + 1, or 1 when not learned.
            int nextLevel = (null == shenShiUnit ? 0 : shenShiUnit.Level) + 1;
            string desc = GetDescString(nextLevel, nowData.StrDescId, descParamList);
            UIManager.SetLabel(m_nextLevelDescLabel, desc);
            m_skillNextDescScrollView.ResetPosition();
        }
        m_redPointGo.SetActive(ShenShiData.CanLevelUp(CurId));
        // The button text switches between two dictionary strings depending on isMaxLevel.
        UIManager.SetLabel(m_levelUpBtnLabel, isMaxLevel ? StrDictionary.GetClientDictionaryString(195504) : StrDictionary.GetClientDictionaryString(195511));

        InitPoint();
    }

    /// <summary>
    /// Scales each parameter by the level and passes the results as format arguments: parameters
    /// 1.5 and 20 at level 3 become "4.5" and "60". A null or empty list reads the dictionary
    /// string without arguments.
    /// </summary>
    private string GetDescString(int nLevel, int nStrId, List<float> descParamList)
    {
        string[] param = null;
        if (null != descParamList && descParamList.Count > 0)
        {
            param = new string[descParamList.Count];
            for (int i = 0; i < descParamList.Count; i++)
            {
                param[i] = (descParamList[i] * nLevel).ToString();
            }
        }
        if (null == param)
        {
            return StrDictionary.GetClientDictionaryString(nStrId);
        }
        return StrDictionary.GetClientDictionaryString(nStrId, param);
    }
    //初始化可用点数
    private void InitPoint()
    {
        // Unused points are shown in blue when above zero and in red at zero or below.
        string desc = ChatTool.SetTextColor(ShenShiData.UnusePoint > 0 ? SKILLDESCCOLOR_BLUE : SKILLDESCCOLOR_RED, ShenShiData.UnusePoint.ToString());
        UIManager.SetLabel(m_skillPointsLabel, desc);
    }

    /// <summary>
    /// Hides every tab panel and the four title labels. InitCenterPanel shows the needed ones again
    /// right after.
    /// </summary>
    private void ClearAllCenterPanel()
    {
        for (int i = 0; i < m_skillPanelList.Length; i++)
        {
            m_skillPanelList[i].SetActive(false);
        }
        m_skillLeftTitleNameLabel.gameObject.SetActive(false);
        m_skillRightTitleNameLabel.gameObject.SetActive(false);
        m_leftJingTongLevelLabel.gameObject.SetActive(false);
        m_rightJingTongLevelLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the SelectedBg of every slot in the current tab's array before a new slot is
    /// highlighted.
    /// </summary>
    private void ClearAllSelectPanel()
    {
        Transform[] childList = GetTransformArray();
        if (null == childList)
        {
            return;
        }
        Transform bgTrans = null;
        for (int i = 0; i < childList.Length; i++)
        {
            bgTrans = childList[i].Find("SelectedBg");
            if (null != bgTrans)
            {
                bgTrans.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Walks every child of the tab grid, including hidden ones, re-enabling its button and hiding
    /// its SelectedBg.
    /// </summary>
    private void ClearAllButton()
    {
        UIButton btn = null;
        Transform tempTrans = null;
        for (int i = 0; i < m_leftBtnsGridTrans.childCount; i++)
        {
            tempTrans = m_leftBtnsGridTrans.GetChild(i);
            btn = tempTrans.GetComponent<UIButton>();
            if (null != btn)
            {
                btn.isEnabled = true;
            }
            Transform bgTrans = tempTrans.Find("SelectedBg");
            if (null != bgTrans)
            {
                bgTrans.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Maps CurType to its slot array. Any value other than attack, defence or universal, including
    /// the initial -1, yields the standby array.
    /// </summary>
    private Transform[] GetTransformArray()
    {
        Transform[] childList = null;
        if (CurType == (int)ShenShiType.shenshi_Attack)
        {
            childList = m_attackSkillList;
        }
        else if (CurType == (int)ShenShiType.shenshi_Defence)
        {
            childList = m_defenceSkillList;
        }
        else if (CurType == (int)ShenShiType.shenshi_universal)
        {
            childList = m_universalSkillList;
        }
        else
        {
            childList = m_standbySkillList;
        }
        return childList;
    }
    /// <summary>
    /// Each tab handler passes its own button, so the button's name supplies the type.
    /// </summary>
    private void OnClickAttrBtn()
    {
        OnTypeBtnClick(m_attrBtn);
    }

    private void OnClickDefenseBtn()
    {
        OnTypeBtnClick(m_defenseBtn);
    }

    private void OnClickUniversalBtn()
    {
        OnTypeBtnClick(m_universalBtn);
    }

    private void OnClickStandbyBtn()
    {
        OnTypeBtnClick(m_standyBtn);
    }

    /// <summary>
    /// Sends a level-up request for CurId. The panels change only when the level-up event fires.
    /// </summary>
    private void OnClickLevelUp()
    {
        CG_ShenShiLevelUp_Ask msg = new CG_ShenShiLevelUp_Ask();
        msg.Id = CurId;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Opens the reset popup only when the reset item has a table entry and at least one ShenShi is
    /// learned. With no ShenShi a tip is shown; with no item entry nothing happens. The popup's
    /// slot is filled with the owned count of the reset item and a need of one.
    /// </summary>
    private void OnClickResetBtn()
    {
        int itemId = (int)SpecialItemId.Normal_ShenShiResetItem;
        FB_CommonItem data = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (null == data)
        {
            return;
        }
        if (ShenShiData.ShenShiList.Count <= 0)
        {
            MessageTipManager.ShowTips(195510);
            return;
        }
        int itemNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId);
        UIAnimationUtil.AddPopUIAnimation((int)UIAperance.UIAperance_CentreToBig, m_resetPanel);
        // Reuses the slot's existing CItem when there is one, cleaning it before setting the id
        // and count.
        Games.Item.CItem tItem = m_resetItemCtrl.Item;
        if (null == tItem)
        {
            tItem = new Games.Item.CItem();
        }
        tItem.CleanUp();
        tItem.ItemId = itemId;
        tItem.ItemCount = itemNum;
        m_resetItemCtrl.SetNeedCount(1);
        m_resetItemCtrl.ChangeItem(tItem, m_bit);
        m_resetItemCtrl.SetBtnOnClickNoneBtn();
        UIManager.SetLabel(m_resetPanelDescLabel, StrDictionary.GetClientDictionaryString(195502, data.Name));
    }
    /// <summary>
    /// With at least one reset item, the reset request is sent directly. Without one, the shop
    /// price for one item is looked up: a negative price only closes the popup, otherwise a confirm
    /// box quoting the price opens with ResetBtnClick as its OK handler. Every path closes the
    /// popup.
    /// </summary>
    public void OnResetBtnClick()
    {
        int itemId = (int)SpecialItemId.Normal_ShenShiResetItem;
        FB_CommonItem data = FB_CommonItemProvider.Instance.GetDataById(itemId);
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(itemId) <= 0)
        {
            int moneyCost = ShopHelper.GetItemMoneyCost(itemId, 1);
            if (moneyCost < 0)
            {
                OnCloseResetPanelBtnClick();
                return;
            }
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(195503, data.Name, moneyCost), null,
            new MessageBoxLogic.OnOKClick(ResetBtnClick), null);
            OnCloseResetPanelBtnClick();
            return;
        }
        CG_ResetShenShi_Ask msg = new CG_ResetShenShi_Ask();
        NetworkSystem.Instance.SendMessage(msg);
        OnCloseResetPanelBtnClick();
    }

    /// <summary>
    /// Confirm-box path: opens the recharge UI when YuanBao is below the price of one reset item,
    /// otherwise sends the reset request.
    /// </summary>
    public void ResetBtnClick()
    {
        int moneyCost = ShopHelper.GetItemMoneyCost((int)SpecialItemId.Normal_ShenShiResetItem, 1);
        if (GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < moneyCost)
        {
            UIManager.ShowUI((int)UIInfo.RechargeView);
            return;
        }
        CG_ResetShenShi_Ask msg = new CG_ResetShenShi_Ask();
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Plays the common close animation and passes CloseResetPanel as the callback that deactivates
    /// the popup.
    /// </summary>
    public  void OnCloseResetPanelBtnClick()
    {
        UIAnimationUtil.CommonCloseUI(m_resetPanel, new EventDelegate.Callback(this.CloseResetPanel));
    }

    public void CloseResetPanel()
    {
        m_resetPanel.SetActive(false);
    }

    /// <summary>
    /// Turns each #r marker in the help text into a newline before display, left-aligned.
    /// </summary>
    private void OnClickHelpBtn()
    {
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(195501).Replace("#r", "\n"), StrDictionary.GetClientDictionaryString(195500), NGUIText.Alignment.Left);  
    }

    /// <summary>
    /// 移动滚动条到目标技能
    /// </summary>
    private void OnMoveScrollViewToTarget(GameObject skillItem)
    {
        // Scrolls so that the row holding the slot comes into view. The row count is the slot's
        // grandparent's child count, and with four or fewer rows nothing moves.
        if (skillItem == null)
        {
             return;
        }
        Transform tran = skillItem.transform.parent;
        if (tran == null)
        {
            return;
        }
        int nTemp = tran.parent.childCount - 4;//4:对应预设体上的Grif循序，看下有几个排
        if (nTemp <= 0)
        {
            return;
        }
        int rowIndex = 0;
        int pos = 0;
        // The row index comes from the row's name with SkillItemRoot removed, and each row is 92
        // units tall. With 7 rows nTemp is 3, so row 2 gives 184 and row 5 is clamped to 92 * 3 +
        // 15 = 291.
        if(int.TryParse(tran.name.Replace("SkillItemRoot",""),out rowIndex))
        {
            if (rowIndex > nTemp)
            {
                pos = 92 * nTemp + 15;
            }
            else
            {
                pos = 92 * rowIndex;
            }
            // The panel moves up by pos while its clip offset moves down by the same amount, so
            // the clipped window stays in place and the content shifts.
            m_skillsShowScrollView.transform.localPosition = new Vector3(0, (float)pos, 0);
            m_skillsShowScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -pos);
        }
    }
}
