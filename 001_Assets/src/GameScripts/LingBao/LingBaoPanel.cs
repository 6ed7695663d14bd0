/*
 * Drives a NGUI panel that lists LingBao entries grouped under type headers and, for the selected
 * entry, shows its model, attributes, costs, unlock requirement and red-point hints, and sends
 * unlock, level-up and QiLing requests to the server. Awake binds widgets by fixed index, builds
 * the combat display, registers events through OnEnable and then builds the two-level list in
 * Start via InitContent, which also picks the first selection. A selection runs from
 * OnLingBaoParentBtnClick to OnLingBaoItemBtnClick, which sets CurId and calls ShowLingBaoPanel,
 * ShowAttrInfo and one of the two tab methods. Server results come back as CEventManager events
 * whose handlers re-read LingBaoData and the config tables, where level rows are keyed by id *
 * 1000 + level. Update polls the fake-object scene each frame to grey out the model of a locked
 * entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Framework;
using Games.Item;
using GameMain;
using GameMain.GlobefDefine;
using Games.GlobeDefine;
using Shark;
using UnityEngine;
using Games.FakeObject;
using ClientConstDefine;

public class LingBaoPanel : ComponentBase
{	
    /// <summary>
    /// Four anchors filled from tObjs[17..20] in InitInspector; OnLevelUpSuccess spawns one effect
    /// at each of them.
    /// </summary>
    private UnityEngine.GameObject[] m_QiangHuaEffectPoints = new UnityEngine.GameObject[4];
    /// <summary>
    /// Anchors filled from tObjs[22..25]; SetEffect indexes this array by attribute position, so a
    /// unit's AttrList is expected to have at most four entries.
    /// </summary>
    private UnityEngine.GameObject[] m_QiLingEffectPoints = new UnityEngine.GameObject[4];

    /// <summary>
    /// Id of the selected entry, set in OnLingBaoItemBtnClick and read by the unlock, level-up,
    /// QiLing and decompose handlers. It stays -1 until an item is first selected, and
    /// SetLeftListRedPoint then queries LingBaoData with -1.
    /// </summary>
    private int CurId = -1;
    /// <summary>
    /// The lengths of these six label arrays fix the label index layout used in InitInspector, so
    /// changing a length shifts every later label index.
    /// </summary>
    private UILabel[] m_BaseAttrNames = new UILabel[3]{ null, null, null, };
    private UILabel[] m_BaseAttrValues = new UILabel[3]{ null, null, null, };
    private UILabel[] m_BaseAttrNextValues = new UILabel[3]{ null, null, null, };
    private UILabel[] m_QiLingAttrNames = new UILabel[4]{ null, null, null, null, };
    private UILabel[] m_QiLingAttrValues = new UILabel[4]{ null, null, null, null, };
    private UILabel[] m_QiLingRates = new UILabel[4]{ null, null, null, null, };

    /// <summary>
    /// The UITable whose direct children are the type headers; each header holds a "ChildList"
    /// whose children are the entry rows, named by their numeric ids.
    /// </summary>
    private UITable m_LingBaoList;
    private UIScrollView m_ScrollView;
    private UIItemCtrl m_ItemCtrl;

    private UnityEngine.GameObject m_LingBaoPrefab;

    private UnityEngine.GameObject m_UnlockGo;
    private UnityEngine.GameObject m_LevelGo;
    private UnityEngine.GameObject m_ItemGo;

    private UnityEngine.GameObject m_UnLockLevelRedPoint;
    private UnityEngine.GameObject m_UnLockItemRedPoint;
    private UnityEngine.GameObject m_QiLingRedPoint;
    private UnityEngine.GameObject m_LevelUpRedPoint;

    private UnityEngine.GameObject m_DecomposeRedPoint;

    /// <summary>
    /// Prefab instantiated once under m_combatRoot in Init; the CombatShow on that instance is kept
    /// in m_combatShow.
    /// </summary>
    private UnityEngine.GameObject m_combatPrearfab;
    private UnityEngine.GameObject m_combatRoot;

    private UILabel m_InfoLabel;
    private UILabel m_LingBaoLevelLabel;
    private UILabel m_LingBaoLevel;
    private UILabel m_lingBaoNextLevel;
    private UILabel m_lingBaoName;
    private UILabel m_PrivilegeStateLabel;

    private UITexture m_TexFakeObj;
    private UITexture m_bgTexture;

    private UIButton m_LevelBtn;
    private UIButton m_ItemBtn;

    /// <summary>
    /// Scroll step per header: OnLingBaoParentBtnClick scrolls by header index times this value, so
    /// opening the third header (index 2) gives an offset of 140.
    /// </summary>
    private const int m_Offset = 70;
    private int m_CurModelId;
    /// <summary>
    /// True when the shown model belongs to an unlocked entry; Update only greys models while this
    /// is false.
    /// </summary>
    private bool m_IsUnLockModel;
    /// <summary>
    /// Set once Update has found and greyed the current model, which stops the per-frame search;
    /// ShowBigIcon clears it for each new model.
    /// </summary>
    private bool m_IsFindModelTrans;
    /// <summary>
    /// Becomes true at the end of InitContent; until then OnEnable only registers events, because
    /// the list does not exist yet.
    /// </summary>
    private bool m_IsInitFinish = false;
    /// <summary>
    /// When true, expanding a header also selects its first row. Auto-selection clears it before
    /// clicking a specific header and row so the header click does not select row 0 first.
    /// </summary>
    private bool m_IsAutoSelectFirst = false;
    private FakeObject m_BigIcon = null;
    /// <summary>
    /// The header currently expanded, or null when none is; clicking the same header again
    /// collapses it and resets this to null.
    /// </summary>
    private GameObject LastClickGo = null;
    /// <summary>
    /// The row button of the selected entry. It is disabled to mark the selection and re-enabled,
    /// with its combat label recoloured, when another row is chosen.
    /// </summary>
    private UIButton LastClickButton = null;

    /// <summary>
    /// Colour strings handed to Utils.GetColorByString; the five UnLockColor values are also used
    /// as rate bands in ShowAttrInfo and as header and row colours by type.
    /// </summary>
    private const string m_LockColor = "818181";
    private const string m_BaseNameColor = "B8D7FF";
    private const string m_BaseAttrColor = "FBFFFF";
    private const string m_BaseAttrNextColor = "5FFFB9";
    private const string m_UnLockColor_White = "FFFFFF";
    private const string m_UnLockColor_Blue = "53C7FF";
    private const string m_UnLockColor_Purple = "FC70FF";
    private const string m_UnLockColor_Orange = "FAB76A";
    private const string m_UnLockColor_Red = "FF5D6B";

    /// <summary>
    /// Effect group name for the unlock effect, so StopUnLockEffect can remove it by group.
    /// </summary>
    private const string EFFECT_NAME_JIESUO = "WS_UI_lingbao_01_jiesuo";
    /// <summary>
    /// Property block reused by Update and SetBigIconUnLock. Each renderer's current block is read
    /// first, so only the two grey properties change and the shared material is left alone.
    /// </summary>
    private MaterialPropertyBlock m_prop;

    private CombatShow m_combatShow;
    /// <summary>
    /// Computed once in Awake and passed to both UIItemCtrl.ChangeItem calls.
    /// </summary>
    private int bitNum;

    private GameObject m_FakeObjEffectRoot;

    /// <summary>
    /// The pending delayed un-grey started by OnUnLockSuccess, kept so StopUnLockEffect can cancel
    /// it when another entry is selected.
    /// </summary>
    private IEnumerator m_unLockFakeObjCor = null;

    /// <summary>
    /// Set in InitContent when the panel is opened with an AutoSelectLevelUp or AutoSelectQiLing
    /// request; while either is set, ShowLingBaoPanel takes the tab from these flags instead of
    /// from the red points.
    /// </summary>
    private bool m_isFromUpUI_LevelUp;
    private bool m_isFromUpUI_QiLing;

    /// <summary>
    /// Shorthand for the shared player LingBao data; it is fetched again on every access, so it
    /// always reflects the current data pool.
    /// </summary>
    private LingBaoData LingBaoData
    {
        get
        {
            return GameManager.gameManager.PlayerDataPool.LingBaoData;
        }
    }

	/// <summary>
	/// Order matters: InitInspector must bind widgets before Init clears labels and adds the combat
	/// prefab. OnEnable then runs with m_IsInitFinish still false, so it only registers events and
	/// updates the privilege button. Start builds the list and makes the first selection, and the
	/// frame timer drives Update.
	/// </summary>
	public override void Awake()
	{
        bitNum = Utils.GetBitNumOfItemShowTypeList(11300);

        InitInspector();
        Init();
        OnEnable();
        Start();
        CreateUpdateTimer(UpdateTimerType.FRAME);
    }

    /// <summary>
    /// Binds widgets by position in the attribute lists configured on the component, so these
    /// indices must match the order in which the objects, labels, sprites, textures and buttons are
    /// listed there.
    /// </summary>
    private void InitInspector()
    {
        AttributeList tAttr = GetAttrList();
        List<GameObject> tObjs = tAttr.m_lstGameObj;
        List<UILabel> tLabels = tAttr.m_lstLabel;
        List<UISprite> tSprites = tAttr.m_lstSprite;
        List<UITexture> tTextures = tAttr.m_lstTexture;
        List<UIButton> tButtons = tAttr.m_lstUIButton;

        m_prop = new MaterialPropertyBlock();

        m_LingBaoList = tObjs[0].GetComponent<UITable>();
        m_ScrollView = tObjs[1].GetComponent<UIScrollView>();
        // CheckAndAddComp attaches a UIItemCtrl to the object; the same is done for the QiLing
        // item below.
        m_ItemCtrl = CheckAndAddComp<UIItemCtrl>(tObjs[2]);

        m_LingBaoPrefab = tObjs[3];
        m_combatPrearfab = tObjs[4];
        m_combatRoot = tObjs[5];

        m_FakeObjEffectRoot = tObjs[6];

        m_UnlockGo = tObjs[7];
        m_LevelGo = tObjs[8];
        m_ItemGo = tObjs[9];

        m_UnLockLevelRedPoint = tObjs[10];
        m_UnLockItemRedPoint = tObjs[11];
        m_QiLingRedPoint = tObjs[12];
        m_LevelUpRedPoint = tObjs[13];

        m_DecomposeRedPoint = tObjs[14];

        // These fields are declared in the region near the end of the class.
        m_qiangHuaCost = tObjs[16];
        for (int i = 0; i < m_QiangHuaEffectPoints.Length; i++)
        {
            // i runs 0..3, so the four anchors come from tObjs[17] to tObjs[20].
            m_QiangHuaEffectPoints[i] = tObjs[17 + i];
        }
        m_qiangHuaMaxLevel = tObjs[21];
        for (int i = 0; i < m_QiLingEffectPoints.Length; i++)
        {
            m_QiLingEffectPoints[i] = tObjs[22 + i];
        }
        m_qiLingMaxLevel = tObjs[26];
        m_qiLingItemRoot = tObjs[27];
        m_qiLingItem = CheckAndAddComp<UIItemCtrl>(tObjs[28]);
        m_qiLingItemEffectRoot = tObjs[29];

        m_qiangHuaBtnUnSelect = tObjs[30];
        m_qiangHuaBtnSelect = tObjs[31];
        m_qiLingBtnUnSelect = tObjs[32];
        m_qiLingBtnSelect = tObjs[33];
        m_qiangHuaPanel = tObjs[34];
        m_qiLingPanel = tObjs[35];

        m_qiLingBtnRedPoint = tObjs[36];
        m_qiangHuaBtnRedPoint = tObjs[37];

        m_lingBaoName = tLabels[0];
        m_InfoLabel = tLabels[1];
        m_LingBaoLevelLabel = tLabels[2];
        m_LingBaoLevel = tLabels[3];
        // Label layout: 0..3 are single labels, base names take 4..6, base values 7..9, QiLing
        // names 10..13, QiLing values 14..17, rates 18..21, the next-level label 22, next-level
        // base values 23..25, then the cost label 26 and privilege label 27.
        for (int i = 0; i < m_BaseAttrNames.Length; i++)
        {
            m_BaseAttrNames[i] = tLabels[4 + i];
        }
        for (int i = 0; i < m_BaseAttrValues.Length; i++)
        {
            m_BaseAttrValues[i] = tLabels[4 + m_BaseAttrNames.Length + i];
        }
        for (int i = 0; i < m_QiLingAttrNames.Length; i++)
        {
            m_QiLingAttrNames[i] = tLabels[4 + m_BaseAttrNames.Length + m_BaseAttrValues.Length + i];
        }
        for (int i = 0; i < m_QiLingAttrValues.Length; i++)
        {
            m_QiLingAttrValues[i] = tLabels[4 + m_BaseAttrNames.Length + m_BaseAttrValues.Length + m_QiLingAttrNames.Length + i];
        }
        for (int i = 0; i < m_QiLingRates.Length; i++)
        {
            m_QiLingRates[i] = tLabels[4 + m_BaseAttrNames.Length + m_BaseAttrValues.Length + m_QiLingAttrNames.Length + m_QiLingAttrValues.Length + i];
        }
        m_lingBaoNextLevel = tLabels[22];
        for (int i = 0; i < m_BaseAttrNextValues.Length; i++)
        {
            m_BaseAttrNextValues[i] = tLabels[23 + i];
        }
        m_qiangHuaCostLabel = tLabels[26];
        m_PrivilegeStateLabel = tLabels[27];

        m_qiLingCostIcon = tSprites[0];

        m_TexFakeObj = tTextures[0];
        m_bgTexture = tTextures[1];

        m_LevelBtn = tButtons[0];
        m_ItemBtn = tButtons[1];

        // Both unlock buttons share one handler, since the unlock request only needs CurId and the
        // type-specific checks are done in LingBaoData.CanUnLockLingBao.
        tButtons[0].onClick.Add(new EventDelegate(OnUnLockBtnClick));
        tButtons[1].onClick.Add(new EventDelegate(OnUnLockBtnClick));

        // Tab buttons go through wrappers that add a click sound; automatic tab changes call
        // QiangHuaBtnOnClick or QiLingBtnOnClick directly without sound.
        tButtons[2].onClick.Add(new EventDelegate(ChangeQianghuaTab));
        tButtons[3].onClick.Add(new EventDelegate(ChangeQiLingTab));

        m_decomposeBtn = tButtons[4];
        m_decomposeBtn.onClick.Add(new EventDelegate(OnDecomposeBtnClick));

        m_qiLingBtn = tButtons[5];
        m_qiLingBtn.onClick.Add(new EventDelegate(OnQiLingBtnClick));

        m_qiangHuaBtn = tButtons[6];
        m_qiangHuaBtn.onClick.Add(new EventDelegate(OnLevelUpBtnClick));

        // Privilege button; CheckPrivilege shows or hides it through the same list index 7.
        tButtons[7].onClick.Add(new EventDelegate(OnClickPrivilege));
    }

    /// <summary>
    /// Builds the list first so that SetLeftListRedPoint has rows to update.
    /// </summary>
    void Start()
    {
        InitContent();
        SetLeftListRedPoint();
    }

    /// <summary>
    /// Runs each frame but does work only for a locked model that has not yet been found. The model
    /// may not be in the fake-object hierarchy when ShowBigIcon returns, so it looks for
    /// TransformOff/&lt;m_CurModelId&gt;/Model every frame until it exists.
    /// </summary>
    public override void Update()
    {
        if (!m_IsUnLockModel)
        {
            if (m_IsFindModelTrans) return;

            Transform tTrans = GameManager.gameManager.ActiveScene.FakeObjRoot.transform.Find("TransformOff");
            if (tTrans == null)
            {
                return;
            }

            tTrans = tTrans.Find(m_CurModelId.ToString());
            if (tTrans == null)
            {
                return;
            }

            tTrans = tTrans.Find("Model");
            if (tTrans == null)
            {
                return;
            }

            // Marked as found before greying, so the greying runs once per model.
            m_IsFindModelTrans = true;

            // GrayRange 1 with GrayPow 0 greys every skinned mesh, including inactive children;
            // SetBigIconUnLock sets GrayRange back to 0.
            SkinnedMeshRenderer[] skinMeshes = tTrans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < skinMeshes.Length; i++)
            {
                skinMeshes[i].GetPropertyBlock(m_prop);
                m_prop.SetFloat(ShaderProp.GrayRange, 1f);
                m_prop.SetFloat(ShaderProp.GrayPow, 0f);
                skinMeshes[i].SetPropertyBlock(m_prop);
            }

            // The Bone001 child is hidden while locked and shown again by SetBigIconUnLock.
            tTrans = tTrans.Find("Bone001");
            if (tTrans != null)
            {
                tTrans.gameObject.SetActive(false);
            }

            // ShowBigIcon hid the texture for locked models, so it is revealed only now, after
            // greying, and the model is not shown in colour for a frame.
            m_TexFakeObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Re-shows the model on each enable. After initial setup it collapses all headers and makes a
    /// fresh selection, then registers the five event handlers that OnDisable removes again.
    /// </summary>
    public override void OnEnable()
	{
        if (m_BigIcon != null)
        {
            m_BigIcon.ShowFakeObj();
        }

        if (m_IsInitFinish)
        {
            SetAllParentChildFalse(null);
            LastClickGo = null;

            // A pending item request takes priority; it is consumed by resetting ItemSelectId to
            // -1 so it is not applied again on the next enable.
            if (GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId != -1)
            {
                ItemSelect(GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId);
                GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId = -1;
            }
            else
            {
                AutoSelectUnLock();
            }

            // Restored after auto-selection so that later manual header clicks again select the
            // header's first row.
            m_IsAutoSelectFirst = true;

            SetLeftListRedPoint();
        }

        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingBaoUnLockSuccess, OnUnLockSuccess);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingBaoLevelUpSuccess, OnLevelUpSuccess);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_LingBaoQiLingSuccess, OnQiLingSuccess);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateLingBaoRedPoint, SetLeftListRedPoint);
        CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateInfoAfterLingBaoDecompose, UpdateInfoAfterDecompose);

        CheckPrivilege();
    }

	/// <summary>
	/// Hides the model with false; OnDestroy passes true instead. It also removes the same handlers
	/// OnEnable added, so enable and disable stay paired.
	/// </summary>
	public override void OnDisable()
    {
        if(m_BigIcon != null)
        {
            m_BigIcon.HideFakeObj(false);
        }

        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingBaoUnLockSuccess, OnUnLockSuccess);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingBaoLevelUpSuccess, OnLevelUpSuccess);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_LingBaoQiLingSuccess, OnQiLingSuccess);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateLingBaoRedPoint, SetLeftListRedPoint);
        CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateInfoAfterLingBaoDecompose, UpdateInfoAfterDecompose);
    }
    
    /// <summary>
    /// Calls OnDisable to make sure handlers are removed, then hides the model with true and drops
    /// widget references.
    /// </summary>
    public override void OnDestroy()
    {
        OnDisable();

        if (m_BigIcon != null)
        {
            m_BigIcon.HideFakeObj(true);
        }

        m_LingBaoList = null;
        m_ScrollView = null;
        m_ItemCtrl = null;
        m_LingBaoPrefab = null;
        m_UnlockGo = null;
        m_LevelGo = null;
        m_ItemGo = null;

        m_UnLockLevelRedPoint = null;
        m_UnLockItemRedPoint = null;
        m_QiLingRedPoint = null;
        m_LevelUpRedPoint = null;
        m_DecomposeRedPoint = null;

        m_InfoLabel = null;
        m_LingBaoLevelLabel = null;
        m_LingBaoLevel = null;
        m_lingBaoNextLevel = null;

        m_BaseAttrNames = null;
        m_BaseAttrValues = null;
        m_BaseAttrNextValues = null;
        m_QiLingAttrNames = null;
        m_QiLingAttrValues = null;
        m_QiLingRates = null;

        m_TexFakeObj = null;

        m_LevelBtn = null;
        m_ItemBtn = null;
    }

    /// <summary>
    /// Hides all three unlock-state groups until an entry is shown, clears attribute texts and
    /// instantiates the combat display once under m_combatRoot.
    /// </summary>
    private void Init()
    {
        m_UnlockGo.SetActive(false);
        m_LevelGo.SetActive(false);
        m_ItemGo.SetActive(false);

        ClearLabel();

        GameObject combatObj = NGUITools.AddChild(m_combatRoot, m_combatPrearfab);
        m_combatShow = CheckAndAddComp<CombatShow>(combatObj);
    }

    /// <summary>
    /// Builds the two-level list from config: one header per FB_LingBaoType row, reusing existing
    /// table children before instantiating m_LingBaoPrefab, then one row per FB_LingBaoBase row
    /// under the header named after its Type.
    /// </summary>
    private void InitContent()
    {
        int index = 0;
        List<FB_LingBaoType> tParentList = FB_LingBaoTypeProvider.Instance.ListData;
        for (int i = 0; i < tParentList.Count; i++)
        {
            GameObject tObj = null;
            if (index < m_LingBaoList.transform.childCount)
            {
                tObj = m_LingBaoList.transform.GetChild(index).gameObject;
            }
            else
            {
                tObj = GameObject.Instantiate(m_LingBaoPrefab, m_LingBaoList.transform);
            }
            ResetLingBaoParent(tObj.transform, tParentList[i]);

            // Headers are named by type Id so that the second loop can find them with
            // Find(Type.ToString()).
            tObj.name = tParentList[i].Id.ToString();

            index++;
        }

        // Tracks the Type of the previous base row; the first row of each run of equal Types
        // reuses the header's template row 0, and later rows clone it. For Types 1, 1, 2 the first
        // row renames template 1, the second clones it, and the third renames template 2. Rows of
        // one Type must therefore be contiguous in ListData, since a Type seen again later would
        // count as new and rename row 0 again.
        int type = -1;
        List<FB_LingBaoBase> tChildList = FB_LingBaoBaseProvider.Instance.ListData;
        for (int i = 0; i < tChildList.Count; i++)
        {
            Transform tParent = m_LingBaoList.transform.Find(tChildList[i].Type.ToString());
            // Base rows whose Type has no header are skipped.
            if (tParent == null) continue;

            Transform tParentTrans = tParent.transform.Find("ChildList");
            if (tParentTrans != null)
            {
                ResetLingBaoItem(tParentTrans, tChildList[i], type != tChildList[i].Type);
            }

            type = tChildList[i].Type;
        }

        // Set before selecting, because the selection below goes through the same code paths that
        // OnEnable uses later.
        m_IsInitFinish = true;

        // Selection priority on first build is: a pending item id, then a level-up request, then a
        // QiLing request, then the first unlockable entry. Each request is consumed once used.
        if (GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId != -1)
        {
            ItemSelect(GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId);
            GameManager.gameManager.PlayerDataPool.LingBaoData.ItemSelectId = -1;
        }
        else if (GameManager.gameManager.PlayerDataPool.LingBaoData.AutoSelectLevelUp)
        {
            m_isFromUpUI_LevelUp = true;
            AutoSelectLevelUp();
            GameManager.gameManager.PlayerDataPool.LingBaoData.AutoSelectLevelUp = false;
        }
        else if (GameManager.gameManager.PlayerDataPool.LingBaoData.AutoSelectQiLing)
        {
            m_isFromUpUI_QiLing = true;
            AutoSelectQiLing();
            GameManager.gameManager.PlayerDataPool.LingBaoData.AutoSelectQiLing = false;
        }
        else
        {
            AutoSelectUnLock();
        }

        m_IsAutoSelectFirst = true;
    }

    /// <summary>
    /// Selects the first row, in list order, whose unlock red point is on; it clicks its header
    /// with auto-select off and then the row itself. If none is found, it expands the first header
    /// with auto-select on, which selects that header's first row.
    /// </summary>
    private void AutoSelectUnLock()
    {
        if(m_LingBaoList.transform.childCount > 0)
        {
            for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
            {
                Transform tParent = m_LingBaoList.transform.GetChild(i);

                if (tParent == null) continue;

                Transform tParentTrans = tParent.Find("ChildList");
                if (tParentTrans == null) continue;

                for (int j = 0; j < tParentTrans.childCount; j++)
                {
                    Transform tChild = tParentTrans.GetChild(j);

                    int tId = -1;
                    // A row whose name is not an integer ends the whole search, including the
                    // first-header fallback below.
                    if(!int.TryParse(tChild.name, out tId))
                    {
                        return;
                    }

                    bool tIsRed = LingBaoData.CheckUnLockRedPoint(tId);
                    if (tIsRed)
                    {
                        m_IsAutoSelectFirst = false;

                        OnLingBaoParentBtnClick(tParent.gameObject);
                        OnLingBaoItemBtnClick(tChild.gameObject);

                        return;
                    }
                }
            }
            // Fallback for when no row has an unlock red point.
            Transform tParentTrans0 = m_LingBaoList.transform.GetChild(0);
            if (tParentTrans0 != null)
            {
                m_IsAutoSelectFirst = true;
                OnLingBaoParentBtnClick(tParentTrans0.gameObject);
            }
            // Pulls the scroll view back inside its bounds after the header opened.
            m_ScrollView.RestrictWithinBounds(true);
        }
    }

    /// <summary>
    /// Same search as AutoSelectUnLock, but driven by the level-up red point.
    /// </summary>
    private void AutoSelectLevelUp()
    {
        if (m_LingBaoList.transform.childCount > 0)
        {
            for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
            {
                Transform tParent = m_LingBaoList.transform.GetChild(i);

                if (tParent == null) continue;

                Transform tParentTrans = tParent.Find("ChildList");
                if (tParentTrans == null) continue;

                for (int j = 0; j < tParentTrans.childCount; j++)
                {
                    Transform tChild = tParentTrans.GetChild(j);

                    int tId = -1;
                    if (!int.TryParse(tChild.name, out tId))
                    {
                        return;
                    }

                    bool tIsRed = LingBaoData.CheckLevelUpRedPoint(tId);
                    if (tIsRed)
                    {
                        m_IsAutoSelectFirst = false;

                        OnLingBaoParentBtnClick(tParent.gameObject);
                        OnLingBaoItemBtnClick(tChild.gameObject);

                        return;
                    }
                }
            }
            Transform tParentTrans0 = m_LingBaoList.transform.GetChild(0);
            if (tParentTrans0 != null)
            {
                m_IsAutoSelectFirst = true;
                OnLingBaoParentBtnClick(tParentTrans0.gameObject);
            }
            m_ScrollView.RestrictWithinBounds(true);
        }
    }

    /// <summary>
    /// Same search again, driven by the QiLing red point.
    /// </summary>
    private void AutoSelectQiLing()
    {
        if (m_LingBaoList.transform.childCount > 0)
        {
            for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
            {
                Transform tParent = m_LingBaoList.transform.GetChild(i);

                if (tParent == null) continue;

                Transform tParentTrans = tParent.Find("ChildList");
                if (tParentTrans == null) continue;

                for (int j = 0; j < tParentTrans.childCount; j++)
                {
                    Transform tChild = tParentTrans.GetChild(j);

                    int tId = -1;
                    if (!int.TryParse(tChild.name, out tId))
                    {
                        return;
                    }

                    bool tIsRed = LingBaoData.CheckQiLingRedPoint(tId);
                    if (tIsRed)
                    {
                        m_IsAutoSelectFirst = false;

                        OnLingBaoParentBtnClick(tParent.gameObject);
                        OnLingBaoItemBtnClick(tChild.gameObject);

                        return;
                    }
                }
            }
            Transform tParentTrans0 = m_LingBaoList.transform.GetChild(0);
            if (tParentTrans0 != null)
            {
                m_IsAutoSelectFirst = true;
                OnLingBaoParentBtnClick(tParentTrans0.gameObject);
            }
            m_ScrollView.RestrictWithinBounds(true);
        }
    }

    /// <summary>
    /// Selects the first row for which LingBaoData.CheckUnLockItem matches the given item id.
    /// Unlike the auto-select methods, it has no fallback, so nothing is selected when no row
    /// matches.
    /// </summary>
    private void ItemSelect(int nItemId)
    {
        if (m_LingBaoList.transform.childCount > 0)
        {
            for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
            {
                Transform tParent = m_LingBaoList.transform.GetChild(i);

                if (tParent == null) continue;

                Transform tParentTrans = tParent.Find("ChildList");
                if (tParentTrans == null) continue;

                for (int j = 0; j < tParentTrans.childCount; j++)
                {
                    Transform tChild = tParentTrans.GetChild(j);

                    int tId = -1;
                    if (!int.TryParse(tChild.name, out tId))
                    {
                        return;
                    }

                    bool tIsRed = LingBaoData.CheckUnLockItem(tId, nItemId);
                    if (tIsRed)
                    {
                        m_IsAutoSelectFirst = false;

                        OnLingBaoParentBtnClick(tParent.gameObject);
                        OnLingBaoItemBtnClick(tChild.gameObject);

                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Creates the FakeObject once and reuses it for every later entry. It loads the model with the
    /// given id into the scene's fake-object transform and points the UI texture at the fake-object
    /// camera's render target.
    /// </summary>
    private void ShowBigIcon(int nId, bool bIsUnLock)
    {
        if (m_BigIcon == null)
        {
            m_BigIcon = new FakeObject();
        }
        // For a locked model the texture stays hidden until Update has greyed it.
        if (!bIsUnLock)
        {
            m_TexFakeObj.gameObject.SetActive(false);
        }
        m_BigIcon.initFakeObject(nId, GameManager.gameManager.ActiveScene.FakeObjTrans, GameDefine_Globe.EFakeObjType.MainPlayer);
        m_BigIcon.HideWeapons();
        m_TexFakeObj.mainTexture = GameManager.gameManager.ActiveScene.FakeObjRoot.GetComponent<Camera>().targetTexture;

        // Resetting these three fields restarts the greying search in Update for the new model.
        m_CurModelId = nId;
        m_IsUnLockModel = bIsUnLock;
        m_IsFindModelTrans = false;
    }

    /// <summary>
    /// Fills the panel for one entry: costs and QiLing item for unlocked entries, then name,
    /// background, the unlock-state group, model, combat value, red points and tab choice, and
    /// finally the attributes through ShowAttrInfo. A missing config row returns early and leaves
    /// the rest of the panel as it was.
    /// </summary>
    private void ShowLingBaoPanel(int nId)
    {
        bool bIsUnLock = false;
        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(nId);
        if (tLingBaoUnit == null)
        {
            bIsUnLock = false;
        }
        else
        {
            bIsUnLock = true;
        }

        // 基础
        FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(nId);
        if (tBase == null) return;
        // Type rows are keyed by the entry id divided by 10 with integer division, so an id of
        // 1203 looks up type 120.
        FB_LingBaoType tType = FB_LingBaoTypeProvider.Instance.GetDataById(nId / 10);
        if (tType == null) return;

        if (bIsUnLock)
        {
            FB_LingBaoQiLing tQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(tBase.Type);
            if (tQiLing == null) return;
            // Level rows are keyed by id * 1000 + level, so id 1203 at level 5 reads row 1203005.
            FB_LingBaoLevelUp tLingBaoLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level);
            if (tLingBaoLevelUp == null) return;

            m_MoneyType = tLingBaoLevelUp.MoneyType;
            m_MoneyCost = tLingBaoLevelUp.MoneyCost;
            m_ItemId = tQiLing.ItemId;
            m_ItemCount = tQiLing.ItemCount;

            SetMoneyCount(tLingBaoLevelUp.MoneyType, tLingBaoLevelUp.MoneyCost);
            SetMoneyIcon(tBase.Type);
            SetQiLingGo(tLingBaoUnit);
            SetQiLingBtn(tQiLing.ItemId, tQiLing.ItemCount);

            // Syncs m_MaxRate with the current rates: an attribute at exactly 10000 sets its flag,
            // any other non-negative rate clears it, and negative rates leave it unchanged.
            // SetEffect later compares against these flags to decide which attribute effects to
            // play.
            for (int i = 0; i < tLingBaoUnit.AttrList.Count; i++)
            {
                int tRate = tLingBaoUnit.AttrList[i].Rate;
                if (tRate >= 0)
                {
                    if (tRate == 10000)
                    {
                        if (!m_MaxRate[i])
                        {
                            m_MaxRate[i] = true;
                        }
                    }
                    else
                    {
                        m_MaxRate[i] = false;
                    }
                }
            }
            // Slots past the end of AttrList are cleared, so for 2 attributes slots 2 and 3 become
            // false.
            for (int i = 0; i < m_MaxRate.Length; i++)
            {
                if (i + 1 > tLingBaoUnit.AttrList.Count)
                {
                    m_MaxRate[i] = false;
                }
            }
        }
        else
        {
            // Locked entries have no QiLing item or QiLing max marker to show.
            m_qiLingItemRoot.SetActive(false);
            m_qiLingMaxLevel.SetActive(false);
        }

        m_lingBaoName.text = tBase.Name;
        // The background texture is loaded asynchronously through the ABManager task queue, by
        // path under Texture/LingBao/.
        GameManager.gameManager.ABManager.AddLoadTask(new TexutrueLoadTask("Texture/LingBao/" + tType.BgSpriteName, m_bgTexture, null));

        // CheckUnLock scans the owned list; the unit lookup is checked again before using it.
        if (CheckUnLock(nId))
        {
            if (LingBaoData.GetLingBaoUnitById(nId) == null)
            {
                return;
            }

            m_UnlockGo.SetActive(true);
            m_LevelGo.SetActive(false);
            m_ItemGo.SetActive(false);

            ShowBigIcon(tBase.FakeObjId, true);

            m_combatShow.SetCombat(LingBaoData.GetLingBaoCombatPower(nId));
        }
        else
        {
            // UnlockType 1 needs the entry UnlockParam at level UnlockParamSec; UnlockType 2 needs
            // UnlockParamSec of item UnlockParam. Other types show neither requirement group.
            int nUnLockType = tBase.UnlockType;
            if (nUnLockType == 1)
            {
                m_UnlockGo.SetActive(false);
                m_LevelGo.SetActive(true);
                m_ItemGo.SetActive(false);

                FB_LingBaoBase databaseGongWei = FB_LingBaoBaseProvider.Instance.GetDataById(tBase.UnlockParam);
                if (databaseGongWei == null) return;

                SMDLingBaoUnit tLingBaoUnitGongWei = LingBaoData.GetLingBaoUnitById(tBase.UnlockParam);
                if (tLingBaoUnitGongWei == null)
                {
                    m_LevelBtn.isEnabled = false;
                    // Dictionary string 25220 is used while the required level is not reached and
                    // 25228 once it is; both receive the required entry's name and level.
                    m_InfoLabel.text = StrDictionary.GetClientDictionaryString(25220, databaseGongWei.Name, tBase.UnlockParamSec);
                }
                else
                {
                    m_LevelBtn.isEnabled = tLingBaoUnitGongWei.Level >= tBase.UnlockParamSec;
                    if (tLingBaoUnitGongWei.Level < tBase.UnlockParamSec)
                    {
                        m_InfoLabel.text = StrDictionary.GetClientDictionaryString(25220, databaseGongWei.Name, tBase.UnlockParamSec);
                    }
                    else
                    {
                        m_InfoLabel.text = StrDictionary.GetClientDictionaryString(25228, databaseGongWei.Name, tBase.UnlockParamSec);
                    }
                }
                m_UnLockLevelRedPoint.SetActive(LingBaoData.CheckUnLockRedPoint(nId));
            }
            else if (nUnLockType == 2)
            {
                m_UnlockGo.SetActive(false);
                m_LevelGo.SetActive(false);
                m_ItemGo.SetActive(true);

                int tItemId = tBase.UnlockParam;
                int tCountNeed = tBase.UnlockParamSec;

                // A negative item id returns here, before the combat value, model, red points and
                // attributes are updated.
                if (tItemId < 0) return;

                int tCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tItemId);
                CItem cItem = new CItem();
                cItem.ItemId = tItemId;
                cItem.ItemCount = tCount;
                // The item control shows the owned count against the needed count and gets no
                // click action.
                m_ItemCtrl.ChangeItem(cItem, bitNum);
                m_ItemCtrl.SetNeedCount(tCountNeed);
                m_ItemCtrl.SetBtnOnClickNoneBtn();

                if (tCount < tCountNeed)
                {
                    m_ItemBtn.isEnabled = false;
                }
                else
                {
                    m_ItemBtn.isEnabled = true;
                }
                m_UnLockItemRedPoint.SetActive(LingBaoData.CheckUnLockRedPoint(nId));
            }

            // Locked entries still show their combat value and a greyed model.
            m_combatShow.SetCombat(LingBaoData.GetLingBaoCombatPower(nId));

            ShowBigIcon(tBase.FakeObjId, false);
            UpdateUnLockBtnState(nId);
        }

        // The tab button dots use the plain checks, while the panel dots below use the wider
        // IsShow helpers.
        m_qiLingBtnRedPoint.SetActive(LingBaoData.CheckQiLingRedPoint(nId));
        m_qiangHuaBtnRedPoint.SetActive(LingBaoData.CheckLevelUpRedPoint(nId));

        m_QiLingRedPoint.SetActive(IsShowQiLingRedPoint(nId));
        m_LevelUpRedPoint.SetActive(IsShowLevelUpRedPoint(nId));

        m_DecomposeRedPoint.SetActive(LingBaoData.CheckDecomposeRedPoint());

        // Without a shortcut request, the tab follows the panel dots: if both are on, the current
        // tab is kept, or tab 0 is used if none is set yet; if only one is on, its tab is chosen;
        // if neither is, the current tab is kept. With a shortcut, its tab is forced.
        if (!m_isFromUpUI_LevelUp && !m_isFromUpUI_QiLing)
        {
            if (m_QiLingRedPoint.activeSelf && m_LevelUpRedPoint.activeSelf)
            {
                if (mCurTabIndex < 0)
                    mCurTabIndex = 0;
            }
            else
            {
                if (m_LevelUpRedPoint.activeSelf)
                    mCurTabIndex = 0;
                if (m_QiLingRedPoint.activeSelf)
                    mCurTabIndex = 1;
            }
        }
        else
        {
            if (m_isFromUpUI_LevelUp)
                mCurTabIndex = 0;
            if (m_isFromUpUI_QiLing)
                mCurTabIndex = 1;
        }

        ShowAttrInfo(nId);
    }

    /// <summary>
    /// The level-up dot also lights for any pending decompose hint or for an unlockable entry.
    /// </summary>
    private bool IsShowLevelUpRedPoint(int nID)
    {
        return LingBaoData.CheckDecomposeRedPoint() || LingBaoData.CheckLevelUpRedPoint(nID) || LingBaoData.CheckUnLockRedPoint(nID);
    }

    /// <summary>
    /// The QiLing dot also lights for an unlockable entry.
    /// </summary>
    private bool IsShowQiLingRedPoint(int nID)
    {
        return LingBaoData.CheckQiLingRedPoint(nID) || LingBaoData.CheckUnLockRedPoint(nID);
    }

    /// <summary>
    /// Recomputes only whether the unlock buttons are enabled, without touching the requirement
    /// texts; the rule matches the one in ShowLingBaoPanel.
    /// </summary>
    private void UpdateUnLockBtnState(int nId)
    {
        FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(nId);
        if (tBase == null)
        {
            return;
        }

        int nUnLockType = tBase.UnlockType;
        if (nUnLockType == 1)
        {
            SMDLingBaoUnit tLingBaoUnitGongWei = LingBaoData.GetLingBaoUnitById(tBase.UnlockParam);
            if (tLingBaoUnitGongWei == null)
            {
                m_LevelBtn.isEnabled = false;
                return;
            }

            m_LevelBtn.isEnabled = tLingBaoUnitGongWei.Level >= tBase.UnlockParamSec;
        }
        else if (nUnLockType == 2)
        {
            int tItemId = tBase.UnlockParam;
            int tCountNeed = tBase.UnlockParamSec;

            if (tItemId < 0) return;

            int tCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(tItemId);

            if (tCount < tCountNeed)
            {
                m_ItemBtn.isEnabled = false;
            }
            else
            {
                m_ItemBtn.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// Fills level, base attribute, next-level and QiLing labels, in unlock colours for an owned
    /// entry or in the lock colour otherwise. Early returns leave remaining labels as they are,
    /// which is why OnLingBaoItemBtnClick clears them first.
    /// </summary>
    private void ShowAttrInfo(int nId)
    {
        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(nId);
        bool tIsMaxLevel = false;

        if (tLingBaoUnit != null)
        {
            #region 从服务器下发的物件ID中查询
            FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(tLingBaoUnit.Id);
            if (tBase == null) return;

            FB_LingBaoLevelUp tCurrLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level);
            // Without a row for the current level nothing is drawn.
            if (tCurrLevelUp == null)
            {
                tIsMaxLevel = true;
                return;
            }

            FB_LingBaoQiLing tQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(tBase.Type);
            if (tQiLing == null) return;

            // The entry counts as max level when no row exists for the next level.
            tIsMaxLevel = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level + 1) == null;
            m_LingBaoLevel.text = tLingBaoUnit.Level.ToString();
            if (!tIsMaxLevel)
            {
                if (!m_lingBaoNextLevel.gameObject.activeSelf)
                {
                    m_lingBaoNextLevel.gameObject.SetActive(true);
                }
                m_lingBaoNextLevel.text = (tLingBaoUnit.Level + 1).ToString();
            }
            else
            {
                m_lingBaoNextLevel.gameObject.SetActive(false);
            }
            

            SetLabelColor(m_LingBaoLevelLabel, m_BaseNameColor);
            SetLabelColor(m_LingBaoLevel, m_BaseAttrColor);
            SetLabelColor(m_lingBaoNextLevel, m_BaseAttrNextColor);

            // 基础属性
            for (int i = 0; i < m_BaseAttrNames.Length; i++)
            {
                // At most three base attributes are shown, fewer when the level row lists fewer.
                if (i >= tCurrLevelUp.AttrIdListLength) break;

                int tAttrId = tCurrLevelUp.GetAttrIdList(i);
                int tValue = tCurrLevelUp.GetAttrValueList(i);
                if (tAttrId < 0 || tValue < 0) return;

                m_BaseAttrNames[i].text = UITool.GetFormatAttrName(tAttrId, true) + ":";
                // The value passes through Utils.GetTeQuanAttrValue with the LingBao privilege tag
                // before it is formatted.
                m_BaseAttrValues[i].text = UIManager.GetAttrValueTxt(Utils.GetTeQuanAttrValue((EPropertyType)tAttrId, tValue, EPrivilegeTagType.LingBao), (EPropertyType)tAttrId, 0);

                SetLabelColor(m_BaseAttrNames[i], m_BaseNameColor);
                SetLabelColor(m_BaseAttrValues[i], m_BaseAttrColor);
            }
            // 下级基础属性
            if (tIsMaxLevel)
            {
                for (int i = 0; i < m_BaseAttrNextValues.Length; i++)
                {
                    m_BaseAttrNextValues[i].gameObject.SetActive(false);
                }
                m_qiangHuaMaxLevel.SetActive(true);
                m_qiangHuaCost.SetActive(false);
                m_decomposeBtn.gameObject.SetActive(false);
                m_qiangHuaBtn.gameObject.SetActive(false);
            }
            else
            {
                m_qiangHuaMaxLevel.SetActive(false);
                m_qiangHuaCost.SetActive(true);

                FB_LingBaoLevelUp tNextLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level + 1);
                for (int i = 0; i < m_BaseAttrNextValues.Length; i++)
                {
                    if (i >= tNextLevelUp.AttrIdListLength) break;

                    int tAttrId = tNextLevelUp.GetAttrIdList(i);
                    // The next-level label shows the increase at the same index, so a value of 120
                    // now and 150 next shows "+30"; both rows must list attributes in the same
                    // order.
                    int tValue = tNextLevelUp.GetAttrValueList(i) - tCurrLevelUp.GetAttrValueList(i);
                    if (tAttrId < 0 || tValue < 0) return;

                    if (!m_BaseAttrNextValues[i].gameObject.activeSelf)
                    {
                        m_BaseAttrNextValues[i].gameObject.SetActive(true);
                    }
                    m_BaseAttrNextValues[i].text = "+" + Utils.GetTeQuanAttrValue((EPropertyType)tAttrId, tValue, EPrivilegeTagType.LingBao);

                    SetLabelColor(m_BaseAttrNextValues[i], m_BaseAttrNextColor);
                }
            }

            // Maps each base attribute id to its base value, keeping the first value when an id
            // repeats; the QiLing values below scale these.
            Dictionary<int, int> tAttrs = new Dictionary<int, int>();
            for (int i = 0; i < tBase.AttrIdListLength; i++)
            {
                int tAttrId = tBase.GetAttrIdList(i);
                int tValue = tBase.GetAttrValueList(i);
                if (!tAttrs.ContainsKey(tAttrId))
                {
                    tAttrs.Add(tAttrId, tValue);
                }
            }

            // 器灵属性
            int qiLingAttrCount = 0;

            // Collects base attribute ids that the unit has not yet unlocked, in base order; they
            // fill the slots after the unlocked ones.
            List<int> qiLingAttrList = new List<int>();
            for (int i = 0; i < tBase.AttrIdListLength; i++)
            {
                int tAttrId = tBase.GetAttrIdList(i);

                bool tIsUnLock = false;
                for (int j = 0; j < tLingBaoUnit.AttrList.Count; j++)
                {
                    if (tLingBaoUnit.AttrList[j].AttrId == tAttrId)
                    {
                        tIsUnLock = true;
                        break;
                    }
                }

                if (!tIsUnLock)
                {
                    qiLingAttrList.Add(tAttrId);
                }
            }

            // The first AttrList.Count slots show unlocked attributes; each later slot takes the
            // next locked id from qiLingAttrList, with qiLingAttrCount marking how many have been
            // used.
            for (int i = 0; i < m_QiLingAttrNames.Length; i++)
            {
                if (i < tLingBaoUnit.AttrList.Count)
                {
                    int tAttrId = tLingBaoUnit.AttrList[i].AttrId;
                    int tRate = tLingBaoUnit.AttrList[i].Rate;
                    if (tAttrId < 0 || tRate < 0) return;
                    
                    m_QiLingAttrNames[i].text = UITool.GetFormatAttrName(tAttrId, true) + ":";
                    // Value is base value * rate / 10000: base 500 at rate 3500 gives 175, and the
                    // rate label shows 3500 / 100 = 35 as "(35%)". An unlocked attribute id must
                    // also appear in the base row, or the dictionary lookup throws.
                    m_QiLingAttrValues[i].text = "+" + UIManager.GetAttrValueTxt(tAttrs[tAttrId] * tRate / 10000, (EPropertyType)tAttrId, 0); ;
                    m_QiLingRates[i].text = string.Format("({0}%)", tRate / 100);

                    // Colour band by whole percent: 35 falls in (20, 40] and gets the blue colour.
                    // Rates under 100 become 0 and match no band, so their labels keep the
                    // previous colour.
                    tRate = tRate / 100;
                    if (tRate > 0 && tRate <= 20)
                    {
                        SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_White);
                        SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_White);
                        SetLabelColor(m_QiLingRates[i], m_UnLockColor_White);
                    }
                    else if (tRate > 20 && tRate <= 40)
                    {
                        SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Blue);
                        SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Blue);
                        SetLabelColor(m_QiLingRates[i], m_UnLockColor_Blue);
                    }
                    else if (tRate > 40 && tRate <= 60)
                    {
                        SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Purple);
                        SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Purple);
                        SetLabelColor(m_QiLingRates[i], m_UnLockColor_Purple);
                    }
                    else if (tRate > 60 && tRate <= 80)
                    {
                        SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Orange);
                        SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Orange);
                        SetLabelColor(m_QiLingRates[i], m_UnLockColor_Orange);
                    }
                    else if (tRate > 80)
                    {
                        SetLabelColor(m_QiLingAttrNames[i], m_UnLockColor_Red);
                        SetLabelColor(m_QiLingAttrValues[i], m_UnLockColor_Red);
                        SetLabelColor(m_QiLingRates[i], m_UnLockColor_Red);
                    }
                }
                else
                {
                    // Picks the next non-negative locked id and breaks after one, so each slot
                    // takes exactly one attribute.
                    for (int j = qiLingAttrCount; j < qiLingAttrList.Count; j++)
                    {
                        int tAttrId = qiLingAttrList[j];
                        if(tAttrId >= 0)
                        {
                            int tLockAttrValue = 0;

                            // Locked attributes use the QiLing row's DefaultAttrValue as their
                            // rate.
                            tLockAttrValue = tQiLing.DefaultAttrValue;
                            m_QiLingAttrNames[i].text = UITool.GetFormatAttrName(tAttrId, true) + ":";
                            m_QiLingAttrValues[i].text = "+" + UIManager.GetAttrValueTxt(tAttrs[tAttrId] * tLockAttrValue / 10000, (EPropertyType)tAttrId, 0); ;
                            m_QiLingRates[i].text = StrDictionary.GetClientDictionaryString(1663019);

                            SetLabelColor(m_QiLingAttrNames[i], m_LockColor);
                            SetLabelColor(m_QiLingAttrValues[i], m_LockColor);
                            SetLabelColor(m_QiLingRates[i], m_LockColor);

                            qiLingAttrCount++;
                            break;
                        }
                    }
                }
            }
            #endregion
        }
        else
        {
            #region 显示未解锁
            // A locked entry shows its level-1 row (id * 1000 + 1) and its base attributes, all in
            // the lock colour.
            m_qiangHuaMaxLevel.SetActive(false);
            m_qiangHuaCost.SetActive(false);

            FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(nId);
            if (tBase == null) return;
            FB_LingBaoLevelUp tCurrLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(nId * 1000 + 1);
            if (tCurrLevelUp == null) return;
            FB_LingBaoQiLing tQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(tBase.Type);
            if (tQiLing == null) return;

            m_LingBaoLevel.text = "1";
            m_lingBaoNextLevel.gameObject.SetActive(false);

            SetLabelColor(m_LingBaoLevelLabel, m_LockColor);
            SetLabelColor(m_LingBaoLevel, m_LockColor);

            // 基础属性
            for (int i = 0; i < m_BaseAttrNames.Length; i++)
            {
                if (i >= tCurrLevelUp.AttrIdListLength) break;

                int tAttrId = tCurrLevelUp.GetAttrIdList(i);
                int tValue = tCurrLevelUp.GetAttrValueList(i);
                if (tAttrId < 0 || tValue < 0) return;

                m_BaseAttrNames[i].text = UITool.GetFormatAttrName(tAttrId, true) + ":";
                m_BaseAttrValues[i].text = UIManager.GetAttrValueTxt(Utils.GetTeQuanAttrValue((EPropertyType)tAttrId, tValue, EPrivilegeTagType.LingBao), (EPropertyType)tAttrId, 0);

                SetLabelColor(m_BaseAttrNames[i], m_LockColor);
                SetLabelColor(m_BaseAttrValues[i], m_LockColor);
            }

            // 下级基础属性
            for (int i = 0; i < m_BaseAttrNextValues.Length; i++)
            {
                m_BaseAttrNextValues[i].gameObject.SetActive(false);
            }

            // 器灵属性
            for (int i = 0; i < m_QiLingAttrNames.Length; i++)
            {
                // Stops when the base row has fewer than four attributes; later slots keep the
                // text cleared beforehand.
                if (i >= tBase.AttrIdListLength) return;

                int tAttrId = tBase.GetAttrIdList(i);
                int tLockAttrValue = tQiLing.DefaultAttrValue;
                if (tAttrId < 0 || tLockAttrValue < 0) return;

                m_QiLingAttrNames[i].text = UITool.GetFormatAttrName(tAttrId, true) + ":";
                // Uses the base value at the same index scaled by DefaultAttrValue / 10000.
                m_QiLingAttrValues[i].text = "+" + UIManager.GetAttrValueTxt(tBase.GetAttrValueList(i) * tLockAttrValue / 10000, (EPropertyType)tAttrId, 0); ;
                m_QiLingRates[i].text = StrDictionary.GetClientDictionaryString(1663019);

                SetLabelColor(m_QiLingAttrNames[i], m_LockColor);
                SetLabelColor(m_QiLingAttrValues[i], m_LockColor);
                SetLabelColor(m_QiLingRates[i], m_LockColor);
            }
            #endregion 
        }
    }

    /// <summary>
    /// Handles the level-up result for the given id, which may differ from CurId. It refreshes the
    /// panel, then plays the stat effect at all four anchors for 2000 and the model effect for
    /// 5000, in named groups so StopEffectOnChangeTab can remove them.
    /// </summary>
    private void OnLevelUpSuccess(int id)
    {
        UpdateLingBaoInfo(id);

        // Pooled builder; it is returned with Recycle right after ToString.
        StringBuilder tPath = MyStrBuilder.Get();
        tPath.Append("WSUIeffect/");
        tPath.Append(EFFECT_NAME_HENGXIAN);
        string curEffectName = tPath.ToString();
        MyStrBuilder.Recycle(tPath);
        for (int i = 0; i < m_QiangHuaEffectPoints.Length; i++)
        {
            EffectManager.Instance.CreateEffect(curEffectName, m_QiangHuaEffectPoints[i], DataType.DT_Skill, EFFECT_NAME_HENGXIAN, 2000);
        }

        StringBuilder tPath2 = MyStrBuilder.Get();
        tPath2.Append("WSUIeffect/");
        tPath2.Append(EFFECT_NAME_ITEM);
        curEffectName = tPath2.ToString();
        MyStrBuilder.Recycle(tPath2);
        EffectManager.Instance.CreateEffect(curEffectName, m_FakeObjEffectRoot, DataType.DT_Skill, EFFECT_NAME_ITEM, 5000);
    }

    /// <summary>
    /// Refreshes first, then plays the per-attribute effects that SetEffect picks by comparing
    /// rates with m_MaxRate.
    /// </summary>
    private void OnQiLingSuccess(int id)
    {
        UpdateLingBaoInfo(id);

        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(id);
        if (tLingBaoUnit == null) return;

        SetEffect(tLingBaoUnit.Id);
    }

    /// <summary>
    /// Refreshes an owned entry after a level-up or QiLing: costs, QiLing item, level labels,
    /// combat, attributes, the row's combat label, unlock buttons and red points. It does not
    /// change the unlock-state group or the tab.
    /// </summary>
    private void UpdateLingBaoInfo(int nId)
    {
        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(nId);
        if (tLingBaoUnit == null) return;
        bool tIsMaxLevel = false;

        FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(tLingBaoUnit.Id);
        if (tBase == null) return;

        FB_LingBaoType tType = FB_LingBaoTypeProvider.Instance.GetDataById(tLingBaoUnit.Id / 10);
        if (tType == null) return;

        FB_LingBaoQiLing tQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(tBase.Type);
        if (tQiLing == null) return;

        FB_LingBaoLevelUp tCurrLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level);
        // Max level is decided by the absence of the next level row.
        tIsMaxLevel = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level + 1) == null;
        if (tCurrLevelUp == null) return;

        m_MoneyType = tCurrLevelUp.MoneyType;
        m_MoneyCost = tCurrLevelUp.MoneyCost;
        m_ItemId = tQiLing.ItemId;
        m_ItemCount = tQiLing.ItemCount;

        SetMoneyCount(tCurrLevelUp.MoneyType, tCurrLevelUp.MoneyCost);
        SetMoneyIcon(tBase.Type);
        SetQiLingGo(tLingBaoUnit);
        SetQiLingBtn(tQiLing.ItemId, tQiLing.ItemCount);

        m_LingBaoLevel.text = tLingBaoUnit.Level.ToString();
        if (!tIsMaxLevel)
        {
            if (!m_lingBaoNextLevel.gameObject.activeSelf)
            {
                m_lingBaoNextLevel.gameObject.SetActive(true);
            }
            m_lingBaoNextLevel.text = (tLingBaoUnit.Level + 1).ToString();
        }
        else
        {
            m_lingBaoNextLevel.gameObject.SetActive(false);
        }

        m_combatShow.SetCombat(LingBaoData.GetLingBaoCombatPower(tLingBaoUnit.Id));

        ShowAttrInfo(nId);
        SetLingBaoItemCombatPower(nId);
        UpdateUnLockBtnState(nId);

        m_qiLingBtnRedPoint.SetActive(LingBaoData.CheckQiLingRedPoint(nId));
        m_qiangHuaBtnRedPoint.SetActive(LingBaoData.CheckLevelUpRedPoint(nId));

        m_QiLingRedPoint.SetActive(IsShowQiLingRedPoint(nId));
        m_LevelUpRedPoint.SetActive(IsShowLevelUpRedPoint(nId));
        m_DecomposeRedPoint.SetActive(LingBaoData.CheckDecomposeRedPoint());
    }

    /// <summary>
    /// Sets a header's name and colour, collapses its row list and routes its click to
    /// OnLingBaoParentBtnRealClick.
    /// </summary>
    private void ResetLingBaoParent(Transform trans, FB_LingBaoType data)
    {
        if (data == null)
        {
            return;
        }

        Transform label = trans.Find("Name");
        if (label != null)
        {
            UIManager.SetLabel(label.GetComponent<UILabel>(), data.Name);
            SetLingBaoParentColor(label.GetComponent<UILabel>(), data.Id);
        }

        label = trans.Find("ChildList");
        if (label != null)
        {
            label.gameObject.SetActive(false);
        }

        UIButton tbtn = trans.GetComponent<UIButton>();
        if (tbtn != null)
        {
            // Clearing onClick keeps handlers bound on the prefab from also firing; the click now
            // comes only from the UIEventListener.
            tbtn.onClick.Clear();
            UIEventListener.Get(tbtn.gameObject).onClick = OnLingBaoParentBtnRealClick;
        }
    }

    /// <summary>
    /// Names a row by its entry id, which every later lookup parses back, sets its name colour by
    /// Type and its combat label, and routes its click to OnLingBaoItemBtnRealClick. bNew reuses
    /// the template row 0, otherwise row 0 is cloned into the same list.
    /// </summary>
    private void ResetLingBaoItem(Transform list, FB_LingBaoBase data, bool bNew)
    {
        if (data == null)
        {
            return;
        }

        GameObject go = null;

        if (bNew)
        {
            go = list.GetChild(0).gameObject;
        }
        else
        {
            go = GameObject.Instantiate(list.GetChild(0).gameObject, list) as GameObject;
        }

        go.name = data.Id.ToString();

        Transform label = go.transform.Find("Name");
        if (label != null)
        {
            UIManager.SetLabel(label.GetComponent<UILabel>(), data.Name);
            
            // Types not listed here keep the label colour they already have.
            switch (data.Type)
            {
                case (int)ELingBaoAttrType.Purple:
                    label.GetComponent<UILabel>().color = Utils.GetColorByString(m_UnLockColor_Purple);
                    break;
                case (int)ELingBaoAttrType.Orange:
                    label.GetComponent<UILabel>().color = Utils.GetColorByString(m_UnLockColor_Orange);
                    break;
                case (int)ELingBaoAttrType.Red:
                    label.GetComponent<UILabel>().color = Utils.GetColorByString(m_UnLockColor_Red);
                    break;
                case (int)ELingBaoAttrType.Other:
                    label.GetComponent<UILabel>().color = Utils.GetColorByString("ECD77B");
                    break;
                case (int)ELingBaoAttrType.FengLing:
                    label.GetComponent<UILabel>().color = Utils.GetColorByString("ECD77B");
                    break;
            }
        }

        // Owned entries show their combat power after dictionary text 1663020; locked ones show a
        // hint chosen by unlock type, 1663021 for type 1 and 1663022 for type 2.
        label = go.transform.Find("Combat");
        if (label != null)
        {
            if (CheckUnLock(data.Id))
            {
                UIManager.SetLabel(label.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(1663020) + LingBaoData.GetLingBaoCombatPower(data.Id));
            }
            else
            {
                int nunLockType = data.UnlockType;
                if (nunLockType == 1)
                {
                    UIManager.SetLabel(label.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(1663021));
                }
                else if (nunLockType == 2)
                {
                    UIManager.SetLabel(label.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(1663022));
                }
            }
        }

        UIButton tbtn = go.GetComponent<UIButton>();
        if (tbtn != null)
        {
            tbtn.onClick.Clear();
            UIEventListener.Get(tbtn.gameObject).onClick = OnLingBaoItemBtnRealClick;
        }
    }

    /// <summary>
    /// Collapses every header and returns the index of go among them for the scroll offset; it
    /// returns 0 when go is null or not found.
    /// </summary>
    private int SetAllParentChildFalse(GameObject go)
    {
        int count = 0;
        for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
        {
            Transform tParent = m_LingBaoList.transform.GetChild(i);
            if (tParent != null)
            {
                SetParentActive(tParent, false);

                if(tParent.gameObject == go)
                {
                    count = i;
                }
            }
        }
        return count;
    }

    /// <summary>
    /// Opening shows the row list and repositions its grid so rows are laid out; both states set
    /// the arrow flip. Closing also hides the highlight, while the caller turns the highlight on.
    /// </summary>
    private void SetParentActive(Transform trans, bool bActive)
    {
        Transform tChildList = trans.Find("ChildList");
        if (tChildList != null)
        {
            tChildList.gameObject.SetActive(bActive);
            if (bActive)
            {
                UIGrid grid = tChildList.GetComponent<UIGrid>();
                if (grid != null)
                {
                    grid.Reposition();
                }
            }
        }

        tChildList = trans.Find("Arrow");
        if (tChildList != null)
        {
            tChildList.GetComponent<UISprite>().flip = bActive ? UIBasicSprite.Flip.Vertically : UIBasicSprite.Flip.Nothing;
        }

        if (bActive != false) return;
        tChildList = trans.Find("HeightLight");
        if (tChildList != null)
        {
            tChildList.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Finds the row named nId and rewrites its combat label; the break ends only the row loop, so
    /// other headers are still scanned.
    /// </summary>
    private void SetLingBaoItemCombatPower(int nId)
    {
        for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
        {
            Transform tParent = m_LingBaoList.transform.GetChild(i);
            if (tParent == null)
            {
                continue;
            }

            Transform tParentTrans = tParent.Find("ChildList");
            if (tParentTrans == null) continue;

            for (int j = 0; j < tParentTrans.childCount; j++)
            {
                Transform tChild = tParentTrans.GetChild(j);
                if (tChild == null)
                {
                    continue;
                }

                int tId = -1;
                if (!int.TryParse(tChild.gameObject.name, out tId))
                {
                    continue;
                }
                if (tId != nId) continue;

                Transform tLabel = tChild.transform.Find("Combat");
                if(tLabel != null)
                {
                    UIManager.SetLabel(tLabel.GetComponent<UILabel>(), StrDictionary.GetClientDictionaryString(1663020) + LingBaoData.GetLingBaoCombatPower(nId));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Updates the panel dots for CurId, then each row's dot as the OR of its unlock, level-up,
    /// QiLing and decompose checks, and each header's dot as the OR of its rows. Every row and
    /// header must have a "RedPoint" child.
    /// </summary>
    private void SetLeftListRedPoint()
    {
        m_qiLingBtnRedPoint.SetActive(LingBaoData.CheckQiLingRedPoint(CurId));
        m_qiangHuaBtnRedPoint.SetActive(LingBaoData.CheckLevelUpRedPoint(CurId));
        m_QiLingRedPoint.SetActive(IsShowQiLingRedPoint(CurId));
        m_LevelUpRedPoint.SetActive(IsShowLevelUpRedPoint(CurId));
        m_DecomposeRedPoint.SetActive(LingBaoData.CheckDecomposeRedPoint());

        for (int i = 0; i < m_LingBaoList.transform.childCount; i++)
        {
            Transform tParent = m_LingBaoList.transform.GetChild(i);
            if (tParent == null)
            {
                continue;
            }

            Transform tParentTrans = tParent.Find("ChildList");
            if (tParentTrans == null) continue;

            bool tIsRedTotalForFather = false;

            for (int j = 0; j < tParentTrans.childCount; j++)
            {
                Transform tChild = tParentTrans.GetChild(j);
                if (tChild == null)
                {
                    continue;
                }

                int tId = -1;
                if (!int.TryParse(tChild.gameObject.name, out tId))
                {
                    continue;
                }

                bool tIsRedUnLock = LingBaoData.CheckUnLockRedPoint(tId);
                bool tIsRedLevelUp = LingBaoData.CheckLevelUpRedPoint(tId);
                bool tIsRedQiLing = LingBaoData.CheckQiLingRedPoint(tId);
                bool tIsRedDecompose = CheckDecomposeRedPoint(tId);
                tChild.Find("RedPoint").gameObject.SetActive(tIsRedUnLock || tIsRedLevelUp || tIsRedQiLing || tIsRedDecompose);
                tIsRedTotalForFather = tIsRedTotalForFather || tIsRedUnLock || tIsRedLevelUp || tIsRedQiLing || tIsRedDecompose;
            }
            tParent.Find("RedPoint").gameObject.SetActive(tIsRedTotalForFather);
        }
    }

    /// <summary>
    /// Only owned entries show the decompose hint, which is otherwise global to LingBaoData.
    /// </summary>
    private bool CheckDecomposeRedPoint(int nId)
    {
        if (!CheckUnLock(nId))
        {
            return false;
        }

        if (LingBaoData.CheckDecomposeRedPoint())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Empties the value labels before a new entry is drawn; the base attribute name labels are not
    /// cleared here.
    /// </summary>
    private void ClearLabel()
    {
        m_LingBaoLevel.text = "";
        m_lingBaoNextLevel.text = "";
        for (int i = 0; i < m_BaseAttrNames.Length; i++)
        {
            m_BaseAttrValues[i].text = "";
        }
        for (int i = 0; i < m_BaseAttrNextValues.Length; i++)
        {
            m_BaseAttrNextValues[i].text = "";
        }
        for (int i = 0; i < m_QiLingAttrNames.Length; i++)
        {
            m_QiLingAttrNames[i].text = "";
            m_QiLingAttrValues[i].text = "";
            m_QiLingRates[i].text = "";
        }
    }

    /// <summary>
    /// Linear scan of the owned list for nId. A null element ends the scan with false, even if a
    /// later element would match.
    /// </summary>
    private bool CheckUnLock(int nId)
    {
        if (LingBaoData.LingBaoList == null || LingBaoData.LingBaoList.Count == 0)
        {
            return false;
        }

        for (int i = 0; i < LingBaoData.LingBaoList.Count; i++)
        {
            SMDLingBaoUnit tLingBaoUnit = LingBaoData.LingBaoList[i];
            if (tLingBaoUnit == null)
            {
                return false;
            }

            if (tLingBaoUnit.Id == nId)
            {
                return true;
            }
        }
        return false;
    }

    private void SetLabelColor(UILabel nLabel, string nColor)
    {
        nLabel.color = Utils.GetColorByString(nColor);
    }

    /// <summary>
    /// Header colour by header Id compared with the ELingBaoAttrType values; other ids keep their
    /// colour.
    /// </summary>
    private void SetLingBaoParentColor(UILabel nLabel, int nId)
    {
        switch (nId)
        {
            case (int)ELingBaoAttrType.Purple:
                SetLabelColor(nLabel, m_UnLockColor_Purple);
                break;
            case (int)ELingBaoAttrType.Orange:
                SetLabelColor(nLabel, m_UnLockColor_Orange);
                break;
            case (int)ELingBaoAttrType.Red:
                SetLabelColor(nLabel, m_UnLockColor_Red);
                break;
            case (int)ELingBaoAttrType.Other:
                SetLabelColor(nLabel, "ECD77B");
                break;
            case (int)ELingBaoAttrType.FengLing:
                SetLabelColor(nLabel, "ECD77B");
                break;
        }
    }

    /// <summary>
    /// The Real wrappers add the click sound; auto-selection calls the plain handlers so it stays
    /// silent.
    /// </summary>
    private void OnLingBaoParentBtnRealClick(GameObject go)
    {
        OnLingBaoParentBtnClick(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// Collapses all headers, expands go unless it was already open, highlights it, then
    /// repositions the table and scrolls to its index.
    /// </summary>
    public void OnLingBaoParentBtnClick(GameObject go)
    {
        int count = SetAllParentChildFalse(go);

        Transform tHeightLight;
        // Clicking the open header again leaves it collapsed by SetAllParentChildFalse, and
        // LastClickGo is reset to null below.
        if (LastClickGo != go)
        {
            SetParentActive(go.transform, true);

            if (m_IsAutoSelectFirst)
            {
                Transform tTransSub = go.transform.Find("ChildList");
                if(tTransSub != null)
                {
                    if(tTransSub.childCount > 0)
                    {
                        OnLingBaoItemBtnClick(tTransSub.GetChild(0).gameObject);
                    }
                }
            }
        }

        if (LastClickGo != null)
        {
            tHeightLight = LastClickGo.transform.Find("HeightLight");
            if (tHeightLight != null)
            {
                tHeightLight.gameObject.SetActive(false);
            }
        }

        tHeightLight = go.transform.Find("HeightLight");
        if (tHeightLight != null)
        {
            tHeightLight.gameObject.SetActive(true);
        }

        // The table must be repositioned after the expand or collapse before the offset is
        // applied.
        m_LingBaoList.Reposition();
        UIManager.SetScrollViewOffset(m_ScrollView, count * m_Offset, true);

        if (LastClickGo == go)
        {
            LastClickGo = null;
        }
        else
        {
            LastClickGo = go;
        }
        m_ScrollView.RestrictWithinBounds(true);
    }

    private void OnLingBaoItemBtnRealClick(GameObject go)
    {
        OnLingBaoItemBtnClick(go);
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// Selects the entry whose id is the row's name: it stops unlock effects, swaps the selected
    /// row state, sets CurId, clears and redraws the panel, then applies the remembered tab. Tab -1
    /// is treated as tab 0.
    /// </summary>
    public void OnLingBaoItemBtnClick(GameObject go)
    {
        int tId = -1;
        if (!int.TryParse(go.gameObject.name, out tId))
        {
            return;
        }
        FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(tId);
        if(tBase == null)
        {
            return;
        }

        // Cancels the pending un-grey so it does not act on the newly shown model.
        StopUnLockEffect();

        if (LastClickButton != null)
        {
            LastClickButton.isEnabled = true;
            LastClickButton.transform.Find("Combat").GetComponent<UILabel>().color = Utils.GetColorByString(m_BaseAttrColor);
        }

        UIButton tbtn = go.GetComponent<UIButton>();
        if (tbtn != null)
        {
            tbtn.isEnabled = false;
            LastClickButton = tbtn;
            go.transform.Find("Combat").GetComponent<UILabel>().color = Utils.GetColorByString("2D303C");
        }

        CurId = tId;

        ClearLabel();
        ShowLingBaoPanel(tId);

        switch (mCurTabIndex)
        {
            case -1:
            case 0:
                QiangHuaBtnOnClick();
                break;
            case 1:
                QiLingBtnOnClick();
                break;
        }
    }

    /// <summary>
    /// Removes the unlock and model effects and cancels the delayed un-grey.
    /// </summary>
    private void StopUnLockEffect()
    {
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_JIESUO);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_ITEM);
        RemoveCoroutine(m_unLockFakeObjCor);
    }

    /// <summary>
    /// Removes the stat, model and item-use effect groups when the tab changes.
    /// </summary>
    private void StopEffectOnChangeTab()
    {
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_HENGXIAN);
        EffectManager.Instance.RemoveByGroupName(EFFECT_NAME_ITEM);
        EffectManager.Instance.RemoveByGroupName("WS_UI_djshiyong_01_Tip");
    }

    /// <summary>
    /// Acts only when the unlocked entry is the selected one and is now owned. It switches to the
    /// owned group, refreshes costs, labels, combat and red points much like UpdateLingBaoInfo,
    /// then plays the unlock effect and starts the delayed un-grey.
    /// </summary>
    private void OnUnLockSuccess(int nId)
    {
        if(CurId == nId && LingBaoData.GetLingBaoUnitById(nId) != null)
        {
            m_UnlockGo.SetActive(true);
            m_LevelGo.SetActive(false);
            m_ItemGo.SetActive(false);

            SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(nId);
            if (tLingBaoUnit == null) return;

            SetQiLingGo(tLingBaoUnit);

            FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(tLingBaoUnit.Id);
            if (tBase != null)
            {
                FB_LingBaoQiLing tQiLing = FB_LingBaoQiLingProvider.Instance.GetDataById(tBase.Type);
                if(tQiLing != null)
                {
                    SetQiLingBtn(tQiLing.ItemId, tQiLing.ItemCount);
                }

                SetMoneyIcon(tBase.Type);
            }

            FB_LingBaoLevelUp tCurrLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level);
            if(tCurrLevelUp != null)
            {
                int moneyType = tCurrLevelUp.MoneyType;
                int moneyCost = tCurrLevelUp.MoneyCost;
                SetMoneyCount(moneyType, moneyCost);
            }

            bool ttIsMaxLevel = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level + 1) == null;

            ShowAttrInfo(nId);
            SetLingBaoItemCombatPower(nId);

            m_LingBaoLevel.text = tLingBaoUnit.Level.ToString();
            if (!ttIsMaxLevel)
            {
                if (!m_lingBaoNextLevel.gameObject.activeSelf)
                {
                    m_lingBaoNextLevel.gameObject.SetActive(true);
                }
                m_lingBaoNextLevel.text = (tLingBaoUnit.Level + 1).ToString();
            }
            else
            {
                m_lingBaoNextLevel.gameObject.SetActive(false);
            }

            m_combatShow.SetCombat(LingBaoData.GetLingBaoCombatPower(nId));

            m_qiLingBtnRedPoint.SetActive(LingBaoData.CheckQiLingRedPoint(nId));
            m_qiangHuaBtnRedPoint.SetActive(LingBaoData.CheckLevelUpRedPoint(nId));

            m_QiLingRedPoint.SetActive(IsShowQiLingRedPoint(nId));
            m_LevelUpRedPoint.SetActive(IsShowLevelUpRedPoint(nId));
            m_DecomposeRedPoint.SetActive(LingBaoData.CheckDecomposeRedPoint());

            // The unlock effect lives for 1900 in the group StopUnLockEffect removes.
            EffectManager.Instance.CreateEffect("WSUIeffect/" + EFFECT_NAME_JIESUO, m_FakeObjEffectRoot, DataType.DT_Skill, EFFECT_NAME_JIESUO, 1900);

            // Stored so that selecting another entry can cancel it.
            m_unLockFakeObjCor = StartUnLockFakeObj();
            AddAndProcessCoroutine(m_unLockFakeObjCor);
        }
    }

    /// <summary>
    /// Waits 0.6 seconds of scaled time before restoring the model's colour.
    /// </summary>
    public IEnumerator StartUnLockFakeObj()
    {
        yield return new WaitForSeconds(0.6f);
        SetBigIconUnLock();
    }

    /// <summary>
    /// Walks the same TransformOff/&lt;m_CurModelId&gt;/Model path as Update, sets GrayRange back
    /// to 0 and shows Bone001 again; any missing step returns without change.
    /// </summary>
    private void SetBigIconUnLock()
    {
        Transform tTrans = GameManager.gameManager.ActiveScene.FakeObjRoot.transform.Find("TransformOff");
        if (tTrans == null)
        {
            return;
        }

        tTrans = tTrans.transform.Find(m_CurModelId.ToString());
        if (tTrans == null)
        {
            return;
        }

        tTrans = tTrans.transform.Find("Model");
        if (tTrans == null)
        {
            return;
        }

        SkinnedMeshRenderer[] skinMeshes = tTrans.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < skinMeshes.Length; i++)
        {
            skinMeshes[i].GetPropertyBlock(m_prop);
            m_prop.SetFloat(ShaderProp.GrayRange, 0f);
            m_prop.SetFloat(ShaderProp.GrayPow, 0f);
            skinMeshes[i].SetPropertyBlock(m_prop);
        }

        tTrans = tTrans.Find("Bone001");
        if (tTrans != null)
        {
            tTrans.gameObject.SetActive(true);
            if (m_BigIcon != null)
            {
                //修复贝路尼亚头盔无特效
                m_BigIcon.FakeObjModel.SetActive(false);
                // Deactivating and reactivating the model makes Unity run the disable and enable
                // handling of its components again.
                m_BigIcon.FakeObjModel.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Checks locally through CanUnLockLingBao before sending the unlock request for CurId; the
    /// panel refreshes when Event_LingBaoUnLockSuccess is raised.
    /// </summary>
    public void OnUnLockBtnClick()
    {
        if (!LingBaoData.CanUnLockLingBao(CurId, true))
        {
            return;
        }

        CG_UnlockLingBao_Ask ask = new CG_UnlockLingBao_Ask();
        ask.Id = CurId;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Opens UI 382; when Event_UpdateInfoAfterLingBaoDecompose is raised, UpdateInfoAfterDecompose
    /// refreshes the cost.
    /// </summary>
    public void OnDecomposeBtnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
        UIManager.ShowUI(382);
    }

    #region 强化分解
    private UnityEngine.GameObject m_qiangHuaBtnUnSelect;
    private UnityEngine.GameObject m_qiangHuaBtnSelect;
    private UnityEngine.GameObject m_qiLingBtnUnSelect;
    private UnityEngine.GameObject m_qiLingBtnSelect;

    private UnityEngine.GameObject m_qiangHuaPanel;
    private UnityEngine.GameObject m_qiLingPanel;
    private UnityEngine.GameObject m_qiLingItemRoot;
    private UnityEngine.GameObject m_qiangHuaCost;
    private UnityEngine.GameObject m_qiangHuaMaxLevel;
    private UnityEngine.GameObject m_qiLingMaxLevel;

    private UIItemCtrl m_qiLingItem;

    private UnityEngine.GameObject m_qiLingItemEffectRoot;

    private UnityEngine.GameObject m_qiLingBtnRedPoint;
    private UnityEngine.GameObject m_qiangHuaBtnRedPoint;

    /// <summary>
    /// Selected tab: -1 before any tab is chosen, 0 for QiangHua and 1 for QiLing. It persists
    /// across selections so a new entry opens on the same tab.
    /// </summary>
    private int mCurTabIndex = -1;
    private UILabel m_qiangHuaCostLabel;
    private UISprite m_qiLingCostIcon;

    /// <summary>
    /// Per-slot flag meaning the attribute's rate was already exactly 10000, so SetEffect plays its
    /// effect only once on reaching it.
    /// </summary>
    private bool[] m_MaxRate = new bool[4] { false, false, false, false };

    /// <summary>
    /// Item and count needed for QiLing, stored by ShowLingBaoPanel and UpdateLingBaoInfo and
    /// checked by OnQiLingBtnClick.
    /// </summary>
    private int m_ItemId;
    private int m_ItemCount;

    private int m_MoneyType;
    private int m_MoneyCost;

    private UIButton m_decomposeBtn;
    private UIButton m_qiangHuaBtn;
    private UIButton m_qiLingBtn;

    private const string EFFECT_NAME_HENGXIAN = "WS_UI_shuxingtisheng_01";
    private const string EFFECT_NAME_ITEM = "WS_UI_lingbao_02";


    /// <summary>
    /// Tab wrappers add the click sound to the tab switch.
    /// </summary>
    private void ChangeQianghuaTab()
    {
        QiangHuaBtnOnClick();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    private void ChangeQiLingTab()
    {
        QiLingBtnOnClick();
        GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1f);
    }

    /// <summary>
    /// Shows the QiangHua panel and tab state; the decompose and level-up buttons are shown unless
    /// the max marker, set by ShowAttrInfo, is active.
    /// </summary>
    public void QiangHuaBtnOnClick()
    {
        StopEffectOnChangeTab();

        mCurTabIndex = 0;

        m_qiangHuaBtnUnSelect.SetActive(false);
        m_qiangHuaBtnSelect.SetActive(true);
        m_qiLingBtnUnSelect.SetActive(true);
        m_qiLingBtnSelect.SetActive(false);
        if (m_qiangHuaMaxLevel.activeSelf)
        {
            m_decomposeBtn.gameObject.SetActive(false);
            m_qiangHuaBtn.gameObject.SetActive(false);
        }
        else
        {
            m_decomposeBtn.gameObject.SetActive(true);
            m_qiangHuaBtn.gameObject.SetActive(true);
        }
        m_qiLingBtn.gameObject.SetActive(false);
        m_qiangHuaPanel.SetActive(true);
        m_qiLingPanel.SetActive(false);
    }

    /// <summary>
    /// Shows the QiLing panel; the QiLing button is hidden when the QiLing max marker, set by
    /// SetQiLingGo, is active.
    /// </summary>
    public void QiLingBtnOnClick()
    {
        StopEffectOnChangeTab();

        mCurTabIndex = 1;

        m_qiangHuaBtnUnSelect.SetActive(true);
        m_qiangHuaBtnSelect.SetActive(false);
        m_qiLingBtnUnSelect.SetActive(false);
        m_qiLingBtnSelect.SetActive(true);
        m_decomposeBtn.gameObject.SetActive(false);
        m_qiangHuaBtn.gameObject.SetActive(false);
        if (m_qiLingMaxLevel.activeSelf)
        {
            m_qiLingBtn.gameObject.SetActive(false);
        }
        else
        {
            m_qiLingBtn.gameObject.SetActive(true);
        }
        m_qiangHuaPanel.SetActive(false);
        m_qiLingPanel.SetActive(true);
    }

    /// <summary>
    /// Sends the QiLing request for CurId only when the backpack holds enough of the cached item.
    /// </summary>
    public void OnQiLingBtnClick()
    {
        if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(m_ItemId) < m_ItemCount)
        {
            return;
        }

        CG_LingBaoQiLing_Ask ask = new CG_LingBaoQiLing_Ask();
        ask.Id = CurId;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Re-reads the current level row and shows tip 1663018 instead of sending when money is short.
    /// </summary>
    public void OnLevelUpBtnClick()
    {
        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(CurId);
        if (tLingBaoUnit == null) return;

        FB_LingBaoLevelUp tCurrLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level);
        if (tCurrLevelUp == null) return;

        // The long money amount is cast to int before it is compared with the cost.
        if ((int)GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(tCurrLevelUp.MoneyType) < tCurrLevelUp.MoneyCost)
        {
            MessageTipManager.ShowTips(1663018);
            return;
        }

        CG_LingBaoLevelUp_Ask ask = new CG_LingBaoLevelUp_Ask();
        ask.Id = CurId;
        NetworkSystem.Instance.SendMessage(ask);
    }

    /// <summary>
    /// Writes "owned/needed" with NGUI colour markup and enables the level-up button when the money
    /// covers the cost: 300 against 500 uses the first colour tag and disables the button. Negative
    /// amounts leave the label and button unchanged.
    /// </summary>
    private void SetMoneyCount(int nType, int nNeed)
    {
        long tCount = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(nType);
        if (tCount < 0 || nNeed < 0) return;

        if (tCount < nNeed)
        {
            m_qiangHuaCostLabel.text = string.Format("[FF5D6B]{0}[-]/{1}", tCount, nNeed);
            m_qiangHuaBtn.isEnabled = false;
        }
        else
        {
            m_qiangHuaCostLabel.text = string.Format("[FFFFFFFF]{0}[-]/{1}", tCount, nNeed);
            m_qiangHuaBtn.isEnabled = true;
        }
    }

    /// <summary>
    /// Shows the QiLing max marker only when the unit has every base attribute and each has Rate at
    /// least 20000. With three base attributes and three owned at 20000 or more it is max; with
    /// only two owned it is not.
    /// </summary>
    private void SetQiLingGo(SMDLingBaoUnit vUnit)
    {
        FB_LingBaoBase tBase = FB_LingBaoBaseProvider.Instance.GetDataById(vUnit.Id);
        if (tBase == null) return;

        if (tBase.AttrIdListLength == vUnit.AttrList.Count)
        {
            int maxRateCount = 0;
            for (int i = 0; i < vUnit.AttrList.Count; i++)
            {
                if(vUnit.AttrList[i].Rate >= 20000)
                {
                    maxRateCount += 1;
                }
            }

            if(maxRateCount == vUnit.AttrList.Count)
            {
                m_qiLingItemRoot.SetActive(false);
                m_qiLingMaxLevel.SetActive(true);
                m_qiLingBtn.gameObject.SetActive(false);
            }
            else
            {
                m_qiLingItemRoot.SetActive(true);
                m_qiLingMaxLevel.SetActive(false);
            }
        }
        else
        {
            m_qiLingItemRoot.SetActive(true);
            m_qiLingMaxLevel.SetActive(false);
        }
    }
    
    /// <summary>
    /// Enables the QiLing button when the backpack holds at least nItemCount of the item, and shows
    /// the owned count against the need in the item control.
    /// </summary>
    private void SetQiLingBtn(int nItemId, int nItemCount)
    {
        Games.Item.CItem ndata = new Games.Item.CItem();
        ndata.ItemId = nItemId;
        int tCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(nItemId);
        if (tCount < nItemCount)
        {
            m_qiLingBtn.isEnabled = false;
        }
        else
        {
            m_qiLingBtn.isEnabled = true;
        }
        ndata.ItemCount = tCount;
        m_qiLingItem.ChangeItem(ndata, bitNum);
        m_qiLingItem.SetNeedCount(nItemCount);
        m_qiLingItem.SetBtnOnClickNoneBtn();
    }
    
    /// <summary>
    /// For each attribute rate, exactly 10000 plays the stat effect once and sets its flag; any
    /// other rate plays it unless the flag is already set. It then plays the one-shot item-use
    /// effect for 1000 and the model effect for 5000.
    /// </summary>
    private void SetEffect(int nId)
    {
        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(nId);
        StringBuilder tPath = MyStrBuilder.Get();
        tPath.Append("WSUIeffect/");
        tPath.Append(EFFECT_NAME_HENGXIAN);
        string curEffectName = tPath.ToString();
        MyStrBuilder.Recycle(tPath);

        if (tLingBaoUnit != null)
        {
            for (int i = 0; i < tLingBaoUnit.AttrList.Count; i++)
            {
                int tRate = tLingBaoUnit.AttrList[i].Rate;
                if (tRate >= 0)
                {
                    //灵宝这个属性达到10000改变一次
                    if (tRate == 10000)
                    {
                        if (!m_MaxRate[i])
                        {
                            m_MaxRate[i] = true;
                            EffectManager.Instance.CreateEffect(curEffectName, m_QiLingEffectPoints[i], DataType.DT_Skill, EFFECT_NAME_HENGXIAN, 2000);
                        }
                    }
                    else
                    {
                        //灵宝这个属性未达到10000就不断的改变
                        if(!m_MaxRate[i])
                            EffectManager.Instance.CreateEffect(curEffectName, m_QiLingEffectPoints[i], DataType.DT_Skill, EFFECT_NAME_HENGXIAN, 2000);
                    }
                }
            }

            //替换器灵添加属性的特效
            StringBuilder tPath2 = MyStrBuilder.Get();
            tPath2.Append("WSUIeffect/");
            tPath2.Append(EFFECT_NAME_ITEM);
            curEffectName = tPath2.ToString();
            MyStrBuilder.Recycle(tPath2);
            //灵宝物品一次性使用特效
            EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_djshiyong_01_Tip", m_qiLingItemEffectRoot, DataType.DT_Skill, "WS_UI_djshiyong_01_Tip", 1000);
            EffectManager.Instance.CreateEffect(curEffectName, m_FakeObjEffectRoot, DataType.DT_Skill, EFFECT_NAME_ITEM, 5000);
        }
    }

    /// <summary>
    /// Picks the cost icon sprite for values 1 to 5; callers pass the entry's Type, and any other
    /// value keeps the previous sprite.
    /// </summary>
    private void SetMoneyIcon(int nType)
    {
        switch (nType)
        {
            case 1:
                m_qiLingCostIcon.spriteName = "gold_030";
                break;
            case 2:
                m_qiLingCostIcon.spriteName = "gold_031";
                break;
            case 3:
                m_qiLingCostIcon.spriteName = "gold_032";
                break;
            case 4:
                m_qiLingCostIcon.spriteName = "gold_033";
                break;
            case 5:
                m_qiLingCostIcon.spriteName = "gold_034";
                break;
        }
    }

    /// <summary>
    /// Refreshes only the cost label and the level-up button after a decompose, for the selected
    /// entry.
    /// </summary>
    private void UpdateInfoAfterDecompose()
    {
        SMDLingBaoUnit tLingBaoUnit = LingBaoData.GetLingBaoUnitById(CurId);
        if (tLingBaoUnit == null) return;

        FB_LingBaoLevelUp tCurrLevelUp = FB_LingBaoLevelUpProvider.Instance.GetDataById(tLingBaoUnit.Id * 1000 + tLingBaoUnit.Level);
        if (tCurrLevelUp == null) return;

        SetMoneyCount(tCurrLevelUp.MoneyType, tCurrLevelUp.MoneyCost);
    }

	#endregion

    /// <summary>
    /// Uses the first TakeEffect gift row in dictionary enumeration order and its first RMB id; the
    /// state label shows 40000032 when the mission value is positive and 40000031 otherwise. The
    /// button shows when ServerLevel is within the two world-level bounds, inclusive. The RMB row
    /// must exist, since its MDId is read without a check.
    /// </summary>
    private void CheckPrivilege()
    {
        FB_IapGift2 tData = null;
        Dictionary<int, FB_IapGift2> tDataDic = FB_IapGift2Provider.Instance.GetData();

        //找到第一条尊享数据
        foreach (KeyValuePair<int, FB_IapGift2> kvp in tDataDic)
        {
            if (kvp.Value.Type == (int)EIapGiftType.TakeEffect)
            {
                tData = kvp.Value;
                break;
            }
        }
        if (tData == null)
        {
            return;
        }

        FB_RMB tRmbData = FB_RMBProvider.Instance.GetDataById(tData.GetRmbIdList(0));

        // 激活状态
        int tVal = GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)tRmbData.MDId);
        m_PrivilegeStateLabel.text = (tVal > 0) ? StrDictionary.GetClientDictionaryString(40000032) : StrDictionary.GetClientDictionaryString(40000031);

        // 尊享开启等级
        int tLevel = GameManager.gameManager.PlayerDataPool.ServerLevel;
        bool tIsOpen = tLevel >= tData.GetWorldLvList(0) && tLevel <= tData.GetWorldLvList(1);
        GetAttrList().m_lstUIButton[7].gameObject.SetActive(tIsOpen);
    }

    /// <summary>
    /// Caches the entry info (824, 6) before showing UI 824, so it is available when that UI opens.
    /// </summary>
    private void OnClickPrivilege()
    {
        UIManager.AddCacheUIInfoToUI(824, 6);
        UIManager.ShowUI(824);
    }
}
