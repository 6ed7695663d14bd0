/// <summary>
/// 神之境界系统主界面
/// </summary>
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

using Games.Item;
using Games.LogicObj;
using Shark;

/// <summary>
/// Shows a fixed set of upgradeable balls read from the FB_ShenZhiJingBase table and lets the
/// player pick one. For the picked ball it shows its name, attribute values and combat power,
/// passive skill, upgrade conditions and item cost, plus a button that sends a level-up request.
/// Ball child objects are renamed to their table IDs, and later lookups, clicks and effect
/// placements parse those names back into IDs. The selected ID is kept in m_CurBallId, and the
/// SetBall* methods read it together with the player's unit data and the level-up table, keyed by
/// ball ID plus level. Awake builds the fields, registers for the unit-update event and runs
/// OnShow. UpdateBallUnit then redraws the detail, effects and red points each time that event
/// fires.
/// </summary>
public class ShenZhiJingPanel : ComponentBase
{
    /// <summary>
    /// Reads through GameManager on every access instead of caching, so each refresh sees the
    /// player data pool as it is at that moment.
    /// </summary>
    private YuanShenData m_YuanShenData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.YuanShenData;
        }
    }
    #region 界面变量
    /// <summary>
    /// Parent whose children are the ball buttons; FillListInfo renames each child to its table ID,
    /// and selection, red points and refreshes identify balls only by parsing these names.
    /// </summary>
    private GameObject m_BallList = null;

    private UILabel m_Name = null;
    private GameObject m_LevelUp = null;
    private UILabel m_LevelUpTitle = null;
    private UILabel m_SkillTitle = null;
    private UIScrollView m_LevelUpSV = null;

    private UIGrid m_CurAttrGrid = null;
    /// <summary>
    /// Left-hand column of the attribute panel: entry 0 shows the ball level and entries 1 to 4
    /// show one added property each; the value label is the first child of each name label.
    /// </summary>
    private UILabel[] m_CurAttrIdList = null;
    private UILabel[] m_CurAttrValueList = null;
    private UIGrid m_NextAttrGrid = null;
    /// <summary>
    /// Right-hand column holding the next level's values, aligned row by row with m_CurAttrIdList,
    /// so its length must match.
    /// </summary>
    private UILabel[] m_NextAttrValueList = null;

    private GameObject m_Skill = null;
    private UIGrid m_SkillGrid = null;
    private GameObject m_SkillCur = null;
    private GameObject m_SkillNext = null;
    private GameObject m_SkillArrow = null;
    /// <summary>
    /// Shows how many more levels are needed before the skill unlocks or upgrades; it is hidden for
    /// the center ball.
    /// </summary>
    private UILabel m_NextSkillLabel = null;

    private GameObject m_Condition = null;
    private UILabel m_Condition1 = null;
    private UILabel m_Condition2 = null;

    private GameObject m_CostItem = null;
    private UIItemCtrl m_CostItemCtrl = null;
    private GameObject m_LevelUpBtn = null;
    private UILabel m_LevelUpBtnLabel = null;

    /// <summary>
    /// Marker shown when no next level row exists; SetBallAttr and SetBallCost both toggle it, and
    /// the one called later wins.
    /// </summary>
    private GameObject m_IsMaxSprite = null;
    #endregion
    #region 界面特效变量
    private string m_AttrEffectPrefab = "UIEffect/BG_ui_huoyuedu_shuxingtisheng_01_clip";
    /// <summary>
    /// One effect parent per attribute row, so the length must not exceed the row count;
    /// SetAttrEffect also checks this bound.
    /// </summary>
    private Transform[] m_AttrEffectParent = new Transform[5];
    private string m_SkillEffectPrefab = "UIEffect/BG_UI_yaoshoujinengshengji_01";
    private GameObject m_SkillCurParent = null;
    private GameObject m_SkillNextParent = null;
    /// <summary>
    /// Line objects between balls, each named by the ID of the ball that turns it on; the length
    /// must not exceed the children under the source object.
    /// </summary>
    private Transform[] m_LineEffectParent = new Transform[12];
    private GameObject m_GoldLineEffectPrefab = null;
    private GameObject m_BlueLineEffectPrefab = null;
    /// <summary>
    /// Level-up effect anchors, named by ball ID, that SetBallLevelUpEffect matches against
    /// m_CurBallId.
    /// </summary>
    private Transform[] m_BallEffectParent = new Transform[16];
    private string m_LittleBallEffectPrefab = "UIEffect/BG_UI_ShenZhiJing_05_shengji";
    private string m_BigBallEffectPrefab = "UIEffect/BG_UI_ShenZhiJing_05_shengji_BIG";
    /// <summary>
    /// Idle effect anchors, named by ball ID, shown only while the player owns that ball unit.
    /// </summary>
    private Transform[] m_NBallEffectParent = new Transform[16];
    private GameObject m_NLittleBallEffectPrefab = null;
    private GameObject m_NBigBallEffectPrefab = null;
    #endregion
    #region 界面函数
    /// <summary>
    /// Allocates the label and anchor arrays before InitInspector fills them, and resets the
    /// first-show state so the default-selection logic runs again.
    /// </summary>
    private void InitVariables()
    {
        m_CurAttrIdList = new UILabel[5];
        m_CurAttrValueList = new UILabel[5];
        m_NextAttrValueList = new UILabel[5];
        m_AttrEffectParent = new Transform[5];
        m_LineEffectParent = new Transform[12];
        m_BallEffectParent = new Transform[16];
        m_NBallEffectParent = new Transform[16];

        m_IsFirst = true;
        m_JumpId = -1;
        m_CurBallId = -1;
        m_ShowList = new List<FB_ShenZhiJingBase>();
    }
    private void InitInspector()
    {
        // Every reference below is a fixed slot index into the inspector lists, so reordering the
        // prefab's list entries breaks the panel without any error at this point.
        AttributeList component = GetAttrList();

        List<GameObject> _listGo = component.m_lstGameObj;
        List<UILabel> _listLabel = component.m_lstLabel;
        List<UIButton> _listBtn = component.m_lstUIButton;
        m_BallList = _listGo[0];

        m_Name = _listGo[3].GetComponent<UILabel>();
        m_LevelUp = _listGo[5];
        m_LevelUpTitle = _listGo[6].GetComponent<UILabel>();
        m_LevelUpSV = _listGo[7].GetComponent<UIScrollView>();

        m_CurAttrGrid = _listGo[8].GetComponent<UIGrid>();
        // GetChild(i) throws when the grid has fewer children than the array length, so each grid
        // must hold at least five rows.
        for (int i = 0; i < m_CurAttrIdList.Length; i++)
        {
            m_CurAttrIdList[i] = m_CurAttrGrid.transform.GetChild(i).GetComponent<UILabel>();
            m_CurAttrValueList[i] = m_CurAttrGrid.transform.GetChild(i).GetChild(0).GetComponent<UILabel>();
        }
        m_NextAttrGrid = _listGo[9].GetComponent<UIGrid>();
        for (int i = 0; i < m_NextAttrValueList.Length; i++)
        {
            m_NextAttrValueList[i] = m_NextAttrGrid.transform.GetChild(i).GetComponent<UILabel>();
        }

        m_Skill = _listGo[10];
        m_SkillGrid = _listGo[11].GetComponent<UIGrid>();
        m_SkillCur = _listGo[12];
        // The current and next skill slots share one handler; it reads the skill ID from the
        // object name that SetSkillUnit writes.
        UIEventListener.Get(m_SkillCur).onClick = OnSkillBtnClick;
        m_SkillNext = _listGo[13];
        UIEventListener.Get(m_SkillNext).onClick = OnSkillBtnClick;
        m_SkillArrow = _listGo[14];
        m_NextSkillLabel = _listGo[15].GetComponent<UILabel>();

        m_Condition = _listGo[16];
        m_Condition1 = m_Condition.transform.GetChild(0).GetComponent<UILabel>();
        m_Condition2 = m_Condition.transform.GetChild(1).GetComponent<UILabel>();

        m_CostItem = _listGo[17];
        // Clicking the cost item forwards to the item control's own click handler, so no separate
        // button is needed on the item widget.
        m_CostItemCtrl = CheckAndAddComp<UIItemCtrl>(m_CostItem);
        m_CostItem.GetComponent<UIButton>().onClick.Add(new EventDelegate(m_CostItemCtrl.BtnOnClickNoneBtn));
        m_LevelUpBtnLabel = _listGo[19].GetComponent<UILabel>();

        m_IsMaxSprite = _listGo[20];

        for (int i = 0; i < m_AttrEffectParent.Length; i++)
        {
            m_AttrEffectParent[i] = _listGo[22].transform.GetChild(i);
        }
        m_SkillCurParent = _listGo[23];
        m_SkillNextParent = _listGo[24];
        for (int i = 0; i < m_LineEffectParent.Length; i++)
        {
            m_LineEffectParent[i] = _listGo[2].transform.GetChild(i);
            // Lines start hidden and SetLineEffect later shows only those whose ball the player
            // owns.
            m_LineEffectParent[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < m_BallEffectParent.Length; i++)
        {
            m_BallEffectParent[i] = _listGo[1].transform.GetChild(i);
        }
        // Idle effects are hidden at startup for each slot whose parsed name is a valid table ID;
        // SetBallNormalEffect decides visibility later.
        for (int i = 0; i < m_NBallEffectParent.Length; i++)
        {
            m_NBallEffectParent[i] = _listGo[30].transform.GetChild(i);
            int vId = -1;
            if (int.TryParse(m_BallEffectParent[i].name, out vId))
            {
                if (vId >= 0)
                {
                    FB_ShenZhiJingBase data = FB_ShenZhiJingBaseProvider.Instance.GetDataById(vId);
                    if (data != null)
                    {
                        m_NBallEffectParent[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        m_BtnRedPoint = _listGo[29];

        _listBtn[1].onClick.Add(new EventDelegate(OnLevelUpBtnClick));
        m_LevelUpBtn = _listBtn[1].gameObject;


        // Instantiates the combat-power widget prefab under its container and attaches CombatShow,
        // which SetBallAttr uses to display the summed power.
        GameObject go = NGUITools.AddChild(_listGo[31], _listGo[32], false);
        CombatList = CheckAndAddComp<CombatShow>(go);
        m_ItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(15301);
    }
    /// <summary>
    /// Runs the full setup directly: arrays first because InitInspector writes into them, then the
    /// event registration, then the first OnShow through Start.
    /// </summary>
    public override void Awake()
    {
        InitVariables();
        InitInspector();
        OnEnable();
        Start();
    }
    void Start()
    {
        OnShow();
    }
    public override void OnEnable()
    {
        // Makes UpdateBallUnit run whenever unit data changes; OnDisable and OnDestroy remove the
        // same handler.
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateShenZhiJingUnit, UpdateBallUnit);
    }
    public override void Update()
    {

    }
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateShenZhiJingUnit, UpdateBallUnit);
    }
    public override void OnDestroy()
    {
        OnDisable();
    }
    public void OnShow()
    {
        // The cached UI value packs two numbers: the last two decimal digits are a jump type and
        // the rest is a ball ID, e.g. 1702 gives type 2 and jump ID 17.
        if (m_IsFirst == true)
        {
            int vId = UIManager.GetCacheUIInfo();
            int vType = vId % 100;
            m_JumpId = vId / 100;
            if (vType == (int)SkillBtnJumpType.SkillBtnJump_HaveRedPoint)
            {
                // Clears the cached value only for the red-point jump type, so that request is
                // consumed once it has been read.
                UIManager.AddCacheUIInfo(-1);
            }
        }

        // Fills the list before applying effects and red points, because those steps parse the
        // ball names that FillListInfo assigns.
        SetBallList();
        SetBallNormalEffect();
        SetLineEffect();
        SetListRedPoint();
        SetSelectDefaultUnit();
    }
    public void OnHide()
    {

    }
    private bool m_IsFirst = true;
    private int m_JumpId = -1;
    /// <summary>
    /// Picks a ball only on the first show: the jump ID when it is positive, otherwise the first
    /// ball with a red point, and in both cases the first child as a fallback.
    /// </summary>
    private void SetSelectDefaultUnit()
    {
        if (m_IsFirst == true)
        {
            m_IsFirst = false;
            if (m_JumpId > 0)
            {
                SetSelectIdUnit(m_JumpId);
            }
            else
            {
                SetSelectRedPointUnit();
            }
        }
    }
    private void SetSelectFirstUnit()
    {
        // Selecting goes through the click handler, so the button sound also plays for this
        // automatic selection.
        if (m_BallList.transform.childCount > 0)
        {
            OnBallUnitBtnClick(m_BallList.transform.GetChild(0).gameObject);
        }
    }
    private void SetSelectIdUnit(int vId)
    {
        int vUnitId = -1;
        for (int i = 0; i < m_BallList.transform.childCount; i++)
        {
            // The scan stops at the first child whose name is not a non-negative integer, so balls
            // after it can never be matched.
            if (!int.TryParse(m_BallList.transform.GetChild(i).gameObject.name, out vUnitId) || vUnitId < 0)
            {
                break;
            }
            if (vUnitId == vId)
            {
                OnBallUnitBtnClick(m_BallList.transform.GetChild(i).gameObject);
                return;
            }
        }
        // Reached when no ball has the requested ID, so an unknown jump ID still leaves a ball
        // selected.
        SetSelectFirstUnit();
    }
    private void SetSelectRedPointUnit()
    {
        int vUnitId = -1;
        for (int i = 0; i < m_BallList.transform.childCount; i++)
        {
            if (!int.TryParse(m_BallList.transform.GetChild(i).gameObject.name, out vUnitId) || vUnitId < 0)
            {
                break;
            }
            // The red-point check lives in YuanShenData, so the same rule drives both this default
            // choice and the red-point markers.
            if (m_YuanShenData.CanShowBallUnitRedPoint(vUnitId))
            {
                OnBallUnitBtnClick(m_BallList.transform.GetChild(i).gameObject);
                return;
            }
        }
        SetSelectFirstUnit();
    }
    private void SetBallList()
    {
        // The list is filled only when the prefab has exactly one child per table row; otherwise
        // the children keep their prefab names and later ID parsing depends on those.
        if (m_BallList.transform.childCount != FB_ShenZhiJingBaseProvider.Instance.GetData().Count)
        {
            return;
        }
        m_ShowList.Clear();
        // Display order follows the enumeration order of the table's Values collection, and child
        // i gets the i-th row.
        foreach (FB_ShenZhiJingBase vData in FB_ShenZhiJingBaseProvider.Instance.GetData().Values)
        {
            m_ShowList.Add(vData);
        }
        FillListInfo(m_ShowList);
    }
    private void FillListInfo(List<FB_ShenZhiJingBase> vList)
    {
        FB_ShenZhiJingBase data = null;
        GameObject go = null;
        for (int i = 0; i < vList.Count; i++)
        {
            data = vList[i];
            go = m_BallList.transform.GetChild(i).gameObject;
            go.SetActive(true);
            // This renaming links every child to its table row; the other lookups in this class
            // read the ID back from the name.
            go.name = data.ID.ToString();
            SetBallUnitInfo(go.transform, data);
            UIEventListener.Get(go).onClick = OnBallUnitBtnClick;
        }
    }
    /// <summary>
    /// Redraws only the currently selected ball's icon and level after an update event, since the
    /// data change is applied to that ball.
    /// </summary>
    private void ResetNewListInfo()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        GameObject go = null;
        for (int i = 0; i < m_BallList.transform.childCount; i++)
        {
            go = m_BallList.transform.GetChild(i).gameObject;
            int vId = -1;
            // Children with non-numeric names are skipped, while a negative ID stops the scan.
            if (!int.TryParse(go.name, out vId))
            {
                continue;
            }
            if (vId < 0)
            {
                break;
            }
            if (vId == m_CurBallId)
            {
                FB_ShenZhiJingBase vData = FB_ShenZhiJingBaseProvider.Instance.GetDataById(vId);
                if (vData != null)
                {
                    SetBallUnitInfo(go.transform, vData);
                }
            }
        }
    }
    private void SetBallUnitInfo(Transform trans, FB_ShenZhiJingBase vData)
    {
        if (vData == null)
        {
            return;
        }
        int vLevel = 0;
        // A missing unit means the player has not unlocked this ball, so the level stays 0 and the
        // icon below is drawn gray.
        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(vData.ID);
        if (vUnit != null)
        {
            vLevel = vUnit.Level;
        }
        Transform tran = trans.Find("Icon");
        if (tran != null)
        {
            GrayUISprite icon = tran.GetComponent<GrayUISprite>();
            UIManager.SetSprite(icon, vData.Icon);
            if (vLevel == 0)
            {
                icon.SetGray();
            }
            else
            {
                icon.ClearGray();
            }
        }
        tran = trans.Find("Level");
        if (tran != null)
        {
            UILabel Level = tran.GetComponent<UILabel>();
            // The center ball uses a different level format string from the outer balls.
            if (vData.Position == (int)YuanShenBallPosition.YuanShenBallPosition_Center)
            {
                UIManager.SetLabel(Level, StrDictionary.GetClientDictionaryString(3061014, vLevel));
            }
            else
            {
                UIManager.SetLabel(Level, StrDictionary.GetClientDictionaryString(3061013, vLevel));
            }
        }
    }
    private void SetButtonSelect(Transform trans, bool bSelect)
    {
        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
        {
            // Disabling the selected button keeps the player from selecting the same ball twice,
            // and the Select child gives the visible highlight.
            btn.isEnabled = !bSelect;
        }
        Transform tran = trans.Find("Select");
        if (tran != null)
        {
            tran.gameObject.SetActive(bSelect);
        }
    }
    /// <summary>
    /// Clears the highlight on every ball before the clicked one is marked, so only one ball
    /// appears selected.
    /// </summary>
    private void ClearAllButtonSelect()
    {
        for (int i = 0; i < m_BallList.transform.childCount; i++)
        {
            Transform trans = m_BallList.transform.GetChild(i);
            SetButtonSelect(trans, false);
        }
    }
    private void SetBallName()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        FB_ShenZhiJingBase vData = FB_ShenZhiJingBaseProvider.Instance.GetDataById(m_CurBallId);
        if (vData == null)
        {
            return;
        }
        UIManager.SetLabel(m_Name, vData.Name);
    }
    private void SetBallAttr()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        FB_ShenZhiJingBase ballData = FB_ShenZhiJingBaseProvider.Instance.GetDataById(m_CurBallId);
        if (ballData == null)
        {
            return;
        }
        // A locked ball is previewed at level 1, so its level-1 stats are shown in the lock color
        // rather than empty rows.
        int vLevel = 1;
        bool isLock = true;
        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(m_CurBallId);
        if (vUnit != null)
        {
            vLevel = vUnit.Level;
            isLock = false;
        }
        // Level rows are keyed by ball ID plus level, e.g. ball 100 at level 3 reads row 103 and
        // its next level is row 104.
        FB_ShenZhiJingItemLevelUp vItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel);
        if (vItemData == null)
        {
            return;
        }
        float vTotalCombat = 0f;
        int vPropertyIndex = 0;
        // Row 0 holds the level. Rows 1 to 4 map to property indices 0 to 3, and a negative
        // property ID or value hides that row while still advancing the index.
        for (int i = 0; i < m_CurAttrIdList.Length; i++)
        {
            m_CurAttrIdList[i].gameObject.SetActive(false);
            string name = null;
            string value = null;
            if (i == 0)
            {
                m_CurAttrIdList[i].gameObject.SetActive(true);
                if (ballData.Position == (int)YuanShenBallPosition.YuanShenBallPosition_Center)
                {
                    name = StrDictionary.GetClientDictionaryString(3061024);
                }
                else
                {
                    name = StrDictionary.GetClientDictionaryString(3061023);
                }
                value = vLevel.ToString();
            }
            else
            {
                if (vItemData.GetAddPropertyIDList(vPropertyIndex) < 0 || vItemData.GetAddPropertyValueList(vPropertyIndex) < 0)
                {
                    vPropertyIndex++;
                    continue;
                }
                m_CurAttrIdList[i].gameObject.SetActive(true);
                name = UITool.GetFormatAttrName(vItemData.GetAddPropertyIDList(vPropertyIndex)) + "：";
                value = UIManager.GetAttrValueTxt(vItemData.GetAddPropertyValueList(vPropertyIndex), (EPropertyType)(vItemData.GetAddPropertyIDList(vPropertyIndex)));
                // Power adds up each property value times its ratio from the power table, e.g. 200
                // × 0.5 + 100 × 2 = 300, and is truncated to an int for display.
                vTotalCombat += vItemData.GetAddPropertyValueList(vPropertyIndex) * FB_AttrPowerBaseProvider.Instance.GetDataById(vItemData.GetAddPropertyIDList(vPropertyIndex)).Ratio;
                vPropertyIndex++;
            }

            UIManager.SetLabel(m_CurAttrIdList[i], name);
            UIManager.SetLabel(m_CurAttrValueList[i], value);
            if (isLock)
            {
                SetLabelColor(m_CurAttrIdList[i], m_LockColor);
                SetLabelColor(m_CurAttrValueList[i], m_LockColor);
            }
            else
            {
                SetLabelColor(m_CurAttrIdList[i], m_BaseNameColor);
                SetLabelColor(m_CurAttrValueList[i], m_UnLockColor_White);
            }
        }
        CombatList.SetCombat((int)vTotalCombat, false, true);
        FB_ShenZhiJingItemLevelUp nextItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel + 1);
        // A locked ball or a missing next row counts as maxed here: the next-level column hides
        // and the max marker shows.
        if (nextItemData == null || vUnit == null)
        {
            m_NextAttrGrid.gameObject.SetActive(false);
            m_IsMaxSprite.SetActive(true);
            return;
        }
        else
        {
            m_NextAttrGrid.gameObject.SetActive(true);
            m_IsMaxSprite.SetActive(false);
        }
        int nextPropertyIndex = 0;
        for (int i = 0; i < m_NextAttrValueList.Length; i++)
        {
            m_NextAttrValueList[i].gameObject.SetActive(false);
            string value = null;
            if (i == 0)
            {
                m_NextAttrValueList[i].gameObject.SetActive(true);
                UIManager.SetLabel(m_NextAttrValueList[i], (vLevel + 1).ToString());
            }
            else
            {
	            // Each next-level row shows only the increase over the current row, e.g. current
	            // 100 and next 150 show "+50", and a row whose increase is not positive stays
	            // hidden.
	            int vAdd = nextItemData.GetAddPropertyValueList(nextPropertyIndex) - vItemData.GetAddPropertyValueList(nextPropertyIndex);
	            value = UIManager.GetAttrValueTxt(vAdd, (EPropertyType)(nextItemData.GetAddPropertyIDList(nextPropertyIndex)));
	            if (nextItemData.GetAddPropertyIDList(nextPropertyIndex) < 0 || nextItemData.GetAddPropertyValueList(nextPropertyIndex) < 0)
	            {
	                nextPropertyIndex++;
	                continue;
	            }
	            m_NextAttrValueList[i].gameObject.SetActive(vAdd > 0);
	            if(vAdd > 0)
	            	UIManager.SetLabel(m_NextAttrValueList[i], "+" + value);
	            nextPropertyIndex++;
            }
        }
    }
    private void SetLabelColor(UILabel nLabel, string nColor)
    {
        // The colors are hex strings without a '#' that Utils converts to Color.
        nLabel.color = Utils.GetColorByString(nColor);
    }
    private void SetBallSkill()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        // Unlike SetBallAttr, a locked ball reads level 0 here, so the skill and cost come from
        // row ID+0.
        int vLevel = 0;
        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(m_CurBallId);
        if (vUnit != null)
        {
            vLevel = vUnit.Level;
        }
        FB_ShenZhiJingBase vData = FB_ShenZhiJingBaseProvider.Instance.GetDataById(m_CurBallId);
        if (vData == null)
        {
            return;
        }
        FB_ShenZhiJingItemLevelUp vItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel);
        if (vItemData == null)
        {
            return;
        }
        m_SkillCur.SetActive(false);
        m_SkillNext.SetActive(false);
        m_SkillArrow.SetActive(false);
        m_NextSkillLabel.gameObject.SetActive(false);
        // A skill level of 0 means the skill is still locked: only the current slot shows, with a
        // count of levels left until the unlock level.
        if (vItemData.SkillLevel == 0)
        {
            m_SkillCur.SetActive(true);
            m_NextSkillLabel.gameObject.SetActive(true);
            SetSkillUnit(m_SkillCur.transform, vItemData.SkillID, vItemData.SkillLevel);
            UIManager.SetLabel(m_NextSkillLabel, StrDictionary.GetClientDictionaryString(3061016, (vItemData.UnlockNextSkillLevel - vItemData.Level)));
        }
        else
        {
            // A non-positive unlock level means no further skill upgrade exists, so only the
            // current skill is shown.
            if (vItemData.UnlockNextSkillLevel <= 0)
            {
                m_SkillCur.SetActive(true);
                SetSkillUnit(m_SkillCur.transform, vItemData.SkillID, vItemData.SkillLevel);
            }
            else
            {
                // UnlockNextSkillLevel is an absolute ball level, not an offset, so the upgrade
                // row is ball ID plus that level and the label shows the level difference.
                FB_ShenZhiJingItemLevelUp vNextItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vItemData.UnlockNextSkillLevel);
                if (vNextItemData == null)
                {
                    return;
                }
                m_SkillCur.SetActive(true);
                m_SkillNext.SetActive(true);
                m_SkillArrow.SetActive(true);
                m_NextSkillLabel.gameObject.SetActive(true);
                SetSkillUnit(m_SkillCur.transform, vItemData.SkillID, vItemData.SkillLevel);
                SetSkillUnit(m_SkillNext.transform, vNextItemData.SkillID, vNextItemData.SkillLevel);
                UIManager.SetLabel(m_NextSkillLabel, StrDictionary.GetClientDictionaryString(3061015, (vNextItemData.Level - vItemData.Level)));
            }
        }
        // The center ball never shows the levels-remaining hint, whichever branch ran above.
        if (vData.Position == (int)YuanShenBallPosition.YuanShenBallPosition_Center)
        {
            m_NextSkillLabel.gameObject.SetActive(false);
        }
        // Repositions the grid after slots were toggled so the visible slots close up without
        // gaps.
        m_SkillGrid.Reposition();
    }
    private void SetSkillUnit(Transform trans, int vSkillId, int vSkillLevel)
    {
        FB_PassiveSkillBase data = FB_PassiveSkillBaseProvider.Instance.GetDataById(vSkillId);
        if (data == null)
        {
            return;
        }
        // Writes the skill ID into the slot name so OnSkillBtnClick can parse it to open the
        // matching tip.
        trans.name = vSkillId.ToString();
        Transform tran = trans.Find("IsLock");
        if (tran != null)
        {
            tran.gameObject.SetActive(vSkillLevel == 0);
        }
        tran = trans.Find("Icon");
        if (tran != null)
        {
            UIManager.SetSkillIcon(tran.GetComponent<UISprite>(), data.Icon);
        }
        tran = trans.Find("Level");
        if (tran != null)
        {
            UILabel lv = tran.GetComponent<UILabel>();
            string str = null;
            if (vSkillLevel == 0)
            {
                // A locked skill shows the level-1 text in the red quality color; an unlocked one
                // shows its real level in orange.
                str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[(int)ItemQuality.Quality_Red], StrDictionary.GetClientDictionaryString(3061013, 1));
            }
            else
            {
                str = ChatTool.SetTextColor(ColorManager.ItemQualityColor[(int)ItemQuality.Quality_Orange], StrDictionary.GetClientDictionaryString(3061013, vSkillLevel));
            }
            UIManager.SetLabel(lv, str);
        }
    }
    private void SetBallCondition()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        int vLevel = 0;
        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(m_CurBallId);
        if (vUnit != null)
        {
            vLevel = vUnit.Level;
        }
        FB_ShenZhiJingItemLevelUp vItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel);
        if (vItemData == null)
        {
            return;
        }
        // Conditions only matter while another level exists, so the block is hidden at max level.
        FB_ShenZhiJingItemLevelUp nextItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel + 1);
        if (nextItemData == null)
        {
            m_Condition.SetActive(false);
            return;
        }
        m_Condition.SetActive(true);
        string str1 = null;
        string str2 = null;
        // Red marks a condition that is not met and orange one that is; the text shows the current
        // value against the required one.
        if (vItemData.HuaShenLevelLimit > m_YuanShenData.YuanShenLevel)
        {
            str1 = ChatTool.SetTextColor(ColorManager.ItemQualityColor[(int)ItemQuality.Quality_Red], StrDictionary.GetClientDictionaryString(3061020, m_YuanShenData.YuanShenLevel, vItemData.HuaShenLevelLimit));
        }
        else
        {
            str1 = ChatTool.SetTextColor(ColorManager.ItemQualityColor[(int)ItemQuality.Quality_Orange], StrDictionary.GetClientDictionaryString(3061020, m_YuanShenData.YuanShenLevel, vItemData.HuaShenLevelLimit));
        }
        UIManager.SetLabel(m_Condition1, str1);
        // A positive UnlockId names another ball whose level must reach UnlockValue; a missing
        // unit for that ball counts as level 0.
        if (vItemData.UnlockId > 0)
        {
            m_Condition2.gameObject.SetActive(true);
            int vFatherLevel = 0;
            SMDShenZhiJingUnit vFatherUnit = m_YuanShenData.GetBallUnitById(vItemData.UnlockId);
            if (vFatherUnit != null)
            {
                vFatherLevel = vFatherUnit.Level;
            }
            FB_ShenZhiJingBase vFatherData = FB_ShenZhiJingBaseProvider.Instance.GetDataById(vItemData.UnlockId);
            if (vFatherData == null)
            {
                // When the other ball has no table row, the method returns and the second label
                // stays visible with its previous text.
                return;
            }
            if (vItemData.UnlockValue > vFatherLevel)
            {
                str2 = ChatTool.SetTextColor(ColorManager.ItemQualityColor[(int)ItemQuality.Quality_Red], StrDictionary.GetClientDictionaryString(3061022, vFatherData.Name, vFatherLevel, vItemData.UnlockValue));
            }
            else
            {
                str2 = ChatTool.SetTextColor(ColorManager.ItemQualityColor[(int)ItemQuality.Quality_Orange], StrDictionary.GetClientDictionaryString(3061022, vFatherData.Name, vFatherLevel, vItemData.UnlockValue));
            }
            UIManager.SetLabel(m_Condition2, str2);
        }
        else
        {
            m_Condition2.gameObject.SetActive(false);
        }
    }
    private void SetBallCost()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        int vLevel = 0;
        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(m_CurBallId);
        if (vUnit != null)
        {
            vLevel = vUnit.Level;
        }
        // Resets visibility to the upgradable state first, because earlier calls may have hidden
        // these widgets for another ball.
        m_IsMaxSprite.SetActive(false);
        m_CostItem.SetActive(true);
        m_LevelUpBtn.SetActive(true);
        FB_ShenZhiJingItemLevelUp vItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel);
        // A missing row or negative cost item hides the cost widget but leaves the level-up button
        // shown.
        if (vItemData == null || vItemData.CostItemId < 0)
        {
            m_CostItem.SetActive(false);
            return;
        }
        CItem vItem = new CItem();
        string str = null;
        int vNum = 0;
        // The panel title and button text depend on the row's LevelUpType; an unknown type keeps
        // the text left from the last ball shown.
        if (vItemData.LevelUpType == (int)YuanShenBallLevelUpType.YuanShenBallLevelUpType_Level) 
        {
            UIManager.SetLabel(m_LevelUpTitle, StrDictionary.GetClientDictionaryString(3061028));
            UIManager.SetLabel(m_LevelUpBtnLabel, StrDictionary.GetClientDictionaryString(3061009));
        }
        else if (vItemData.LevelUpType == (int)YuanShenBallLevelUpType.YuanShenBallLevelUpType_HuaShenLevel)
        {
            UIManager.SetLabel(m_LevelUpTitle, StrDictionary.GetClientDictionaryString(3061026));
            UIManager.SetLabel(m_LevelUpBtnLabel, StrDictionary.GetClientDictionaryString(3061010));
        }
        else if (vItemData.LevelUpType == (int)YuanShenBallLevelUpType.YuanShenBallLevelUpType_ChaosLevel)
        {
            UIManager.SetLabel(m_LevelUpTitle, StrDictionary.GetClientDictionaryString(3061025));
            UIManager.SetLabel(m_LevelUpBtnLabel, StrDictionary.GetClientDictionaryString(3061007));
        }
        else if (vItemData.LevelUpType == (int)YuanShenBallLevelUpType.YuanShenBallLevelUpType_NeedItem)
        {
            UIManager.SetLabel(m_LevelUpTitle, StrDictionary.GetClientDictionaryString(3061027));
            UIManager.SetLabel(m_LevelUpBtnLabel, StrDictionary.GetClientDictionaryString(3061008));
        }
        // With no next level row the ball is maxed: cost and button hide and the max marker shows.
        if (FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel + 1) == null)
        {
            m_IsMaxSprite.SetActive(true);
            m_CostItem.SetActive(false);
            m_LevelUpBtn.SetActive(false);
            return;
        }
        vNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vItemData.CostItemId);
        vItem.ItemId = vItemData.CostItemId;
        vItem.ItemCount = vNum;
        // The owned count turns a warning color only when it is below the required amount, e.g. 3
        // owned of 5 gives a colored "3" and the label "3/5".
        if (vNum < vItemData.CostItemNum)
        {
            str = ChatTool.SetTextColor(ColorManager.UINeedGoldColor[1], vNum.ToString());
        }
        else
        {
            str = vNum.ToString();
        }
        m_CostItemCtrl.SetNeedCount(vItemData.CostItemNum);
        m_CostItemCtrl.ChangeItem(vItem, m_ItemCtrlBitNum);
        // Takes a pooled builder and returns it right after ToString, so it must not be used past
        // the Recycle call.
        StringBuilder strBuilder = MyStrBuilder.Get();
        strBuilder.Append(str);
        strBuilder.Append("/");
        strBuilder.Append(vItemData.CostItemNum);
        string nLabel = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);
        m_CostItemCtrl.SetCountLabel(nLabel);
    }
    /// <summary>
    /// Runs after an update event: attribute flashes, line and idle effect visibility, then the
    /// level-up burst on the selected ball.
    /// </summary>
    private void SetBallEffect()
    {
        SetAttrEffect();
        SetLineEffect();
        SetBallNormalEffect();
        SetBallLevelUpEffect();
    }
    private void SetAttrEffect()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        for (int i = 0; i < m_AttrEffectParent.Length; i++)
        {
            // Guards against more effect anchors than attribute rows, since the two arrays are
            // sized separately.
            if (i >= m_CurAttrIdList.Length)
            {
                break;
            }
            else
            {
                // Only rows that SetBallAttr left visible get a flash, so SetBallAttr must run
                // before this.
                if (m_CurAttrIdList[i].gameObject.activeSelf)
                {
                    EffectManager.Instance.CreateEffect(m_AttrEffectPrefab, m_AttrEffectParent[i].gameObject, 0, "AttrEffect", (int)SortingOrderType.Top_SortingOrder);
                }
            }
        }
    }
    private void SetSkillEffect()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        int vLevel = 0;
        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(m_CurBallId);
        if (vUnit != null)
        {
            vLevel = vUnit.Level;
        }
        FB_ShenZhiJingItemLevelUp vItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel);
        if (vItemData == null)
        {
            return;
        }
        // Compares with the row one level lower and plays the effect only on the step where the
        // skill level goes from 0 to 1; at level 0 the lower row is ball ID minus 1.
        FB_ShenZhiJingItemLevelUp vBeforeItemData = FB_ShenZhiJingItemLevelUpProvider.Instance.GetDataById(m_CurBallId + vLevel - 1);
        if (vBeforeItemData == null)
        {
            return;
        }
        if (vBeforeItemData.SkillLevel == 0 && vItemData.SkillLevel == 1)
        {
            EffectManager.Instance.CreateEffect(m_SkillEffectPrefab, m_SkillCurParent, 0, "SkillEffect", (int)SortingOrderType.Ui_SortingOrder);
        }
    }
    private void SetLineEffect()
    {
        for (int i = 0; i < m_LineEffectParent.Length; i++)
        {
            GameObject go = m_LineEffectParent[i].gameObject;
            int vId = -1;
            // A line whose name is not an integer ends the whole scan, so later lines keep their
            // current visibility.
            if (!int.TryParse(go.name, out vId))
            {
                return;
            }
            // IDs missing from the table leave the line untouched; otherwise the line is shown
            // exactly when the player owns that ball.
            if (FB_ShenZhiJingBaseProvider.Instance.GetDataById(vId) != null)
            {
                if (m_YuanShenData.GetBallUnitById(vId) != null)
                {
                    go.SetActive(true);
                }
                else
                {
                    go.SetActive(false);
                }
            }
        }
    }
    private void SetBallNormalEffect()
    {
        int vId = -1;
        for (int i = 0; i < m_NBallEffectParent.Length; i++)
        {
            if (int.TryParse(m_NBallEffectParent[i].gameObject.name, out vId))
            {
                if (vId >= 0)
                {
                    FB_ShenZhiJingBase data = FB_ShenZhiJingBaseProvider.Instance.GetDataById(vId);
                    if (data != null)
                    {
                        SMDShenZhiJingUnit vUnit = m_YuanShenData.GetBallUnitById(vId);
                        // The idle effect follows ownership: it is visible while a unit exists for
                        // that ball and hidden otherwise.
                        m_NBallEffectParent[i].gameObject.SetActive(vUnit != null);
                    }
                }
            }
        }
    }
    private void SetBallLevelUpEffect()
    {
        if (m_CurBallId < 0)
        {
            return;
        }
        FB_ShenZhiJingBase vData = FB_ShenZhiJingBaseProvider.Instance.GetDataById(m_CurBallId);
        if (vData == null)
        {
            return;
        }
        int vId = -1;
        GameObject go = null;
        for (int i = 0; i < m_BallEffectParent.Length; i++)
        {
            go = m_BallEffectParent[i].gameObject;
            if (!int.TryParse(go.name, out vId))
            {
                break;
            }
            if (vId < 0)
            {
                break;
            }
            // Only the anchor named with the selected ID gets the burst, and the center ball uses
            // the larger prefab.
            if (vId == m_CurBallId)
            {
                if (vData.Position == (int)YuanShenBallPosition.YuanShenBallPosition_Center)
                {
                    EffectManager.Instance.CreateEffect(m_BigBallEffectPrefab, go, 0, "LevelUp", (int)SortingOrderType.Ui_SortingOrder);
                }
                else
                {
                    EffectManager.Instance.CreateEffect(m_LittleBallEffectPrefab, go, 0, "LevelUp", (int)SortingOrderType.Ui_SortingOrder);
                }
                return;
            }
        }
    }
    private void SetBallRedPoint()
    {
        SetListRedPoint();
        SetBtnRedPoint();
    }
    private void SetListRedPoint()
    {
        GameObject go = null;
        for (int i = 0; i < m_BallList.transform.childCount; i++)
        {
            go = m_BallList.transform.GetChild(i).gameObject;
            int vId = -1;
            if (!int.TryParse(go.name, out vId))
            {
                // A ball whose name is not an integer ends the scan, leaving the red points of
                // later balls as they were.
                return;
            }
            if (vId >= 0)
            {
                Transform tran = go.transform.Find("RedPoint");
                if (tran != null)
                {
                    tran.gameObject.SetActive(m_YuanShenData.CanShowBallUnitRedPoint(vId));
                }
            }
        }
    }
    private void SetBtnRedPoint()
    {
        // With no selection the button red point is hidden; otherwise it uses the same rule as the
        // list markers.
        if (m_CurBallId < 0)
        {
            m_BtnRedPoint.SetActive(false);
            return;
        }
        m_BtnRedPoint.SetActive(m_YuanShenData.CanShowBallUnitRedPoint(m_CurBallId));
    }
    /// <summary>
    /// Event handler for unit changes: it redraws the selected ball's list entry and detail, then
    /// effects and red points; the name is left as it is because the selection does not change.
    /// </summary>
    private void UpdateBallUnit()
    {
        ResetNewListInfo();
        SetBallAttr();
        SetBallSkill();
        SetBallCondition();
        SetBallCost();
        SetBallEffect();
        SetBallRedPoint();
    }
    #endregion
    #region 按钮响应
    private void OnBallUnitBtnClick(GameObject vGo)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)CommonSoundEffect.Button_Auxiliary);

        int vId = -1;
        // The ball ID comes from the object name set by FillListInfo; a non-numeric or negative
        // name ignores the click.
        if (!int.TryParse(vGo.name, out vId))
        {
            return;
        }
        if (vId < 0)
        {
            return;
        }
        // Stored before the refresh calls below, since each of them reads m_CurBallId.
        m_CurBallId = vId;

        ClearAllButtonSelect();
        SetButtonSelect(vGo.transform, true);
        SetBallName();
        SetBallAttr();
        SetBallSkill();
        SetBallCondition();
        SetBallCost();
        SetBtnRedPoint();
    }
    private void OnSkillBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)CommonSoundEffect.Button_Common);

        int vId = -1;
        if (!int.TryParse(go.name, out vId))
        {
            return;
        }
        if (m_CurBallId < 0)
        {
            return;
        }
        // Converts the button position into UIRoot local space, then shifts it inward by half the
        // icon width and up by half its height so the tip opens toward the screen center.
        Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
        UISprite vIcon = go.transform.Find("Icon").GetComponent<UISprite>();
        if (vIcon == null)
        {
            return;
        }
        if (vPos.x > 0)
        {
            vPos.x -= vIcon.width / 2f;
        }
        else
        {
            vPos.x +=vIcon.width / 2f;
        }
        vPos.y += vIcon.height / 2f;

        GameManager.gameManager.SoundManager.PlaySoundEffect((int)CommonSoundEffect.Button_Common);
        Singleton<TipsManager>.Instance.ShowCommonSkillTips(SkillTipType.PassiveSkill, vPos, vId);
    }
    private void OnLevelUpBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect((int)CommonSoundEffect.Button_Auxiliary);
        if (m_CurBallId < 0)
        {
            return;
        }

        // Only sends the request; nothing local changes here, and the panel redraws through
        // UpdateBallUnit when the unit-update event fires.
        var msg = new CG_RequestShenZhiJingLevelUp_Ask();
        msg.Id = m_CurBallId;
        NetworkSystem.Instance.SendMessage(msg);
    }
    #endregion
    private CombatShow CombatList = null;
    private GameObject m_BtnRedPoint = null;
    /// <summary>
    /// -1 means no selection; every SetBall* method returns early on a negative value.
    /// </summary>
    private int m_CurBallId = -1;
    private List<FB_ShenZhiJingBase> m_ShowList = null;
    private int m_ItemCtrlBitNum = -1;

	/// <summary>
	/// Gray used for both name and value of a locked ball's attribute rows.
	/// </summary>
	private const string m_LockColor = "818181";
    private const string m_UnLockColor_White = "FFFFFF";
    private const string m_BaseNameColor = "B8D7FF";
}
