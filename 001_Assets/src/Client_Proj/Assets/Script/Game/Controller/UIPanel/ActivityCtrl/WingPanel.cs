/*
 * Drives a two-tab wing screen. The level-up tab shows five stars per big level, the promote and
 * break costs, and a browsable model of each level's wing. The fantasy-wing tab lists wing
 * appearances under a type filter, with unlock, equip and property details. Awake binds every
 * widget from the AttributeList by fixed index, captures the shared WingData, then calls OnEnable
 * and Start itself, and Start opens the cached or default tab. Server-driven changes arrive
 * through CEventManager handlers that OnEnable registers and OnDisable removes, while player
 * actions send CG_WingPractise_Ask or CG_WingChange_Ask. New wings queue up and show one popup at
 * a time; each confirmation releases the next, and both tabs share one FakeObject preview.
 */
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Games.GlobeDefine;
using Games.Item;
using Games.Player;
using Games.Mission;
using Games.FakeObject;

/// <summary>
/// Awake, OnEnable, OnDisable, Update and OnDestroy override ComponentBase hooks; Start is a plain
/// private method that Awake calls directly after wiring the widgets.
/// </summary>
public class WingPanel : ComponentBase
{
    /// <summary>
    /// The ordinals matter: NORMAL is 0, SPECIAL is 1 and ALL is 2. The first two are compared
    /// directly with the table's UnlockType values, and the filter buttons are named "0" to "2" so
    /// their names parse back into this enum.
    /// </summary>
    private enum SelectWingType
    {
      NORMAL,     //普通
      SPECIAL,    //特殊
      ALL,        //全部
      INVALID, 
    }
    
    /// <summary>
    /// Transform path under the preview model's animation root where PlayWingAnim searches for the
    /// wing's own Animation component.
    /// </summary>
    private string WingPath = "Model/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1";
    private string WingIdleClipName = "ui_show_01";
    /// <summary>
    /// Cached on the first successful lookup in PlayWingAnim and reused on every later frame
    /// instead of searching the hierarchy again.
    /// </summary>
    private Animation m_wingAnimation;
    
    #region Enum
    
    /// <summary>
    /// The integer values are stored with UIManager.AddCacheUIInfo and restored in Start, and they
    /// are the same indices passed to the diamond tab control and received back through
    /// Event_OnDiamondTabSelect.
    /// </summary>
    enum TabType
    {
        InvalidTab = -1,
        LevelUpTab,
        FantasyWingTab,
    }

    /// <summary>
    /// Only PLAY_INVALID is ever assigned in this class, on tab switches and when the level-up
    /// preview reloads its model.
    /// </summary>
    enum ePlayState
    {
        PLAY_INVALID,
        PLAY_IDLE,
        PLAY_BORN_PLAY_OVER,
        PLAY_DELAY,
    }
    #endregion

    #region Kpi
    #endregion

    #region WingSpirit
    
    /// <summary>
    /// Loaded from the "WSUIeffect/" folder onto each newly gained star, and also used as the
    /// effect group name that OnDisable removes.
    /// </summary>
    private const string EFFECT_NAME_STAR = "WS_UI_shengxing_01";//升阶选中星星特效名
    private const string EFFECT_NAME_ACTIVATE = "WS_UI_3Dzhanshi_01";//3D占位特效名
    /// <summary>
    /// Set by EnqueueActivateWing from the caller's flag. When true, Start hides every panel and
    /// ConfirmWingBtnOnClick closes the whole UI instead of moving on to the next queued popup.
    /// </summary>
    private bool m_bIsPropUnLock ;//是否道具激活解锁二助阵
    private GameObject WingEffectRoot;//占位特效父节点
    /// <summary>
    /// Set just before the close button closes the UI, so OnDisable can tell a close-button exit
    /// from other ways of hiding the panel.
    /// </summary>
    private bool m_isCloseByCloseBtn; //点击关闭按钮
    private Vector3 m_orgPos;
    /// <summary>
    /// Wing ids waiting for their activation popup. They are dequeued one at a time while
    /// m_isOnShowActivateWing is false.
    /// </summary>
    Queue<int> m_showActivateQueue;
    /// <summary>
    /// True while an activation popup is open. ConfirmWingBtnOnClick clears it, which lets
    /// StartShowActivateWingPanel dequeue the next id.
    /// </summary>
    private bool m_isOnShowActivateWing;
    /// <summary>
    /// Rebuilt by FillScrollView with every visible list entry, and walked by SetScrollViewEnable
    /// to toggle each entry's collider.
    /// </summary>
    private List<WingTableItem> m_lstWingTableItem;

    private Animation m_nowAnimation;
    /// <summary>
    /// Position within m_onShowWingIdList of the wing shown on the level-up tab. The arrow buttons
    /// move it, and ShowKPJWing resyncs it whenever it loads a new model.
    /// </summary>
    private int m_currentWingIdIndex;
    /// <summary>
    /// Built by GetWingList: owned leveled wings in table order, followed by at most one
    /// not-yet-owned wing.
    /// </summary>
    private List<int> m_onShowWingIdList;
    /// <summary>
    /// Names of model effects created under WingEffectRoot, kept free of duplicates, so that
    /// OnDisable can remove each one by group name.
    /// </summary>
    private List<string> lstWingEffect;
    /// <summary>
    /// Pool root passed to NGUITools.HideChildren and GetChild when the fantasy list and the
    /// wing-spirit grid are refilled. SetAttributes creates it if it is missing.
    /// </summary>
    GameObject itemRoot01;
    
	
    private WingData m_wingData;
    private PlayerData.MONEY m_money;

    /// <summary>
    /// Local copies of the levels last passed to UpdateLevel. The star display, the break checks
    /// and the next-level lookup read these rather than WingData.
    /// </summary>
    private Shark.eWingBigLevel m_bigLevel;
    private Shark.eWingSmallLevel m_smallgLevel;

    /// <summary>
    /// Stays InvalidTab until the first SetActiveContentTab call. ConfirmWingBtnOnClick reads it to
    /// decide which preview to refresh.
    /// </summary>
    private TabType m_currentTabIndex = TabType.InvalidTab;

    private ePlayState m_state;
    private WingTableItem m_currentWingTableItem;
    private int m_totalExp;
    private const int PAGE_WING_ITEM_COUNT = 3;
    private Shark.OprType m_currentPractiseType;
    /// <summary>
    /// -1 means none. FillScrollView stores the first special wing whose unlock item count is
    /// already met, DelayCall focuses that entry and then resets the value to -1.
    /// </summary>
    private int m_UnlockWingId = -1;
    private SelectWingType m_CurType = SelectWingType.ALL;

    GameObject SelectSubBtnPanel;
    UIGrid m_BtnGrid;
    GameObject SelectSubBtn;
    GameObject SelectMainBtn;
    UILabel m_SelectMainLabel;
    UISprite m_SelectArrow;

    /// <summary>
    /// Fetched from the player data pool on every access, so item counts read through it always
    /// come from the current backpack.
    /// </summary>
    private Games.Item.CItemContainer MyBag
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.BackPack;
        }
    }
    
    /// <summary>
    /// Handler for Event_UpdateWingPromoteProgress. It discards the experience argument and reruns
    /// UpdateLevel in non-init mode, so newly gained stars play their effect.
    /// </summary>
    private void UpdatePromoteProgress(Shark.eWingBigLevel bigLevel, Shark.eWingSmallLevel smallLevel, int addTotalExp)
    {
        UpdateLevel(bigLevel, smallLevel, false);
    }

	/// <summary>
	/// Key is a running index over transmog rows whose WingLevel is not -1, so GetWingIdByBigLevel
	/// can treat a big level as a position in that filtered list.
	/// </summary>
	private Dictionary<int, FB_WingTransmog> m_KPJWingDict ;

	/// <summary>
	/// Walks the transmog table in order and numbers only rows with WingLevel other than -1. For
	/// example, rows with WingLevel -1, 0 and 3 produce {0: second row, 1: third row}. Awake calls
	/// it first because the later wing-id lookups depend on it.
	/// </summary>
	private void InitDict(){
		m_KPJWingDict = new Dictionary<int, FB_WingTransmog>();
		List<FB_WingTransmog> list = FB_WingTransmogProvider.Instance.ListData;
        int curIdx = 0;
		for (int i = 0; i < list.Count; i ++){
			if(list[i].WingLevel != -1){
                if(!m_KPJWingDict.ContainsKey(curIdx))
                {
                    m_KPJWingDict.Add(curIdx++, list[i]);
                }
			}
		}
	}

    /// <summary>
    /// Returns -1 when the id is not in m_onShowWingIdList.
    /// </summary>
    private int GetIdxByWingId(int nWingId)
    {
        return m_onShowWingIdList.IndexOf(nWingId);
    }

    /// <summary>
    /// The argument is the player's level: UpdateLevel passes the attribute level, and the event
    /// passes its own value. It does nothing until the stars are full and the current row exists.
    /// For example, with LevelLimit 60 and level 55, the disabled button shows with a tip formatted
    /// from 60, while at level 60 or above the working break button shows instead.
    /// </summary>
    private void UpdateBreakBtnState(int level)
    {
        if (!IsLocalCanBreak())
        {
            return;
        }
        FB_WingBase curLvBase = WingData.GetWingDataByLevel(m_bigLevel, m_smallgLevel);
        if (curLvBase == null)
        {
            return;
        }
        bool isValid = level >= curLvBase.LevelLimit;
        
        m_normalBreakBtn.enabled = isValid;
        m_normalBreakBtn.gameObject.SetActive(isValid);

        m_disableBreakBtn.enabled = !isValid;
        m_disableBreakBtn.gameObject.SetActive(!isValid);

        if (!isValid)
        {
            UILabel tipsLabel = m_disableBreakBtn.gameObject.transform.Find("Label").GetComponent<UILabel>();
            if (tipsLabel != null)
            {
                tipsLabel.text = StrDictionary.GetClientDictionaryString(1417, curLvBase.LevelLimit);
            }
        }
    }
    private void ShowMaxLevelSign(bool isMaxLevel)
    {
    }

    /// <summary>
    /// True once the local small level's numeric value reaches 5, meaning every star is filled and
    /// the next step is a break rather than a promotion.
    /// </summary>
    private bool IsLocalCanBreak()
    {
        return (int)(m_smallgLevel) >= 5;
    }

    private GameObject m_DescNameEffectRoot;

    /// <summary>
    /// Applies a level pair to the level-up tab. It stores the pair, redraws the stars, replays
    /// effects for stars gained since the last call unless isInit is set, chooses between the max
    /// sign, the break footer and the promote footer, and then refreshes costs, combat power and
    /// property rows. The stored levels change even when no table row exists and the method returns
    /// early.
    /// </summary>
    private void UpdateLevel(eWingBigLevel bigLevel, eWingSmallLevel smallLevel, bool isInit = false)
    {
        GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
        StringBuilder builder = new StringBuilder();
        m_bigLevel = bigLevel;

        var oldsmall = m_smallgLevel;
        m_smallgLevel = smallLevel;
        FB_WingBase wingBase = WingData.GetWingDataByLevel(m_bigLevel, m_smallgLevel);
        if (wingBase == null)
        {
            return;
        }

        // Filled stars cover levels 1 up to smallLevel, and the empty marker appears only on the
        // next slot. For example, smallLevel 3 lights stars 1 to 3 and marks slot 4, while
        // smallLevel 5 marks nothing because slot 6 does not exist.
        for (eWingSmallLevel it = eWingSmallLevel.ITEM_WING_LEVEL_1; it <= eWingSmallLevel.ITEM_WING_LEVEL_5; it++)
        {
            starObjArr[(int)it - 1].SetActive(it <= smallLevel);
            starEffectObjArr[(int)it - 1].SetActive(false);

            starEmptyArr[(int)it - 1].SetActive(it == (smallLevel + 1));
        }

        // Only a real change outside initialisation animates anything, so opening the tab or
        // re-sending the same level stays silent.
        if(!isInit && oldsmall!=m_smallgLevel)
        {
            for (eWingSmallLevel it = eWingSmallLevel.ITEM_WING_LEVEL_1; it <= oldsmall; it++)
                starEffectObjArr[(int)it - 1].SetActive(false);

            // After a break the small level starts over, so an old value of 5 counts as 0 and
            // every star up to the new level animates. For example, 5 to 1 animates star 1, and 2
            // to 4 animates stars 3 and 4.
            if (oldsmall >= eWingSmallLevel.ITEM_WING_LEVEL_5)
            {
                oldsmall = eWingSmallLevel.ITEM_WING_LEVEL_0;
            }

            builder.Remove(0, builder.Length);
            builder.Append("WSUIeffect/")
                .Append(EFFECT_NAME_STAR);

            for (eWingSmallLevel it = oldsmall + 1; it <= smallLevel; it++)
            {
                GameObject parentobj = (starEffectObjArr[((int)it - 1)]);
                parentobj.SetActive(true);

                // Toggling off then on restarts the level-up effect's particles, once for each
                // newly gained star.
                m_ShengJiEffect.SetActive(false);
                m_ShengJiEffect.SetActive(true);

                if (smallLevel != eWingSmallLevel.ITEM_WING_LEVEL_1)
                {
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22022);
                }

                // A holder that already has a child keeps its existing star effect instead of
                // receiving a second copy.
                if (parentobj.transform.childCount == 0)
                {
                    EffectManager.Instance.CreateEffect(builder.ToString()
                    , parentobj, 0, EFFECT_NAME_STAR, 2000, null);
                }
            }
        }
        // Fully maxed means both the big level has reached GetMaxLevel and all five stars are
        // filled. In that case neither footer is shown and only the max-level sign remains.
        if ((int)m_bigLevel >= m_wingData.GetMaxLevel() && smallLevel >= eWingSmallLevel.ITEM_WING_LEVEL_5)
        {
            m_breakBottomContainer.SetActive(false);
            m_promoteBottomContainer.SetActive(false);
            ShowWingRedPoint(m_wingData.CheckWingBreakBtnHint());
            GameManager.gameManager.UpAndRedPointManager.CheckWingLevelUp();
            m_promoteBottomContainer.SetActive(false);
            m_maxLevelSign.SetActive(true);
            // 不可进阶 不可突破，则隐藏底部框
        }
        else
        {
            m_maxLevelSign.SetActive(false);
            /*进阶*/
            if (smallLevel >= eWingSmallLevel.ITEM_WING_LEVEL_5 && IsLocalCanBreak())
            {
                UpdateBreakBtnState(GameManager.gameManager.PlayerDataPool.AttrData.Level);
                m_promoteBottomContainer.SetActive(false);
                m_breakBottomContainer.SetActive(true);
                ShowWingRedPoint(m_wingData.CheckWingBreakBtnHint());
                GameManager.gameManager.UpAndRedPointManager.CheckWingLevelUp();
            }
            else
            {
                m_promoteBottomContainer.SetActive(true);
                m_breakBottomContainer.SetActive(false);
            }
            UpdateCostItem();
            if (!isInit)
            {
                // Re-activating this holder replays the effect template cloned into it during
                // SetAttributes. This is skipped on initial display.
                m_DelEffectParent.SetActive(false);
                m_DelEffectParent.SetActive(true);
            }
        }

        int nCombatPower = CalcCombatPower(wingBase);
        m_CombatShow.SetCombat(nCombatPower, false,true);
        CommonSetProperty(wingBase , isInit);

        builder = null;
    }
    /// <summary>
    /// Finds the row one step beyond the current level: the next small level in the same big level,
    /// or small level 1 of the next big level once the stars are full. The property rows compare
    /// WingData's current base data with that row, and when no next row exists the max-level sign
    /// is shown. Because this runs last in UpdateLevel, its sign state is the one that remains.
    /// </summary>
    private void CommonSetProperty(FB_WingBase wbCurrentSmallLevel , bool isInit )
    {
        ShowWingRedPoint(m_wingData.CheckWingBreakBtnHint());
        StringBuilder builder = new StringBuilder();

        FB_WingBase wbNextSmallLevel = null;
        if (m_smallgLevel < eWingSmallLevel.ITEM_WING_LEVEL_5)
        {
            wbNextSmallLevel = WingData.GetWingDataByLevel(m_bigLevel, eWingSmallLevel.ITEM_WING_LEVEL_1 + (int)m_smallgLevel);
        }
        else
        {
            wbNextSmallLevel = WingData.GetWingDataByLevel(eWingBigLevel.WING_BIG_LEVEL_1 + (int)m_bigLevel, eWingSmallLevel.ITEM_WING_LEVEL_1);
        }

        SetProperty(m_wingData.WinBaseData, wbNextSmallLevel, m_promotePropertyGrid, null , isInit);
        bool bMaxOrNot = wbNextSmallLevel != null;
        m_maxLevelSign.SetActive(!bMaxOrNot);
    }

    /// <summary>
    /// Same maxed test as UpdateLevel, but on the local copies of the levels rather than on
    /// WingData.IsAllFullLevel.
    /// </summary>
    public bool IsLocalAllFullLevel()
    {
        bool isFullLevel = false;
        if ((int)m_bigLevel >= m_wingData.GetMaxLevel() && m_smallgLevel >= eWingSmallLevel.ITEM_WING_LEVEL_5)
        {
            isFullLevel = true;
        }
        return isFullLevel;
    }

    #endregion

    // WING UI
    #region Member

    UICommonRightDiamondTabs m_tabsControl;

    UIItemCtrl m_levelUpPropItemCtrl;

    UIGrid m_promotePropertyGrid;
    GameObject m_maxLevelSign;

    // stars
    GameObject m_star1;
    GameObject m_star2;
    GameObject m_star3;
    GameObject m_star4;
    GameObject m_star5;
    GameObject m_starEffect1;
    GameObject m_starEffect2;
    GameObject m_starEffect3;
    GameObject m_starEffect4;
    GameObject m_starEffect5;

    UISprite m_fantacyWingNameSprite;
    /// <summary>
    /// Filled in Awake from m_star1 to m_star5, so UpdateLevel can address star N as element N
    /// minus 1. The effect array below is filled the same way.
    /// </summary>
    GameObject[] starObjArr = new GameObject[5];

    /// <summary>
    /// Filled directly from the attribute list in SetAttributes. Each element marks the next star
    /// to earn.
    /// </summary>
    GameObject[] starEmptyArr = new GameObject[5];

    GameObject[] starEffectObjArr = new GameObject[5];
    GameObject m_leftArrowBtn;
    GameObject m_rightArrowBtn;
    GameObject m_unActivatedSprite;

    /// <summary>
    /// One preview object serves both tabs. ShowKPJWing and ShowFantacyWing reload it only when the
    /// requested model id differs from the loaded one.
    /// </summary>
    FakeObject m_nowWingShow;
    UITexture m_nowTexFakeObj;
    /// <summary>
    /// Group name that OnDisable removes together with the star and activation effects.
    /// </summary>
    string EFFECT_NAME_REDRAW = "WS_UI_anniutishi_01";

    GameObject m_kpjDesctionPanel;
    UILabel m_kpjDescLabel;
    UILabel m_fantacyWingName;
    UILabel m_WingName;
    UILabel m_WingStep;

    CombatShow m_CombatShow;

    GameObject m_fashionDescContainer;
    GameObject m_fanPropertyContainer;

    UILabel m_timeLabel;
    UILabel m_kpjTitleLabel;
    UITexture m_TexFakeObj;

    UILabel m_getWayContentLabel;
    const int PROPERTY_STR_START_ID = 0;

    UIButton m_showBtn;
    UIButton m_normalBreakBtn;
    UIButton m_disableBreakBtn;
    GameObject m_notOwnedWingContainer;
    UIItemCtrl m_breakPropItemCtrl ;
    GameObject m_promotePanel;
    GameObject m_breakBottomContainer;
    GameObject m_promoteBottomContainer;
    GameObject m_promoteTabPanel;

    GameObject m_fantasyWingTabPanel;
    UIScrollView m_scrollView;
    UIGrid m_grid;
    GameObject m_prfbWingTableItem;
    GameObject m_effectContainer;
    GameObject RightTabBtns;

    UIScrollView m_WSScrollView;
    UIGrid m_WSGrid;
    GameObject m_WingSpirit;
    GameObject m_WingSpiritBtn;
    UIGrid m_fanPropertyGrid;
    UICommonTitle m_ComTitle;

    Games.GlobeDefine.GameDefine_Globe.EPanelsCallType m_callType = Games.GlobeDefine.GameDefine_Globe.EPanelsCallType.Invalid;
    private Vector3 m_offset = new Vector3(82f, 0, 0);

    GameObject m_DelEffectParent;

    /// <summary>
    /// The order matters. InitDict must run before GetWingIdByBigLevel, and SetAttributes must bind
    /// the grids and containers before anything reads them. The wing list and starting index are
    /// prepared before InitWingSpirit, OnEnable and Start run, which registers the handlers and
    /// opens the first tab within Awake.
    /// </summary>
    public override void Awake()
    {

        InitDict();
        SetAttributes();

        CheckAndAddComp<FunctionOpen>(this.gameObject);

        // Each grid child gets a WingPropertyLine up front, because SetProperty later fetches
        // children by position and initialises them.
        InitWiingPropertyLine(m_activatePropertyGrid.transform);
        InitWiingPropertyLine(m_promotePropertyGrid.transform);
        InitWiingPropertyLine(m_fanPropertyGrid.transform);
        

        // Replaces the 0xFFFFF default with the display bits for base item views. Every
        // UIItemCtrl.ChangeItem call on this panel passes this value.
        m_wingItemCtrlBitNum = Utils.GetBitNumOfItemShowTypeList(ItemShowType.ITEM_SHOWTYPE_BASE);

        m_onShowWingIdList = new List<int>();

        // Stores the promote footer's starting local position.
        m_orgPos = m_promoteBottomContainer.transform.localPosition;
        
        m_isCloseByCloseBtn = false;
        m_showActivateQueue = new Queue<int>();

        lstWingEffect = new List<string>();

        m_isOnShowActivateWing = false;


        int i = 0;

        m_callType = GameDefine_Globe.EPanelsCallType.Invalid;

        // The counter is reused as the write position; it is reset to 0 before the effect array is
        // filled.
        starObjArr[i++] = m_star1;
        starObjArr[i++] = m_star2;
        starObjArr[i++] = m_star3;
        starObjArr[i++] = m_star4;
        starObjArr[i++] = m_star5;

        i = 0;
        starEffectObjArr[i++] = m_starEffect1;
        starEffectObjArr[i++] = m_starEffect2;
        starEffectObjArr[i++] = m_starEffect3;
        starEffectObjArr[i++] = m_starEffect4;
        starEffectObjArr[i++] = m_starEffect5;

        m_lstWingTableItem = new List<WingTableItem>();
        StringBuilder builder = new StringBuilder();
        builder.Remove(0, builder.Length);

        m_wingData = GameManager.gameManager.PlayerDataPool.WingData;
        m_money = GameManager.gameManager.PlayerDataPool.Money;

        // Both preview textures show the same camera target texture from the scene's fake-object
        // root, so whichever tab is open displays what m_nowWingShow currently renders.
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;
        m_nowTexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        ShowFantacyWingTabWingRedPoint(m_wingData.CheckUnLockWingBtnHint());

        m_onShowWingIdList = GetWingList();
        //新增最后一个未激活的翅膀
        int nWingId = GetWingIdByBigLevel((int)m_wingData.WingBigLevel);

        // Index of the wing for the player's current big level within the display list. It becomes
        // -1 if that wing is not in the list.
        m_currentWingIdIndex = GetIdxByWingId(
            nWingId);

        InitWingSpirit();
        OnEnable();
        Start();

        UIAnimationUtil.Animation_6(m_PromoteRTweenRoot, 280, 0.3f);
        UIAnimationUtil.Animation_6(m_FantacyLTweenRoot, -200, 0.3f);
        UIAnimationUtil.Animation_6(m_FantacyRTweenRoot, 280, 0.3f);

        CreateUpdateTimer(UpdateTimerType.FRAME);
    }
    /// <summary>
    /// Adds a WingPropertyLine to every direct child of the given grid if one is not there yet.
    /// </summary>
    private void InitWiingPropertyLine(Transform attrParent)
    {
        for (int i = 0; i < attrParent.childCount; i++)
        {
            CheckAndAddComp<WingPropertyLine>(attrParent.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Binds fields to the prefab's AttributeList by fixed position, so the indices used here must
    /// follow the prefab's list order exactly; index 62 is not read. It also instantiates the
    /// combat display and the redraw effect template, hooks every button to its handler, and
    /// creates the pool root.
    /// </summary>
    private void SetAttributes()
    {
         

        AttributeList list = GetAttrList();

        m_levelUpPropItemCtrl = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[1]);

        m_promotePropertyGrid = list.m_lstGameObj[2].GetComponent<UIGrid>();

        m_maxLevelSign = list.m_lstGameObj[3];

        m_star1 = list.m_lstGameObj[4];
        m_star2 = list.m_lstGameObj[5];
        m_star3 = list.m_lstGameObj[6];
        m_star4 = list.m_lstGameObj[7];
        m_star5 = list.m_lstGameObj[8];
        m_starEffect1 = list.m_lstGameObj[9];
        m_starEffect2 = list.m_lstGameObj[10];
        m_starEffect3 = list.m_lstGameObj[11];
        m_starEffect4 = list.m_lstGameObj[12];
        m_starEffect5 = list.m_lstGameObj[13];
        m_fantacyWingName = list.m_lstGameObj[14].GetComponent<UILabel>();
        m_ComTitle = CheckAndAddComp<UICommonTitle>(list.m_lstGameObj[30]);
        m_ComTitle.Init(48, true, true, MONEYTYPE.MONEYTYPE_CASH|MONEYTYPE.MONEYTYPE_BINDCASH, MONEYTYPE.MONEYTYPE_LIFE, MONEYTYPE.MONEYTYPE_BIND, MONEYTYPE.MONEYTYPE_DIAMOND);

        m_tabsControl = CheckAndAddComp<UICommonRightDiamondTabs>(list.m_lstGameObj[15]);
        m_tabsControl.InitTabs(m_ComTitle);

        m_leftArrowBtn = list.m_lstGameObj[16];
        m_rightArrowBtn = list.m_lstGameObj[17];
        m_unActivatedSprite = list.m_lstGameObj[18];
        m_nowTexFakeObj = list.m_lstGameObj[19].GetComponent<UITexture>();
        m_kpjDesctionPanel = list.m_lstGameObj[20];
        m_kpjDescLabel = list.m_lstGameObj[21].GetComponent<UILabel>();
        m_getWayBtn = list.m_lstGameObj[22];
        m_WingName = list.m_lstGameObj[23].GetComponent<UILabel>();
        m_WingStep = list.m_lstGameObj[24].GetComponent<UILabel>();
        m_fashionDescContainer = list.m_lstGameObj[25];
        m_fanPropertyContainer = list.m_lstGameObj[26];
        m_timeLabel = list.m_lstGameObj[27].GetComponent<UILabel>();
        m_kpjTitleLabel = list.m_lstGameObj[28].GetComponent<UILabel>();
        m_TexFakeObj = list.m_lstGameObj[29].GetComponent<UITexture>();
        m_getWayContentLabel = list.m_lstGameObj[31].GetComponent<UILabel>();
        m_showBtn = list.m_lstGameObj[32].GetComponent<UIButton>();
        m_normalBreakBtn = list.m_lstGameObj[33].GetComponent<UIButton>();

        GameObject CombatParent;
        CombatParent = list.m_lstGameObj[34];
        GameObject combatShowPrefab = list.m_lstGameObj[35];
        GameObject combatShowGameObject = NGUITools.AddChild(CombatParent, combatShowPrefab, false);
        m_CombatShow = CheckAndAddComp<CombatShow>(combatShowGameObject);

        m_notOwnedWingContainer = list.m_lstGameObj[36];

        SelectSubBtn = list.m_lstGameObj[37];
         
        WingEffectRoot = list.m_lstGameObj[38];
        m_unLockItemBg = list.m_lstGameObj[39];


        m_DelEffectParent = list.m_lstGameObj[40];
        GameObject RedrawTemplate = list.m_lstGameObj[41];
        // The redraw effect is cloned once under its holder and left inactive; UpdateLevel
        // re-activates the holder to replay it.
        NGUITools.AddChild(m_DelEffectParent, RedrawTemplate, false);
        m_DelEffectParent.SetActive(false);

        m_breakPropItemCtrl = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[42]);

        m_NameEffect = list.m_lstGameObj[43];
        m_promotePanel = list.m_lstGameObj[44];

        m_breakBottomContainer = list.m_lstGameObj[45];
        m_promoteBottomContainer = list.m_lstGameObj[46];

        m_promoteTabPanel = list.m_lstGameObj[47];
        m_fantasyWingTabPanel = list.m_lstGameObj[48];

        m_scrollView = list.m_lstGameObj[49].GetComponent<UIScrollView>();
        m_grid = list.m_lstGameObj[50].GetComponent<UIGrid>();

        m_prfbWingTableItem = list.m_lstGameObj[51];
        m_effectContainer = list.m_lstGameObj[52];
        RightTabBtns = list.m_lstGameObj[53];
        m_BtnGrid = list.m_lstGameObj[54].GetComponent<UIGrid>();

        m_breakRedPoint = list.m_lstGameObj[55];
        m_activateRedPoint = list.m_lstGameObj[56];
        m_promoteRedPoint = list.m_lstGameObj[57];
        m_tabKPJRedPoint = list.m_lstGameObj[58];
        m_unlockRedPoint = list.m_lstGameObj[59];
        m_tabFanWingRedPoint = list.m_lstGameObj[60];

        SelectSubBtnPanel = list.m_lstGameObj[61];

        m_fanPropertyGrid = list.m_lstGameObj[63].GetComponent<UIGrid>();

        m_activateKPJPanel = list.m_lstGameObj[64];
        m_activatePropertyGrid = list.m_lstGameObj[65].GetComponent<UIGrid>();
        m_activateItemCtrl = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[66]);
        m_SelectArrow = list.m_lstGameObj[67].GetComponent<UISprite>();

        m_unLockItemCtrl = CheckAndAddComp<UIItemCtrl>(list.m_lstGameObj[68]);
        m_SelectMainLabel = list.m_lstGameObj[69].GetComponent<UILabel>();

        m_changeWingSprite = list.m_lstGameObj[70];
        m_unLockWingSprite = list.m_lstGameObj[71];

        GameObject combatvertory = NGUITools.AddChild(list.m_lstGameObj[72], list.m_lstGameObj[73], false);

        m_fashionUnlock = list.m_lstGameObj[74];
        m_fanUnLock = list.m_lstGameObj[75];
        m_ShengJiEffect = list.m_lstGameObj[76];
        // Starts hidden; UpdateLevel toggles it for each gained star, and opening the fantasy tab
        // hides it again.
        m_ShengJiEffect.SetActive(false);
        m_DescNameEffectRoot = list.m_lstGameObj[77];

        m_PromoteRTweenRoot = list.m_lstGameObj[78];
        m_FantacyLTweenRoot = list.m_lstGameObj[79];
        m_FantacyRTweenRoot = list.m_lstGameObj[80];

        m_WSScrollView = list.m_lstGameObj[81].GetComponent<UIScrollView>();
        m_WSGrid = list.m_lstGameObj[82].GetComponent<UIGrid>();
        m_WingSpirit = list.m_lstGameObj[83];
        m_WingSpiritBtn = list.m_lstGameObj[84];


        int k = 0;
        starEmptyArr[k++] = list.m_lstGameObj[85];
        starEmptyArr[k++] = list.m_lstGameObj[86];
        starEmptyArr[k++] = list.m_lstGameObj[87];
        starEmptyArr[k++] = list.m_lstGameObj[88];
        starEmptyArr[k++] = list.m_lstGameObj[89];

        m_DescNameEffect = list.m_lstGameObj[90];

        // Button slots 0 to 9 of m_lstUIButton map to fixed handlers. Slots 6, 7 and 9 all close
        // the description panel, and slot 8 is kept only as the disabled break button.
        m_leftArrowBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(LeftArrowBtnOnClick));
        m_rightArrowBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(RightArrowBtnOnClick));
        m_getWayBtn.GetComponent<UIButton>().onClick.Add(new EventDelegate(RenewalBtnOnClick));
        m_normalBreakBtn.onClick.Add(new EventDelegate(BreakBtnOnClick));
        m_showBtn.onClick.Add(new EventDelegate(ShowBtnOnClick));
        list.m_lstUIButton[0].onClick.Add(new EventDelegate(SelectMainBtnOnClick));
        list.m_lstUIButton[1].onClick.Add(new EventDelegate(OnCloseSelectBtnPanel));
        list.m_lstUIButton[2].onClick.Add(new EventDelegate(ActivateBtnOnClick));
        list.m_lstUIButton[3].onClick.Add(new EventDelegate(PractiseByPropBtnOnClick));
        list.m_lstUIButton[4].onClick.Add(new EventDelegate(ShowKPJDesctionBtnOnClick));
        GameObject FashionButton = list.m_lstUIButton[5].gameObject;
        list.m_lstUIButton[5].onClick.Add(new EventDelegate(GotoShiZhuangBtnOnClick));
        list.m_lstUIButton[6].onClick.Add(new EventDelegate(KPJDesctionCloseBtnOnClick));
        list.m_lstUIButton[7].onClick.Add(new EventDelegate(KPJDesctionCloseBtnOnClick));
        m_disableBreakBtn = list.m_lstUIButton[8];
        list.m_lstUIButton[9].onClick.Add(new EventDelegate(KPJDesctionCloseBtnOnClick));

        // Created here so it exists before FillScrollView and InitWingSpirit pass it to the
        // pooling helpers.
        if (itemRoot01 == null)
        {
            itemRoot01 = UIManager.CreateEmptyNode(this.gameObject);

        }

		FashionButton.SetActive(GameManager.Instance.BatchSubVersion.Equals("2"));
        mExpireTimeLab = list.m_lstLabel[0];
    }

    /// <summary>
    /// Sums Ratio times value over the row's three attributes and truncates the result to int. An
    /// attribute with no power row adds nothing, and a null row gives 0. For example, ratios 0.5
    /// and 2 with values 100 and 30 give 50 + 60 = 110.
    /// </summary>
    private int CalcCombatPower(FB_WingBase vWingBase)
    {
        if (vWingBase == null)
        {
            return 0;
        }
        FB_AttrPowerBase attrPowerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(vWingBase.Attribute0ID);
        float fPower = 0;
        if (attrPowerBase != null)
        {
            fPower += (attrPowerBase.Ratio * vWingBase.Attribute0Value);
        }
        attrPowerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(vWingBase.Attribute1ID);
        if (attrPowerBase != null)
        {
            fPower += attrPowerBase.Ratio * vWingBase.Attribute1Value;
        }
        attrPowerBase = FB_AttrPowerBaseProvider.Instance.GetDataById(vWingBase.Attribute2ID);
        if (attrPowerBase != null)
        {
            fPower += attrPowerBase.Ratio * vWingBase.Attribute2Value;
        }
        return (int)fPower;
    }

    /// <summary>
    /// Shows the first-activation panel: the material cost, combat power from the current base
    /// data, and property rows compared against the big level 1, small level 1 row. It stops after
    /// the material refresh if that row is missing.
    /// </summary>
    private void InitActivateKPJPanelInfo()
    {
        UpdateActivateMaterial();
        FB_WingBase wingBase = WingData.GetWingDataByLevel(eWingBigLevel.WING_BIG_LEVEL_1, eWingSmallLevel.ITEM_WING_LEVEL_1);
        if (wingBase == null)
        {
            return;
        }
        int nCombatPower = CalcCombatPower(m_wingData.WinBaseData);
        m_CombatShow.SetCombat(nCombatPower, false ,true , 0);
        SetProperty(m_wingData.WinBaseData, wingBase, m_activatePropertyGrid, null);

    }

    /// <summary>
    /// Builds a display-only CItem holding the backpack count of the activation material, and sets
    /// the required amount to the base data's PayItem, so the control can compare the two.
    /// </summary>
    private void UpdateActivateMaterial()
    {
        int itemNumber = MyBag.GetItemCountByDataId(m_wingData.WinBaseData.PayItemID);
        CItem item = new CItem();
        item.ItemId = m_wingData.WinBaseData.PayItemID;
        item.ItemCount = itemNumber;

        m_activateItemCtrl.SetNeedCount(m_wingData.WinBaseData.PayItem, true, false);
        m_activateItemCtrl.ChangeItem(item, m_wingItemCtrlBitNum);

        m_activateItemCtrl.SetBtnOnClickNoneBtn();
        m_activateItemCtrl.SetShowGetWay(true);
    }

    public void ActivateBtnOnClick()
    {
    }

    /// <summary>
    /// Treats the big level as a position in m_KPJWingDict, so a big level beyond the number of
    /// filtered rows throws KeyNotFoundException.
    /// </summary>
    private int GetWingIdByBigLevel(int nBigLevel)
    {
        return m_KPJWingDict[nBigLevel].ID;
    }

    /// <summary>
    /// Rebuilds the wing list and redraws the level state in init mode, so no star effects play. It
    /// then shows the wing at the index already held in m_currentWingIdIndex, which Awake or the
    /// arrow buttons set, without recomputing it.
    /// </summary>
    private void PromoteInit()
    {
        m_onShowWingIdList = GetWingList();
        if (m_wingData == null)
        {
            return;
        }
        UpdateLevel(m_wingData.WingBigLevel, m_wingData.WingSmallLevel , true);
        int nId = m_onShowWingIdList[m_currentWingIdIndex];
        ShowKPJWing(true, nId);
        CheckRightArrowVisible(nId);
        ShowWingRedPoint(m_wingData.CheckWingBreakBtnHint());
    }
    /// <summary>
    /// Fills the level-up tab's name and step labels from the transmog row with this id.
    /// </summary>
    private void SetCurWingSpriteNameById(int nWingId)
    {
        FB_WingTransmog wtm = FB_WingTransmogProvider.Instance.GetDataById(nWingId);
        UIManager.SetLabel(m_WingName, wtm.Name);
        UIManager.SetLabel(m_WingStep, wtm.WingStep);

    }
    /// <summary>
    /// With bIsShow true, it creates the preview object on first use and reloads it only when it
    /// has no model yet or holds a different MenuFakeObjID. A reload hides weapons, updates the
    /// name labels, resyncs the index and attaches the row's model effect, and the effect name is
    /// remembered for cleanup. With bIsShow false, it hides the model and its texture.
    /// </summary>
    private void ShowKPJWing(bool bIsShow, int nWingId)
    {

        if (bIsShow)
        {
            if (m_nowWingShow == null)
            {
                m_nowWingShow = new FakeObject();
            }

            FB_WingTransmog wingtrans = FB_WingTransmogProvider.Instance.GetDataById(nWingId);
            m_nowTexFakeObj.gameObject.SetActive(true);
            if ((wingtrans != null && m_nowWingShow.FakeObjectById == null) ||
                (m_nowWingShow.FakeObjectById.Id != wingtrans.MenuFakeObjID)
                )
            {
                m_nowWingShow.initFakeObject(wingtrans.MenuFakeObjID,
                 GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer,
                    -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
				m_nowWingShow.HideWeapons();
                m_state = ePlayState.PLAY_INVALID;
                SetCurWingSpriteNameById(nWingId);
                m_currentWingIdIndex = GetIdxByWingId(nWingId);

                string effect = wingtrans.FakeObjEffect;
                if (!string.IsNullOrEmpty(effect))
                {

                    if (!lstWingEffect.Contains(effect))
                    {
                        lstWingEffect.Add(effect);
                    }

                    EffectManager.Instance.CreateEffect("WSUIeffect/" + effect, WingEffectRoot, 0, effect, 2000);
                    return;
                }
            }

        }
        else
        {
            if (m_nowWingShow != null)
            {
                m_nowWingShow.HideFakeObj(true);
                m_nowTexFakeObj.gameObject.SetActive(false);
            }
        }
    }

    #endregion
    #region Main

    /// <summary>
    /// Restores the last cached tab when the cache holds a non-negative index, otherwise opens the
    /// level-up tab. In prop-unlock mode it hides all four content panels so only the activation
    /// popup is visible. Afterwards it clones the name effect under both name labels and the
    /// description effect under its root.
    /// </summary>
    void Start()
    {
        if (!m_bIsPropUnLock)
        {
            int nLastTabIndex = UIManager.GetCacheUIInfo();
            if (nLastTabIndex >= 0)
            {
                SwitchTab((TabType)nLastTabIndex, true);
            }
            else
            {
                SwitchTab(TabType.LevelUpTab, true);
            }
        }
        else
        {
            m_promotePanel.SetActive(false);
            m_fantasyWingTabPanel.SetActive(false);
            m_activateKPJPanel.SetActive(false);
            m_promoteTabPanel.SetActive(false);
        }

        NGUITools.AddChild(m_WingName.gameObject, m_NameEffect);
        NGUITools.AddChild(m_fantacyWingName.gameObject, m_NameEffect);
        NGUITools.AddChild(m_DescNameEffectRoot, m_DescNameEffect, false);
    }
    private void SwitchTab(TabType type, bool bInit = false)
    {
        SetActiveContentTab(type, bInit);
    }

    /// <summary>
    /// Handler for Event_OnDiamondTabSelect: the tab control's index is cast straight to TabType.
    /// </summary>
    private void SwitchPanelActiveById(int id)
    {
        SwitchTab((TabType)id);
    }


    /// <summary>
    /// The flag is set before CloseUI so OnDisable sees it. The ChangeShader event reaches this
    /// panel's own handler, which hides the active preview texture before the UI closes.
    /// </summary>
    public void CloseBtnOnClick()
    {
        m_isCloseByCloseBtn = true;
        CEventManager.Instance.FireEvent(EEventType.Event_ChangeShader);
        UIManager.CloseUI(UIInfo.WingPanel2, true);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002);
    }

    /// <summary>
    /// Records the tab, toggles its panels and refreshes its content. The level-up tab runs
    /// PromoteInit, while the fantasy tab refills the list under the current filter and shows any
    /// queued activation popup. The index is then cached for the next opening and mirrored on the
    /// tab control.
    /// </summary>
    private void SetActiveContentTab(TabType tabIndex , bool bInit)
    {
        m_currentTabIndex = tabIndex;

        switch (tabIndex)
        {
            case TabType.LevelUpTab:
                {
                    m_promoteTabPanel.SetActive(true);
                    m_fantasyWingTabPanel.SetActive(false);
                    SetWingSpiritActive(true);
                    PromoteInit();

                    m_activateKPJPanel.SetActive(false);
                    m_promotePanel.SetActive(true);
                }
                break;
            case TabType.FantasyWingTab:
                {
                    m_ShengJiEffect.SetActive(false);
                    m_promoteTabPanel.SetActive(false);
                    m_fantasyWingTabPanel.SetActive(true);
                    SetWingSpiritActive(false);
                    m_state = ePlayState.PLAY_INVALID;
                    FillScrollView(m_CurType);
                    StartShowActivateWingPanel();
                }
                break;
            default:
                break;
        }
        UIManager.AddCacheUIInfo((int)this.m_currentTabIndex);
        if (m_tabsControl != null)
        {
            m_tabsControl.SwitchTab((int)tabIndex);
        }
    }

    /// <summary>
    /// Maps a tab's configured name to TabType; any other string gives InvalidTab.
    /// </summary>
    private TabType GetTabType(string FB_Name)
    {
        switch (FB_Name)
        {
            case "LevelUpTab":
                {
                    return TabType.LevelUpTab;
                }
            case "FantasyWingTab":
                {
                    return TabType.FantasyWingTab;
                }
            default:
                return TabType.InvalidTab;
        }
    }

    /// <summary>
    /// The checks run in order: fully maxed shows tip 1309, stars not yet full shows tip 1307, then
    /// the held break items are compared with the row's BreakItem count. For example, if 3 are
    /// needed and 2 are held, no request is sent; the item control's own click action runs instead,
    /// and only when the item's config exists.
    /// </summary>
    public void BreakBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_wingData.IsAllFullLevel())
        {
            MessageTipManager.ShowTips(1309);
            return;
        }
        if (m_wingData.WingSmallLevel < eWingSmallLevel.ITEM_WING_LEVEL_5)
        {
            MessageTipManager.ShowTips(1307);
            return;
        }
        FB_WingBase wingBase = WingData.GetWingDataByLevel(m_wingData.WingBigLevel,m_wingData.WingSmallLevel);
        if (wingBase != null)
        {
            int breakItemCount = MyBag.GetItemCountByDataId(wingBase.BreakItemID);
            if(breakItemCount >= wingBase.BreakItem)
            {
            
                SendPromoteMsg(OprType.BREAK);
            }
            else
            {
                if(FB_CommonItemProvider.Instance.GetDataById(wingBase.BreakItemID) == null)
                {
                	return;
                }
                m_breakPropItemCtrl.BtnOnClickNoneBtn();
            }
        }
    }
    /// <summary>
    /// Stops with tip 11624 when the backpack has no free slot, and otherwise opens the shop on the
    /// current row's break item.
    /// </summary>
    private void ConfirmBreakMaterialShortage()
    {
        if (MyBag.GetCanContainerSize() <= 0)
        {
            MessageTipManager.ShowTips(11624);
            return;
        }
        FB_WingBase wingBase = WingData.GetWingDataByLevel(m_wingData.WingBigLevel,m_wingData.WingSmallLevel);
        if (wingBase != null)
        {
            int breakItemCount = MyBag.GetItemCountByDataId(wingBase.BreakItemID);

            ShopHelper.OpenShopBuyItemById(wingBase.BreakItemID, null, 0);
        }
    }

    /// <summary>
    /// Both conditions are checked independently, so a player who is maxed and also able to break
    /// sees both tips before false is returned.
    /// </summary>
    private bool CommonCheck()
    {
        bool bCanPromote = true;
        if (m_wingData.IsAllFullLevel())
        {
            bCanPromote = false;
            MessageTipManager.ShowTips(1309);
        }

        if (m_wingData.IsCanBreak())
        {
            bCanPromote = false;
            MessageTipManager.ShowTips(1310);
        }

        return bCanPromote;
    }

    /// <summary>
    /// Only the operation type is sent; the request carries no level or item data.
    /// </summary>
    private void SendPromoteMsg(OprType type)
    {
        CG_WingPractise_Ask msg = new CG_WingPractise_Ask();
        msg.type = (int)type;
        NetworkSystem.Instance.SendMessage(msg);
    }

    public void PlayBreakTipsEffect()
    {
    }

    private void BreakTipsPlayOver()
    {
        StartShowActivateWingPanel();
    }


    /// <summary>
    /// After CommonCheck passes, the held promote items are compared with PayItem. A shortage shows
    /// tip 1305 and triggers the item control's click action instead of sending USE_PROP.
    /// </summary>
    public void PractiseByPropBtnOnClick()
    {

        if (!CommonCheck())
        {
            return;
        }

        if (MyBag.GetItemCountByDataId(m_wingData.WinBaseData.PayItemID) < m_wingData.WinBaseData.PayItem)
        {
            MessageTipManager.ShowTips(1305);
            m_levelUpPropItemCtrl.BtnOnClickNoneBtn();
        }
        else
        {
            SendPromoteMsg(OprType.USE_PROP);
        }
    }

    private void ConfirmPractiseMaterialShortage()
    {
        int propCount = MyBag.GetItemCountByDataId(m_wingData.WinBaseData.PayItemID);

        ShopHelper.OpenShopBuyItemById(m_wingData.WinBaseData.PayItemID, null, 0);

    }

    /// <summary>
    /// Ignores calls with no parameters. Otherwise it converts the first parameter to int and fires
    /// the shop-tab event with ten times that value, so 3 becomes 30.
    /// </summary>
    private void OnShowShopPanel(bool bSucc, object[] param)
    {
        if (param == null || param.Length <= 0) return;

        int tabType = Convert.ToInt32(param[0]);

        CEventManager.Instance.FireEvent(EEventType.Event_ExShopBuyTab , tabType * 10);
    }

    private void HideIntroTipsPanel()
    {
    }

    #endregion

    #region Private

    /// <summary>
    /// Shows the promote material as held versus needed, and records its id in m_levelUpItemId. If
    /// the item config is missing it returns without touching the control.
    /// </summary>
    private void UpdatePromoteCostItem()
    {
        FB_CommonItem breakItemBase = null;
        int breakItemCount = 0;
        breakItemBase = FB_CommonItemProvider.Instance.GetDataById(m_wingData.WinBaseData.PayItemID);
        if (breakItemBase == null)
        {
            return;
        }

        breakItemCount = MyBag.GetItemCountByDataId(m_wingData.WinBaseData.PayItemID);

        bool bIsEnough = (breakItemCount >= m_wingData.WinBaseData.PayItem);

        CItem item = new CItem();
        item.ItemId = breakItemBase.Id;
        item.ItemCount = breakItemCount;

        m_levelUpPropItemCtrl.SetNeedCount(m_wingData.WinBaseData.PayItem, true, false);
        m_levelUpPropItemCtrl.ChangeItem(item, m_wingItemCtrlBitNum );
        m_levelUpPropItemCtrl.SetBtnOnClickNoneBtn();
        m_levelUpItemId = breakItemBase.Id;
    }


    /// <summary>
    /// 更新突破所需物资的显示
    /// </summary>
    private void UpdateBreakCostItem()
    {
        // Runs only once all five stars are filled. It shows the current row's break material with
        // its held count against BreakItem, with the get-way display enabled, and records the id
        // in m_breakItemId.
        FB_CommonItem breakItemBase = null;
        if (IsLocalCanBreak())
        {
            breakItemBase = null;
            FB_WingBase wingBase = WingData.GetWingDataByLevel(m_bigLevel, m_smallgLevel);
            if (wingBase != null)
            {
                breakItemBase = FB_CommonItemProvider.Instance.GetDataById(wingBase.BreakItemID);
                int breakItemCount = MyBag.GetItemCountByDataId(wingBase.BreakItemID);
                CItem item = new CItem();
                item.ItemId = breakItemBase.Id;
                item.ItemCount = breakItemCount;
                m_breakPropItemCtrl.SetShowGetWay(true);
                m_breakPropItemCtrl.SetNeedCount(wingBase.BreakItem, true, false);

                m_breakPropItemCtrl.ChangeItem(item, m_wingItemCtrlBitNum);

                m_breakPropItemCtrl.SetBtnOnClickNoneBtn();
                m_breakItemId = breakItemBase.Id;
            }
        }
    }

    /// <summary>
    /// Handler for Event_UpdateWingPromoteItemCost; the flag argument is not read. Whether the
    /// level-up panel is active decides between refreshing the promote and break costs and
    /// refreshing the selected fantasy wing's unlock cost.
    /// </summary>
    private void UpdateCostItem(bool isUse = false)
    {
        if (m_promoteTabPanel.activeSelf)
        {
            UpdatePromoteCostItem();
            UpdateBreakCostItem();
        }
        else
        {
            SetUnLockInfo(m_currentWingTableItem);
        }
    }


    #endregion
    /// <summary>
    /// The three filter buttons are created only the first time, when the grid is still empty. Each
    /// is named after its SelectWingType ordinal so SelectSubBtnOnClick can parse the choice back;
    /// later openings only reposition the grid.
    /// </summary>
    public void InitSelectSubBtnPanel() {
        Transform lableTransform = null;
        if (m_BtnGrid.transform.childCount == 0) {
            for (int i = 0; i <= 2; i++) {
                GameObject btnObj = NGUITools.AddChild(m_BtnGrid.gameObject, SelectSubBtn);
                btnObj.name = i.ToString();
                lableTransform = btnObj.transform.Find("Label");
                if (lableTransform != null)
                    lableTransform.GetComponent<UILabel>().text = GetCurTypeLabel((SelectWingType)i);
                UIEventListener.VoidDelegate del = new UIEventListener.VoidDelegate(SelectSubBtnOnClick);
                UIEventListener.Get(btnObj).onClick = del;
            }
        }
        m_BtnGrid.Reposition();
    }


    /// <summary>
    /// The arrow sprite flips vertically while the filter list is open and horizontally while it is
    /// closed; the list is built lazily on first open.
    /// </summary>
    public void SelectMainBtnOnClick() {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        SelectSubBtnPanel.SetActive(!SelectSubBtnPanel.activeSelf);
        m_SelectArrow.flip = SelectSubBtnPanel.activeSelf ? UIBasicSprite.Flip.Vertically : UIBasicSprite.Flip.Horizontally;
        if (SelectSubBtnPanel.activeSelf)
            InitSelectSubBtnPanel();
    }

    /// <summary>
    /// INVALID or any other value leaves the dictionary id at -1, and that id is still passed to
    /// the lookup.
    /// </summary>
    private string GetCurTypeLabel(SelectWingType curType) {
        string strSelectType = string.Empty;
        int nDicID = -1;
        switch (curType) {
            case SelectWingType.NORMAL:
                nDicID = 2000061;
                break;
            case SelectWingType.SPECIAL:
                nDicID = 2000060;
                break;
            case SelectWingType.ALL:
                nDicID = 1667016;
                break;
            default:
                break;
        }
        return StrDictionary.GetClientDictionaryString(nDicID);
    }

    /// <summary>
    /// Non-numeric button names leave the filter unchanged. Picking the filter that is already
    /// active closes the list without refilling it.
    /// </summary>
    public void SelectSubBtnOnClick(GameObject go) {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        SelectSubBtnPanel.SetActive(false);
        m_SelectArrow.flip = UIBasicSprite.Flip.Horizontally;
        int itype = 2;
        if (int.TryParse(go.name, out itype)) {
            if (itype != (int)m_CurType) {
                m_CurType = (SelectWingType)itype;
                m_SelectMainLabel.text = GetCurTypeLabel(m_CurType);
                FillScrollView(m_CurType);
            }
        }
    }

    public void OnCloseSelectBtnPanel() {
        m_SelectArrow.flip = UIBasicSprite.Flip.Horizontally;
        SelectSubBtnPanel.SetActive(false);
    }



    /// <summary>
    /// Rebuilds the fantasy list for one filter. Rows shown only after acquisition are skipped
    /// until owned, and matching rows are split into normal and other types. Each group passes
    /// through TableDataLimit with its own arguments, and the non-normal group comes first. Each
    /// entry that passes IsShowOnUI and IsShowCondition reuses a pooled child and gets a state;
    /// afterwards the equipped entry, or else the first grid child, is selected and DelayCall
    /// refocuses later.
    /// </summary>
    private void FillScrollView(SelectWingType wingType = SelectWingType.ALL)
    {
        if (wingType == SelectWingType.INVALID)
        {
            return;
        }

        m_lstWingTableItem.Clear();
        NGUITools.HideChildren(m_grid, itemRoot01 , 0);

        List<FB_WingTransmog> wtml = FB_WingTransmogProvider.Instance.ListData;
        FB_WingTransmog wtm;
        List<FB_WingTransmog> filterlist = new List<FB_WingTransmog>();
        List<FB_WingTransmog> deffilterlist = new List<FB_WingTransmog>();
        for (int i = 0; i < wtml.Count; i++)
        {
            wtm = wtml[i];
         
            // A row flagged as shown only after getting is dropped entirely unless WingData
            // already holds a unit for it, whatever the filter.
            if (wtm.IsShowAfterGetting && m_wingData.GetWingUnit(wtm.ID) == null)
            {
                continue;
            }
            else if (wingType == SelectWingType.ALL || wtm.UnlockType == (int)wingType)
            {
                if (wtm.UnlockType == (int)SelectWingType.NORMAL)
                {
                    deffilterlist.Add(wtm);
                }
                else
                {
                    filterlist.Add(wtm);
                }
            }
        }
        // Only the non-normal group gets white-list and black-list predicates, each matching on
        // the row ID.
        filterlist = TableDataLimit<FB_WingTransmog>.Inst.GetTableDataByLimit(filterlist, (item, wList) =>
        {
            //Contains True Otherwise False
            return wList.Contains(item.ID);
        }, (item, bList) =>
        {
            return bList.Contains(item.ID);
        }, 4 + 2, null, null);

        deffilterlist = TableDataLimit<FB_WingTransmog>.Inst.GetTableDataByLimit(deffilterlist, null, null,
            4,null,null);
        filterlist.AddRange(deffilterlist);
        WingTableItem wti;
        GameObject go;
        SMDWingUnit wingUnit;

        int nTableItemIdx = 0;
        bool isFlagItem = false;
        for (int j = 0; j < filterlist.Count; j++)
        {

            wtm = filterlist[j];
            if (!wtm.IsShowOnUI)
            {
                continue;
            }
            // 能否显示的判断
           
            if (!IsShowCondition(wtm)) {
                continue;
            }

            go = NGUITools.GetChild(m_grid.gameObject, itemRoot01 , m_prfbWingTableItem);

            // Entries are stacked downward by the grid's cell height. For example, with cellHeight
            // 100 the third shown entry (index 2) sits at y = -200; skipped rows do not advance
            // the index.
            go.transform.localPosition = new Vector3(0, -m_grid.cellHeight * nTableItemIdx, 0);

            wti = CheckAndAddComp<WingTableItem>(go);
            if (wti == null)
            {
                wti = CheckAndAddComp<WingTableItem>(go);
            }
            m_lstWingTableItem.Add(wti);
            wti.m_wtm = wtm;
            wti.Index = nTableItemIdx++;

            // 当前翅膀按钮
            UIEventListener.Get(wti.m_itemCtrl.gameObject).onClick = WingTabClickSound;

            UIManager.SetItemIcon(wti.m_itemCtrl.m_ItemIcon, wtm.IconPath);

            // 是否已经获得
            {
                FB_WingBase wb = FB_WingBaseProvider.Instance.GetDataById(wtm.UnlockID);

                wingUnit = m_wingData.GetWingUnit(wtm.ID);
                // Owned and equipped means CURRENT_SHOW. The entry is selected immediately, and
                // SelectedWingId is seeded with the equipped id if nothing else was pending.
                if (wingUnit != null && m_wingData.WingId == wti.m_wtm.ID)
                {
                    if (m_wingData.SelectedWingId == -1)
                        m_wingData.SelectedWingId = m_wingData.WingId;
                    wti.State = WingTableItem.eState.CURRENT_SHOW;
                    isFlagItem = true;
                    WingTableItemOnClick(wti.m_itemCtrl.gameObject);

                }
                else if (wingUnit != null)
                {
                    // 已经激活 但是并非正在佩戴的翅膀
                    wti.m_unLockableFlag.SetActive(false);
                    wti.State = WingTableItem.eState.CHANGE_SHOW;
                }
                else
                {
                    // 未解锁 但是符合条件的
                    wti.State = WingTableItem.eState.NOT_GET;
                    // For special wings that are not owned, the unlockable flag shows when the
                    // backpack holds at least UnLockItemNum of the unlock item, and the first such
                    // wing in list order becomes the pending focus target.
                    if (wti.m_wtm.UnlockType == (int)SelectWingType.SPECIAL)
                    {
                        bool bUnLockable = MyBag.GetItemCountByDataId(wti.m_wtm.UnLockItemId) >= wti.m_wtm.UnLockItemNum;
                        if (bUnLockable && m_UnlockWingId == -1)
                        {
                            m_UnlockWingId = wti.m_wtm.ID;
                        }
                        wti.m_unLockableFlag.SetActive(bUnLockable);
                    }

                }
            }

        }

        m_grid.RepositionNow = true;
        m_scrollView.ResetPosition();

        // Dragging is disabled when the content fits, so short lists stay still.
        m_scrollView.disableDragIfFits = !m_scrollView.shouldMoveVertically;
        // Without an equipped entry, the first grid child is selected so the detail area never
        // stays empty.
        if (isFlagItem == false && m_grid.transform.childCount > 0)
        {
            wti = CheckAndAddComp<WingTableItem>(m_grid.transform.GetChild(0).gameObject);
            WingTableItemOnClick(wti.m_itemCtrl.gameObject);
        }

        ShowFantacyWing(true);

        AddAndProcessCoroutine(DelayCall());
    }

    /// <summary>
    /// Waits 0.1 s, then selects the pending wing, preferring an unlockable one over
    /// SelectedWingId. When that entry's index is 5 or more, the panel scrolls so it is visible:
    /// within the last three entries it scrolls by (childCount - 6) * cellHeight + 50, otherwise by
    /// cellHeight * (Index - 2). For example, with 20 children and cellHeight 100, index 10 scrolls
    /// 800 and index 18 scrolls 1450. Both pending ids are then reset to -1.
    /// </summary>
    IEnumerator DelayCall()
    {
        yield return new WaitForSeconds(0.1f);

        if (m_wingData.SelectedWingId != -1 || m_UnlockWingId != -1)
        {
            int WingId = -1;
            if (m_UnlockWingId != -1)
                WingId = m_UnlockWingId;
            else
                WingId = m_wingData.SelectedWingId;
            WingTableItem WingBtn = GetWingTableItem(WingId);
            if (WingBtn != null)
            {
                WingTableItemOnClick(WingBtn.m_itemCtrl.gameObject);
                if (WingBtn.Index >= 5)
                {
                    int lineCount = m_grid.transform.childCount - 1 - WingBtn.Index;

                    Vector3 panelPos = m_scrollView.panel.transform.localPosition;
                    float ypos = 0;

                    if (lineCount < 3 && lineCount >= 0)
                        ypos = (m_grid.transform.childCount - 6) * m_grid.cellHeight + 50;
                    else
                        ypos = m_grid.cellHeight * (WingBtn.Index - 2);
                    panelPos.y += ypos;
                    SpringPanel.Begin(m_scrollView.gameObject, panelPos, 10);
                }


            }
            m_UnlockWingId = -1;
            m_wingData.SelectedWingId = -1;
        }
    }

    /// <summary>
    /// Scans the grid children in order and returns the first entry whose row id matches, or null.
    /// Entries missing the component get one added during the scan.
    /// </summary>
    private WingTableItem GetWingTableItem(int wingId)
    {
        WingTableItem Wing = null;
        for (int i = 0; i < m_grid.transform.childCount; ++i)
        {
            Wing = CheckAndAddComp<WingTableItem>(m_grid.transform.GetChild(i).gameObject);
            if (Wing.m_wtm.ID == wingId)
                return Wing;
        }
        return null;
    }
    /// <summary>
    /// Any one of three conditions shows a row: enough days have passed since the server opened,
    /// the wing is owned, or at least one unlock item is held. A null row is never shown. The
    /// server open date is rebuilt from its year, month and day, so its time of day is dropped
    /// before the day check.
    /// </summary>
    private bool IsShowCondition(FB_WingTransmog vConfig) {

        if(vConfig == null)
        {
            return false;
        }
        //开服时间条件
        if (Shark.TimeCheckHelp.IsAfterDays(new DateTime(GameManager.gameManager.ServerCfg.ServerOpenDate.Year, GameManager.gameManager.ServerCfg.ServerOpenDate.Month, GameManager.gameManager.ServerCfg.ServerOpenDate.Day), vConfig.OpenServerDay) ){
            return true;
        }
        //翅膀获取条件
        if (m_wingData.GetWingUnit(vConfig.ID) != null)
        {
            return true;
        }
        //材料获取条件
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vConfig.UnLockItemId) > 0)
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// Reloads the shared preview only when it has no model or holds a different MenuFakeObjID than
    /// the selected list entry, which must already be set. On a reload it hides weapons, shows the
    /// fantasy texture and attaches the row's effect; when the model already matches, nothing
    /// changes.
    /// </summary>
    private void ShowFantacyWing(bool bIsShow)
    {       

        if (bIsShow)
        {
            if (m_nowWingShow == null)
            {
                m_nowWingShow = new Games.FakeObject.FakeObject();
            }

            if ((m_nowWingShow != null && m_nowWingShow.FakeObjectById == null) ||
                (m_nowWingShow.FakeObjectById.Id != m_currentWingTableItem.m_wtm.MenuFakeObjID)
                )
            {
                m_nowWingShow.initFakeObject(m_currentWingTableItem.m_wtm.MenuFakeObjID,
                 GameManager.gameManager.ActiveScene.FakeObjTrans,
                    GameDefine_Globe.EFakeObjType.MainPlayer,
                    -1, -1, -1, -1, -1, -1, -1, EFakeObjActivityAvatarType.Type_UIShow);
                m_nowWingShow.HideWeapons();
                m_TexFakeObj.gameObject.SetActive(true);
					
                string effect = m_currentWingTableItem.m_wtm.FakeObjEffect;
                if (!string.IsNullOrEmpty(effect))
                {

                    if (!lstWingEffect.Contains(effect))
                    {
                        lstWingEffect.Add(effect);
                    }

                    EffectManager.Instance.CreateEffect("WSUIeffect/" + effect, WingEffectRoot, 0, effect, 2000);
                }
            }
        }
    }

    
    /// <summary>
    /// Integer-divides the id by 100, then takes the remainder modulo 1076000; for example 123456
    /// gives 1234.
    /// </summary>
    private int GetWingOrderId(int nWingId)
    {
        return (nWingId / 100) % 1076000;
    }

    /// <summary>
    /// Refreshes the fantasy detail area for one entry. The use button follows its state, the
    /// unlock markers and unlock info show when the wing is not owned, and owned normal wings still
    /// show unlock info when their UnlockID is above the current base data ID or their WingLevel is
    /// 0. Special wings show the fashion description with properties from their own base row, and
    /// others show level-based properties from GetWingBaseByLevel. The selected unit is kept for
    /// the expiry label.
    /// </summary>
    private void ChangeWing(WingTableItem wti, bool bUpdateModel)
    {

        if(wti == null)
        {
            return;
        }
        UIManager.SetLabel(m_fantacyWingName, wti.m_wtm.Name);
        
        if (bUpdateModel)
        {
            ShowFantacyWing(true);
        }

        SetShowBtnState(wti.State != WingTableItem.eState.NOT_GET);
        SMDWingUnit unit = m_wingData.GetWingUnit(wti.m_wtm.ID);
        if(unit == null)
        {
            m_fashionUnlock.SetActive(true);
            m_fanUnLock.SetActive(true);
            SetUnLockInfo(wti);
        }
        else
        {
            m_fashionUnlock.SetActive(false);
            m_fanUnLock.SetActive(false);
            //不属于时装类且没有解锁
            if ((wti.m_wtm.UnlockType == (int)SelectWingType.NORMAL) && (m_wingData.WinBaseData.ID < wti.m_wtm.UnlockID))
            {
                SetUnLockInfo(wti);
            }
            //时装解锁需要操作
            else if ((wti.m_wtm.UnlockType == (int)SelectWingType.NORMAL) && (wti.m_wtm.WingLevel == 0) )
            {
                SetUnLockInfo(wti);
            }
            else
            {
                m_notOwnedWingContainer.SetActive(false);
            }
        }


        m_fashionDescContainer.SetActive(wti.m_wtm.UnlockType == (int)SelectWingType.SPECIAL);
        m_fanPropertyContainer.SetActive(!m_fashionDescContainer.activeSelf);
        if (m_fashionDescContainer.activeSelf)
        {
            if (wti.m_wtm.UnlockType == (int)SelectWingType.NORMAL)
            {
                return;
            }
            FB_WingBase dummy = null;
            FB_WingBase wingBase = null;
            wingBase = FB_WingBaseProvider.Instance.GetDataById(wti.m_wtm.UnlockID);
            SetProperty(wingBase, dummy, m_fanPropertyGrid, wti.m_wtm);
          
            int nCombatPower = CalcCombatPower(wingBase);
            m_CombatShow.SetCombat(nCombatPower, false, true,0);
        }
        else
        {
            FB_WingBase dummy = null;
            FB_WingBase wingBase = null;
            wingBase = GetWingBaseByLevel(wti.m_wtm.WingLevel, ref dummy);
            SetProperty(wingBase, dummy, m_fanPropertyGrid, wti.m_wtm);
            int nCombatPower = CalcCombatPower(wingBase);
            m_CombatShow.SetCombat(nCombatPower, false, true,0);
        }

        m_unlockRedPoint.SetActive(wti.m_unLockableFlag.activeSelf);
        curSelectWing = unit;
    }

    /// <summary>
    /// Owned unit of the selected fantasy entry, or null when it is not owned. It is read each
    /// second for the expiry label and cleared in OnDisable and OnDestroy.
    /// </summary>
    private SMDWingUnit curSelectWing;

    UILabel mExpireTimeLab;
    /// <summary>
    /// Hidden unless the selected unit has a positive ExpireTime. The remainder is multiplied by
    /// 10000 to make TimeSpan ticks, so it is treated as milliseconds. Days appear only when there
    /// is at least one, and seconds only when there are none: 90061000 ms shows 1 day 1 hour 1
    /// minute, while 3661000 ms shows 1 hour 1 minute 1 second.
    /// </summary>
    private void UpdateWingExpireTime()
    {
        var unit = curSelectWing;
        var hasTime = curSelectWing != null && curSelectWing.ExpireTime > 0;
        UIChecker.SetActive(mExpireTimeLab.gameObject, hasTime);
        if(hasTime == false)
        {
            return;
        }
        var left = unit.ExpireTime - ServerTimeHelper.CurServerTime;
        TimeSpan ts = new TimeSpan(left * 10000);
        var sb = MyStrBuilder.Get();
        sb.Append(FB_StrDictionaryProvider.Instance.GetDataById(194305).StrDictionary);
        sb.Append(":");
        if (ts.Days>0)
        {
            sb.Append(ts.Days);
            sb.Append(Utils.Day);
        }
        sb.Append(ts.Hours);
        sb.Append(Utils.Hour);
        sb.Append(ts.Minutes);
        sb.Append(Utils.Minute);
        if (ts.Days <= 0)
        {
            sb.Append(ts.Seconds);
            sb.Append(Utils.Second);
        }
        var value = sb.ToString();
        MyStrBuilder.Recycle(sb);
        UIManager.SetLabel(mExpireTimeLab, value);
    }
    /// <summary>
    /// Covers every entry except a normal wing at WingLevel 0. Normal wings show a get-way text
    /// naming the unlocking level, while other types show the unlock item control and its
    /// background with held versus needed counts. A level-0 normal wing shows only the empty
    /// not-owned container.
    /// </summary>
    private void SetUnLockInfo(WingTableItem vWingTableItem)
    {
        if (vWingTableItem == null) {
            return;
        }
        if (vWingTableItem.m_wtm.WingLevel != 0 || vWingTableItem.m_wtm.UnlockType != (int)SelectWingType.NORMAL)
        {
            StringBuilder builder = new StringBuilder();
            m_notOwnedWingContainer.SetActive(true);
            CItem useItem = new global::Games.Item.CItem();
            int itemCount = MyBag.GetItemCountByDataId(vWingTableItem.m_wtm.UnLockItemId);
            useItem.ItemId = vWingTableItem.m_wtm.UnLockItemId;
            useItem.ItemCount = itemCount;
            m_unLockItemCtrl.SetNeedCount(vWingTableItem.m_wtm.UnLockItemNum, true, false);
            m_unLockItemCtrl.ChangeItem(useItem, m_wingItemCtrlBitNum);
            m_unLockItemCtrl.SetBtnOnClickNoneBtn();

            m_getWayContentLabel.gameObject.SetActive(vWingTableItem.m_wtm.UnlockType == (int)SelectWingType.NORMAL);
            m_unLockItemCtrl.gameObject.SetActive(!m_getWayContentLabel.gameObject.activeSelf);
            m_unLockItemBg.gameObject.SetActive(!m_getWayContentLabel.gameObject.activeSelf);

            FB_WingBase dummy = null;
            FB_WingBase wingBase = null;
            wingBase = FB_WingBaseProvider.Instance.GetDataById(vWingTableItem.m_wtm.UnlockID);
            if (wingBase != null)
            {
                m_getWayContentLabel.text = StrDictionary.GetClientDictionaryString(1429, wingBase.Name);
            }
        }
        else
        {
            m_getWayContentLabel.gameObject.SetActive(false);
            m_unLockItemCtrl.gameObject.SetActive(false);
            m_unLockItemBg.SetActive(false);
            m_notOwnedWingContainer.SetActive(true);
        }
    }

    private GameObject m_changeWingSprite;
    private GameObject m_unLockWingSprite;
    GameObject m_getWayBtn;
    private FB_WingTransmog m_currentWingTransmog;
    /// <summary>
    /// The clicked object is the item control, and its parent carries the WingTableItem. A second
    /// click on the entry that is already selected with the same row does nothing. Otherwise the
    /// old entry is deselected and the new one is selected and displayed with a model reload.
    /// </summary>
    private void WingTableItemOnClick(GameObject go)
    {
        if(go == null)
        {
            return ;
        }
        WingTableItem tmdWTI = CheckAndAddComp<WingTableItem>(go.transform.parent.gameObject);
        if(m_currentWingTableItem != null && m_currentWingTableItem == tmdWTI && m_currentWingTransmog == tmdWTI.m_wtm)
        {
            return;
        }

        if(m_currentWingTableItem != null)
        {
            m_currentWingTableItem.Selected = false;
        }
        m_currentWingTableItem = tmdWTI;
        m_currentWingTransmog = tmdWTI.m_wtm;
        m_currentWingTableItem.Selected = true;
        ChangeWing(m_currentWingTableItem, true);
    }

    /// <summary>
    /// Selection runs first and the click sound plays afterwards, even when the click reselected
    /// the current entry.
    /// </summary>
    private void WingTabClickSound(GameObject go)
    {
        WingTableItemOnClick(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
    }

    GameObject m_fashionUnlock;
    GameObject m_fanUnLock;
    GameObject m_NameEffect;

    /// <summary>
    /// Fills seven property rows by position: rows 0 to 2 hold the three attributes, row 3 fly
    /// speed, row 4 quicken fly speed, row 5 power max, and row 6 avatar experience, which only the
    /// fantasy grid uses. A gain tip appears only for a positive difference to the next row; for
    /// example, 120 now and 150 next shows "+30", while an equal or lower value shows nothing. The
    /// grid must therefore have six children, or seven for the fantasy grid.
    /// </summary>
    private void SetProperty(FB_WingBase vCurrWingBase, FB_WingBase vNextWingBase, UIGrid vGridContainer, FB_WingTransmog vWingTrans = null , bool isInit = true)
    {
        string strPropertyName = string.Empty;
        string strPropertyValue = string.Empty;
        string strPropertyLvlUpTips = string.Empty;

        string strMaxLvl = StrDictionary.GetClientDictionaryString(1312);

        WingPropertyLine wpl;
        for (int i = 0; i < 7; i++)
        {
            if (i == 6 && vGridContainer != this.m_fanPropertyGrid)
                continue;

            strPropertyName = string.Empty;
            strPropertyValue = string.Empty;
            strPropertyLvlUpTips = string.Empty;

            wpl = CheckAndAddComp<WingPropertyLine>(vGridContainer.transform.GetChild(i).gameObject);

            switch (i)
            {
                case 0:
                    strPropertyName = UIManager.GetAttrNameById(vCurrWingBase.Attribute0ID);
                    strPropertyValue = UIManager.GetAttrValueTxt(vCurrWingBase.Attribute0Value, (EPropertyType)vCurrWingBase.Attribute0ID);
                    if (vNextWingBase != null)
                    {
                        int addVal = vNextWingBase.Attribute0Value - vCurrWingBase.Attribute0Value;
                        if (addVal > 0)
                            strPropertyLvlUpTips = "+" + UIManager.GetAttrValueTxt(addVal, (EPropertyType)vCurrWingBase.Attribute0ID);
                    }
                    break;
                case 1:
                    strPropertyName = UIManager.GetAttrNameById(vCurrWingBase.Attribute1ID);
                    strPropertyValue = UIManager.GetAttrValueTxt(vCurrWingBase.Attribute1Value, (EPropertyType)vCurrWingBase.Attribute1ID);
                    if (vNextWingBase != null)
                    {
                        int addVal = vNextWingBase.Attribute1Value - vCurrWingBase.Attribute1Value;
                        if (addVal > 0)
                            strPropertyLvlUpTips = "+" + UIManager.GetAttrValueTxt(addVal, (EPropertyType)vCurrWingBase.Attribute1ID);
                    }
                    break;
                case 2:
                    strPropertyName = UIManager.GetAttrNameById(vCurrWingBase.Attribute2ID);
                    strPropertyValue = UIManager.GetAttrValueTxt(vCurrWingBase.Attribute2Value, (EPropertyType)vCurrWingBase.Attribute2ID);
                    if (vNextWingBase != null)
                    {
                        int addVal = vNextWingBase.Attribute2Value - vCurrWingBase.Attribute2Value;
                        if (addVal > 0)
                            strPropertyLvlUpTips = "+" + UIManager.GetAttrValueTxt(addVal, (EPropertyType)vCurrWingBase.Attribute2ID);
                    }
                    break;
                case 3:
                    strPropertyName = StrDictionary.GetClientDictionaryString(1667111);
                    strPropertyValue = vCurrWingBase.FlySpeed.ToString();
                    if (vNextWingBase != null)
                    {
                        int addVal = (int)(vNextWingBase.FlySpeed - vCurrWingBase.FlySpeed);
                        if (addVal > 0)
                            strPropertyLvlUpTips = "+" + addVal.ToString();
                    }
                    break;
                case 4:
                    strPropertyName = StrDictionary.GetClientDictionaryString(1667112);
                    strPropertyValue = vCurrWingBase.QuickenFlySpeed.ToString();
                    if (vNextWingBase != null)
                    {
                        int addVal = (int)(vNextWingBase.QuickenFlySpeed - vCurrWingBase.QuickenFlySpeed);
                        if (addVal > 0)
                            strPropertyLvlUpTips = "+" + addVal.ToString();
                    }
                    break;
                case 5:
                    strPropertyName = StrDictionary.GetClientDictionaryString(1667113);
                    strPropertyValue = vCurrWingBase.WingPowerMax.ToString();
                    if (vNextWingBase != null)
                    {
                        int addVal = vNextWingBase.WingPowerMax - vCurrWingBase.WingPowerMax;
                        if (addVal > 0)
                            strPropertyLvlUpTips = "+" + addVal.ToString();
                    }
                    break;
                case 6:
                    strPropertyName = StrDictionary.GetClientDictionaryString(1667114);
                    // Without a transmog row the method ends here, before row 6 is initialised and
                    // before the grid repositions.
                    if (vWingTrans == null) return;
                    strPropertyValue = vWingTrans.AvatarExp.ToString();
                    break;
                default:
                    break;
            }
            // A row whose arrow is hidden but which now has a gain tip gets its arrow tween
            // rewound to factor 0 and re-enabled, so the movement starts over.
            if (!vGridContainer.transform.GetChild(i).Find("Arrow").gameObject.activeSelf && !string.IsNullOrEmpty(strPropertyLvlUpTips))
            {
                for (int j = 0; j < vGridContainer.transform.childCount; j++)
                {
                    TweenPosition tp = vGridContainer.transform.GetChild(i).Find("Arrow").GetComponent<TweenPosition>();

                    tp.enabled = false;
                    tp.tweenFactor = 0;
                    tp.enabled = true;
                }
            }
            wpl.Init(strPropertyName, strPropertyValue, strPropertyLvlUpTips, isInit, false , false);
        }
        vGridContainer.Reposition();
    }

    /// <summary>
    /// Chooses which row represents a wing of the given big level relative to the player. Level 0
    /// uses big level 0 at small level 1; a level below the player's uses its full-star row; the
    /// player's own level uses the current stars and also returns the next star's row when stars
    /// remain; a higher level uses its first-star row. For example, with big 3 and small 2, level 2
    /// gives (2,5), level 3 gives (3,2) with next (3,3), and level 4 gives (4,1).
    /// </summary>
    private FB_WingBase GetWingBaseByLevel(int nLevel, ref FB_WingBase vNextWingBase)
    {
        bool bLessThanBigLevel = nLevel <= (int)m_wingData.WingBigLevel;
        if (nLevel == 0)
        {
            return WingData.GetWingDataByLevel(eWingBigLevel.WING_BIG_LEVEL_0, eWingSmallLevel.ITEM_WING_LEVEL_1);
        }
        else
        {
            if (bLessThanBigLevel)
            {
                if (nLevel == (int)(m_wingData.WingBigLevel) && m_wingData.WingSmallLevel < eWingSmallLevel.ITEM_WING_LEVEL_5)
                {
                    vNextWingBase = WingData.GetWingDataByLevel((eWingBigLevel)nLevel, m_wingData.WingSmallLevel + 1);
                    return WingData.GetWingDataByLevel((eWingBigLevel)nLevel, m_wingData.WingSmallLevel);
                }
                else
                {
                    return WingData.GetWingDataByLevel((eWingBigLevel)nLevel, eWingSmallLevel.ITEM_WING_LEVEL_5);
                }
            }
            else
            {
                return WingData.GetWingDataByLevel((eWingBigLevel)nLevel, eWingSmallLevel.ITEM_WING_LEVEL_1);
            }
        }
    }

    /// <summary>
    /// 设置使用按钮是否可以点击
    /// </summary>
    private void SetShowBtnState(bool enable)
    {
        // The change sprite shows only for owned wings. Its Enable or Disable child decides
        // whether the button can be used, and only an owned wing that is not currently equipped is
        // clickable. For wings that are not owned the button stays clickable so ShowBtnOnClick can
        // take the unlock path.
        m_changeWingSprite.SetActive(enable);
        if (enable)
        {
            bool showChange = (m_currentWingTableItem.m_wtm.ID != m_wingData.WingId);
            GameObject objEnable = m_changeWingSprite.transform.Find("Enable").gameObject;
            objEnable.SetActive(showChange);
            GameObject objDisable = m_changeWingSprite.transform.Find("Disable").gameObject;
            objDisable.SetActive(!objEnable.activeSelf);
            if (objEnable.activeSelf)
            {
                m_showBtn.enabled = true;
                m_showBtn.gameObject.GetComponent<UIButtonScale>().enabled = true;
                m_showBtn.gameObject.GetComponent<UIPlaySound>().enabled = true;
            }
            else
            {
                m_showBtn.enabled = false;
                m_showBtn.gameObject.GetComponent<UIButtonScale>().enabled = false;
                m_showBtn.gameObject.GetComponent<UIPlaySound>().enabled = false;
            }
        }
        else
        {
            m_showBtn.enabled = true;
            m_showBtn.gameObject.GetComponent<UIButtonScale>().enabled = true;
            m_showBtn.gameObject.GetComponent<UIPlaySound>().enabled = true;
        }
        // The unlock sprite shows for wings that are not owned, except normal-type ones.
        if(!enable && m_currentWingTableItem.m_wtm.UnlockType == (int)SelectWingType.NORMAL)
        {
            m_unLockWingSprite.SetActive(false);
        }
        else
        {
            m_unLockWingSprite.SetActive(!enable);
        }
    }

    private int m_wingItemCtrlBitNum = 0xFFFFF;

    /// <summary>
    /// Handler for Event_UpdateWingChange; the id argument is not read. It re-evaluates every grid
    /// entry with the same ownership rules as FillScrollView without changing the selection. The
    /// equipped special wing's unlockable flag and unlock item control are hidden, and the detail
    /// area is redrawn without reloading the model.
    /// </summary>
    private void UpdateFantasyWingShow(int currWingId)
    {
        int tableDataCount = FB_WingTransmogProvider.Instance.ListData.Count;
        FB_WingTransmog wtm;
        GameObject go;
        WingTableItem wti;
        SMDWingUnit wingUnit;

        for (int i = 0; i < m_grid.transform.childCount; i++)
        {
            go = m_grid.transform.GetChild(i).gameObject;
            wti = CheckAndAddComp<WingTableItem>(go);
            wtm = wti.m_wtm;

            FB_WingBase wb = FB_WingBaseProvider.Instance.GetDataById(wtm.UnlockID);
            wingUnit = m_wingData.GetWingUnit(wtm.ID);
            if (wingUnit != null && m_wingData.WingId == wti.m_wtm.ID)
            {
                wti.State = WingTableItem.eState.CURRENT_SHOW;
                if (wti.m_wtm.UnlockType == (int)SelectWingType.SPECIAL)
                {
                    wti.m_unLockableFlag.SetActive(false);
                    m_unLockItemCtrl.gameObject.SetActive(false);
                }
                SetShowBtnState(true);
            }
            else if (wingUnit != null)
            {
                wti.m_unLockableFlag.SetActive(false);
                wti.State = WingTableItem.eState.CHANGE_SHOW;
            }
            else
            {
                wti.State = WingTableItem.eState.NOT_GET;
                if (wti.m_wtm.UnlockType == (int)SelectWingType.SPECIAL)
                {
                    wti.m_unLockableFlag.SetActive(MyBag.GetItemCountByDataId(wti.m_wtm.UnLockItemId) >= wti.m_wtm.UnLockItemNum);
                }
            }
        }
        ChangeWing(m_currentWingTableItem, false);
    }

    private void SetPanelCallType(Games.GlobeDefine.GameDefine_Globe.EPanelsCallType type)
    {
        m_callType = type;
    }

    /// <summary>
    /// Whether the change sprite is active decides the request. For an owned wing it sends
    /// USE_COMMON, unless the entry is still NOT_GET. Otherwise it sends USE_UNLOCK_MATERIAL with
    /// the GUID of the unlock item from GetItemByItemId, and only when that item exists and its
    /// count reaches UnLockItemNum; a shortage shows tip 1430 and runs the item control's click
    /// action instead.
    /// </summary>
    public void ShowBtnOnClick()
    {
        if(m_currentWingTableItem == null) return;
        CG_WingChange_Ask msg =
        new CG_WingChange_Ask();
        if (m_changeWingSprite.activeSelf)
        {
            if (m_currentWingTableItem.State == WingTableItem.eState.NOT_GET)
            {
                MessageTipManager.ShowTips(1416);
                return;
            }
            msg.type = (int)OprType.USE_COMMON;
        }
        else
        {
            msg.type = (int)OprType.USE_UNLOCK_MATERIAL;

            CItem item = MyBag.GetItemByItemId(m_currentWingTableItem.m_wtm.UnLockItemId);
            if (item == null)
            {
                MessageTipManager.ShowTips(1430);
                m_unLockItemCtrl.BtnOnClickNoneBtn();
                return;
            }
            if (item.ItemCount < m_currentWingTableItem.m_wtm.UnLockItemNum)
            {
                MessageTipManager.ShowTips(1430);
                m_unLockItemCtrl.BtnOnClickNoneBtn();
                return;
            }
            msg.ItemGuid = (ulong)item.ItemGuid;

        }

        msg.wingId = m_currentWingTableItem.m_wtm.ID;
        NetworkSystem.Instance.SendMessage(msg);
    }

    /// <summary>
    /// Handler for Event_WingPanelPlayBreakEffect; after a break it only checks whether a new wing
    /// unlocked.
    /// </summary>
    private void PlayerBreakEffect()
    {
        CheckUnLockWingOnWingLvlUp();
    }

    /// <summary>
    /// Finds the first normal-type row whose UnlockID equals the current base data ID and queues
    /// its popup outside prop-unlock mode, so at most one wing is queued per call.
    /// </summary>
    private void CheckUnLockWingOnWingLvlUp()
    {
        List<FB_WingTransmog> li = FB_WingTransmogProvider.Instance.ListData;

        if (li == null || li.Count <= 0)
        {
            return;
        }
        FB_WingBase wingBase = m_wingData.WinBaseData;

        if (wingBase == null)
        {
            return;
        }

        for (int i = 0; i < li.Count; i++)
        {
            if (li[i].UnlockType == (int)SelectWingType.NORMAL
                &&
                li[i].UnlockID == wingBase.ID)
            {
                EnqueueActivateWing(li[i].ID, false);
                break;
            }
        }
    }


    /// <summary>
    /// The prop-unlock flag takes the value of the most recent call, which then governs both Start
    /// and ConfirmWingBtnOnClick.
    /// </summary>
    private void EnqueueActivateWing(int nWingId, bool bIsPropUnLock)
    {
        m_bIsPropUnLock = bIsPropUnLock;
        m_showActivateQueue.Enqueue(nWingId);
        StartShowActivateWingPanel();
    }

    /// <summary>
    /// Opens the next queued popup only when none is showing, and marks one as showing before it
    /// opens. With nothing to show it calls PlayBreakTipsEffect instead.
    /// </summary>
    private void StartShowActivateWingPanel()
    {
        if (m_isOnShowActivateWing == false && m_showActivateQueue.Count > 0)
        {
            m_isOnShowActivateWing = true;
            ShowActivateWingPanel(m_showActivateQueue.Dequeue());
        }
        else
        {
            PlayBreakTipsEffect();
        }
    }
    /// <summary>
    /// Updates the countdown label once per second until it reaches 0, then confirms automatically.
    /// For example, a wait of 3 shows 3, 2, 1 and 0 over about three seconds.
    /// </summary>
    IEnumerator AutoClickAfterWait(int WaitTime)
    {
        m_timeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11173, WaitTime);
        int LeftTime = WaitTime;
        for (int i = 0; i < WaitTime; i++)
        {
            yield return new WaitForSeconds(1f);
            LeftTime--;
            m_timeLabel.text = StrDictionary.GetClientDictionaryString_WithNameSex(11173, LeftTime);
        }
        ConfirmWingBtnOnClick();
    }
    /// <summary>
    /// Opens the new-model UI and, once it is ready, fires the event that fills it with this wing
    /// and hands over ConfirmWingBtnOnClick as the confirm callback. That callback is what releases
    /// the next queued popup.
    /// </summary>
    private void ShowActivateWingPanel(int nWingId)
    {
        UIManager.ShowUI(UIInfo.GetNewModelUIPanel, (bool b, object[] param) =>
        {
            CEventManager.Instance.FireEvent(EEventType.Event_ShowGetNewModelUI, nWingId, GetNewModelType.NewModel_Wing, new GetNewModelUILogic.VoidDel(ConfirmWingBtnOnClick));
        });
    }

    /// <summary>
    /// Does nothing without a selected entry and row. Beyond locals, it only stores the selected
    /// wing id in SelectedWingId, which makes DelayCall refocus this wing the next time the list
    /// fills.
    /// </summary>
    private void GotoShop()
    {
        if (m_currentWingTableItem == null)
        {
            return;
        }
        if(m_currentWingTableItem.m_wtm == null)
        {
            return;
        }
        int itemId = m_currentWingTableItem.m_wtm.ID + 1;
        CItem useItem = new CItem();
        useItem.ItemId = itemId;
        useItem.ItemGuid = -1;


        Vector3 objPos = UIRoot.list[0].transform.InverseTransformPoint(m_getWayBtn.transform.position);
        m_wingData.SelectedWingId = m_currentWingTableItem.m_wtm.ID;
        useItem.ItemShowGetPath = true;

    }

    public void GetWayBtnOnClick()
    {
    }

    public void RenewalBtnOnClick()
    {
        GotoShop();
    }

    /// <summary>
    /// A true request is ignored once the wing is fully maxed, which leaves the points as they
    /// were. The first tab's red point is combined with the pet soul stone point for the wing page.
    /// Whether the stars are full decides between the break point and the promote point, and the
    /// hint itself comes from WingData, not from the argument.
    /// </summary>
    private void ShowWingRedPoint(bool isShow)
    {

        if (isShow && m_wingData.IsAllFullLevel())
        {
            return;
        }
        m_tabKPJRedPoint.SetActive(isShow);
        if (m_tabsControl != null)
        {
            
            bool petSoulStoneRedPoint = GameManager.gameManager.PlayerDataPool.m_PetSoulStoneData.CanShowRedPoint((int)PetSoulStoneData.PAGE_TYPE_ID.WING);
            m_tabsControl.SetRedPointState(0, isShow | petSoulStoneRedPoint);
        }
        if (m_smallgLevel >= eWingSmallLevel.ITEM_WING_LEVEL_5)
        {
            m_breakRedPoint.SetActive(m_wingData.CheckWingBreakBtnHint());
        }
        else
        {
            m_promoteRedPoint.SetActive(m_wingData.CheckWingBreakBtnHint());
            m_breakRedPoint.SetActive(false);
        }

    }

    /// <summary>
    /// Opens the fitting UI for the selected fantasy wing, so an entry must already be selected.
    /// </summary>
    public void GotoShiZhuangBtnOnClick()
    {
        Singleton<FittingManager>.Instance.ShowFittingUI(m_currentWingTableItem.m_wtm.ID , null);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22001);
    }

    /// <summary>
    /// Disables scrolling and every list entry's collider together, so the list cannot be dragged
    /// or clicked while off.
    /// </summary>
    private void SetScrollViewEnable(bool bEnable)
    {
        m_scrollView.enabled = bEnable;
        int count = m_lstWingTableItem.Count;
        WingTableItem wti;
        for (int i = 0; i < count; i++)
        {
            wti = m_lstWingTableItem[i];
            wti.m_itemCtrl.gameObject.GetComponent<Collider>().enabled = bEnable;
        }
    }

    private UIGrid m_activatePropertyGrid;

    private UIItemCtrl m_activateItemCtrl;
    GameObject m_activateItemShortage;

    private UIItemCtrl m_unLockItemCtrl;

    private GameObject m_unLockItemBg;
    GameObject m_unLockItemShortage;



    /// <summary>
    /// Returns until the component reports IsInited. In prop-unlock mode it closes the whole UI.
    /// Otherwise it rebuilds the wing list, clears the showing flag and tries the next queued
    /// popup. Only when none opened does it refresh the preview: the level-up tab shows the wing
    /// for the current big level, and the other tab reloads the fantasy model.
    /// </summary>
    public void ConfirmWingBtnOnClick()
    {
        if(!IsInited)
        {
            return;
        }
        if(m_bIsPropUnLock)
        {
            UIManager.CloseUI(UIInfo.WingPanel2, true);
            return;
        }
        m_onShowWingIdList = GetWingList();
        m_isOnShowActivateWing = false;
        StartShowActivateWingPanel();
        if ((int)m_currentTabIndex == 0)
        {
            if (!m_isOnShowActivateWing)
            {
                int nId = GetWingIdByBigLevel((int)m_bigLevel);
                ShowKPJWing(true, nId);
                CheckRightArrowVisible(nId);
            }
        }
        else if (!m_isOnShowActivateWing)
        {
            ShowFantacyWing(true);
        }
    }

    /// <summary>
    /// Owned leveled wings come first in table order, followed by the first leveled wing not yet
    /// owned. For example, rows A owned, B not, C owned and D not give [A, C, B], so browsing ends
    /// at exactly one locked wing.
    /// </summary>
    private List<int> GetWingList()
    {
        List<FB_WingTransmog> li = FB_WingTransmogProvider.Instance.ListData;

        List<int> WingList = new List<int>();
        for (int i = 0; i < li.Count; i++)
        {
            if (li[i].WingLevel != -1)
            {
                if( m_wingData.GetWingUnit(li[i].ID)!=null)
                {
                    WingList.Add(li[i].ID);
                }
            }
        }

        for (int i = 0; i < li.Count; i++)
        {
            if (li[i].WingLevel != -1)
            {
                if (m_wingData.GetWingUnit(li[i].ID) == null)
                {
                    WingList.Add(li[i].ID);
                    break;
                }
            }
        }
        return WingList;

    }
    /// <summary>
    /// Stops at the first entry; otherwise it steps back, shows that wing and updates both arrows.
    /// </summary>
    public void LeftArrowBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_currentWingIdIndex <= 0)
        {
            return;
        }
        if (m_onShowWingIdList.Count <= 0)
        {
            return;
        }

        m_currentWingIdIndex--;
        int nId = m_onShowWingIdList[m_currentWingIdIndex];
        ShowKPJWing(true, nId);
        CheckRightArrowVisible(nId);
    }

    /// <summary>
    /// The left arrow hides only at index 0. A wing that is not owned hides the right arrow, shows
    /// the not-activated sprite and hides the wing-spirit area; an owned wing shows the right arrow
    /// unless it is the last entry.
    /// </summary>
    private void CheckRightArrowVisible(int nWingId)
    {
        m_leftArrowBtn.SetActive(m_currentWingIdIndex != 0);
        if (m_wingData.GetWingUnit(nWingId) == null)
        {
            m_rightArrowBtn.SetActive(false);
            m_unActivatedSprite.SetActive(true);
            SetWingSpiritActive(false);
            return;
        }
        else
        {
            m_unActivatedSprite.SetActive(false);
            SetWingSpiritActive(true);
        }
        if (m_currentWingIdIndex == (m_onShowWingIdList.Count - 1))
        {
            m_rightArrowBtn.SetActive(false);
            return;
        }
        else
        {
            m_rightArrowBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Rejects an unset index of -1, an empty list and the last position before stepping forward.
    /// </summary>
    public void RightArrowBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_currentWingIdIndex < 0)
        {
            return;
        }
        if (m_onShowWingIdList.Count <= 0)
        {
            return;
        }
        if (m_currentWingIdIndex >= m_onShowWingIdList.Count - 1)
        {
            return;
        }

        m_currentWingIdIndex++;
        int nId = m_onShowWingIdList[m_currentWingIdIndex];
        ShowKPJWing(true, nId);
        CheckRightArrowVisible(nId);
    }

    /// <summary>
    /// Handler for the fantasy tab red-point event. While that tab is open with an entry selected,
    /// it also re-evaluates every list entry.
    /// </summary>
    private void ShowFantacyWingTabWingRedPoint(bool bShow)
    {
        m_tabFanWingRedPoint.SetActive(bShow);

        if (m_tabsControl != null)
        {
            m_tabsControl.SetRedPointState(1, bShow);
        }
        if (m_currentTabIndex == TabType.FantasyWingTab)
        {
            if (m_currentWingTableItem != null)
            {
                UpdateFantasyWingShow(m_currentWingTableItem.m_wtm.ID);
            }
        }
    }

    /// <summary>
    /// Fills the description panel from the selected row's dictionary string and name, then opens
    /// it with a scale pop animation; an entry must be selected.
    /// </summary>
    public void ShowKPJDesctionBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        StringBuilder builder = new StringBuilder();
        builder.Append("#{")
            .Append(m_currentWingTableItem.m_wtm.KPJDesStrID)
            .Append("}");
        m_kpjDescLabel.text = StrDictionary.GetClientDictionaryString(m_currentWingTableItem.m_wtm.KPJDesStrID);
        m_kpjTitleLabel.text = m_currentWingTableItem.m_wtm.Name;
        UIAnimationUtil.AddPopUIAnimation(UIAnimationUtil.POP_UI_TYPE.ONLY_SCALE_UI, m_kpjDesctionPanel, false);
    }

    public void KPJDesctionCloseBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042);
        m_kpjDesctionPanel.SetActive(false);
    }

    GameObject m_DescNameEffect;
    private void OnCloseKPJDescPanelFinished()
    {
        m_kpjDesctionPanel.SetActive(false);
    }

    /// <summary>
    /// Each registration here has a matching UnRegisterEvent in OnDisable with the same type
    /// arguments and handler; adding a handler means adding both. The shared preview model is shown
    /// again when one exists.
    /// </summary>
    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<eWingBigLevel, eWingSmallLevel, int>(EEventType.Event_UpdateWingPromoteProgress, UpdatePromoteProgress);
        CEventManager.Instance.RegisterEvent<eWingBigLevel, eWingSmallLevel, bool>(EEventType.Event_UpdateWingPromoteLevel, UpdateLevel);

        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_UpdateWingPromoteItemCost, UpdateCostItem);
        CEventManager.Instance.RegisterEvent<Games.GlobeDefine.GameDefine_Globe.EPanelsCallType>(EEventType.Event_PanelsCall, SetPanelCallType);

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateWingChange, UpdateFantasyWingShow);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateWingPanelBreakBtnState, UpdateBreakBtnState);
        CEventManager.Instance.RegisterEvent(EEventType.Event_WingPanelPlayBreakEffect, PlayerBreakEffect);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowActivateWingPanel, ShowActivateWingPanel);
        CEventManager.Instance.RegisterEvent(EEventType.Event_CheckUnLockWing, CheckUnLockWingOnWingLvlUp);
        CEventManager.Instance.RegisterEvent<int, bool>(EEventType.Event_EnQueueActivateWing, EnqueueActivateWing);



        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowRedPointOnWingBtn, ShowWingRedPoint);
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_ShowRedPointOnFantacyWingTabBtn, ShowFantacyWingTabWingRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_ChangeShader, ChangeShader);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActiveById);

        if (m_nowWingShow != null)
        {
            m_nowWingShow.ShowFakeObj();
        }
    }

    /// <summary>
    /// Removes the same handlers OnEnable added. The pending selection is cleared only for
    /// close-button exits, so other hides keep it for DelayCall. Then the fixed effect groups and
    /// every model effect name collected in lstWingEffect are removed.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<eWingBigLevel, eWingSmallLevel, int>(EEventType.Event_UpdateWingPromoteProgress, UpdatePromoteProgress);
        CEventManager.Instance.UnRegisterEvent<eWingBigLevel, eWingSmallLevel, bool>(EEventType.Event_UpdateWingPromoteLevel, UpdateLevel);

        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_UpdateWingPromoteItemCost, UpdateCostItem);

        CEventManager.Instance.UnRegisterEvent<Games.GlobeDefine.GameDefine_Globe.EPanelsCallType>(EEventType.Event_PanelsCall, SetPanelCallType);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateWingChange, UpdateFantasyWingShow);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateWingPanelBreakBtnState, UpdateBreakBtnState);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_WingPanelPlayBreakEffect, PlayerBreakEffect);

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowActivateWingPanel, ShowActivateWingPanel);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_CheckUnLockWing, CheckUnLockWingOnWingLvlUp);
        CEventManager.Instance.UnRegisterEvent<int, bool>(EEventType.Event_EnQueueActivateWing, EnqueueActivateWing);

        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowRedPointOnWingBtn, ShowWingRedPoint);
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_ShowRedPointOnFantacyWingTabBtn, ShowFantacyWingTabWingRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ChangeShader, ChangeShader);


        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_OnDiamondTabSelect, SwitchPanelActiveById);

        if (m_isCloseByCloseBtn)
        {
            m_wingData.SelectedWingId = -1;
        }

        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_STAR);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_ACTIVATE);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_REDRAW);

        if (lstWingEffect.Count > 0)
        {
            for (int i = 0; i < lstWingEffect.Count; i++)
            {
                EffectManager.Instance.RemoveByGroupName(lstWingEffect[i]);
            }
        }
        curSelectWing = null;
    }

    #region Update

    /// <summary>
    /// The wing idle clip is checked every frame. Update1s runs once the server time passes
    /// lastSecond + 1, and lastSecond stores the time plus one, so after a run at 100 the next one
    /// comes when the time exceeds 102.
    /// </summary>
    public override void Update()
    {
        UpdateAnimation();
        if (ServerTimeHelper.CurServerTime > lastSecond + 1)
        {
            Update1s();
            lastSecond = ServerTimeHelper.CurServerTime + 1;
        }
    }

    private long lastSecond = 0;
    void Update1s()
    {
        UpdateWingExpireTime();
    }
    /// <summary>
    /// Hides the preview model and clears and releases the popup queue and the effect name list.
    /// </summary>
    public override void OnDestroy()
    {
        curSelectWing = null;
        if (m_nowWingShow != null)
        {
            m_nowWingShow.HideFakeObj(true);
        }


        m_showActivateQueue.Clear();
        m_showActivateQueue = null;

        lstWingEffect.Clear();
        lstWingEffect = null;
    }

    #region Model
    #endregion


    /// <summary>
    /// Looks up the wing's Animation under WingPath only while the cached reference is null. The
    /// idle clip is then restarted whenever it is not playing, so repeated calls keep it looping.
    /// </summary>
    private void PlayWingAnim(Games.FakeObject.FakeObject vFakeObj, ref Animation vWingAnimation, string sActionName)
    {
        if(vFakeObj != null && vFakeObj.ObjAnim != null)
        {
            if (vWingAnimation == null)
            {
                Transform objWingTrans = vFakeObj.ObjAnim.transform.Find(WingPath);
                if (objWingTrans != null)
                {
                    vWingAnimation = objWingTrans.GetComponentInChildren<Animation>();
                }
            }
            if (vWingAnimation != null && vWingAnimation.isPlaying == false)
            {
                vWingAnimation.Play(WingIdleClipName);
            }
        }
    }
    private void UpdateAnimation()
    {
        PlayWingAnim(m_nowWingShow, ref m_wingAnimation, WingIdleClipName);
    }
    /// <summary>
    /// Handler for Event_ChangeShader. It hides the preview texture of whichever tab panel is
    /// active.
    /// </summary>
    private void ChangeShader()
    {
        if (m_fantasyWingTabPanel.gameObject.activeSelf==true)
            m_TexFakeObj.gameObject.SetActive(false);
        if (m_promoteTabPanel.gameObject.activeSelf == true)
            m_nowTexFakeObj.gameObject.SetActive(false);
    }
    #endregion

    #region WingSpirit

    /// <summary>
    /// Hides pooled children and then creates one wing-spirit button for each pet soul stone row of
    /// the wing page type, each initialised with its row.
    /// </summary>
    private void InitWingSpirit()
    {
        m_WSScrollView.ResetPosition();
        List<FB_PetSoulStone> soulStoneList = GetTbPetSoulStone();
        NGUITools.HideChildren(m_WSGrid, itemRoot01, 0);
        GameObject btnObj;
        for (int i = 0; i < soulStoneList.Count; i++)
        {
            btnObj = NGUITools.GetChild(m_WSGrid.gameObject, itemRoot01, m_WingSpiritBtn);
            CheckAndAddComp<WingSpiritBtn>(btnObj).InitWingSpiritItem(soulStoneList[i]);
        }
    }

    /// <summary>
    /// Keeps table order and returns only rows whose Type equals the wing page id.
    /// </summary>
    private List<FB_PetSoulStone> GetTbPetSoulStone()
    {
        List<FB_PetSoulStone> wingList = new List<FB_PetSoulStone>();
        List<FB_PetSoulStone> allList = FB_PetSoulStoneProvider.Instance.ListData;
        for (int i = 0; i < allList.Count; i++)
        {
            if (allList[i].Type == (int)PetSoulStoneData.PAGE_TYPE_ID.WING)
            {
                wingList.Add(allList[i]);
            }
        }
        return wingList;
    }

    /// <summary>
    /// Skips SetActive when the object is already in the requested state.
    /// </summary>
    private void SetWingSpiritActive(bool state)
    {
        if (m_WingSpirit.activeSelf == state)
        {
            return;
        }
        m_WingSpirit.SetActive(state);
    }

    #endregion

    GameObject m_breakRedPoint;
    GameObject m_activateRedPoint;
    GameObject m_promoteRedPoint;
    GameObject m_tabKPJRedPoint;
    GameObject m_unlockRedPoint;
    GameObject m_tabFanWingRedPoint;

    GameObject m_levelUpItemShortage;
    GameObject m_activateKPJPanel;

    GameObject m_ShengJiEffect;

    GameObject m_PromoteRTweenRoot;

    GameObject m_FantacyLTweenRoot;

    GameObject m_FantacyRTweenRoot;


    #region UpdatePromoteCostItem
    /// <summary>
    /// Written by UpdatePromoteCostItem with the id of the promote material currently shown.
    /// </summary>
    int m_levelUpItemId;
    #endregion

    #region UpdateBreakCostItem
    /// <summary>
    /// Written by UpdateBreakCostItem with the id of the break material currently shown.
    /// </summary>
    int m_breakItemId;
    #endregion

}
