/*
 * Drives the war pet (无双) screen: a left list of owned pets, a right panel with model, combat
 * power and deploy buttons, and skill and talent tabs for the selected pet. Awake binds widgets
 * from the attribute list by index and wires their handlers, then runs OnEnable, which subscribes
 * to war pet events and calls Init(true) to build the list and pick a selection. Selecting a list
 * unit sets CurId, the guid that almost every refresh method reads, and the right panel, model and
 * open tab are redrawn from WarPetData and the static tables. Empty slots named LockUnit open a
 * pop-up of unlockable pets whose choice is sent as a compose request, and the deploy, rest and
 * skill-forget buttons also send network messages and then refresh locally.
 */
using System.Collections.Generic;
using Games.GlobeDefine;
using UnityEngine;
using Shark;
using Games.Item;
using Games.Battle;
using Object = UnityEngine.Object;
using Games.FakeObject;
using Games.Role;
using Games.Effect;

#region 无双系统

public class CombatPetSkillLogic : ComponentBase
{
    /// <summary>
    /// Quality filter choices; the numeric value is used directly as the quality index and compared
    /// with FB_WarPetBase.Quality in SetHideAllState, where 0 means no quality filter.
    /// </summary>
    enum SelectWarPetType
    {
        ALL = 0,	//全部无双
        WHITE = 1,	//白色无双
        BLUE = 2,	//蓝色无双
        PURPLE = 3,	//紫色无双
        ORANGE = 4,	//橙色无双
        RED = 5,	//红色无双
        GOLDEN = 6,	//金色无双
    };
    /// <summary>
    /// 存储转职界面的粒子效果
    /// </summary>
    GameObject[] AttrEffectArr = new GameObject[4];
    /// <summary>
    /// Guid of the pet shown in the right panel and used by the skill, talent, deploy and delete
    /// handlers; -1 until a unit is selected, and SetWarPetStar does nothing while it is negative.
    /// </summary>
    int CurId = -1;
    int ShowId = -1;
    /// <summary>
    /// Rebuilt by SortingWarPetItem on each Init as the display order of owned pets.
    /// </summary>
    List<SMDWarPetData> UnlockWarPetList = new List<SMDWarPetData>();
    /// <summary>
    /// Sorted copy of m_UnlockList that matches the order of the pop-up unlock grid.
    /// </summary>
    List<FB_WarPetBase> m_CurUnlockList = new List<FB_WarPetBase>();
    /// <summary>
    /// Table rows for every pet that WarPetData reports as unlockable now, gathered each time a
    /// LockUnit slot is clicked.
    /// </summary>
    List<FB_WarPetBase> m_UnlockList = new List<FB_WarPetBase>();
    /// <summary>
    /// Guid of the last unit picked through OnCenterSelect, kept alongside CurId.
    /// </summary>
    int m_CurSelectId = -1;
    /// <summary>
    /// Read through the game manager on every access, so it always follows the current player data
    /// pool.
    /// </summary>
    WarPetData WarPetData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.WarPetData;
        }
    }

    #region 属性

    private UIGrid WarPetUnitList;
    private Transform WarPetUnitListTr;
    private GameObject WarPetUnitPrefab;
    private UIScrollView ScrollView;
    private GameObject DisappearSp;
    private UILabel Name;
    private CombatShow CombatList;
    private UITexture FakeTexture;
    private GameObject MaxLevel;
    private UILabel CurLevel;
    private UILabel NextLevel;
    private GameObject MaxLevelPanel;
    private GameObject UnLockLevel;
    private GameObject UnLockItem;
    private UILabel UnLockLabel;
    private UIButton ShowBtn;
    private UIButton DecomposeBtn;
    private UIButton LevelUpBtn;
    private UIButton UnLockBtn;
    private GameObject UnLockRedPoint;
    private GameObject MaxIcon;
    private GameObject StarEffectPrefab;
    private GameObject WuEffect;
    private UIGrid DecomposeList;
    private UIButton DecomposeOKBtn;
    private CItem DecItem;
    private UILabel m_HaveCount;
    private Transform LevelUpEffectParent;
    private GameObject WarPetUnLockEffectPrefab;
    private Transform WarPetUnLockEffectParent;
    private GameObject DescPanel;

    /// <summary>
    /// Number of owned units counted by ResetUnit during the current Init pass, shown as have/50 in
    /// m_HaveCount.
    /// </summary>
    int HaveCount = 0;
    public FakeObject FakeObj = new FakeObject();
    int DecAdd = 0;
    /// <summary>
    /// Last clicked list unit; it is null only before the first selection, which keeps that first
    /// selection silent.
    /// </summary>
    GameObject lastSelect;
    /// <summary>
    /// When true, units at or above their table MaxLevel are hidden from the left list; loaded from
    /// and saved to PlayerPreferenceData.StarSoulHideMaxLevel.
    /// </summary>
    bool Disappear =false;
   
    
    int NowSelectID;
    int NowLevel;
    /// <summary>
    /// Number of visible units after the last Init, so a later Init resets the scroll view only
    /// when that count changes.
    /// </summary>
    int m_UnlockCount = 0;
    
    #endregion
    #region 转职

    GameObject LevelUpEffect;


    #endregion

    #region 绑定

    private UILabel m_popListLabel;
    private UIPanel m_popListPanel;
    private UISprite m_popListSign;
    private UISprite m_RaceIcon;
    private UIButton m_DescBtn;

    AttributeList m_attrlist;
    GameObject m_RightTweenRoot;
    GameObject m_LeftTweenRoot;
    UIButton m_ShowBtn;



    GameObject m_GetPath;
    private GetPathItem vScript;

    GameObject m_SelectWarPetObj;
    GameObject m_WarPetListPanel;
    UIGrid m_WarPetGrid;
    Transform m_WarPetGridTr;
    GameObject m_WarPetUnit;
    /// <summary>
    /// Table ID chosen in the pop-up unlock grid and sent by AlreadySelectDescPanelBtnClick; it
    /// keeps its last value until another unit there is clicked.
    /// </summary>
    int CurSelectId;

    UILabel m_FangShengName;

	#region 技能
	GameObject m_SkillTabBtn1;
	GameObject m_SkillTabBtn2;
	GameObject m_TianFuTabBtn1;
	GameObject m_TianFuTabBtn2;

	GameObject m_SkillPanel;
	GameObject m_TianFuPanel;

	GameObject m_SkillLearnPanel;
	WarPetSkillLearnPanel warPetSkillLearnPanel;
	GameObject m_SkillLevelUpPanel;
	WarPetSkillLevelUpPanel warPetSkillLevelUpPanel;
	GameObject m_SkillShowPanel;
	WarPetSkillShowPanel warPetSkillShowPanel;

	GameObject m_GuYouTianFu01;
	GameObject m_GuYouTianFu02;
	UIGrid m_RandomTianFuGrid;
	Transform m_RandomTianFuGridTr;
	GameObject m_RandomTianFuPrefab;

	GameObject m_TianFuLearnPanel;
	TianFuLearnPanel tianFuLearnPanel;
	GameObject m_ChuanChengPanel;
	ChuanChengPanel chuanChengPanel;


	/// <summary>
	/// Nine skill slots; the index is the slot (Component) number from server skill data and also
	/// the row position in the skill limit table.
	/// </summary>
	WarPetSkillItem[] warPetSkillItems = new WarPetSkillItem[9];

	GameObject m_DeleteSkillMessageBox;
	GameObject m_DeleteSkillUseIcon;
	/// <summary>
	/// Add icon whose learn panel was opened last, so the skill-learn effect event knows where to
	/// play; cleared after one use.
	/// </summary>
	GameObject m_LastSelectAddSkillObj;
	UIButton m_XiuXiBtn;
	UIButton m_ShangZhenBtn;
	/// <summary>
	/// Deploy toggle read by UpdateBtn to choose between the deploy and rest buttons; forced to
	/// true whenever the main player has a shown pet.
	/// </summary>
	bool bShangZhen;
    #endregion
    GameObject m_SkillTabRedPoint;
    UILabel m_JieLabel;
    UILabel m_DeleteLabel1;
    UILabel m_DeleteLabel2;
    #endregion

    /// <summary>
    /// Binds widgets by fixed position in the prefab's AttributeList (objects, labels, textures,
    /// buttons), so reordering those lists in the prefab needs matching index changes here. The
    /// combat power display is created at runtime as a child of the scroll content from object 28.
    /// Buttons 3 and 7 both toggle the quality drop-down, and buttons 30 and 31 both close the
    /// delete-skill box.
    /// </summary>
    void InitBing()
    {
        m_attrlist = GetAttrList();
        FakeTexture = m_attrlist.m_lstTexture[0];
        WarPetUnitList = m_attrlist.m_lstGameObj[0].GetComponent<UIGrid>();
        WarPetUnitListTr = WarPetUnitList.transform;
        WarPetUnitPrefab = m_attrlist.m_lstGameObj[1];
        ScrollView = m_attrlist.m_lstGameObj[2].GetComponent<UIScrollView>();
        m_RightTweenRoot = m_attrlist.m_lstGameObj[3];
        DisappearSp = m_attrlist.m_lstGameObj[5];
        Name = m_attrlist.m_lstGameObj[6].GetComponent<UILabel>();

		GameObject ScorllContent = m_attrlist.m_lstGameObj[7];
		GameObject CombatObj = NGUITools.AddChild(ScorllContent, m_attrlist.m_lstGameObj[28]);
		CombatList = CheckAndAddComp<CombatShow>(CombatObj);

		m_LeftTweenRoot = m_attrlist.m_lstGameObj[8];
        WuEffect = m_attrlist.m_lstGameObj[9];

        m_WarPetListPanel = m_attrlist.m_lstGameObj[10];
        m_WarPetGrid = m_attrlist.m_lstGameObj[11].GetComponent<UIGrid>();
        m_WarPetGridTr = m_WarPetGrid.transform;
        m_WarPetUnit = m_attrlist.m_lstGameObj[12];

        m_SkillTabRedPoint = m_attrlist.m_lstGameObj[13];

		LevelUpEffectParent = m_attrlist.m_lstGameObj[22].transform;
        m_popListLabel = m_attrlist.m_lstGameObj[25].GetComponent<UILabel>();
        m_popListPanel = m_attrlist.m_lstGameObj[26].GetComponent<UIPanel>();
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign = m_attrlist.m_lstGameObj[27].GetComponent<UISprite>();

		m_SkillTabBtn1 = m_attrlist.m_lstGameObj[30];
		m_SkillTabBtn2 = m_attrlist.m_lstGameObj[31];
		m_TianFuTabBtn1 = m_attrlist.m_lstGameObj[32];
		m_TianFuTabBtn2 = m_attrlist.m_lstGameObj[33];

		m_SkillPanel = m_attrlist.m_lstGameObj[34];
		m_TianFuPanel = m_attrlist.m_lstGameObj[35];

		// Each slot clears its button delegates before adding one, so repeated binding never
		// stacks handlers; SkillIcon and addIcon are declared inside the loop, so each lambda
		// captures its own slot's object, and the handlers later read the skill or slot ID from
		// that object's name.
		for (int i = 0; i < 9; i++)
		{
			warPetSkillItems[i] = CheckAndAddComp<WarPetSkillItem>(m_attrlist.m_lstGameObj[36 + i]);
			warPetSkillItems[i].Init(i);
			GameObject SkillIcon = warPetSkillItems[i].skillIcon.gameObject;
			SkillIcon.GetComponent<UIButton>().onClick.Clear();
			SkillIcon.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => { OnUnLockSkillIconClick(SkillIcon); }));
			GameObject addIcon = warPetSkillItems[i].addIcon;
			addIcon.GetComponent<UIButton>().onClick.Clear();
			addIcon.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => { OnAddSkillIconClick(addIcon); }));
		}

		m_SkillLearnPanel = m_attrlist.m_lstGameObj[45];
		warPetSkillLearnPanel = CheckAndAddComp<WarPetSkillLearnPanel>(m_SkillLearnPanel);
		// The sub-panels are initialised once with a null argument here and filled with the
		// current guid only when they are opened.
		warPetSkillLearnPanel.ProcessInit(null);

		m_SkillLevelUpPanel = m_attrlist.m_lstGameObj[46];
		warPetSkillLevelUpPanel = CheckAndAddComp<WarPetSkillLevelUpPanel>(m_SkillLevelUpPanel);
		warPetSkillLevelUpPanel.ProcessInit(null);

		m_SkillShowPanel = m_attrlist.m_lstGameObj[47];
		warPetSkillShowPanel = CheckAndAddComp<WarPetSkillShowPanel>(m_SkillShowPanel);
		warPetSkillShowPanel.ProcessInit(null);

		m_GuYouTianFu01 = m_attrlist.m_lstGameObj[48];
		m_GuYouTianFu02 = m_attrlist.m_lstGameObj[49];
		m_RandomTianFuGrid = m_attrlist.m_lstGameObj[50].GetComponent<UIGrid>();
		m_RandomTianFuGridTr = m_RandomTianFuGrid.transform;
		m_RandomTianFuPrefab = m_attrlist.m_lstGameObj[51];

		m_TianFuLearnPanel = m_attrlist.m_lstGameObj[52];
		tianFuLearnPanel = CheckAndAddComp<TianFuLearnPanel>(m_TianFuLearnPanel);
		tianFuLearnPanel.ProcessInit(null);

		m_ChuanChengPanel = m_attrlist.m_lstGameObj[53];
		chuanChengPanel = CheckAndAddComp<ChuanChengPanel>(m_ChuanChengPanel);
		chuanChengPanel.ProcessInit(null);


		m_DeleteSkillMessageBox = m_attrlist.m_lstGameObj[54];
		m_DeleteSkillUseIcon = m_attrlist.m_lstGameObj[55];
		UnLockLabel = m_attrlist.m_lstLabel[0];
		UnLockLabel.text = StrDictionary.GetClientDictionaryString(11831);
		m_HaveCount = m_attrlist.m_lstLabel[1];
		m_JieLabel = m_attrlist.m_lstLabel[2];
		
		m_DeleteLabel1 = m_attrlist.m_lstLabel[3];
		m_DeleteLabel2 = m_attrlist.m_lstLabel[4];

		m_DescBtn = m_attrlist.m_lstUIButton[0];
		m_DescBtn.onClick.Add(new EventDelegate(OnShowChuanChengPanelBtnClick));
		m_attrlist.m_lstUIButton[1].onClick.Add(new EventDelegate(TianFuLearnCloseBtnClick));
		m_attrlist.m_lstUIButton[2].onClick.Add(new EventDelegate(OnHideBtnClick));
		m_attrlist.m_lstUIButton[3].onClick.Add(new EventDelegate(OnSelectListClick0));
		m_attrlist.m_lstUIButton[4].onClick.Add(new EventDelegate(OnSelectListClick1));
		m_attrlist.m_lstUIButton[5].onClick.Add(new EventDelegate(OnSelectListClick2));
		m_attrlist.m_lstUIButton[6].onClick.Add(new EventDelegate(OnSelectListClick3));
		m_attrlist.m_lstUIButton[7].onClick.Add(new EventDelegate(OnSelectListClick0));
		m_attrlist.m_lstUIButton[8].onClick.Add(new EventDelegate(OnCloseSkillIconClick));
		m_attrlist.m_lstUIButton[10].onClick.Add(new EventDelegate(DeleteSkillBtnClick));
		m_attrlist.m_lstUIButton[11].onClick.Add(new EventDelegate(ShowWarPetSkillCloseBtnClick));
		m_attrlist.m_lstUIButton[14].onClick.Add(new EventDelegate(OnSelectListClick4));
		m_attrlist.m_lstUIButton[15].onClick.Add(new EventDelegate(OnSelectListClick5));
		m_attrlist.m_lstUIButton[16].onClick.Add(new EventDelegate(OnSelectListClick6));
		m_attrlist.m_lstUIButton[17].onClick.Add(new EventDelegate(OnClickCloseWarPetPanel));
		m_attrlist.m_lstUIButton[18].onClick.Add(new EventDelegate(ShowWarPetSkillBtnClick));
		m_attrlist.m_lstUIButton[20].onClick.Add(new EventDelegate(OnCloseWarPetListPanel));
		m_attrlist.m_lstUIButton[21].onClick.Add(new EventDelegate(TianFuGetBtnClick));
		m_attrlist.m_lstUIButton[22].onClick.Add(new EventDelegate(TianFuLearnBtnClick));
		m_attrlist.m_lstUIButton[23].onClick.Add(new EventDelegate(AlreadySelectDescPanelBtnClick));
		m_attrlist.m_lstUIButton[24].onClick.Add(new EventDelegate(SkillTabBtn1OnClick));
		m_attrlist.m_lstUIButton[25].onClick.Add(new EventDelegate(TianFuTabBtnOnClick));
		m_attrlist.m_lstUIButton[26].onClick.Add(new EventDelegate(OnCloseSkillLevelUpIconClick));
		m_attrlist.m_lstUIButton[27].onClick.Add(new EventDelegate(OnCloseDescPanelBtnClick));
		m_XiuXiBtn = m_attrlist.m_lstUIButton[28];
		m_XiuXiBtn.onClick.Add(new EventDelegate(XiuXiBtnClick));
		m_ShangZhenBtn = m_attrlist.m_lstUIButton[29];
		m_ShangZhenBtn.onClick.Add(new EventDelegate(ShangZhenBtnClick));
		m_attrlist.m_lstUIButton[30].onClick.Add(new EventDelegate(CloseDeleteSkillPanel));
		m_attrlist.m_lstUIButton[31].onClick.Add(new EventDelegate(CloseDeleteSkillPanel));
		m_attrlist.m_lstUIButton[32].onClick.Add(new EventDelegate(DeleteSkillSkillUseYBBtn));
		m_attrlist.m_lstUIButton[33].onClick.Add(new EventDelegate(DeleteSkillOkBtnClick));



		// The pop-up unlock list starts hidden and is shown only through OnOpenWarPetListPanel.
		m_WarPetListPanel.SetActive(false);
	}

	/// <summary>
	/// Binds widgets first because every later step reads them. The hide-max-level flag is restored
	/// before OnEnable so the first Init already filters with it, and the model texture is taken
	/// from the scene's fake-object camera render target. OnEnable is called here so event
	/// registration and the first list build run right after binding; the two tween calls then
	/// start the open animation of the right and left roots.
	/// </summary>
	public override void Awake()
	{
		InitBing();
        if (Singleton<ObjManager>.Instance.MainPlayer.ShowWarPetId > 0 )
        {
			bShangZhen = true;
        }

		Disappear = PlayerPreferenceData.StarSoulHideMaxLevel;
        DisappearSp.SetActive(Disappear);
        FakeTexture.mainTexture = GameManager.gameManager.ActiveScene.FakeObjCam.targetTexture;
        EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_chibang_01", WuEffect, 0, "WuEffect");
        OnEnable();
        UIAnimationUtil.Animation_6(m_RightTweenRoot, 280f, 0.3f);
        UIAnimationUtil.Animation_6(m_LeftTweenRoot, -200f, 0.3f);
    }

    /// <summary>
    /// Subscribes to nine war pet events that OnDisable removes again, so both lists must stay in
    /// step or handlers would run on a disabled panel or be added twice. UpdateRongLianData is a
    /// one-shot flag consumed here to refresh red points. Init(true) rebinds every list button and
    /// selects a unit, which also refreshes whichever tab is open.
    /// </summary>
    public override void OnEnable()
	{
        CEventManager.Instance.RegisterEvent<bool>(EEventType.Event_AddWarPet, Init);
        CEventManager.Instance.RegisterEvent<long>(EEventType.Event_WarPetLevelUp, OnLevelUp);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWarPetSkill, UpdateSkillPanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateWarPetSkill_Sound, UpdateSkillPanel_Sound);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTianFuPanel, UpdateTianFuSkill);
		CEventManager.Instance.RegisterEvent(EEventType.Event_Effect_SkillLevelUp, ShowEffect_SkillLevelUp);
		CEventManager.Instance.RegisterEvent(EEventType.Event_RedPoint_SkillLevelUp, UpdateRedPoint);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowWarPet, OnSelect);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowTianFuTab, SelectTianFuBtn);

		OnPanelOnEnable();
        UpdateModel();
        if (WarPetData.UpdateRongLianData)
        {
            UpdateRedPoint();
            WarPetData.UpdateRongLianData = false;
        }

        Init(true);
        UpdateSkillPanel();
        UIManager.AddCacheUIInfoToUI(585, 2);
    }

    /// <summary>
    /// Also removes effects created in the SkillEffect group, such as the level-up effect from
    /// OnLevelUp, so they do not outlive the panel.
    /// </summary>
    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<bool>(EEventType.Event_AddWarPet, Init);
        CEventManager.Instance.UnRegisterEvent<long>(EEventType.Event_WarPetLevelUp, OnLevelUp);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWarPetSkill, UpdateSkillPanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTianFuPanel, UpdateTianFuSkill);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_Effect_SkillLevelUp, ShowEffect_SkillLevelUp);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_RedPoint_SkillLevelUp, UpdateRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowWarPet, OnSelect);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowTianFuTab, SelectTianFuBtn);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateWarPetSkill_Sound, UpdateSkillPanel_Sound);
		EffectManager.Instance.RemoveByGroupName("SkillEffect");
    }

    private void OnPanelOnEnable()
    {
    }

    #region 无双刷新
    
    /// <summary>
    /// Picks a unit by GetSelectId's priority (nId wins when positive), then scrolls to and selects
    /// it; used after filters change so the selection follows the visible list.
    /// </summary>
    void ChoseBtn(int nId = -1)
    {
        long id = GetSelectId(nId);
        ReSetScrollViewPos(id);
    }
    /// <summary>
    /// Handler for Event_ShowWarPet: when a pet is now shown, a tip with its table name is
    /// displayed, then the list is rebuilt so the deploy markers and button states follow.
    /// </summary>
    void OnSelect()
    {
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
        {
            FB_WarPetBase data = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId));

            if (data != null)
            {
                MessageTipManager.ShowTips(11955, data.Name);
            }
        }
        Init();
    }
    /// <summary>
    /// Resets the scroll view, finds the list unit named after id, and when that unit is active and
    /// below the fourth row, springs the panel so the unit is in view; it then selects the unit.
    /// Returns without selecting when no child has that name.
    /// </summary>
    void ReSetScrollViewPos(long id)
    {
        ScrollView.ResetPosition();
        Transform allBtn = WarPetUnitListTr.Find(id.ToString());

        if (allBtn == null)
        {
            return;
        }
        // Row index from the child's grid position; for example cellHeight 100 and localPosition.y
        // -600 give row 6.
        int index = Mathf.RoundToInt(-allBtn.transform.localPosition.y / WarPetUnitList.cellHeight);

        // Only active units occupy rows, because filtering hides units without removing them.
        int ActiveCount = 0;
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            if (WarPetUnitListTr.GetChild(i).gameObject.activeSelf)
            {
                ActiveCount++;
            }
        }

        if (index > 3 && allBtn.gameObject.activeSelf)
        {
            Vector3 orgPos = allBtn.transform.localPosition;
            // With more than three rows below, the panel is placed so the unit sits two rows from
            // the top: row 6 with cellHeight 100 gives y 400. Near the end, for example 8 active
            // units and row 6, it uses (8 - 5) * 100 + 11 = 311 so the last rows fill the view; x
            // and z come from the unit's own position.
            if (ActiveCount - index > 3)
            {
                orgPos.y = (index - 2) * WarPetUnitList.cellHeight;
            }
            else
            {
                orgPos.y = (ActiveCount - 5) * WarPetUnitList.cellHeight + 11;
            }
            SpringPanel.Begin(ScrollView.gameObject, orgPos, 10f);
        }
        OnWarPetBtnClick(allBtn.gameObject);
    }
    /// <summary>
    /// 获得初始化选中的ID
    /// </summary>
    /// <returns></returns>
    private long GetSelectId(int needId = -1)
    {
        // Chooses which unit to select: a positive needId wins, then the first list child in order
        // whose parsed id passes CanWarPetUnitLevelUp, then the table ID of WarPetData.SelectId's
        // pet, and -1 when none applies. Child names that do not parse reach that check as id 0.
        int ShowWarPetId = -1; //
        int HighLevelUnlockId = -1; //等级最高解锁的
        int HightLevelLockId = -1;  //等级最高未解锁的
        long SelectId = -1; //默认第一个
        int TopId = -1;     //最前面

        FB_WarPetBase curData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(WarPetData.SelectId));
        if (curData != null)
        {
            SelectId = curData.ID;
        }
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            int id;
            int.TryParse(WarPetUnitListTr.GetChild(i).gameObject.name, out id);
            if (HighLevelUnlockId < 0 )
            {
                if (WarPetData.CanWarPetUnitLevelUp(id))
                {
                    HighLevelUnlockId = id;
                }
            }
        }

        if (needId > 0)
        {
            return needId;
        }
        else if (ShowWarPetId > 0)
        {
            return ShowWarPetId;
        }
        else if (HighLevelUnlockId > 0)
        {
            return HighLevelUnlockId;
        }
        else if (HightLevelLockId > 0)
        {
            return HightLevelLockId;
        }
        else if (SelectId > 0)
        {
            return SelectId;
        }

        return TopId;
    }
    /// <summary>
    /// Handler for Event_WarPetLevelUp; ignores events for pets other than CurId and for pets whose
    /// level or table row cannot be read.
    /// </summary>
    void OnLevelUp(long nId)
    {
        if (CurId != nId)
        {
            return;
        }

        int nLevel = WarPetData.GetWarPetLevelByGuid(CurId);
        if (nLevel < 0)
        {
            return;
        }

        FB_WarPetBase warPetData = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warPetData == null)
        {
            return;
        }

        bool IsAddPet = false;
        // A level of 1 (with nId other than 1) is treated as a newly added pet, for which the
        // upgrade effect below is skipped.
        if (nLevel == 1 && nId != 1)
        {
            IsAddPet = true;
        }

        // Rebuilds the list, red points and right panel before the sound and effect so the new
        // level and combat power are already on screen.
        Init();
        UpdateRedPoint();
        UpdateRightPanel();
        GameManager.gameManager.SoundManager.PlaySoundEffect(23015, 1f);
        if (!IsAddPet)
        {
            // Created in the SkillEffect group, which OnDisable removes.
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_03_shengjie", LevelUpEffectParent.gameObject, 0, "SkillEffect", 2000);
        }

        for (int i= 0; i <AttrEffectArr.Length; ++i)//播放属性刷新特效
        {
            if (AttrEffectArr[i] == null)
            {
                continue;
            }
            // Switching each effect object off and on restarts it, so the attribute effects replay
            // on every level-up; empty entries are skipped.
            AttrEffectArr[i].SetActive(false);
            AttrEffectArr[i].SetActive(true);
        }
    }
	#endregion

	/// <summary>
	/// Opening the inheritance panel is refused with a tip when the selected pet is the one
	/// currently shown.
	/// </summary>
	public void OnShowChuanChengPanelBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurId)
		{
			MessageTipManager.ShowTips(30008071);
			return;
		}

		ShowChuanChengPanel();
	}

    public void OnCloseDescPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);
        m_ChuanChengPanel.SetActive(false);
    }

    /// <summary>
    /// 点击左侧按钮选择无双
    /// </summary>
    /// <param name="go"></param>
    public void OnWarPetBtnClick(GameObject go)
	{
        // The click sound plays only once a previous selection exists, so the automatic selection
        // when the screen first opens is silent.
        if (lastSelect != null)
        {
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        }
        // Empty slots are named LockUnit by Init and open the unlock pop-up instead of selecting;
        // other units are named by guid and become the current pet.
        if (go.name == "LockUnit")
		{
            OnOpenWarPetListPanel();
        }
		else
		{
            OnCenterSelect(go);
            SetSelectItemState();
			SetWarPetStar();
        }
        lastSelect = go;
		// Refreshes the open tab, recognised by which highlighted tab button is active, so the
		// skill or talent view follows the new CurId.
		if (m_SkillTabBtn2.activeSelf)
		{
			UpdateSkillPanel();
		}
		else if (m_TianFuTabBtn2.activeSelf)
		{
			UpdateTianFuPanel();
		}
    }

	/// <summary>
	/// Collects the unlockable table rows first; with none, a tip is shown and the pop-up stays
	/// closed.
	/// </summary>
	void OnOpenWarPetListPanel()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        SetWarPetUnitList();
        if (m_UnlockList.Count == 0)
        {
            MessageTipManager.ShowTips(30008099);
            return;
        }
        InitWarPetListPanel();
    }

    void OnCloseWarPetListPanel()
    {
        m_WarPetListPanel.SetActive(false);
    }

	void OnClickCloseWarPetPanel()
	{
		m_WarPetListPanel.SetActive(false);
	}

	void ShowWarPetSkillBtnClick()
	{
		m_SkillShowPanel.SetActive(true);
		if (!warPetSkillShowPanel.AlreadyInit)
		{
			warPetSkillShowPanel.Init();
		}
		else
		{
			warPetSkillShowPanel.ShowDefaultSkill();
		}
	}

	void ShowWarPetSkillCloseBtnClick()
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22002, 1f);
		m_SkillShowPanel.SetActive(false);
	}

	/// <summary>
	/// Scans every FB_WarPetBase row and keeps those WarPetData.WarPetCanUnLock accepts, in the
	/// provider's enumeration order.
	/// </summary>
	void SetWarPetUnitList()
	{
        m_UnlockList.Clear();

        foreach (var data in FB_WarPetBaseProvider.Instance.GetData())
        {
            if (WarPetData.WarPetCanUnLock(data.Value.ID))
            {
                m_UnlockList.Add(data.Value);
            }
        }
    }

    /// <summary>
    /// Hides all pop-up slots and clears their selection state before showing the pop-up, so slots
    /// from an earlier opening do not show stale entries; the fill step reactivates the slots it
    /// uses.
    /// </summary>
    void InitWarPetListPanel()
	{
        for (int i = 0; i < m_WarPetGridTr.childCount; ++i)
        {
            Transform child = m_WarPetGridTr.GetChild(i);
            child.gameObject.SetActive(false);
        }
        ClearAllWarPetButtonSelect();
        m_SelectWarPetObj = null;
        UIAnimationUtil.AddPopUIAnimation(2, m_WarPetListPanel.gameObject);
        SetWarPetListOrder(m_UnlockList);
    }

    /// <summary>
    /// Sorts a copy with WarPetData.CompareUnlockUnit2, so the caller's list keeps its order, and
    /// stores that sorted copy in m_CurUnlockList.
    /// </summary>
    void SetWarPetListOrder(List<FB_WarPetBase> vList)
	{
        List<FB_WarPetBase> tmpList = new List<FB_WarPetBase>();
        tmpList.AddRange(vList);
        if (tmpList.Count > 0)
        {
            //排序
            tmpList.Sort(delegate (FB_WarPetBase x, FB_WarPetBase y)
            {
                return WarPetData.CompareUnlockUnit2(x, y);
            });
        }

        m_CurUnlockList.Clear();
        m_CurUnlockList.AddRange(tmpList);

        FillWarPetListInfo(tmpList);
    }

    /// <summary>
    /// Fills exactly 15 slots, reusing existing children by index and instantiating only when the
    /// grid has fewer. The first slots up to the list count get the click handler and the table ID
    /// as name; the rest are named -1 with their children hidden, and OnWarPetUnitBtnClick ignores
    /// negative names, so a handler kept from an earlier fill does nothing there. Rows past the
    /// 15th are not shown.
    /// </summary>
    void FillWarPetListInfo(List<FB_WarPetBase> vList)
	{
        int Curindex = 0;
        int allNum = 15;
        for (int i = 0; i < allNum; ++i)
        {
            GameObject unitObj = null;
            if (Curindex < m_WarPetGridTr.childCount)
            {
                unitObj = m_WarPetGridTr.GetChild(Curindex).gameObject;
            }

            if (unitObj == null)
            {
                unitObj = Object.Instantiate(m_WarPetUnit, m_WarPetGridTr) as GameObject;
            }
            unitObj.SetActive(true);

            if (i < vList.Count)
            {
                UIEventListener.Get(unitObj).onClick = OnWarPetUnitBtnClick;
                FB_WarPetBase curData = vList[i];
                unitObj.name = curData.ID.ToString();
                SetWarPetUnit(unitObj.transform, curData);
            }
            else
            {
                unitObj.name = "-1";
                SetItemChildHide(unitObj);
            }
            Curindex++;
        }
        // Names any extra children -1 as well; Curindex is 15 after the loop, so this only touches
        // grids with more than 15 children.
        for (int i = Curindex; i < m_WarPetGridTr.childCount; ++i)
        {
            Transform child = m_WarPetGridTr.GetChild(i);
            child.name = "-1";
        }
        m_WarPetGrid.Reposition();
    }

    /// <summary>
    /// Draws one pop-up slot from its table row; a null row leaves the slot as it was.
    /// </summary>
    private void SetWarPetUnit(Transform trans, FB_WarPetBase vData)
    {
        if (vData == null)
        {
            return;
        }
        trans.gameObject.SetActive(true);
        Transform tmpTrans = trans.Find("QualityIcon");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(true);
            UIManager.SetSprite(tmpTrans.GetComponent<UISprite>(), Utils.GetItemQualityContent(vData.Quality));
        }
        tmpTrans = trans.Find("Icon");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(true);
            UIManager.SetSprite(tmpTrans.GetComponent<UISprite>(), vData.ItemIcon);
        }

        tmpTrans = trans.Find("QualityEffect/Common");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(true);
            for (int i = 0; i < tmpTrans.childCount; ++i)
            {
                Transform child = tmpTrans.GetChild(i);
                // Only the effect child whose index equals Quality - 4 is active: quality 5
                // enables child 1, quality 4 enables child 0, and lower qualities enable none.
                child.gameObject.SetActive((vData.Quality - 4 == i) ? true : false);
            }
        }

    }

    void SetItemChildHide(GameObject go)
    {
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Transform tmpTrans = go.transform.GetChild(i);
            tmpTrans.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Slot names hold the table ID; unparsable or negative names (empty slots use -1) are ignored.
    /// The chosen slot is marked by resetting all slots first, then disabling its button and
    /// showing its SelectIcon.
    /// </summary>
    void OnWarPetUnitBtnClick(GameObject go)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        int id = -1;
        if (int.TryParse(go.name, out id) == false)
        {
            return;
        }
        if (id < 0)
        {
            return;
        }
        CurSelectId = id;

        ClearAllWarPetButtonSelect();
        SetWarPetButtonSelect(go.transform, true);
    }

    void ClearAllWarPetButtonSelect()
    {
        for (int i = 0; i < m_WarPetGridTr.childCount; ++i)
        {
            Transform child = m_WarPetGridTr.GetChild(i);
            SetWarPetButtonSelect(child);
        }
    }

    /// <summary>
    /// bSelect defaults to false, which re-enables the button and hides the SelectIcon; a selected
    /// slot has its button disabled so it cannot be clicked again.
    /// </summary>
    void SetWarPetButtonSelect(Transform trans, bool bSelect = false)
    {
        UIButton btn = trans.GetComponent<UIButton>();
        if (btn != null)
        {
            btn.isEnabled = !bSelect;
        }
        Transform tmpTrans = trans.Find("SelectIcon");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(bSelect);
        }

    }

    /// <summary>
    /// Sends the compose request for CurSelectId, the last slot clicked in the pop-up, and closes
    /// the pop-up without waiting for a reply.
    /// </summary>
    public void AlreadySelectDescPanelBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22002, 1f);

        CG_ComposeWarPet send = new CG_ComposeWarPet();
        send.TabId = CurSelectId;
        NetworkSystem.Instance.SendMessage(send);

        m_WarPetListPanel.SetActive(false);
    }


    /// <summary>
    /// 点击选中右边面板
    /// </summary>
    /// <param name="go"></param>
    public void OnCenterSelect(GameObject go)
	{
        // Unit names are guids written by Init; a name that does not parse, such as LockUnit,
        // leaves everything unchanged.
        int id = -1;
        if (int.TryParse(go.name, out id) == false)
        {
            return;
        }
        // Stored on WarPetData so the next Init(true) reselects this unit.
        WarPetData.SelectLeftId = id;
        CurId = id;
        UpdateRightPanel();
        UpdateModel();
        // After this the UI cache receives id * 100 + 1, for example 3701 for guid 37.
        m_CurSelectId = id;
        // 添加界面缓存
        UIManager.AddCacheUIInfo(id * 100 + 1);
    }


	#region 出战

	/// <summary>
	/// Deploy is refused during PK or combat and for a pet in the tactical lineup. bShangZhen is
	/// set and the list rebuilt right after sending, before any server reply, and the scroll view
	/// is reset afterwards.
	/// </summary>
	public void ShangZhenBtnClick()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.PK || Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.Combat)
        {
            MessageTipManager.ShowTips(30008096);
            return;
        }
        if (WarPetData.GetWarPetTacticalStateData().Contains(CurId))
        {
            MessageTipManager.ShowTips(30008219);
            return;
        }
		bShangZhen = true;
		CG_WarPetGoToWarAndRest send = new CG_WarPetGoToWarAndRest();
		send.Guid = CurId;
		NetworkSystem.Instance.SendMessage(send);
		Init();
		ScrollView.ResetPosition();
    }

	/// <summary>
	/// Rest sends the same message with guid -1 instead of a pet guid; it runs the same combat
	/// check but no lineup check.
	/// </summary>
	public void XiuXiBtnClick()
	{
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.PK || Singleton<ObjManager>.GetInstance().MainPlayer.CombatState == ECombatState.Combat)
        {
            MessageTipManager.ShowTips(30008096);
            return;
        }
        bShangZhen = false;
		CG_WarPetGoToWarAndRest send = new CG_WarPetGoToWarAndRest();
		send.Guid = -1;
		NetworkSystem.Instance.SendMessage(send);
		Init();
	}

	/// <summary>
	/// Shows exactly one of deploy and rest for CurId. When the shown pet has a table row and
	/// bShangZhen is false the roles swap; otherwise rest appears only for the currently shown pet
	/// and deploy for every other pet.
	/// </summary>
	private void UpdateBtn()
	{
		int nLevel = WarPetData.GetWarPetLevelByGuid(CurId);

		FB_WarPetBase data = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId));
		long showPetId = Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId;

		if (data != null)
		{
			if (bShangZhen)
			{
				m_ShangZhenBtn.gameObject.SetActive(!(showPetId == CurId));
				m_XiuXiBtn.gameObject.SetActive(showPetId == CurId);
			}
			else
			{
				m_ShangZhenBtn.gameObject.SetActive(showPetId == CurId);
				m_XiuXiBtn.gameObject.SetActive(!(showPetId == CurId));
			}
		}
		else
		{
			m_ShangZhenBtn.gameObject.SetActive(!(showPetId == CurId));
			m_XiuXiBtn.gameObject.SetActive(showPetId == CurId);
		}
	}

	#region 删除技能
	/// <summary>
	/// Toggles the option icon; its active state is sent as IsBindYuanBao and also turns on the
	/// money check in DeleteSkillOkBtnClick.
	/// </summary>
	public void DeleteSkillSkillUseYBBtn()
	{
		m_DeleteSkillUseIcon.SetActive(!m_DeleteSkillUseIcon.activeSelf);
	}

	/// <summary>
	/// Closing restores the option icon to active, so each opening of the box starts with that
	/// option on.
	/// </summary>
	public void CloseDeleteSkillPanel()
	{
		m_DeleteSkillUseIcon.SetActive(true);
		m_DeleteSkillMessageBox.SetActive(false);
	}

	/// <summary>
	/// Forgets all skills of CurId. It needs at least one free backpack slot per skill; with the
	/// option icon active, the request is refused only if both YuanBao and bound YuanBao are below
	/// 200 per skill, so 3 skills need 600 in either. With the icon inactive no money check runs
	/// here.
	/// </summary>
	public void DeleteSkillOkBtnClick()
	{
		List<SMDWarPetSkillData> pSkillDataList = WarPetData.GetWarPetSkillData(CurId);
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < pSkillDataList.Count)
		{
			MessageTipManager.ShowTips(1628);
			return;
		}

		if (m_DeleteSkillUseIcon.activeSelf && ((GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao() < pSkillDataList.Count * 200) && (GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() < pSkillDataList.Count * 200)))
		{
			MessageTipManager.ShowTips(9109);
			return;
		}

		CG_WarPetSkillForget send = new CG_WarPetSkillForget();
		send.Guid = CurId;
		send.IsBindYuanBao = m_DeleteSkillUseIcon.activeSelf;
		send.IsForgetAllSkill = true;
		NetworkSystem.Instance.SendMessage(send);
		CloseDeleteSkillPanel();
	}

	/// <summary>
	/// Refuses for the shown pet and for a pet without skills; otherwise fills the box with the
	/// skill count and the cost of 200 per skill, for example 3 skills and 600, before showing it.
	/// </summary>
	public void DeleteSkillBtnClick()
	{
        if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurId)
        {
			MessageTipManager.ShowTips(30008110);
			return;
        }
		List<SMDWarPetSkillData> pSkillDataList = WarPetData.GetWarPetSkillData(CurId);
		if (pSkillDataList.Count == 0)
		{
			MessageTipManager.ShowTips(30008239);
			return;
		}
		UIManager.SetLabel(m_DeleteLabel1, StrDictionary.GetClientDictionaryString(30008240, pSkillDataList.Count));
		UIManager.SetLabel(m_DeleteLabel2, StrDictionary.GetClientDictionaryString(30008241, pSkillDataList.Count * 200));
		m_DeleteSkillMessageBox.SetActive(true);
	}
	#endregion

	#endregion

	/// <summary>
	/// Toggles hiding of max-level units and saves the choice; Init applies it through ResetUnit,
	/// then the scroll is reset and a unit is reselected with ChoseBtn because the previous one may
	/// now be hidden.
	/// </summary>
	public void OnHideBtnClick()
    {
        Disappear = !Disappear;
        PlayerPreferenceData.StarSoulHideMaxLevel = Disappear;
        Init();
        WarPetUnitList.Reposition();
        ScrollView.ResetPosition();
        ChoseBtn();
        DisappearSp.SetActive(Disappear);
    }

    /// <summary>
    /// 获得排序后的数据
    /// </summary>
    /// <returns></returns>
    List<Shark.SMDWarPetData> SortingWarPetItem()
    {
        // A new list is created on each call, so a list returned by an earlier call is left
        // unchanged.
        UnlockWarPetList = new List<Shark.SMDWarPetData>();

        //出战的排第一
        Shark.SMDWarPetData curDataTemp = null;
        //上阵的次之
        List<Shark.SMDWarPetData> tacticalDataTemp = new List<Shark.SMDWarPetData>();

        // The shown pet goes to curDataTemp, lineup pets to tacticalDataTemp and all others to
        // UnlockWarPetList; each pet lands in one group only.
        for (int i = 0; i < WarPetData.WarPetList.Count; i++)
        {
            if (WarPetData.WarPetList[i].Guid == Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId)
            {
                curDataTemp = WarPetData.WarPetList[i];
            }
            else if (WarPetData.InInTactical(WarPetData.WarPetList[i].Guid))
            {
                tacticalDataTemp.Add(WarPetData.WarPetList[i]);
            }
            else
            {
                UnlockWarPetList.Add(WarPetData.WarPetList[i]);
            }
        }

        if (tacticalDataTemp.Count > 0)
        {
            //排序
            tacticalDataTemp.Sort(delegate (Shark.SMDWarPetData x, Shark.SMDWarPetData y)
            {
                return CompareUnlockUnit(x, y);
            });
        }

        if (UnlockWarPetList.Count > 0)
        {
            //排序
            UnlockWarPetList.Sort(delegate (Shark.SMDWarPetData x, Shark.SMDWarPetData y)
            {
                return CompareUnlockUnit(x, y);
            });
        }

        // Final order is the shown pet, then lineup pets, then the rest, each group sorted by
        // CompareUnlockUnit; shown A, lineup B and C, and others D and E give A, B, C, D, E.
        if (curDataTemp != null)
        {
            UnlockWarPetList.Insert(0, curDataTemp);

            if (tacticalDataTemp.Count > 0)
            {
                for (int i = 0; i < tacticalDataTemp.Count; ++i)
                {
                    UnlockWarPetList.Insert(1 + i, tacticalDataTemp[i]);
                }
            }
        }
        else if (tacticalDataTemp.Count > 0)
        {
            for (int i = 0; i < tacticalDataTemp.Count; ++i)
            {
                UnlockWarPetList.Insert(i, tacticalDataTemp[i]);
            }
        }

        return UnlockWarPetList;
    }

    /// <summary>
    /// 对解锁无双的二次排序(无双等级-无双品质-无双ID)
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public int CompareUnlockUnit(SMDWarPetData x, SMDWarPetData y)
    {
        // Orders by level, then quality, then table ID, all descending: levels 5 and 3 return 3 -
        // 5 = -2, so the level 5 pet comes first. Both table rows are read without a null check,
        // so each TabId needs a row.
        FB_WarPetBase _lxWarPetDataBase = FB_WarPetBaseProvider.Instance.GetDataById(x.TabId);
        FB_WarPetBase _rxWarPetDataBase = FB_WarPetBaseProvider.Instance.GetDataById(y.TabId);
        int levelX = WarPetData.GetWarPetLevelByGuid(x.Guid);
        int levelY = WarPetData.GetWarPetLevelByGuid(y.Guid);
        //越大越好
        if (levelX != levelY)
        {
            return levelY - levelX;
        }
        else if (_lxWarPetDataBase.Quality != _rxWarPetDataBase.Quality)
        {
            return _rxWarPetDataBase.Quality - _lxWarPetDataBase.Quality;
        }
        else
        {
            return _rxWarPetDataBase.ID - _lxWarPetDataBase.ID;
        }
    }

    /// <summary>
    /// Rebuilds the 50-slot left list: owned pets in SortingWarPetItem order fill the first slots,
    /// named by guid, and the remaining slots become LockUnit entries. Children are reused by index
    /// and instantiated only when fewer exist. Afterwards it reapplies the quality filter,
    /// selection colours and star label; with isInit it selects a unit and resets the scroll,
    /// otherwise the scroll is reset only when the visible count changed.
    /// </summary>
    void Init(bool isInit = false)
    {
		if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0)
		{
			bShangZhen = true;
		}

        HaveCount = 0;
        //获得排序后列表
        List<Shark.SMDWarPetData> pWarPet = SortingWarPetItem();

        int unlockIndex = 0;
        int showIndex = 0;
        bool firstLockUnit = true;

        // The list holds 50 slots, the same total shown as have/50; owned pets past the 50th get
        // no slot.
        for (int i = 0; i < 50; i++)
        {
            GameObject unitObj = null;
            if (unlockIndex < WarPetUnitListTr.childCount)
            {
                //复用上次生成的item
                unitObj = WarPetUnitListTr.GetChild(unlockIndex).gameObject;
                unitObj.SetActive(true);
            }
            else
            {
                unitObj = Object.Instantiate(WarPetUnitPrefab, WarPetUnitListTr) as GameObject;
            }

            //重新绑定
            if (isInit)
            {
                UIButton tmpBtn = unitObj.GetComponent<UIButton>();
                tmpBtn.onClick.Clear();
                tmpBtn.onClick.Add(new EventDelegate(() => { OnWarPetBtnClick(unitObj); }));
            }

            if (i < pWarPet.Count)
            {
                unitObj.name = pWarPet[i].Guid.ToString();

                //设置头像配置  显示
                if (ResetUnit(unitObj.transform, pWarPet[i].TabId, pWarPet[i].Guid))
                {
                    showIndex++;
                }
            }
            else
            {
                unitObj.name = "LockUnit";
                //设置上锁状态配置  显示
                ResetLockUnit(unitObj.transform);
                // Only the first LockUnit keeps the unlock red point; ResetLockUnit sets it on
                // every one, so the later ones are switched off here.
                if (firstLockUnit)
                {
                    SetLockUnitRedPoint(unitObj.transform);
                    firstLockUnit = false;
                }
                else
                {
                    unitObj.transform.Find("RedPoint").gameObject.SetActive(false);
                }
            }

            unlockIndex++;
        }

        // HaveCount was counted by ResetUnit for owned units, those with level 0 or more.
        UIManager.SetLabel(m_HaveCount, StrDictionary.GetClientDictionaryString(30008001, HaveCount, 50));
        // CurrentIndex reapplies the quality chosen in the drop-down, which can hide units that
        // ResetUnit just showed.
        SetHideAllState(CurrentIndex);
        SetSelectItemState();
        SetWarPetStar();
        if (isInit)
        {
            // A stored SelectLeftId reselects the child with that name, and if none matches
            // nothing is selected here; with no stored ID the first child is selected.
            if (WarPetData.SelectLeftId != 0)
            {
                for (int i = 0; i < WarPetUnitListTr.childCount; i++)
                {
                    Transform child = WarPetUnitListTr.GetChild(i);
                    if (child.name == WarPetData.SelectLeftId.ToString())
                    {
                        OnWarPetBtnClick(child.gameObject);
                    }
                }
            }
            else
            {
                //第一次打开默认选择...
                OnWarPetBtnClick(WarPetUnitListTr.GetChild(0).gameObject);
            }
            m_UnlockCount = showIndex;
            ScrollView.ResetPosition();
        }
        else if (m_UnlockCount != showIndex)
        {
            m_UnlockCount = showIndex;
            //重新定位
            ScrollView.ResetPosition();
        }
		// Button state is refreshed on every rebuild because deploy and rest call Init right after
		// changing bShangZhen.
		UpdateBtn();
		WarPetUnitList.Reposition();
    }

    /// <summary>
    /// Chooses between two label strings by whether CurId has any stars.
    /// </summary>
    void SetWarPetStar()
    {
        if (CurId < 0)
        {
            return;
        }
        int qualityLevel = WarPetData.GetWarPetStarCountByGuid(CurId);
        if (qualityLevel > 0)
        {
            UIManager.SetLabel(m_JieLabel, StrDictionary.GetClientDictionaryString(30008018));
        }
        else
        {
            UIManager.SetLabel(m_JieLabel, StrDictionary.GetClientDictionaryString(30008017));
        }
    }

    /// <summary>
    /// Highlights the unit whose guid equals CurId with dark text and the selected background, and
    /// gives every other numbered unit white text and the normal background. Units at level 0 or
    /// below get a text instead of a colour; LockUnit slots are skipped because their names do not
    /// parse. All numbered unit buttons are re-enabled.
    /// </summary>
    void SetSelectItemState()
    {
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            Transform child = WarPetUnitListTr.GetChild(i);
            int id = -1;//无双GUID
            if (int.TryParse(child.name, out id) == false)
            {
                continue;
            }

            if (id == CurId)
            {
                var level = child.transform.Find("Level");
                if (level != null)
                {
                    if (WarPetData.GetWarPetLevelByGuid(id) > 0)
                    {
                        UIManager.SetLabelColor(level.GetComponent<UILabel>(), "[2d303cff]");
                        UIManager.SetLabelColor(child.transform.Find("Star").GetComponent<UILabel>(), "[2d303cff]");
                    }
                    else
                    {
                        UIManager.SetLabel(level.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001059));
                    }
                }


                level = child.transform.Find("MaxLevel");
                if (level != null)
                {
                    UIManager.SetLabelColor(level.GetComponent<UILabel>(), "[2d303cff]");
                }


                UIManager.SetSprite(child.transform.Find("Bg").GetComponent<UISprite>(), "public_left_tab_select");
            }
            else
            {
                var level = child.transform.Find("Level");
                if (level != null)
                {
                    if (WarPetData.GetWarPetLevelByGuid(id) > 0)
                    {
                        UIManager.SetLabelColor(level.GetComponent<UILabel>(), "[FBFFFFFF]");
                        UIManager.SetLabelColor(child.transform.Find("Star").GetComponent<UILabel>(), "[FBFFFFFF]");
                    }
                    else
                    {
                        UIManager.SetLabel(level.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                    }
                }

                UIManager.SetSprite(child.transform.Find("Bg").GetComponent<UISprite>(), "ach_bg_2");
            }

            child.GetComponent<UIButton>().isEnabled = true;
        }
    }

    /// <summary>
    /// Turns a slot into an empty add slot: hides the pet details, shows the add sprite, label and
    /// tips, and sets the unlock red point.
    /// </summary>
    void ResetLockUnit(Transform trans)
    {
        Transform tmpTrans = trans.Find("Name");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(false);
        }
        tmpTrans = trans.Find("AddSprite");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(true);
        }
        tmpTrans = trans.Find("NameLabel");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(true);
            UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(30008013));
            UIManager.SetLabelColor(tmpTrans.GetComponent<UILabel>(), "[FBFFFFFF]");
        }

        tmpTrans = trans.Find("Level");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(false);
        }
        tmpTrans = trans.Find("Star");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(false);
        }
        tmpTrans = trans.Find("Select");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(false);
        }
        tmpTrans = trans.Find("ShangZhen");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(false);
        }
        tmpTrans = trans.Find("Boader");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(false);
        }
        tmpTrans = trans.Find("AddTips");
        if (tmpTrans != null)
        {
            tmpTrans.gameObject.SetActive(true);
        }

        SetLockUnitRedPoint(trans);

    }

    /// <summary>
    /// 设置无双节点Unit 外框. 状态. 头像
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="dataId"></param>
    /// <param name="guid"></param>
    bool ResetUnit(Transform trans, int dataId, long guid) //0未解锁
    {
        //无双数据(静态表)
        FB_WarPetBase warPetData = FB_WarPetBaseProvider.Instance.GetDataById(dataId);

        //无双数据(动态数据)
        int level = WarPetData.GetWarPetLevelByGuid(guid);
        // A negative level means the pet is not yet unlocked, and any level of 0 or more counts as
        // owned; maxState compares against the table MaxLevel.
        bool lockState = (level < 0);   //0未解锁  大于0解锁
        bool maxState = (level >= warPetData.MaxLevel);   //满级
        bool IsSelect = (this.IsSelect(guid));   //是否出战
        {
            Transform tmpTrans = trans.Find("Name");
            if (tmpTrans != null)
            {
                tmpTrans.gameObject.SetActive(true);
                UIManager.SetSprite(tmpTrans.GetComponent<UISprite>(), warPetData.ItemIcon);
            }

            tmpTrans = trans.Find("AddSprite");
            if (tmpTrans != null)
            {
                tmpTrans.gameObject.SetActive(false);
            }
            tmpTrans = trans.Find("NameLabel");
            if (tmpTrans != null)
            {
                tmpTrans.gameObject.SetActive(true);
                UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(), warPetData.Name);
                UIManager.SetLabelColorByQuality(tmpTrans.GetComponent<UILabel>(), warPetData.Quality);
            }

            //等级
            tmpTrans = trans.Find("Level");
            if(tmpTrans != null)
            {
                tmpTrans.gameObject.SetActive(true);
                // Locked pets show a text and no star; owned pets show their level and star, move
                // the level label to a second fixed offset, and add one to HaveCount.
                if (lockState)
                {
                    UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(2001051));
                    trans.Find("Star").gameObject.SetActive(false);
                    tmpTrans.localPosition = new Vector3(10, -20, 0);
                }
                else
                {
                    HaveCount++;
                    trans.Find("Star").gameObject.SetActive(true);
                    tmpTrans.localPosition = new Vector3(26, -22, 0);
                    UIManager.SetLabel(tmpTrans.GetComponent<UILabel>(), level.ToString());
                }
            }

            //是否解锁
            tmpTrans = trans.Find("UnLock");
			if (tmpTrans != null)
                tmpTrans.gameObject.SetActive(lockState);

            //是否选中
            tmpTrans = trans.Find("Select");
			if (tmpTrans != null) 
			{
				// The deploy marker appears only when WarPetData.SelectId resolves to a table row,
				// a pet is shown and bShangZhen is set, and then only on the shown pet.
				if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(WarPetData.SelectId)) == null)
				{
					tmpTrans.gameObject.SetActive(false);
				}
				else
				{
					if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId > 0 && bShangZhen)
					{
						tmpTrans.gameObject.SetActive(IsSelect);
					}
					else
					{
						tmpTrans.gameObject.SetActive(false);
					}
				}
			}

            //是否上阵
            tmpTrans = trans.Find("ShangZhen");
			if (tmpTrans != null) 
			{
				tmpTrans.gameObject.SetActive(WarPetData.InInTactical(guid));
			}
			

            //颜色
            tmpTrans = trans.Find("Boader");
            if (tmpTrans != null)
            {
                tmpTrans.gameObject.SetActive(true);
                string _color = Utils.GetItemQualityContent(warPetData.Quality);
                UIManager.SetSprite(tmpTrans.GetComponent<UISprite>(), _color);
            }

            //解锁提示
            tmpTrans = trans.Find("AddTips");
			if (tmpTrans != null) 
			{
				tmpTrans.gameObject.SetActive(false);
			}

            //红点
            SetUnitRedPoint(trans, guid);
        }

        // A unit is hidden only when it is at max level and hiding is on; the result is returned
        // for Init's visible count.
        bool isShow = (!maxState || !Disappear);
        trans.gameObject.SetActive(isShow);


        return isShow;
    }

    /// <summary>
    /// Red point when a skill of this pet can level up, or when this is the shown pet and it has a
    /// skill to learn.
    /// </summary>
    void SetUnitRedPoint(Transform trans, long guid)
    {
        Transform redPoint = trans.Find("RedPoint");
        if (redPoint != null)
        {
            bool unLockShowNewSkill = false;
            if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == guid)
            {
                unLockShowNewSkill = WarPetData.CanShowRedPointOfShowWarPetLearnSkill();
            }

            redPoint.gameObject.SetActive(WarPetData.WarPetSkillCanLevelUp(guid) || unLockShowNewSkill);
        }
    }

    /// <summary>
    /// Red point when WarPetData reports that a new pet can be unlocked.
    /// </summary>
    void SetLockUnitRedPoint(Transform trans)
    {
        Transform redPoint = trans.Find("RedPoint");
        if (redPoint != null)
        {
            redPoint.gameObject.SetActive(WarPetData.CanUnLockWarPet());
        }
    }

    bool IsSelect(long id)
    {
        return Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == id;
    }

    #region 右边
    /// <summary>
    /// Rebuilds the fake model only when there is none or its ID differs from the row's FakeObjId,
    /// so reselecting a pet with the same model keeps the current one and its idle animation.
    /// </summary>
    void UpdateModel()
    {
        FB_WarPetBase warPetDataBase = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warPetDataBase == null)
        {
            return;
        }

        if (FakeObj.FakeObjectById == null || FakeObj.FakeObjectById.Id != warPetDataBase.FakeObjId)
        {
            FakeObj.initFakeObject(warPetDataBase.FakeObjId, GameManager.gameManager.ActiveScene.FakeObjTrans
                , GameDefine_Globe.EFakeObjType.MainPlayer, -1, -1, -1, -1, -1, -1, -1
                , EFakeObjActivityAvatarType.Type_UIShow);
            FakeObj.PlayLeisureAnim(true);
        }

        UIManager.SetLabel(Name, warPetDataBase.Name);
    }

    /// <summary>
    /// Computes combat power from CurId's level row, star bonus and equipment and shows it; a
    /// missing base or level row leaves the previous value on screen.
    /// </summary>
    void UpdateCombatValue()
    {
        FB_WarPetBase warPetDataBase = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warPetDataBase == null)
        {
            return;
        }

        // Levels of 0 or below use level 1, so pets that are not unlocked show level 1 stats.
        int CurLevel = WarPetData.GetWarPetLevelByGuid(CurId);
        if (CurLevel <= 0)
        {
            CurLevel = 1;
        }

        // The level row key is TabId * 1000 + level; TabId 12 at level 7 reads row 12007.
        FB_WarPetLevelUp warPetLevelUpData = FB_WarPetLevelUpProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId) * 1000 + CurLevel);
        if (warPetLevelUpData == null)
        {
            return;
        }

        FB_WarPetRandomStar warPetRandomStar = FB_WarPetRandomStarProvider.Instance.GetDataById(1);
        int nStarCount = WarPetData.GetWarPetStarCountByGuid(CurId);
        float nAttributeAddValue = 0;			//属性增加值
        // Looks up the star count in row 1's star list and takes the matching multiplier in
        // ten-thousandths, so 2500 gives 0.25; a later match overwrites an earlier one, and no
        // match leaves 0.
        if (nStarCount > 0)
        {
            for (int i = 0; i < warPetRandomStar.StarListLength; i++)
            {
                if (warPetRandomStar.GetStarList(i) == nStarCount)
                {
                    nAttributeAddValue = warPetRandomStar.GetAttributeMultiplierList(i) / 10000f;
                }
            }
        }

        float totaCombat = 0;
        // Each attribute adds value * Ratio, scaled by 1 + bonus when the pet has stars: value
        // 100, Ratio 2 and bonus 0.25 give 250. Values of -1 and attributes without a power row
        // add nothing.
        for (int i = 0; i < warPetLevelUpData.AttrValListLength; i++)
        {
            if (warPetLevelUpData.GetAttrValList(i) == -1)
            {
                continue;
            }
            FB_AttrPowerBase _powerData = FB_AttrPowerBaseProvider.Instance.GetDataById(warPetLevelUpData.GetAttrIdList(i)); ;
            if (_powerData != null)
            {
                if (nStarCount > 0)
                {
                    float val = warPetLevelUpData.GetAttrValList(i) * _powerData.Ratio;
                    val += val * nAttributeAddValue;

                    totaCombat += val;
                }
                else
                {
                    float val = warPetLevelUpData.GetAttrValList(i) * _powerData.Ratio;
                    totaCombat += val;
                }

            }
        }
            
        SMDWarPetData _dataTemp = WarPetData.GetWarPetUnitByGuid(CurId);
        if (_dataTemp != null)
        {
            for (int i = 0; i < _dataTemp.EquipedList.Count; ++i)
            {
                totaCombat += WarPetData.GetEquipCombat(_dataTemp.EquipedList[i]);
            }
        }

        // The float total is cast to long, dropping any fraction.
        CombatList.SetCombat((long)totaCombat, false);
    }

    /// <summary>
    /// Skips both updates when CurId has no table row.
    /// </summary>
    void UpdateRightPanel()
    {
        FB_WarPetBase warPetDataBase = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
        if (warPetDataBase == null)
        {
            return;
        }

        UpdateCombatValue();
        UpdateBtn();
    }


    #endregion
    #region 选List位置.

    /// <summary>
    /// Toggles the quality drop-down and turns its arrow 180 degrees while the list is open.
    /// </summary>
    public void OnSelectListClick0()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);
        m_popListPanel.gameObject.SetActive(!m_popListPanel.gameObject.activeSelf);
        m_popListSign.transform.localRotation = m_popListPanel.gameObject.activeSelf ? Quaternion.Euler(0, 0, 180) : Quaternion.Euler(0, 0, 0);
        GetAttrList().m_lstUIButton[1].GetComponent<UISprite>().color = Color.white;
    }

    /// <summary>
    /// Drop-down handlers 1 to 6 map to quality values 0 (all), 6, 5, 4, 3 and 2.
    /// </summary>
    public void OnSelectListClick1()
    {
        OnSelectListClick(0);
    }
    public void OnSelectListClick2()
    {
        OnSelectListClick(6);

    }
    public void OnSelectListClick3()
    {
        OnSelectListClick(5);

    }
    public void OnSelectListClick4()
    {
        OnSelectListClick(4);

    }
    public void OnSelectListClick5()
    {
        OnSelectListClick(3);

    }
    public void OnSelectListClick6()
    {
        OnSelectListClick(2);

    }
    /// <summary>
    /// Quality value last picked from the drop-down, 0 for all; Init passes it to SetHideAllState
    /// so a rebuild keeps the filter.
    /// </summary>
    private int CurrentIndex = 0;
	/// <summary>
	/// Each tab has two buttons of which one is active; an active Btn2 marks that tab as open,
	/// which OnWarPetBtnClick checks to decide what to refresh.
	/// </summary>
	public void SkillTabBtn1OnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		m_SkillTabBtn1.SetActive(false);
		m_SkillTabBtn2.SetActive(true);

		m_TianFuTabBtn1.SetActive(true);
		m_TianFuTabBtn2.SetActive(false);

		m_SkillPanel.SetActive(true);
		m_TianFuPanel.SetActive(false);

		UpdateSkillPanel();
	}

	/// <summary>
	/// Handler for Event_ShowTianFuTab; opens the talent tab exactly as a click would, sound
	/// included.
	/// </summary>
	public void SelectTianFuBtn()
	{
		TianFuTabBtnOnClick();
	}

	/// <summary>
	/// The panels themselves are switched in UpdateTianFuPanel, after the talent icons are filled.
	/// </summary>
	public void TianFuTabBtnOnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
		m_SkillTabBtn1.SetActive(true);
		m_SkillTabBtn2.SetActive(false);

		m_TianFuTabBtn1.SetActive(false);
		m_TianFuTabBtn2.SetActive(true);

		UpdateTianFuPanel();
	}

	void UpdateSkillPanel_Sound()
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(21004, 1f);
		UpdateSkillPanel();
	}

	/// <summary>
	/// Redraws the nine skill slots for CurId in three steps: all are reset to locked without red
	/// points, slots holding server skill data are unlocked, and each slot still locked is either
	/// made learnable when the pet's level reaches its limit row or locked with that row.
	/// </summary>
	void UpdateSkillPanel()
	{
		long csGuid = CurId;
		for (int i = 0; i < warPetSkillItems.Length; i++)
		{
			warPetSkillItems[i].isUnLock = false;
			warPetSkillItems[i].redPoint.SetActive(false);
		}

		List<SMDWarPetSkillData> pSkillDataList = WarPetData.GetWarPetSkillData(csGuid);
		for (int i = 0; i < pSkillDataList.Count; i++)
		{
			int nComponentId = pSkillDataList[i].Component;
			// Component is used directly as the slot index, so it has to be 0 to 8.
			warPetSkillItems[nComponentId].SetUnLock(pSkillDataList[i], csGuid);
		}

		List<FB_WarPetSkillLimit> fB_WarPetSkillLimits = FB_WarPetSkillLimitProvider.Instance.ListData;
		int nOwnWarPetLevel = WarPetData.GetWarPetLevelByGuid(csGuid);
		// Limit rows are read by list position, so the limit table needs at least nine rows in
		// slot order.
		for (int i = 0; i < 9; i++)
		{
			if (warPetSkillItems[i].isUnLock == false)
			{
				if (nOwnWarPetLevel >= fB_WarPetSkillLimits[i].LimitLevel)
				{
					warPetSkillItems[i].SetCanUnLock();

					// Learn red points appear only for the shown pet: slot 0 uses the active-skill
					// check and the other slots the passive check.
					if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurId)
					{
						if (i == 0)
						{
							//主动技能(只有一个激活格)
							warPetSkillItems[i].SetRedPointOfLearSkillToShowWarPetId(WarPetData.CanShowLearnActiveSkiiRedPoint());
						}
						else
						{
							//被动技能(除了激活格)
							warPetSkillItems[i].SetRedPointOfLearSkillToShowWarPetId(WarPetData.CanShowLearnPassiveSkiiRedPoint());
						}
					}
				}
				else
				{
					warPetSkillItems[i].SetLock(fB_WarPetSkillLimits[i]);
				}
			}
		}
		// The tab red point shows only when the selected pet is the shown one.
		m_SkillTabRedPoint.SetActive(WarPetData.CanShowRedPointOfShowWarPetLearnSkill() && CurId == Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId);
    }

	/// <summary>
	/// The add icon's name is parsed as the slot number passed to the learn panel; the icon is
	/// remembered so the learn effect event can play on its parent.
	/// </summary>
	public void OnAddSkillIconClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		int nComponentId = -1;
		if (int.TryParse(go.name, out nComponentId))
		{
			warPetSkillLearnPanel.InitSkillItems(CurId, nComponentId);

			UIAnimationUtil.AddPopUIAnimation(1, m_SkillLearnPanel);

			m_LastSelectAddSkillObj = go;
		}
	}

	/// <summary>
	/// Handler for Event_Effect_SkillLevelUp; plays once on the slot of the last add icon and
	/// forgets it, so a second event without a new click plays nothing.
	/// </summary>
	void ShowEffect_SkillLevelUp()
	{
		if (m_LastSelectAddSkillObj != null)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZC_JNXX_01_TIP", m_LastSelectAddSkillObj.transform.parent.gameObject, 0, "tfxx_01", 1000);
			m_LastSelectAddSkillObj = null;
		}
	}

	/// <summary>
	/// The skill icon's name holds the skill ID; the level-up panel is animated open and then
	/// filled for CurId.
	/// </summary>
	public void OnUnLockSkillIconClick(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
		int skillId = -1;
		if (int.TryParse(go.name, out skillId))
		{
			UIAnimationUtil.AddPopUIAnimation(1, m_SkillLevelUpPanel);
			warPetSkillLevelUpPanel.Init(CurId, skillId);
		}
	}

	public void OnCloseSkillIconClick()
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22002, 1f);
		m_SkillLearnPanel.gameObject.SetActive(false);
		warPetSkillLearnPanel.HideAllSkillItems();
	}

	public void OnCloseSkillLevelUpIconClick()
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22002, 1f);
		m_SkillLevelUpPanel.gameObject.SetActive(false);
	}

	void UpdateTianFuPanel()
	{
		UpdateTianFuSkill();
		m_SkillPanel.SetActive(false);
		m_TianFuPanel.SetActive(true);
	}

	/// <summary>
	/// Clears all random talent icons, then fills the two fixed slots from the pet's passive skill
	/// and fixed talent rows, and up to eight random slots from the pet's non-fixed talents. Slot
	/// names are set to the IDs that the tip handlers parse. When CurId has no table row it returns
	/// right after the clearing.
	/// </summary>
	void UpdateTianFuSkill()
	{
		for (int i = 0; i < m_RandomTianFuGridTr.childCount; i++)
		{
			m_RandomTianFuGridTr.GetChild(i).transform.GetChild(0).GetComponent<UISprite>().spriteName = "";
		}

		FB_WarPetBase fB_WarPetBase = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId));
		if (fB_WarPetBase == null)
		{
			return;
		}
		FB_PassiveSkillBase fB_PassiveSkillBase = FB_PassiveSkillBaseProvider.Instance.GetDataById(fB_WarPetBase.PassiveSkilId);
		m_GuYouTianFu01.name = fB_PassiveSkillBase.ID.ToString();
		UIManager.SetSkillIcon(m_GuYouTianFu01.transform.GetChild(0).gameObject.GetComponent<UISprite>(), (fB_PassiveSkillBase.Icon), 0);
		UIEventListener.Get(m_GuYouTianFu01).onClick = PassiveSkillClick;

		FB_WarPetTalent fB_PetTalent = FB_WarPetTalentProvider.Instance.GetDataById(fB_WarPetBase.FixedTalent);
		m_GuYouTianFu02.name = fB_PetTalent.ID.ToString();
		UIManager.SetSkillIcon(m_GuYouTianFu02.transform.GetChild(0).gameObject.GetComponent<UISprite>(), (fB_PetTalent.Icon), 0);
		UIEventListener.Get(m_GuYouTianFu02).onClick = TalentSkillClick;

		List<SMDWarPetTalentData> pTianFuList = WarPetData.GetTianFuList(CurId);
		List<SMDWarPetTalentData> pTianFuRandomList = new List<SMDWarPetTalentData>();
		for (int i = 0; i < pTianFuList.Count; i++)
		{
			if (pTianFuList[i].IsFixed == false)
			{
				pTianFuRandomList.Add(pTianFuList[i]);
			}
		}

		GameObject child = null;
		int curIndex = 0;
		// All eight random slots are activated; slots past the talent count stay blank with no
		// click handler, and talents past the eighth are not shown.
		for (int i = 0; i < 8; i++)
		{
			child = null;
			if (curIndex < m_RandomTianFuGridTr.childCount)
			{
				child = m_RandomTianFuGrid.GetChild(curIndex).gameObject;
			}
			else
			{
				child = Object.Instantiate(m_RandomTianFuPrefab, m_RandomTianFuGridTr) as GameObject;
			}
			if (child != null)
			{
				child.SetActive(true);
				child.transform.GetChild(0).GetComponent<UISprite>().spriteName = "";
				UIEventListener.Get(child).onClick = null;
				if (i < pTianFuRandomList.Count)
				{
					child.name = pTianFuRandomList[i].TalentTabId.ToString();
					SetTianFuItem(child, pTianFuRandomList[i].TalentTabId);
				}
			}

			curIndex++;
		}
		m_RandomTianFuGrid.Reposition();

	}

	/// <summary>
	/// -1 marks an empty talent and only blanks the icon.
	/// </summary>
	void SetTianFuItem(GameObject go, int warPetTalentId)
	{
		if (warPetTalentId == -1)
		{
			go.transform.GetChild(0).gameObject.GetComponent<UISprite>().spriteName = "";
			return;
		}

		FB_WarPetTalent _data = FB_WarPetTalentProvider.Instance.GetDataById(warPetTalentId);
		UIManager.SetSkillIcon(go.transform.GetChild(0).gameObject.GetComponent<UISprite>(), (_data.Icon), 0);
		UIEventListener.Get(go).onClick = TalentSkillClick;
	}

	/// <summary>
	/// Converts the icon's world position into the first UIRoot's local space and shifts it by
	/// -235, -130 to place the passive skill tip.
	/// </summary>
	void PassiveSkillClick(GameObject go)
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
		int sId = -1;
		if (int.TryParse(go.name, out sId))
		{
			Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
			pos.x -= 235;
			pos.y -= 130;
			Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetPassiveSkill, pos, sId, -1, 1, false);
		}
	}

	/// <summary>
	/// Same as PassiveSkillClick but with offset -230, -70 and the random-skill tip type.
	/// </summary>
	void TalentSkillClick(GameObject go)
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
		int sId = -1;
		if (int.TryParse(go.name, out sId))
		{
			Vector3 pos = UIRoot.list[0].transform.InverseTransformPoint(go.transform.position);
			pos.x -= 230;
			pos.y -= 70;
			Singleton<TipsManager>.Instance.ShowWarPetSkillTips(SkillTipType.WarPetRandomSkill, pos, sId, -1, 1, false);
		}
	}

	/// <summary>
	/// Learning talents is refused for the shown pet; NeedCount is reset before Init so each
	/// opening starts at 0.
	/// </summary>
	void TianFuLearnBtnClick()
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22021, 1f);
		if (Singleton<ObjManager>.GetInstance().MainPlayer.ShowWarPetId == CurId)
		{
			MessageTipManager.ShowTips(30008088);
			return;
		}
		tianFuLearnPanel.NeedCount = 0;
		tianFuLearnPanel.Init(CurId);
		m_TianFuLearnPanel.SetActive(true);
	}

	/// <summary>
	/// Closing also resets the learn panel's state for the next opening.
	/// </summary>
	void TianFuLearnCloseBtnClick()
	{
		GameManager.Instance.SoundManager.PlaySoundEffect(22002, 1f);
		m_TianFuLearnPanel.SetActive(false);
		tianFuLearnPanel.ResetTianFuLeranPanel();
	}

	/// <summary>
	/// Records a UI cache entry with 585 and 2, the same call OnEnable makes, before opening UI
	/// 587.
	/// </summary>
	void TianFuGetBtnClick()
	{
		UIManager.AddCacheUIInfoToUI(585, 2);
		UIManager.ShowUI(587);
	}

	/// <summary>
	/// Stores the quality so later Init calls keep it, applies it, then closes the drop-down and
	/// resets its arrow.
	/// </summary>
	void OnSelectListClick(int index)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(21042, 1f);

        CurrentIndex = index;
        SelectFunction(index);
        m_popListPanel.gameObject.SetActive(false);
        m_popListSign.transform.localRotation = Quaternion.Euler(0, 0, 0);
    }
    /// <summary>
    /// Maps the quality to its label string, leaving dictId at -1 for a value outside the enum,
    /// then filters the list and reselects through ChoseBtn because the old unit may now be hidden.
    /// </summary>
    void SelectFunction(int index)
    {
        SelectWarPetType type = (SelectWarPetType)index;
        
        int dictId = -1;
        switch (type)
        {
            case SelectWarPetType.ALL:
                {
                    dictId = 2001040;
                }
                break;
            case SelectWarPetType.GOLDEN:
                {
                    dictId = 2001041;

                }
                break;
            case SelectWarPetType.RED:
                {
                    dictId = 2001042;

                }
                break;
            case SelectWarPetType.ORANGE:
                {
                    dictId = 2001043;
                }
                break;
            case SelectWarPetType.PURPLE:
                {
                    dictId = 2001044;

                }
                break;
            case SelectWarPetType.BLUE:
                {
                    dictId = 2001045;

                }
                break;
            case SelectWarPetType.WHITE:
                {
                    dictId = 2001046;

                }
                break;
        }
        UIManager.SetLabel(m_popListLabel, StrDictionary.GetClientDictionaryString(dictId));
        SetHideAllState(index);
        WarPetUnitList.Reposition();
        ChoseBtn();
    }

    /// <summary>
    /// Quality 0 shows every child except max-level hidden ones, LockUnit slots included since
    /// their names do not parse. Other values leave LockUnit slots as they are and show only guid
    /// units whose table Quality equals the value and that are not max-level hidden, so quality 4
    /// shows only quality 4 units.
    /// </summary>
    void SetHideAllState(int quality)
    {
        if (quality == 0)
        {
            for (int i = 0; i < WarPetUnitListTr.childCount; i++)
            {
                Transform child = WarPetUnitListTr.GetChild(i);
                int id = -1;
                child.gameObject.SetActive(!(int.TryParse(child.name, out id) && IsMaxLevelHidden(id)));
            }
            return;
        }
        else
        {
            for (int i = 0; i < WarPetUnitListTr.childCount; i++)
            {
                Transform child = WarPetUnitListTr.GetChild(i);
                int id = -1;//无双GUID
                if (int.TryParse(child.name, out id) == false)
                {
                    continue;
                }
                int enable = 1;
                if (quality == FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(id)).Quality)
                {
                    enable = 0;
                }

                if (enable == 0 && !IsMaxLevelHidden(id))
                {
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);

                }
            }
        }
    }

    /// <summary>
    /// True only while hiding is on and the pet's level has reached its table MaxLevel; pets
    /// without a row are never hidden.
    /// </summary>
    private bool IsMaxLevelHidden(long guid)
    {
        if (!Disappear)
        {
            return false;
        }
        FB_WarPetBase data = FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(guid));
        return data != null && WarPetData.GetWarPetLevelByGuid(guid) >= data.MaxLevel;
    }

    /// <summary>
    /// Refreshes red points on guid units only; LockUnit slots keep theirs.
    /// </summary>
    void UpdateRedPoint()
    {
        for (int i = 0; i < WarPetUnitListTr.childCount; i++)
        {
            Transform child = WarPetUnitListTr.GetChild(i);
            int id = -1;//无双GUID
            if (int.TryParse(child.name, out id) == false)
            {
                continue;
            }
            SetUnitRedPoint(child, id);
        }
    }

    /// <summary>
    /// Shows the inheritance panel for CurId only when it has a table row.
    /// </summary>
    void ShowChuanChengPanel()
    {
        if (FB_WarPetBaseProvider.Instance.GetDataById(WarPetData.GetWarPetTabIdByGuid(CurId)) == null)
		{
			return;
		}

		m_ChuanChengPanel.SetActive(true);
		chuanChengPanel.Init(CurId);
    }
    #endregion

}

#endregion
