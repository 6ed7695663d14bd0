/*
 * Drives one item slot widget built from NGUI sprites and labels. It shows an item's icon, quality
 * frame and effect, count text, cooldown fill, star row, titles, bind, lock and expiry markers and
 * a combat comparison arrow, and it turns clicks into selection and tip windows. Callers hand an
 * item, and optionally a bit mask, to ChangeItem, which runs UpdateItem to refresh every part.
 * Each part tests its own bit of m_BitNum, so one prefab can hide pieces per screen. Update moves
 * the cooldown fill, counts down temporary items, refreshes expiry text and resolves pending
 * single clicks in double-click mode. Selection is shared through PlayerDataPool.ItemCtrl, which
 * holds the last selected control so the next click can deselect it.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// Overrides the ComponentBase hooks Awake, Update, OnEnable, OnDisable, OnPreDestroy and OnRecle,
/// and relies on GetAttrList from the base to find its child widgets.
/// </summary>
public class UIItemCtrl : ComponentBase
{
	#region Inspector
	/// <summary>
	/// Passed to GetItemQualityContent together with the quality whenever the quality frame sprite
	/// is picked.
	/// </summary>
	public CommonItemType m_Type;

	public UISprite m_ItemIcon;

	public UILabel m_ItemName;

	public GameObject m_PreciousTitle;

	public UILabel m_ItemCount;

	public GameObject m_countBG;

	public GameObject m_SelectIcon;

	public GameObject m_CDAlpha;
	/// <summary>
	/// Sprite on the cooldown overlay, fetched together with m_CDAlpha in InitInspector; its
	/// fillAmount carries the remaining cooldown fraction.
	/// </summary>
	UISprite m_CDAlphaSP;

	public UISprite m_QualityIcon;

	public UISprite m_Combat;

	public GameObject m_EquipedIcon;

	public GameObject m_Mask;

	/// <summary>
	/// When true, SetItemCD skips cooldown display for this slot entirely, and UpdateItemEquiped
	/// shows m_EquipedIcon.
	/// </summary>
	public bool m_IsEquiped;

	/// <summary>
	/// Only read in the fallback count branches (item without a common table, or no item): when
	/// true, the count is always shown, 0 included, and coloured by whether it reaches m_NeedCount.
	/// </summary>
	public bool m_IsShowNum;

	/// <summary>
	/// Target amount for the "have/need" count text and for the add-sprite test m_Count &lt;
	/// m_NeedCount; stays 1 until SetNeedCount changes it.
	/// </summary>
	private int m_NeedCount = 1;

	/// <summary>
	/// Set true by UpdateItemCD while the fill is below 1; while it is true, ClearItemCD leaves the
	/// fill amount as it is instead of resetting it to 1.
	/// </summary>
	public bool m_IsBloodCD;

	public UILabel m_TmpTime;

	/// <summary>
	/// Sprite names for the combat arrow: m_CombatUp is used when this item rates higher than the
	/// equipped one, m_CombatDown when it rates lower.
	/// </summary>
	private string m_CombatUp = "common_border_8";

	private string m_CombatDown = "common_border_9";

	public UIEventListener m_Listener;

	public UIButton m_Button;

	//详细提示是否需要获取途径按钮
	private bool m_bNeedBtn = true;
	//详细提示是否需要获取途径按钮
	private bool m_bShowGetPath = true;
	//详细提示是是否需要显示获取途径按钮
	public bool m_ShowGetPath;

	/// <summary>
	/// Read by UpdateItemNum: the green and black backings show only when this is true and m_Count
	/// is below m_NeedCount.
	/// </summary>
	public bool m_ShowAddSprite;

	public GameObject m_AddSprite;

	public GameObject m_BlackMask;

	public GameObject m_StarRoot;

	/// <summary>
	/// Transform of m_StarRoot; every star loop walks its children by index, so the star sprites
	/// must be its direct children.
	/// </summary>
	public Transform m_StarRootTr;

	public GameObject m_Bind;

	public GameObject m_DaZheTitle;

	public GameObject m_XianGouTitle;

	/// <summary>
	/// Highlight tween toggled by ShowBetterEffect when UpdateCombat or UpdateCollectionCombat
	/// finds an upgrade the player can use.
	/// </summary>
	public TweenAlpha m_Better;

	public GameObject m_QualityEffect;

	public GameObject m_ItemTitle;

	public GameObject m_ShouHuSoldOutTitle;

	public UILabel m_JieShu;

	//bit位设置
	int m_BitNum = 33554431;

	/// <summary>
	/// Optional label written by SetCountLmt; nothing in InitInspector assigns it, so it has to be
	/// set on the component itself.
	/// </summary>
	public UILabel countLmt;

	/// <summary>
	/// Cached in Awake and looked up again lazily in SetCollider(); its enabled state follows the
	/// EISC_COLLIDER bit.
	/// </summary>
	private BoxCollider m_Collider;
	#endregion

	public GameObject m_ExpiredRoot;
	public UILabel m_ExpiredLab;

    /// <summary>
    /// Reused by UpdateTmpTime on every call; it is cleared first, so only the current remaining
    /// time is ever built into it.
    /// </summary>
    private System.Text.StringBuilder m_tempBagStringBuilder = new System.Text.StringBuilder();

	private bool m_IsEquipPosition;
    /// <summary>
    /// Atlas that the three-argument ChangeItem puts on m_ItemIcon before it picks an
    /// equipment-slot silhouette sprite.
    /// </summary>
    public UIAtlas m_RoleAtlas;
    public UISprite m_Backgroud;
	public GameObject m_Lock;

	/// <summary>
	/// NGUI press-scale component; SetBtnScale enables it only when the EISC_BTN_SCALE bit is set.
	/// </summary>
	private UIButtonScale m_BtnScale;

	/// <summary>
	/// Current highlight state. SetSelect forces it to false when the highlight bit is off, and
	/// ZhuanJingFenJieBtnOnClick toggles it.
	/// </summary>
	private bool m_IsSelect;

	/// <summary>
	/// Time of the last click in double-click mode; -1 (any value not above 0) means no single
	/// click is pending for OnClickUpdate.
	/// </summary>
	private float ClickTime = -1f;

	/// <summary>
	/// Stack count shown by UpdateItemNum. ChangeItem copies it from a non-null item, and
	/// UpdateItemNum resets it to 0 when Item is null.
	/// </summary>
	private int m_Count;

	/// <summary>
	/// The item being displayed; null means an empty slot, and almost every Update... method has a
	/// separate path for that case.
	/// </summary>
	public Games.Item.CItem Item;

	/// <summary>
	/// Width of the count backing for one character; each further character adds cntBgSizeXOffset
	/// (see SetCountBGSize).
	/// </summary>
	private int cntBgSizeX = 15;

	private int cntBgSizeXOffset = 10;

	/// <summary>
	/// Set by SetNeedCount and not cleared by any method in this class, so once set, the slot keeps
	/// showing "have/need" text through later ChangeItem calls.
	/// </summary>
	private bool m_ShowNeedCount;

	/// <summary>
	/// True while a cooldown is being tracked; UpdateItemCD does nothing until SetItemCD sets it.
	/// </summary>
	private bool m_IsCD;

	/// <summary>
	/// Total cooldown length from Item.GetItemCDTime, used as the divisor for the fill fraction.
	/// </summary>
	private int m_Duration;

	/// <summary>
	/// Remaining cooldown, read again from the item every frame; a value of 0 or less ends the
	/// cooldown.
	/// </summary>
	private long m_LeftTime;

	private long m_ElapsedTime;

	/// <summary>
	/// Mirrors the grey state of m_ItemIcon after SetGray or ClearGray; the other widgets that get
	/// greyed do not affect it.
	/// </summary>
	private bool m_IsGray = false;

	/// <summary>
	/// Double-click mode flag; when it is false, OnBtnOneClick only plays the sound, and
	/// OnBtnDoubleClick and OnClickUpdate do nothing.
	/// </summary>
	private bool m_IsDouble = false;

	/// <summary>
	/// Set by NotExitsEquipShowAdd; with it set, BtnOnClick on an empty slot opens the window used
	/// for the "+" placeholder instead of doing nothing.
	/// </summary>
	private bool m_IsNotEquip = false;

	public bool IsSelect
	{
		get { return m_IsSelect; }
	}

	/// <summary>
	/// Pending-click state for double-click mode: the clicked object, the number of clicks since
	/// the last reset, and the external single- and double-click handlers.
	/// </summary>
	private GameObject ClickGameObject;
	private int ClickCount = 0;
	UIEventListener.VoidDelegate onOneClick = null;
	UIEventListener.VoidDelegate onDoubleClick = null;

	/// <summary>
	/// NGUI colour tags put in front of the count text of the special item in UpdateItemNum: the
	/// first for a count of zero, the second otherwise.
	/// </summary>
	private const string ItemRedColor = "[FF5D6BFF]";
	private const string ItemNumColor = "[FFFFFFFF]";

	/// <summary>
	/// Slot that LookOtherBtnOnClick uses to fetch the other player's ShowItem; set through the
	/// OtherEquipPoint property.
	/// </summary>
	private Shark.EEquipPoint m_OtherEquipPoint;

	/// <summary>
	/// When true, BtnOnClick plays the click sound before it routes the tip.
	/// </summary>
	public bool m_IsNeedSound;

	/// <summary>
	/// Makes godweapon items open the common item tip instead of the godweapon tip in BtnOnClick.
	/// </summary>
	public bool m_isPopTipActivity;

	/// <summary>
	/// True when vTitleScript sits on an existing child named "ItemTitle"; false when it came from
	/// GameObjPool, in which case OnPreDestroy must return it.
	/// </summary>
	private bool bOwnTitle;

	/// <summary>
	/// Same ownership rule as bOwnTitle, for the QualityEffect child.
	/// </summary>
	private bool bOwnQEObj;

	private ItemTitle vTitleScript;

	private QualityEffect vQualityEffect;

	/// <summary>
	/// Once SetCustomSelect runs, this stays true, and SetSelect ignores every later call on this
	/// control; no method here sets it back to false.
	/// </summary>
	private bool CustomSelect;

	/// <summary>
	/// Write-only; read by LookOtherBtnOnClick to pick which of the other player's equipped items
	/// to show.
	/// </summary>
	public Shark.EEquipPoint OtherEquipPoint
	{
		set { m_OtherEquipPoint = value; }
	}

	/// <summary>
	/// Write-only; BtnOnClickCopySceneShop copies the stored value into OtherPlayerData before it
	/// opens the tip.
	/// </summary>
	public int FakeComabtValue
	{
		set { m_FakeCombatValue = value; }
	}

	public bool IsGray
	{
		get { return m_IsGray; }
	}

	#region Init

	/// <summary>
	/// Binds the widget fields to the object list from GetAttrList by fixed index. Slots 4 to 36
	/// are read without a bounds check, so the list must hold at least 37 entries. Slots 37 to 40
	/// are optional and guarded by Count. A null entry leaves the matching inspector value in
	/// place.
	/// </summary>
	void InitInspector()
	{
		var vAttrInfo = GetAttrList();
		// Slot numbering starts at ItemOfShowType.Quality (4): slot 4 is the icon, 5 the name, and
		// so on up to Quality + 32 = 36 for the shadow mask.
		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality] != null)
			m_ItemIcon = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality].GetComponent<UISprite>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 1] != null)
			m_ItemName = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 1].GetComponent<UILabel>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 2] != null)
			m_PreciousTitle = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 2];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 3] != null)
			m_ItemCount = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 3].GetComponent<UILabel>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 4] != null)
			m_countBG = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 4];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 5] != null)
			m_SelectIcon = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 5];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 6] != null)
		{
			m_CDAlpha = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 6];
			// The overlay's UISprite is cached here so the per-frame cooldown update can set
			// fillAmount without a GetComponent call.
			m_CDAlphaSP = m_CDAlpha.GetComponent<UISprite>();
		}

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 7] != null)
			m_QualityIcon = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 7].GetComponent<UISprite>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 8] != null)
			m_Combat = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 8].GetComponent<UISprite>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 9] != null)
			m_EquipedIcon = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 9];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 10] != null)
			m_Mask = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 10];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 11] != null)
			m_TmpTime = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 11].GetComponent<UILabel>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 12] != null)
			m_Listener = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 12].GetComponent<UIEventListener>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 13] != null)
			m_Button = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 13].GetComponent<UIButton>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 14] != null)
			m_AddSprite = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 14];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 15] != null)
			m_BlackMask = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 15];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 16] != null)
		{
			m_StarRoot = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 16];
			// Cached together with the root so the star loops do not look up the transform each
			// time.
			m_StarRootTr = m_StarRoot.transform;
		}

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 17] != null)
			m_Bind = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 17];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 18] != null)
			m_DaZheTitle = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 18];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 19] != null)
			m_XianGouTitle = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 19];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 20] != null)
			m_Better = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 20].GetComponent<TweenAlpha>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 21] != null)
			m_QualityEffect = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 21];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 22] != null)
			m_ItemTitle = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 22];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 23] != null)
			m_ShouHuSoldOutTitle = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 23];

	
		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 24] != null)
			m_JieShu = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 24].GetComponent<UILabel>();

	
		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 26] != null)
			m_ExpiredRoot = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 26];

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 27] != null)
			m_ExpiredLab = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 27].GetComponent<UILabel>();

		if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 28] != null)
			;

        if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 29] != null)
            m_Backgroud = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 29].GetComponent<UISprite>();

        if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 30] != null)
			m_Lock = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 30];


        // 阴影的遮罩
        if (vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 32] != null)
            m_ShadowMask = vAttrInfo.m_lstGameObj[(int)ItemOfShowType.Quality + 32];


        // Slots 37 to 40 are checked against Count first, so a prefab with a shorter list just
        // leaves these four widgets null, and their Update... methods return early.
        if (vAttrInfo.m_lstGameObj.Count > 37 && vAttrInfo.m_lstGameObj[37] != null)
            m_MoneyDesc = vAttrInfo.m_lstGameObj[37].GetComponent<UILabel>();
        if (vAttrInfo.m_lstGameObj.Count > 38 && vAttrInfo.m_lstGameObj[38] != null)
            m_StarSoulIcon = vAttrInfo.m_lstGameObj[38];
        if (vAttrInfo.m_lstGameObj.Count > 39 && vAttrInfo.m_lstGameObj[39] != null)
            m_CardIcon = vAttrInfo.m_lstGameObj[39];
        if (vAttrInfo.m_lstGameObj.Count > 40 && vAttrInfo.m_lstGameObj[40] != null)
            m_GiftIcon = vAttrInfo.m_lstGameObj[40];
    }

	#endregion

	#region UnityMethod

	/// <summary>
	/// InitInspector must run first, because everything after it, and the listener wiring, uses the
	/// fields it fills.
	/// </summary>
	public override void Awake()
	{
		InitInspector();

		if (m_Listener != null)
		{
			// Routes the listener's clicks through the double-click handlers; they stay inactive
			// until SetDoubleClick sets m_IsDouble.
			m_Listener.onClick = OnBtnOneClick;
			m_Listener.onDoubleClick = OnBtnDoubleClick;
		}

		m_Collider = gameObject.GetComponent<BoxCollider>();
		m_BtnScale = gameObject.GetComponent<UIButtonScale>();

		// Calls OnEnable directly so the cooldown event is registered from Awake onward.
		OnEnable();
		// Creates the per-frame timer from ComponentBase; Update below holds the per-frame work.
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	/// <summary>
	/// Per-frame work: cooldown fill, temporary-item countdown, expiry marker, and resolving a
	/// pending single click once the double-click window has passed.
	/// </summary>
	public override void Update()
	{
		UpdateItemCD();

		UpdateTmpTime();

		UpdateItemExpiredRoot();

        OnClickUpdate();
    }

	public override void OnEnable()
	{
		// Registers SetItemCD for Event_UpdateItemCD so cooldown state is read again when that
		// event fires; OnDisable removes the same pairing.
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateItemCD, SetItemCD);
	}

	public override void OnDisable()
	{
		// Must mirror OnEnable with the same event type and handler.
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateItemCD, SetItemCD);
	}

	/// <summary>
	/// Returns pooled children to GameObjPool before destruction. Children that were already in the
	/// prefab (bOwn... true) are left alone because they die with this object.
	/// </summary>
	public override void OnPreDestroy()
	{
		base.OnPreDestroy();

		if (null != transform)
		{
			// The bare gameObject test is Unity's destroyed-object check, so an effect that was
			// already destroyed is not put back into the pool.
			if (!bOwnQEObj && vQualityEffect != null && vQualityEffect.gameObject)
			{
				vQualityEffect.ClearEffect();
				Singleton<GameObjPool>.Instance.Put<QualityEffect>(nameof(QualityEffect), vQualityEffect.transform);
				vQualityEffect = null;
			}

			// Uses m_ItemTitle.name as the pool key, the same key InitItemTitle passed to
			// AddChild, so the object goes back to the pool it came from.
			if (!bOwnTitle && vTitleScript != null && null != vTitleScript.gameObject)
			{
				Singleton<GameObjPool>.Instance.Put<ItemTitle>(m_ItemTitle.name, vTitleScript.transform);
				vTitleScript = null;
			}
		}
	}

	/// <summary>
	/// Resets visuals when the widget is recycled: clears the title and effect content and hides
	/// every star through SetStartLevel(0).
	/// </summary>
	public override void OnRecle()
	{
		base.OnRecle();
		if (null != vTitleScript)
			vTitleScript.ClearTitle();

		if (null != vQualityEffect)
			vQualityEffect.ClearEffect();

		SetStartLevel(0);
	}
	#endregion

	#region Public

	/// <summary>
	/// Stores the item and refreshes every part through UpdateItem. A null item keeps the old
	/// m_Count here, but UpdateItemNum then sets it to 0.
	/// </summary>
	public void ChangeItem(Games.Item.CItem nItem = null)
	{
		Item = nItem;
		if (nItem != null)
		{
			m_Count = nItem.ItemCount;
		}
		UpdateItem();
	}

	/// <summary>
	/// Sets the display mask before ChangeItem, so every part refreshed by UpdateItem already tests
	/// the new bits. Collider and press scale are set afterwards from the same mask.
	/// </summary>
	public void ChangeItem(Games.Item.CItem nItem, int bitNum)
	{
		SetBitNum(bitNum);
		ChangeItem(nItem);
		SetCollider();
		SetBtnScale();

	}

	public void SetBitNum(int bitNum)
	{
		m_BitNum = bitNum;
	}

	public void SetRolaAtlas(UIAtlas uIAtlas)
	{
		m_RoleAtlas = uIAtlas;
	}

	/// <summary>
	/// When bit 23 of nBitNum is set, it first puts an equipment-slot silhouette into m_ItemIcon
	/// from m_RoleAtlas. With no item, UpdateItemIcon skips clearing the atlas under that same bit,
	/// so the silhouette stays. Example: nComponent 8 picks the ring silhouette, and a value not
	/// listed keeps the current sprite name.
	/// </summary>
	public void ChangeItem(Games.Item.CItem nItem, int nBitNum, int nComponent)
	{
		if (BitOperator.GetBitFlag(nBitNum, 23))
		{
			if (m_RoleAtlas != null)
			{
				UIManager.SetAtlas(m_ItemIcon, m_RoleAtlas);
			}
			switch (nComponent)
			{
				case 2:
					m_ItemIcon.spriteName = "equip_silhouette_neckLace";
					break;
				case 8:
					m_ItemIcon.spriteName = "equip_silhouette_ring";
					break;
				case 10:
					m_ItemIcon.spriteName = "equip_silhouette_guard";
					break;
				case 0:
					m_ItemIcon.spriteName = "equip_silhouette_mainWeapon";
					break;
				case 1:
					m_ItemIcon.spriteName = "equip_silhouette_cloth";
					break;
				case 3:
					m_ItemIcon.spriteName = "equip_silhouette_subWeapon";
					break;
				case 4:
					m_ItemIcon.spriteName = "equip_silhouette_hand";
					break;
				case 5:
					m_ItemIcon.spriteName = "equip_silhouette_pants";
					break;
				case 6:
					m_ItemIcon.spriteName = "equip_silhouette_belt";
					break;
				case 7:
					m_ItemIcon.spriteName = "equip_silhouette_shoe";
					break;
				case 9://护符
					m_ItemIcon.spriteName = "equip_silhouette_lock";
					break;
			}
		}

		// Always runs the normal refresh, whether or not bit 23 was set.
		ChangeItem(nItem, nBitNum);
	}

	/// <summary>
	/// Does nothing after SetCustomSelect. When the HighLightSpt bit (2) is clear, the selection is
	/// stored as false even if true was asked for. Without a select icon, the requested value is
	/// kept as given.
	/// </summary>
	public void SetSelect(bool nSelect)
	{
		if (CustomSelect)
		{
			return;
		}

		m_IsSelect = nSelect;
		if (m_SelectIcon != null)
		{
			//判断attribute里是否不需要高亮
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt))
			{
				m_IsSelect = false;
			}
			// UIChecker.SetActive is used here and below to show or hide a widget from a flag.
			UIChecker.SetActive(m_SelectIcon, m_IsSelect);
		}

	}

	/// <summary>
	/// Sets the highlight directly and locks out all later SetSelect calls, including the
	/// SetSelect(false) that UpdateItem runs on every item change.
	/// </summary>
	public void SetCustomSelect(bool nSelect)
	{
		CustomSelect = true;
		m_IsSelect = nSelect;
		UIChecker.SetActive(m_SelectIcon, m_IsSelect);
	}

	//是否只设置onclick为高亮，不弹出tips
	public void SetOnlySetSelectTrueOnClick()
	{
		// Replaces every existing onClick handler of the UIButton on this object; it requires that
		// component to be present.
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, OnlySetSelectTrueOnClick);
	}

	/// <summary>
	/// Single-selection pattern used by many click handlers: deselect the control held in
	/// PlayerDataPool.ItemCtrl, select this one, then register it as the new holder.
	/// </summary>
	void OnlySetSelectTrueOnClick()
	{
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}
		SetSelect(true);
		// Registering after SetSelect keeps the previous holder reachable until it has been
		// deselected.
		GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
	}

	/// <summary>
	/// Same binding pattern as SetOnlySetSelectTrueOnClick, with a handler that also opens a tip.
	/// </summary>
	public void SetSelectTrueWithTipsOnClick()
	{
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, SelectTrueWithTipsOnClick);
	}

	/// <summary>
	/// Selects this control, then opens a tip without action buttons or acquisition path. Both
	/// flags stay false for later clicks on this control.
	/// </summary>
	void SelectTrueWithTipsOnClick()
	{
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}
		SetSelect(true);
		// BtnOnClick, called from here, deselects the holder once more and may select this control
		// again; the final assignment leaves this control registered.
		BtnOnClickNoneBtnAndNoneGetPath();
		GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
	}


	//pop tip时，是否显示获取途径
	public void SetShowGetWay(bool bActive)
	{
		// Sets m_ShowGetPath only; BtnOnClick reads m_bShowGetPath, and UpdateShowGetWay
		// overwrites this field on every item change.
		m_ShowGetPath = bActive;
	}

	/// <summary>
	/// Switches the count text to "have/need" form for good. With atOnce false, the change appears
	/// only at the next ChangeItem.
	/// </summary>
	public void SetNeedCount(int nCount, bool bShowAddSprite = true, bool atOnce = false)
	{
		m_NeedCount = nCount;
		m_ShowNeedCount = true;
		m_ShowAddSprite = bShowAddSprite;
		// Only the count and backing visuals are refreshed here, not the whole item.
		if (atOnce)
			UpdateItemNum();
	}

	/// <summary>
	/// Stores the flag for UpdateItemNum. With atOnce, it also applies the flag now, and the
	/// HighLightSpt + 6 bit (8) still forces the sprite hidden.
	/// </summary>
	public void ShowAddSprite(bool bShow, bool atOnce = false)
	{
		m_ShowAddSprite = bShow;

		if (atOnce && m_AddSprite != null)
		{
			// Without the bit, the sprite is hidden no matter what was asked, and the method
			// returns.
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 6))
			{
				UIChecker.SetActive(m_AddSprite, false);
				return;
			}
			else
			{
				UIChecker.SetActive(m_AddSprite, bShow);
			}

		}
	}

	/// <summary>
	/// Shared scratch flag: SetCountLabel and UpdateTitle each write it and read it back straight
	/// away.
	/// </summary>
	private bool m_IsShow = false;

	/// <summary>
	/// Writes the text first, then shows the label only if the CountTxt bit (1) is set, so text set
	/// while the bit is clear stays hidden.
	/// </summary>
	public void SetCountLabel(string nStr)
	{
		UIManager.SetLabel(m_ItemCount, nStr);
		//判断attribute里是否不需要显示数字
		m_IsShow = BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.CountTxt);
		// The ?. keeps this safe when no count label was bound; UIManager.SetLabel above receives
		// the label as it is.
		UIChecker.SetActive(m_ItemCount?.gameObject, m_IsShow);
	}

	/// <summary>
	/// Convenience overload; the integer is turned into plain text, with no Wan or Yi formatting.
	/// </summary>
	public void SetCountLabel(int count)
	{
		SetCountLabel(count.ToString());
	}

    /// <summary>
    /// Requires m_ItemCount to be bound; there is no null guard.
    /// </summary>
    public void SetCountLabelSize(int size)
    {
        m_ItemCount.fontSize = size;
    }
    /// <summary>
    /// Requires m_ItemCount to be bound; the colour may be replaced by colour tags in text set
    /// later.
    /// </summary>
    public void SetColorLabel(Color nCol)
	{
		m_ItemCount.color = nCol;
	}

	/// <summary>
	/// Refreshes every part in a fixed order. UpdateItemIcon runs InitQualityEffect and
	/// InitItemTitle, which creates the effect before UpdateCombat and UpdateQuality use it.
	/// SetSelect(false) clears any highlight left from the previous item.
	/// </summary>
	void UpdateItem()
	{
		// Cooldown state is rebuilt first, so a slot that switched items does not keep the old
		// item's fill.
		SetItemCD();

		UpdateItemNum();

		UpdateItemIcon();

		UpdateItemEquiped();

		UpdateCombat();

		UpdateTmpTime();

		UpdateShowGetWay();

		// Each item change drops the highlight unless SetCustomSelect locked it.
		SetSelect(false);

		UpdateBind();

		UpdateTitle();

		UpdateQuality();

		UpdateItemName();

		UpdateItemExpiredRoot();

        UpdateBackground();

        UpdateLock();

        UpdateMoneyStr();

        UpdateStarSoulIcon();

        UpdateCardIcon();
        
        UpdateGiftIcon();
    }

    /// <summary>
    /// Falls back to a child named "ItemName" when no name label was bound in the inspector or slot
    /// list, caches it, and then applies name and quality colour.
    /// </summary>
    void UpdateItemName()
    {
            if (m_ItemName == null)
        {
            // Without a bound label or such a child, the name is left untouched.
            UnityEngine.Transform tr = transform.Find("ItemName");
            if (tr == null)
            {
                return;
            }
            else
            {
                m_ItemName = tr.GetComponent<UILabel>();
            }
        }
        SetItemNameQualityColor();
    }
	/// <summary>
	/// Shows the name in the given colour. With no item the label is hidden again; since the colour
	/// is set first, m_ItemName must be bound.
	/// </summary>
	public void SetItemNameColor(Color color)
	{
		UIChecker.SetActive(m_ItemName?.gameObject, true);
		m_ItemName.color = color;
		if (Item != null)
		{
            UIManager.SetLabel(m_ItemName, Item.GetName());
        }
		else
		{
			UIChecker.SetActive(m_ItemName?.gameObject, false);
		}
	}

    /// <summary>
    /// Shows the name in its quality colour only when there is an item and the EICC_NAME bit is
    /// set; otherwise it hides the label.
    /// </summary>
    public void SetItemNameQualityColor()
	{
		if (Item == null || !BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_NAME))
		{
			UIChecker.SetActive(m_ItemName?.gameObject, false);
			return;
		}

		UIChecker.SetActive(m_ItemName?.gameObject, true);
		UIManager.SetLabel(m_ItemName, Item.GetName());
		// Colour comes from Utils.GetColorByString with a null string, the flag true and the
		// item's quality.
		m_ItemName.color = Utils.GetColorByString(null, true, Item.GetQuality());
	}

    /// <summary>
    /// Requires both a bound label and a non-null Item, since the colour is taken from Item's
    /// quality.
    /// </summary>
    public void SetItemNameAndQualityColor(string itemName)
    {
        UIManager.SetLabel(m_ItemName, itemName);
        m_ItemName.color = Utils.GetColorByString(null, true, Item.GetQuality());
        UIChecker.SetActive(m_ItemName?.gameObject, true);
    }

	/// <summary>
	/// Sets the quality frame and the level label (JieShu). Equipment shows its tier in red or
	/// brown depending on whether the player meets its requirements. Diamonds show their level from
	/// FB_DiamondBase. Anything else hides the label.
	/// </summary>
	private void UpdateQuality()
	{
		if (Item == null)
		{
			//清除掉界面可能留下的显示阶数
			UIChecker.SetActive(m_JieShu?.gameObject, false);
			return;
		}

		if (m_QualityIcon == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_COLOR))
		{
			UIChecker.SetActive(m_QualityIcon?.gameObject, false);
			return;
		}

        // Read before the frame is set, but only used after the EICC_Advance check.
        bool bIsEqip = Item.IsEquipMent();


		UIChecker.SetActive(m_QualityIcon?.gameObject, true);

		// Frame sprite name comes from GetItemQualityContent, so an out-of-range quality gets the
		// plain border.
		m_QualityIcon.spriteName = GetItemQualityContent(Item.GetQuality(), m_Type);
        if (m_JieShu != null)
        {
            UIChecker.SetActive(m_JieShu?.gameObject, false);
        }
        else
        {
            return;
        }
        // The label was hidden just above, so an early return here leaves it hidden.
        if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_Advance))
        {
            UIChecker.SetActive(m_JieShu?.gameObject, false);
            return;
        }

        if (bIsEqip)
        {
			UIChecker.SetActive(m_JieShu?.gameObject, true);
            // Red applies only within the player's job family (ids compared after integer division
            // by 10) and for items with a positive job requirement. Example: ChangeJobId 21
            // against requirement 22 gives the same family 2, and 21 < 22 shows the tier in red.
            if (GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 == Item.GetMenPaiRequire() / 10 && Item.GetMenPaiRequire() > 0)
            {
                // Any one failing condition turns the text red: job id below the requirement, or
                // BigLevel outside GetMinAdvRequire to GetMaxAdvRequire.
                if (GameManager.gameManager.PlayerDataPool.ChangeJobId < Item.GetCommonItemTab.MenPaiRequire
                     || (int)Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.BigLevel < Item.GetMinAdvRequire()
                     || (int)Singleton<ObjManager>.Instance.MainPlayer.BaseAttr.BigLevel > Item.GetMaxAdvRequire())
                {
                    m_JieShu.text = string.Format("[FF5D6B]{0}階[-]", Item.GetEquipAttrTab.JieLvl);
                }
                else
                {
                    m_JieShu.text = string.Format("[5C4029]{0}階[-]", Item.GetEquipAttrTab.JieLvl);
                }
            }
            else
            {
                m_JieShu.text = string.Format("[5C4029]{0}階[-]", Item.GetEquipAttrTab.JieLvl);
            }
        }
        else if (Item.IsDiamond())
        {
            // A diamond missing from FB_DiamondBase gets no level label rather than an empty one.
            Shark.FB_DiamondBase data = FB_DiamondBaseProvider.Instance.GetDataById(Item.ItemId);
            if (data != null)
            {
				UIChecker.SetActive(m_JieShu?.gameObject, true);
				m_JieShu.text = string.Format("[5C4029]{0}級[-]", data.DiamondLevel);
            }
            else
            {
                UIChecker.SetActive(m_JieShu?.gameObject, false);
            }
        }
        else
        {
            UIChecker.SetActive(m_JieShu?.gameObject, false);
        }
    }

	/// <summary>
	/// Shows the sold-out/expired title only for talisman equipment whose IsShouHuTimeOut is true;
	/// every other case hides it.
	/// </summary>
	private void UpdateTitle()
	{
		if (m_ShouHuSoldOutTitle != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemTitleCompenent.EITC_ShouHuTitle))
			{
				UIChecker.SetActive(m_ShouHuSoldOutTitle, false);
				return;
			}

			if (Item != null)
			{
				if (Item.IsEquipMent())
				{
					// Compares the slot in the equipment table with EEP_TALISMAN.
					if (Item.GetEquipAttrTab.Component == (int)Shark.EEquipPoint.EEP_TALISMAN)
					{
						m_IsShow = Item.IsShouHuTimeOut();
						UIChecker.SetActive(m_ShouHuSoldOutTitle, m_IsShow);
					}
					else
					{
						UIChecker.SetActive(m_ShouHuSoldOutTitle, false);
					}
				}
				else
				{
					UIChecker.SetActive(m_ShouHuSoldOutTitle, false);
				}
			}
			else
			{
				UIChecker.SetActive(m_ShouHuSoldOutTitle, false);
			}
		}
	}

	/// <summary>
	/// Shows the first `level` star children and hides the rest. Example: level 3 with five
	/// children shows children 0, 1 and 2. With the EICC_Level bit clear, the whole row is hidden.
	/// </summary>
	public void SetStartLevel(int level)
	{
        if (m_StarRoot != null)
        {
            if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_Level))
            {
                //判断attribute里是否不需要显示星级
                UIChecker.SetActive(m_StarRoot, false);
                return;
            }

            // Level 0 or less hides every star, which OnRecle relies on.
            for (int i = 0; i < m_StarRootTr.childCount; i++)
			{
				UIChecker.SetActive(m_StarRootTr.GetChild(i).gameObject, i < level);
			}
		}
	}

	/// <summary>
	/// Sets one sprite name on every star child; each child must carry a UISprite.
	/// </summary>
	public void SetStartIcon(string name)
	{
		if (m_StarRoot != null)
		{
			for (int i = 0; i < m_StarRootTr.childCount; i++)
			{
				Transform child = m_StarRootTr.GetChild(i);
				if (child != null)
				{
					child.GetComponent<UISprite>().spriteName = name;
				}
			}
		}

	}

	/// <summary>
	/// Draws the icon, frame effect, title, JuHun animation and stars. Icon data is looked up by
	/// ItemId first in the sex-specific table, then in the common table. An empty slot hides frame,
	/// mask, grey state and stars.
	/// </summary>
	private void UpdateItemIcon()
	{
		// Both children are created or found before the null check, so an empty slot still gets a
		// cleared effect and an updated title.
		InitQualityEffect();
		InitItemTitle();

		if (Item == null)
		{
			// With bit IconSpt + 23 (23) clear, the icon atlas is removed so the empty slot shows
			// no sprite. With it set, the silhouette from the three-argument ChangeItem stays.
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.IconSpt + 23))
			{
				UIManager.SetAtlas(m_ItemIcon, null);
			}
			UIChecker.SetActive(m_PreciousTitle, false);
			UIChecker.SetActive(m_QualityIcon?.gameObject, false);
			SetMask(false);
			ClearGray();
			if (m_StarRoot != null)
			{
                if(!BitOperator.GetBitFlag(m_BitNum, 10))
                {
                    // 判断attribute里是否不需要显示星级
                    UIChecker.SetActive(m_StarRoot, false);
                    return;
                }
				// Indexes five children directly, so the star root must hold at least five when an
				// empty slot is shown with bit 10 set.
				for (int i = 0; i < 5; i++)
				{
					UIChecker.SetActive(m_StarRootTr.GetChild(i).gameObject, false);
				}
			}

			return;
		}



		// Both tables are read by ItemId. A row in the sex table wins, and the common table is
		// only used when the sex table has no row.
		Shark.FB_CommonItem fbData = FB_CommonItemProvider.Instance.GetDataById(Item.ItemId);
		Shark.FB_CommonItemDataAboutSex fbSexData = FB_CommonItemDataAboutSexProvider.Instance.GetDataById(Item.ItemId);
		int iconAtlasIndex = 0;
		string spriteName = string.Empty;
		// The table atlas numbers are 1-based, so 1 is subtracted to get an index into
		// UIManager.mItemIconAtlas.
		if (fbSexData != null)
		{
			if (GameManager.Instance.PlayerDataPool.AttrData.Sex == 1)
			{
				// Sex value 1 picks the men's atlas and icon; every other value picks the women's.
				iconAtlasIndex = fbSexData.MenAtlasName - 1;
				spriteName = fbSexData.MenIcon;
			}
			else
			{
				iconAtlasIndex = fbSexData.WomenAtlasName - 1;
				spriteName = fbSexData.WomenIcon;
			}
		}
		else if (fbData != null)
		{
			iconAtlasIndex = fbData.IconAtlasName - 1;
			spriteName = Item.GetIcon();
		}
		// An index out of range, such as a table value of 0 that becomes -1, falls back to the
		// first atlas instead of failing.
		if (iconAtlasIndex < 0 || iconAtlasIndex >= UIManager.mItemIconAtlas.Count)
		{
			iconAtlasIndex = 0;
		}
		// A missing icon name is only logged in development or editor builds; the empty name is
		// still passed on to SetItemIcon.
		if (spriteName == string.Empty)
		{
			if (EnvUtils.IsDEVELOPMENT_BUILD() || EnvUtils.IsUnity_Editor())
			{
				LogModule.ErrorLog("未配置 item 圖標:" + Item.ItemId);
			}
		}
		// Icon, name and atlas index are applied together by UIManager.SetItemIcon.
		UIManager.SetItemIcon(m_ItemIcon, spriteName, iconAtlasIndex);

		// 附加七魄动画
		UISpriteAnimation spriteAnimComp = m_ItemIcon.gameObject.GetComponent<UISpriteAnimation>();
		// Any animation left from a previous item is switched off first, so a normal icon does not
		// keep cycling old frames.
		if (spriteAnimComp != null)
		{
			spriteAnimComp.enabled = false;
		}

		if (fbData != null)
		{
			Shark.FB_JuHunAttr fbDataJuHunAttr = FB_JuHunAttrProvider.Instance.GetDataById(fbData.Id);
			// "Nil" in IconSpriteName means the row has no animation; otherwise the animation is
			// added once and reused for later items.
			if (fbDataJuHunAttr != null && !fbDataJuHunAttr.IconSpriteName.Equals("Nil"))
			{
				if (spriteAnimComp == null)
				{
					spriteAnimComp = m_ItemIcon.gameObject.AddComponent<UISpriteAnimation>();
				}
				spriteAnimComp.namePrefix = fbDataJuHunAttr.IconSpriteName;
				// Plays the frames with that prefix at a fixed 12 frames per second.
				spriteAnimComp.framesPerSecond = 12;
				spriteAnimComp.enabled = true;
			}
		}

		// The effect is set before ClearGray so the grey state of the previous item is cleared
		// from the effect too.
		SetQualityEffect();
		ClearGray();
		UIChecker.SetActive(m_PreciousTitle, false);
		if (m_StarRoot != null)
		{
            //判断attribute里是否不需要显示星级
            if (BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_Level))
            {
                // Shows the first StartCount stars; equipment whose equip table has RMBAttribute
                // above 0 uses "star_01" instead of "star".
                for (int i = 0; i < m_StarRootTr.childCount; i++)
                {
                    UISprite childSprite = m_StarRootTr.GetChild(i).GetComponent<UISprite>();
                    if (i < Item.StartCount)
                    {
                        UIChecker.SetActive(childSprite?.gameObject, true);
						if (Item.IsEquipMent())
						{
							if (Item.GetEquipAttrTab.RMBAttribute > 0)
							{
								childSprite.spriteName = "star_01";
							}
							else
							{
								childSprite.spriteName = "star";
							}
						}
						else
						{
							childSprite.spriteName = "star";
						}
                    }
                    else
                    {
                        UIChecker.SetActive(childSprite?.gameObject, false);
                    }
                }
            }
            else
            {
                //隐藏顶级的星一行
                UIChecker.SetActive(m_StarRoot, false);
            }
        }


		// Mask shows when the player cannot wear the item, as decided by CanDressEquip, and
		// SetMask still honours the EICC_UNEQUIPABLE bit.
		SetMask(!CanDressEquip(Item));
	}

	/// <summary>
	/// Finds or creates the QualityEffect child once and clears its content. A child named
	/// "QualityEffect" is taken over as owned; otherwise one is taken from GameObjPool and given
	/// back in OnPreDestroy. With the EICC_EFFECT bit clear, it returns before doing any of this.
	/// </summary>
	public void InitQualityEffect()
	{
		if (m_QualityEffect != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_EFFECT))
			{
				return;
			}

			// A child with this exact name counts as part of the prefab, so it is never put back
			// into the pool.
			Transform addQa = transform.Find(nameof(QualityEffect));
			if (null != addQa || bOwnQEObj)
			{
				if (vQualityEffect == null)
				{
					vQualityEffect = CheckAndAddComp<QualityEffect>(addQa.gameObject);
					bOwnQEObj = true;
				}
			}
			else
			{
				if (vQualityEffect == null)
				{
					// Pool key nameof(QualityEffect) must match the key used in OnPreDestroy.
					vQualityEffect = Singleton<GameObjPool>.Instance.AddChild<QualityEffect>(nameof(QualityEffect), gameObject);
					bOwnQEObj = false;
				}
			}

			if (vQualityEffect != null)
			{
				// Clearing here means that leaving the effect blank needs no further step;
				// SetQualityEffect draws it afresh.
				vQualityEffect.ClearEffect();
			}

		}
	}

	public void ClearQualityEffect()
	{
		if (vQualityEffect != null)
		{
			vQualityEffect.ClearEffect();
		}
	}

	/// <summary>
	/// Same find-or-pool pattern as InitQualityEffect, for the title. The pooled instance is built
	/// from m_ItemTitle, and SetItemTitle then fills it for the current item, null included.
	/// </summary>
	public void InitItemTitle()
	{
		if (m_ItemTitle != null)
		{
			// The local is only a lookup result; the field m_ItemTitle stays as the template
			// prefab.
			Transform m_TitleAnchor = transform.Find("ItemTitle");
			if (null != m_TitleAnchor || bOwnTitle)
			{
				if (vTitleScript == null)
				{
					vTitleScript = CheckAndAddComp<ItemTitle>(m_TitleAnchor.gameObject);
					bOwnTitle = true;
				}
			}
			else
			{
				if (vTitleScript == null)
				{
					// Pool key m_ItemTitle.name must match the key in OnPreDestroy.
					vTitleScript = Singleton<GameObjPool>.Instance.AddChild<ItemTitle>(m_ItemTitle.name, gameObject, true, m_ItemTitle);
					bOwnTitle = false;
				}
			}

			// Runs on every call, so each item change passes its item to the title.
			vTitleScript?.SetItemTitle(Item);
		}
	}

	/// <summary>
	/// Draws the effect for the item's quality three depth steps above the icon, scaled to the icon
	/// size. It is cleared when the EICC_EFFECT bit is off or there is no item.
	/// </summary>
	public void SetQualityEffect()
	{
		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_EFFECT))
		{
			vQualityEffect?.ClearEffect();
			return;
		}
		if (Item == null)
		{
			vQualityEffect?.ClearEffect();
			return;
		}

		if (vQualityEffect != null)
		{
			// Icon width 76 gives scale 1 and width 66 gives 0.87. Any other width keeps the last
			// m_QuialityScale, which SetQualityScale may have set.
			if (m_ItemIcon.width == 76)
			{
				m_QuialityScale = 1f;
			}
			else if (m_ItemIcon.width == 66)
			{
				m_QuialityScale = 0.87f;
			}

            // The second argument is true only for equipment whose equip info has RMBAttribute
            // above 0.
            vQualityEffect.SetQualityEffect(Item.GetQuality(), Item.GetEquipAttrTab != null && Item.m_vEquipInfo.RMBAttribute > 0,
                   m_ItemIcon.depth + 3, m_QuialityScale);

        }
	}

	/// <summary>
	/// Only replaces the template field, and only when the template is not null; InitQualityEffect
	/// uses it on its next call.
	/// </summary>
	public void SetQualityEffect(GameObject PrfbQualityEffect)
	{
		m_QualityEffect = PrfbQualityEffect;
	}

	/// <summary>
	/// Width 76 or 66 overrides this value in the next effect call.
	/// </summary>
	public void SetQualityScale(float nScale)
	{
		m_QuialityScale = nScale;
	}

	/// <summary>
	/// Same as SetQualityEffect, but takes the quality from the caller, uses no RMB flag and needs
	/// no item.
	/// </summary>
	public void SetShenQiQualityEffect(int nQuality)
	{
		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_EFFECT))
		{
			vQualityEffect?.ClearEffect();
			return;
		}
		if (vQualityEffect != null)
		{
			if (m_ItemIcon.width == 76)
			{
				m_QuialityScale = 1f;
			}
			else if (m_ItemIcon.width == 66)
			{
				m_QuialityScale = 0.87f;
			}

			vQualityEffect.SetQualityEffect(nQuality, false, m_ItemIcon.depth + 3, m_QuialityScale);
		}
	}

	/// <summary>
	/// Passes the current Item, null included, to the existing title; does nothing before
	/// InitItemTitle has run.
	/// </summary>
	public void SetItemTitle()
	{
		vTitleScript?.SetItemTitle(Item);
	}

	/// <summary>
	/// Sets the frame from Item's quality, hiding it for a negative quality or when the EICC_COLOR
	/// bit is clear; requires a non-null Item once the frame is shown.
	/// </summary>
	public void SetItemQuality()
	{

		int quality = -1;
		if (m_QualityIcon == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_COLOR))
		{
			UIChecker.SetActive(m_QualityIcon?.gameObject, false);
			return;
		}
		UIChecker.SetActive(m_QualityIcon?.gameObject, true);

		// The frame is shown before the quality is read, so a negative quality hides it again a
		// moment later.
		quality = Item.GetQuality();

		if (quality < 0)
		{
			UIChecker.SetActive(m_QualityIcon?.gameObject, false);
			return;
		}

		UIManager.SetSprite(m_QualityIcon, GetItemQualityContent(quality, m_Type));
	}

	/// <summary>
	/// Sets the frame sprite and effect from the given quality; the frame itself is not bit-checked
	/// here, only the effect is.
	/// </summary>
	public void SetShenQiItemQuality(int nQuality)
	{
		UIManager.SetSprite(m_QualityIcon, GetItemQualityContent(nQuality, m_Type));
		SetShenQiQualityEffect(nQuality);
	}

	/// <summary>
	/// Frame from an explicit quality, with the same null and EICC_COLOR guards as SetItemQuality.
	/// </summary>
	public void SetRoundItemQuality(int nQuality)
	{
		if (m_QualityIcon == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_COLOR))
		{
			UIChecker.SetActive(m_QualityIcon?.gameObject, false);
			return;
		}
		UIManager.SetSprite(m_QualityIcon, GetItemQualityContent(nQuality, m_Type));
	}



	/// <summary>
	/// Builds the count text and the backing sprites. The text depends on whether the item has a
	/// common table, whether UI 351 is open and whether "have/need" form is on. Each branch either
	/// writes the label through SetCountLabel or hides it.
	/// </summary>
	private void UpdateItemNum()
	{
		if (Item == null)
		{
			m_Count = 0;
		}
		// Example: need 5, have 3 and m_ShowAddSprite true shows the backings; having 5 or more
		// hides them.
		bool bShowAddSprite = m_ShowAddSprite && m_Count < m_NeedCount;
		if (m_AddSprite != null)
		{
			// HighLightSpt + 6 (8) controls the green backing and + 7 (9) the black one; each bit
			// is tested on its own.
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 6))
			{
				//判断attribute里是否不需要显示套装加成的绿色底衬
				UIChecker.SetActive(m_AddSprite, false);
			}
			else
			{
				UIChecker.SetActive(m_AddSprite, bShowAddSprite);
			}

		}
		if (m_BlackMask != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 7))
			{
				//判断attribute里是否不需要显示套装加成的黑色底衬
				UIChecker.SetActive(m_BlackMask, false);
			}
			else
			{
				UIChecker.SetActive(m_BlackMask, bShowAddSprite);
			}

		}

		if (m_ItemCount == null)
		{
			return;
		}
		// With the CountTxt bit clear, both label and backing are hidden and nothing else is
		// written.
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.CountTxt))
		{
			//判断attribute里是否不需要显示数字
			UIChecker.SetActive(m_ItemCount?.gameObject, false);
			UIChecker.SetActive(m_countBG, false);
			return;
		}
		if (Item != null)
		{	
			if (Item.GetCommonItemTab != null)
			{
				// 当是宝箱的钥匙时 才说要显示数字 因为针对宝箱加的判断
				if (Item.GetCommonItemTab.SubClassID != 200 || Item.GetCommonItemTab.SubClassID != 201)
				{
					// This single item id skips the normal formatting: its count is shown raw,
					// with the red tag when it is 0.
					if (Item.GetCommonItemTab.Id == 105600001)
					{
						UIChecker.SetActive(m_countBG, false);
						SetCountLabel(m_Count == 0 ? ItemRedColor + m_Count.ToString() : ItemNumColor + m_Count.ToString());
						return;
					}

					// Path taken while UI 351 is open; it requires m_countBG to be bound before it
					// writes any text.
					if (UIManager.GetUIByUIInfo(351) != null)
					{
						if (m_countBG != null)
						{
							GetBigValueString(m_Count, Item.ItemId);
							UIChecker.SetActive(m_countBG, false);
							UIChecker.SetActive(m_ItemCount?.gameObject, true);
							// "Have/need" form. Example: have 3, need 5 gives
							// "[FBFFFF][FF5D6B]3[-]/5[-]", so the current amount turns red inside
							// the light outer colour; having 5 or more drops the inner red tag.
							if (m_ShowNeedCount)
							{
								// MyStrBuilder lends a builder that must be given back through
								// Recycle once the string has been taken from it.
								System.Text.StringBuilder sb = MyStrBuilder.Get();
								sb.Append("[FBFFFF]");
								if (m_Count < m_NeedCount)
								{
									sb.Append("[FF5D6B]");
									sb.Append(m_Count);
									sb.Append("[-]");
								}
								else
								{
									sb.Append(m_Count);
								}

								sb.Append("/");
								sb.Append(m_NeedCount);
								sb.Append("[-]");
								string val = sb.ToString();
								MyStrBuilder.Recycle(sb);

								SetCountLabel(val);
							}
							else
							{
								//处理boss掉落装备时scroll view物品有叠加数字情况
								SetCountLabel(m_Count.ToString());
							}
						}
					}
					else
					{
						// Same "have/need" text as the UI 351 path, built when that window is
						// closed.
						if (m_ShowNeedCount)
						{
							UIChecker.SetActive(m_countBG, false);
							System.Text.StringBuilder sb = MyStrBuilder.Get();
							sb.Append("[FBFFFF]");
							if (m_Count < m_NeedCount)
							{
								sb.Append("[FF5D6B]");
								sb.Append(m_Count);
								sb.Append("[-]");
							}
							else
							{
								sb.Append(m_Count);
							}

							sb.Append("/");
							sb.Append(m_NeedCount);
							sb.Append("[-]");

							string val = sb.ToString();
							MyStrBuilder.Recycle(sb);

							SetCountLabel(val);
						}
						else
						{
							// Stacks above 1 go through GetBigValueString, so large amounts can
							// use the Wan and Yi formats.
							if (m_Count > 1)
							{
								if (m_countBG != null)
								{
									UIChecker.SetActive(m_countBG, false);

									string countText = GetBigValueString(m_Count, Item.ItemId);

									UIChecker.SetActive(m_ItemCount?.gameObject, true);
									System.Text.StringBuilder sb = MyStrBuilder.Get();
									sb.Append("[FBFFFF]");
									sb.Append(countText);
									sb.Append("[-]");
									string val = sb.ToString();
									MyStrBuilder.Recycle(sb);
									SetCountLabel(val);
								}
							}
							else
							{
								// A count of exactly 1 hides the label entirely.
								if (m_Count == 1)
								{
									UIChecker.SetActive(m_countBG, false);
									UIChecker.SetActive(m_ItemCount?.gameObject, false);
								}
								else
								{
									// Zero or negative counts leave an empty, visible label.
									SetCountLabel("");
									UIChecker.SetActive(m_countBG, false);
								}
							}


						}
					}
				}
			}
			else
			{
				// Items without a common table fall back to the m_IsShowNum rules.
				if (m_IsShowNum)
				{
					SetCountLabel(m_Count > 0 ? m_Count.ToString() : "0");
					UIManager.SetLabelColorByEnough(m_ItemCount, m_Count >= m_NeedCount);
				}
				else
				{
					SetCountLabel(m_Count > 1 ? m_Count.ToString() : "");
				}
			}
		}
		else
		{
			// Empty slot: with m_IsShowNum, "0" (or the stored count) is shown, coloured by
			// whether it reaches m_NeedCount; otherwise only counts above 1 are shown.
			if (m_IsShowNum)
			{
				SetCountLabel(m_Count > 0 ? m_Count.ToString() : "0");
				UIManager.SetLabelColorByEnough(m_ItemCount, m_Count >= m_NeedCount);
			}
			else
			{
				SetCountLabel(m_Count > 1 ? m_Count.ToString() : "");
			}
			UIChecker.SetActive(m_countBG, false);
		}
	}

    /// <summary>
    /// Shortens big amounts for items whose table sets BNumConvert, and records the matching width
    /// offset for the count backing. Example: 12345 gives Utils.Wan with "1.2", 20000 gives Wan
    /// with 2, and 150000000 gives Utils.Yi with 1. Items without the flag get the plain number and
    /// leave the offset unchanged.
    /// </summary>
    public string GetBigValueString(long lValue, int nItemId)
    {
        bool bBNumCove = false;
        Shark.FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(nItemId);
        if (itemData != null)
        {
            bBNumCove = itemData.BNumConvert;
        }

        string strValue = null;
        if (bBNumCove)
        {
            // Thresholds are checked from largest to smallest, so each value falls into exactly
            // one bucket.
            if (lValue >= 10000000000000000L)
            {
                strValue = string.Format(Utils.YiYi, lValue / 10000000000000000L);
                m_CountBgOffset = 14;
            }
            else if (lValue >= 100000000L)
            {
                strValue = string.Format(Utils.Yi, lValue / 100000000L);
                m_CountBgOffset = 9;
            }
            else if (lValue >= 10000L)
            {
                strValue = lValue.ToString();
                // One decimal place is used only when the thousands digit is not zero and the
                // value is below 10,000,000. Example: 10050 has a '0' at that position, so it
                // shows Wan with 1; 12,345,678 shows Wan with 1234.
                if (strValue[strValue.Length - 4] != '0' && lValue < 10000000L)
                {
                    strValue = string.Format(Utils.Wan, (lValue / 10000f).ToString("f1"));
                }
                else
                {
                    strValue = string.Format(Utils.Wan, lValue / 10000L);
                }
                m_CountBgOffset = 9;
            }
            else
            {
                // Below 10000 the number is shown as it is, and the backing offset drops to 0.
                strValue = string.Format("{0}", lValue);
                m_CountBgOffset = 0;
            }
        }
        else
        {
            // Without conversion, large values are shown in full and m_CountBgOffset keeps
            // whatever value it last had.
            strValue = lValue.ToString();
        }
        return strValue;
    }

    /// <summary>
    /// Static, so every UIItemCtrl shares one offset: the last GetBigValueString call on any slot
    /// decides what SetCountBGSize adds.
    /// </summary>
    static private int m_CountBgOffset = 0;
	/// <summary>
	/// Widens the count backing by character count: 15 for one character plus 10 for each extra
	/// one, plus the shared offset. Example: 3 characters after a Wan value give 15 + 20 + 9 = 44.
	/// Counts outside 1 to 7 use the icon width instead.
	/// </summary>
	void SetCountBGSize(int numCnt, UISprite sp)
	{
		int stackLen = 0;
		if (sp == null)
		{
			return;
		}
		switch (numCnt)
		{
			case 1:
				stackLen = cntBgSizeX;
				break;
			case 2:
				stackLen = cntBgSizeX + cntBgSizeXOffset;
				break;
			case 3:
				stackLen = cntBgSizeX + cntBgSizeXOffset * 2;
				break;
			case 4:
				stackLen = cntBgSizeX + cntBgSizeXOffset * 3;
				break;
			case 5:
				stackLen = cntBgSizeX + cntBgSizeXOffset * 4;
				break;
			case 6:
				stackLen = cntBgSizeX + cntBgSizeXOffset * 5;
				break;
			case 7:
				stackLen = cntBgSizeX + cntBgSizeXOffset * 6;
				break;
			// Zero or more than seven characters make the backing as wide as the icon before the
			// offset is added.
			default:
				stackLen = this.m_ItemIcon.width;
				break;
		}
		sp.width = stackLen + m_CountBgOffset;
	}

	/// <summary>
	/// Collider follows the EISC_COLLIDER bit, so slots whose mask clears it cannot be clicked.
	/// </summary>
	void SetCollider()
	{
		if (m_Collider == null)
		{
			m_Collider = gameObject.GetComponent<BoxCollider>();
		}
		if (m_Collider != null)
		{
			m_Collider.enabled = BitOperator.GetBitFlag(m_BitNum, (int)EItemSubCompenent.EISC_COLLIDER);
		}
	}

	/// <summary>
	/// Press-scale feedback follows the EISC_BTN_SCALE bit.
	/// </summary>
	void SetBtnScale()
	{
		if (m_BtnScale == null)
		{
			m_BtnScale = gameObject.GetComponent<UIButtonScale>();
		}
		if (m_BtnScale != null)
		{
			m_BtnScale.enabled = BitOperator.GetBitFlag(m_BitNum, (int)EItemSubCompenent.EISC_BTN_SCALE);
		}
	}

	/// <summary>
	/// Direct override of the collider state, which the next mask-based ChangeItem may change
	/// again.
	/// </summary>
	public void SetCollider(bool bActive)
	{
		if (m_Collider != null)
		{
			m_Collider.enabled = bActive;
		}
	}

	/// <summary>
	/// Shows the "cannot wear" mask only if the EICC_UNEQUIPABLE bit is set; otherwise the mask is
	/// always hidden.
	/// </summary>
	public void SetMask(bool nAct)
	{
		if (m_Mask == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_UNEQUIPABLE))
		{
			//判断attribute里是否不需要显示不可装备的置灰
			UIChecker.SetActive(m_Mask, false);
			return;
		}
		UIChecker.SetActive(m_Mask, nAct);
	}

	/// <summary>
	/// Compares this equipment's combat value with what the player wears in the same slot. It shows
	/// an up arrow (2), a down arrow (0) or nothing (1), and plays the better-item tween when the
	/// player could use the upgrade.
	/// </summary>
	public void UpdateCombat()
	{
		// The tween is reset before any early return, so a slot that is skipped never keeps an old
		// highlight.
		ShowBetterEffect(false);

		if (m_Combat == null)
		{
			return;
		}

		// Uses the Quality bit (4) to decide whether the arrow may appear at all.
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.Quality))
		{
			//判断attribute里是否不需要显示装备比较
			UIChecker.SetActive(m_Combat?.gameObject, false);
			return;
		}
		UIChecker.SetActive(m_Combat?.gameObject, false);

		if (Item == null)
		{
			return;
		}

		if (Item.GetEquipAttrTab == null)
		{
			return;
		}

        if(Item.GetCommonItemTab == null)
        {
            return;
        }

		PlayerData playerData = GameManager.gameManager.PlayerDataPool;
		if (playerData == null)
		{
			return;
		}

		// Items for another job family (requirement / 10 differs from MenPai / 10) show no arrow;
		// items with no requirement (0 or less) pass this check.
		if (Item.GetCommonItemTab.MenPaiRequire > 0 && Item.GetCommonItemTab.MenPaiRequire / 10 != playerData.AttrData.MenPai / 10)
		{
			return;
		}

		Games.Item.CItemContainer itemContainer = playerData.EquipPack;

		int eequipstatus = 0; // 0小于 1等于 2大于

		// Value of the item in this slot, compared against the equipped pieces below.
		long taleRet = Item.GetCombatValue();
		// Component 8 is compared against both ring slots, and every other component against the
		// single equipped piece in the same slot.
		if (Item.GetEquipAttrTab.Component == 8)
		{
			List<Games.Item.CItem> rings = itemContainer.GetEquipedRings();
			// With both rings worn, beating either one is enough for the up arrow. A tie sets 1,
			// but the loop keeps looking for a ring it beats. Example: value 500 against rings 600
			// and 500 ends as 1; against 600 and 700 it stays 0.
			if (rings.Count == 2)
			{
				for (int j = 0; j < rings.Count; j++)
				{
					long ringcompar = rings[j].GetCombatValue();

					if (taleRet > ringcompar)
					{
						eequipstatus = 2;
						break;
					}
					else if (taleRet == ringcompar)
					{
						eequipstatus = 1;
					}
				}
			}
			else
			{
				// Fewer than two rings worn means a free ring slot, which counts as an upgrade.
				eequipstatus = 2;
			}
			// The ring list goes back to MyListPool here, so it must not be kept after this point.
			MyListPool<Games.Item.CItem>.Recycle(rings);
		}
		else if (Item.GetEquipAttrTab.Component != 8)
		{
			bool bHave = false;
			// Only the first equipped piece with the same component decides the result.
			for (int i = 0; i < itemContainer.GetList().Count; i++)
			{
				Games.Item.CItem item = itemContainer.GetList()[i];
				if (item.GetEquipAttrTab.Component == Item.GetEquipAttrTab.Component)
				{
					long target = item.GetCombatValue();

					if (taleRet > target)
					{
						eequipstatus = 2;
					}
					else if (taleRet == target)
					{
						eequipstatus = 1;
					}
					else
					{
						eequipstatus = 0;
					}
					bHave = true;
					break;
				}
			}
			// Nothing worn in that slot counts as an upgrade.
			if (!bHave)
			{
				eequipstatus = 2;
			}
		}

		// Up arrow, reset to no rotation and no flip.
		if (eequipstatus == 2)
		{
			UIChecker.SetActive(m_Combat?.gameObject, true);
			UIManager.SetSprite(m_Combat, m_CombatUp);
			m_Combat.transform.localRotation = Quaternion.Euler(0, 0, 0);
			m_Combat.flip = UIBasicSprite.Flip.Nothing;

			// The better tween also needs ChangeJobId at or above the requirement and player level
			// at or above MinLevelRequire.
			if (Item.GetCommonItemTab.MenPaiRequire <= playerData.ChangeJobId
				&& GameManager.gameManager.PlayerDataPool.AttrData.Level >= Item.GetCommonItemTab.MinLevelRequire)
			{
				ShowBetterEffect(true);
			}
		}
		else if (eequipstatus == 0)
		{
			UIChecker.SetActive(m_Combat?.gameObject, true);
			UIManager.SetSprite(m_Combat, m_CombatDown);
		}
		else if (eequipstatus == 1)
		{
			// Equal value: no arrow, and the quality effect is drawn again.
			UIChecker.SetActive(m_Combat?.gameObject, false);
			SetQualityEffect();
		}
	}

	/// <summary>
	/// Arrow from a value the caller supplies instead of the item's own. With isTreasureBox, it is
	/// compared with worn necklace, hand, pants, belt and shoe pieces. Otherwise it is compared
	/// with the first worn piece in the item's own slot; with no such piece the arrow stays hidden.
	/// </summary>
	public void SetCombat(int nCombatValue, bool isTreasureBox = false)
	{
		if (m_Combat == null || Item == null)
		{
			return;
		}

		// Treasure-box path: any one of those worn pieces rating lower gives the up arrow;
		// otherwise the down arrow, also when none of those slots is filled. This path skips the
		// mask bit and the job check.
		if (isTreasureBox)
		{
			for (int i = 0; i < GameManager.gameManager.PlayerDataPool.EquipPack.GetList().Count; i++)
			{
				Games.Item.CItem item = GameManager.gameManager.PlayerDataPool.EquipPack.GetList()[i];
				if (item.GetEquipAttrTab.Component == (int)Shark.EEquipPoint.EEP_NECKLACE ||
					item.GetEquipAttrTab.Component == (int)Shark.EEquipPoint.EEP_HAND ||
					item.GetEquipAttrTab.Component == (int)Shark.EEquipPoint.EEP_PANTS ||
					item.GetEquipAttrTab.Component == (int)Shark.EEquipPoint.EEP_BELT ||
					item.GetEquipAttrTab.Component == (int)Shark.EEquipPoint.EEP_SHOE)
				{
					if (item.GetCombatValue() < nCombatValue)
					{
						UIChecker.SetActive(m_Combat?.gameObject, true);
						UIManager.SetSprite(m_Combat, m_CombatUp);
						m_Combat.transform.localRotation = Quaternion.Euler(0, 0, 0);
						m_Combat.flip = UIBasicSprite.Flip.Nothing;
						return;
					}

				}

			}

			// Only reached when no listed piece rated below nCombatValue.
			UIChecker.SetActive(m_Combat?.gameObject, true);
			UIManager.SetSprite(m_Combat, m_CombatDown);
			return;
		}

		if (Item.GetEquipAttrTab == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.Quality))
		{
			//判断attribute里是否不需要显示装备比较
			UIChecker.SetActive(m_Combat?.gameObject, false);
			return;
		}

		PlayerData playerData = GameManager.gameManager.PlayerDataPool;
		if (playerData == null)
		{
			return;
		}

		if (Item.GetCommonItemTab.MenPaiRequire > 0 && Item.GetCommonItemTab.MenPaiRequire / 10 != playerData.AttrData.MenPai / 10)
		{
			return;
		}

		// Hidden first, so an item whose slot is not worn ends with no arrow.
		UIChecker.SetActive(m_Combat?.gameObject, false);
		Games.Item.CItemContainer itemContainer = playerData.EquipPack;
		for (int i = 0; i < itemContainer.GetList().Count; i++)
		{
			Games.Item.CItem item = itemContainer.GetList()[i];
			// Strictly lower gives up, strictly higher gives down, and equal hides the arrow.
			if (item.GetEquipAttrTab.Component == Item.GetEquipAttrTab.Component)
			{
				if (item.GetCombatValue() < nCombatValue)
				{
					UIChecker.SetActive(m_Combat?.gameObject, true);
					UIManager.SetSprite(m_Combat, m_CombatUp);
					m_Combat.transform.localRotation = Quaternion.Euler(0, 0, 0);
					m_Combat.flip = UIBasicSprite.Flip.Nothing;
					return;
				}

				if (item.GetCombatValue() > nCombatValue)
				{
					UIChecker.SetActive(m_Combat?.gameObject, true);
					UIManager.SetSprite(m_Combat, m_CombatDown);
					return;
				}

				UIChecker.SetActive(m_Combat?.gameObject, false);
				return;
			}
		}
	}

	/// <summary>
	/// Same arrow logic as UpdateCombat, but measured against the suit in
	/// SuitEquipData.CurrentFavIndex. When that suit has nothing in this item's slot, the default
	/// suit is used instead.
	/// </summary>
	public void UpdateCollectionCombat()
	{
		ShowBetterEffect(false);
		SetQualityEffect();

		if (m_Combat == null)
		{
			return;
		}

		m_Combat.gameObject.SetActive(false);


		if (Item == null)
		{
			return;
		}

		if (Item.GetEquipAttrTab == null)
		{
			return;
		}

		if (Item.GetCommonItemTab == null)
		{
			return;
		}

		PlayerData playerData = GameManager.gameManager.PlayerDataPool;
		if (playerData == null)
		{
			return;
		}

		if (Item.GetCommonItemTab.MenPaiRequire > 0 && Item.GetCommonItemTab.MenPaiRequire / 10 != playerData.AttrData.MenPai / 10)
		{
			return;
		}

        SuitEquipData suitEquipData = GameManager.gameManager.PlayerDataPool.SuitEquipData;

		int division = 0;  //0小于 1等于 2大于
		// A missing suit container means no arrow; the arrow was already hidden above.
		Games.Item.CItemContainer itemContainer = suitEquipData.GetSuitEquipData(suitEquipData.CurrentFavIndex);
        if (itemContainer == null)
        {
            return;
        }
        List<Games.Item.CItem> lstItem = itemContainer.GetList();

        // Result for the current suit, replaced below if that suit has nothing in the item's slot.
        division = CheckCollectCombatWithContainer(itemContainer);

        bool bHave = false;
        for (int i = 0; i < lstItem.Count; i++)
        {
            if (lstItem[i].GetEquipAttrTab.Component == Item.GetEquipAttrTab.Component)
            {
                bHave = true;
                break;
            }
        }

        // Without a piece in this slot, the current suit would always report an upgrade, so the
        // default suit is measured instead.
        if (!bHave)
        {
            itemContainer = suitEquipData.GetSuitEquipData(suitEquipData.GetDefaultSuitEquipIndex());
            if (itemContainer == null)
            {
                return;
            }
            division = CheckCollectCombatWithContainer(itemContainer);
        }



        if (division == 2)
		{
			UIChecker.SetActive(m_Combat?.gameObject, true);
			UIManager.SetSprite(m_Combat, m_CombatUp);
			m_Combat.transform.localRotation = Quaternion.Euler(0, 0, 0);
			m_Combat.flip = UIBasicSprite.Flip.Nothing;

			if (Item.GetCommonItemTab.MenPaiRequire <= playerData.ChangeJobId
				&& GameManager.gameManager.PlayerDataPool.AttrData.Level >= Item.GetCommonItemTab.MinLevelRequire)
			{
				ShowBetterEffect(true);
			}
		}
		else if (division == 0)
		{
			UIChecker.SetActive(m_Combat?.gameObject, true);
			UIManager.SetSprite(m_Combat, m_CombatDown);
		}
		else if (division == 1)
		{
			UIChecker.SetActive(m_Combat?.gameObject, false);
			SetQualityEffect();
		}
	}

	/// <summary>
	/// Returns 0, 1 or 2 for lower, equal or higher than the matching piece in the container, with
	/// the same ring and empty-slot rules as UpdateCombat. It requires Item and its equip table to
	/// be present.
	/// </summary>
	private int CheckCollectCombatWithContainer(Games.Item.CItemContainer container)
	{
		List<Games.Item.CItem> lstItem = container.GetList();

		int division = 0;
		long taleRet = Item.GetCombatValue();
		if (Item.GetEquipAttrTab.Component == 8)
		{
			List<Games.Item.CItem> rings = container.GetEquipedRings();
			if (rings.Count == 2)
			{
				for (int j = 0; j < rings.Count; j++)
				{
					long ringcompar = rings[j].GetCombatValue();

					if (taleRet > ringcompar)
					{
						division = 2;
						break;
					}
					else if (taleRet == ringcompar)
					{
						division = 1;
					}
				}
			}
			else
			{
				division = 2;
			}
			MyListPool<Games.Item.CItem>.Recycle(rings);
		}
		else if (Item.GetEquipAttrTab.Component != 8)
		{
			bool bHave = false;
			for (int i = 0; i < container.GetList().Count; i++)
			{
				Games.Item.CItem item = container.GetList()[i];
				if (item.GetEquipAttrTab.Component == Item.GetEquipAttrTab.Component)
				{
					long target = item.GetCombatValue();

					if (taleRet > target)
					{
						division = 2;
					}
					else if (taleRet == target)
					{
						division = 1;
					}
					else
					{
						division = 0;
					}
					bHave = true;
					break;
				}
			}
			if (!bHave)
			{
				division = 2;
			}
		}

		return division;
	}


	//定時 特殊CD控件
	private void SetItemCD()
	{
		// Rebuilds cooldown tracking for the current item. It returns early for empty slots,
		// equipped slots, a missing overlay or a negative guid. Otherwise it clears old state and,
		// when a cooldown applies, stores duration, time left and time elapsed, then shows the
		// overlay.
		if (Item == null)
		{
			return;
		}

		if (m_IsEquiped)
		{
			return;
		}

		if (m_CDAlpha == null)
		{
			return;
		}

		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.CDAlphaSpt))
		{
			//判断attribute里是否不需要显示CD
			UIChecker.SetActive(m_CDAlpha?.gameObject, false);
			return;
		}

		// A negative guid returns before ClearItemCD, so whatever cooldown overlay is already
		// showing is left as it is.
		if (Item.ItemGuid < 0)
		{
			return;
		}

		ClearItemCD();
		// The flag is the negation of GetItemIsCD: tracking starts only when that call returns
		// false.
		m_IsCD = !Item.GetItemIsCD();
		if (!m_IsCD)
		{
			return;
		}

		// Duration is read once here; UpdateItemCD reads time left again every frame.
		m_Duration = Item.GetItemCDTime();
		m_LeftTime = Item.GetItemCDTimeLeft();
		m_ElapsedTime = Item.GetItemCDTimeElapsed();
		UIChecker.SetActive(m_CDAlpha?.gameObject, true);
	}

	/// <summary>
	/// Resets tracking and hides the overlay. The fill is restored to 1 only when m_IsBloodCD is
	/// false.
	/// </summary>
	private void ClearItemCD()
	{
		m_IsCD = false;
		m_LeftTime = 0;
		m_Duration = 0;

		if (m_CDAlpha == null)
		{
			return;
		}

		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.CDAlphaSpt))
		{
			//判断attribute里是否不需要显示CD
			UIChecker.SetActive(m_CDAlpha?.gameObject, false);
			return;
		}
		if (!m_IsBloodCD && null != m_CDAlphaSP)
		{
			m_CDAlphaSP.fillAmount = 1.0f;
		}
		UIChecker.SetActive(m_CDAlpha?.gameObject, false);
	}

	/// <summary>
	/// Moves the overlay fill each frame while m_IsCD is set, and ends the cooldown once time left
	/// reaches 0.
	/// </summary>
	private void UpdateItemCD()
	{
		if (!m_IsCD)
		{
			return;
		}
		if (m_CDAlpha == null)
		{
			return;
		}

		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.CDAlphaSpt))
		{
			//判断attribute里是否不需要显示CD
			UIChecker.SetActive(m_CDAlpha?.gameObject, false);
			return;
		}

		if (Item == null)
		{
			ClearItemCD();
			return;
		}

		// Read from the item every frame instead of counted down locally, so the fill follows the
		// item's own timer.
		m_LeftTime = Item.GetItemCDTimeLeft();
		m_ElapsedTime = Item.GetItemCDTimeElapsed();

		// Fill is time left divided by duration. Example: 1500 left of 3000 gives 0.5; values
		// below 0 are clamped to 0.
		float fFillAm = m_LeftTime / (float)m_Duration;
		if (fFillAm < 0)
		{
			fFillAm = 0;
		}

		if (null != m_CDAlphaSP)
		{
			m_CDAlphaSP.fillAmount = fFillAm;
		}

		// Any fill below 1 counts as a cooldown in progress.
		if (fFillAm < 1.0f)
		{
			m_IsBloodCD = true;
		}
		else
		{
			m_IsBloodCD = false;	// 为避免在heart中作比较先置为false;
		}

		// Clearing here also stops further updates, because m_IsCD becomes false.
		if (m_LeftTime <= 0)
		{
			ClearItemCD();
		}
	}

	/// <summary>
	/// Shows the time left of a temporary item as hours and minutes, minutes and seconds, or
	/// seconds alone. When less than a second is left, it clears the slot through ChangeItem(null).
	/// That call runs UpdateTmpTime again with no item, which only empties the text.
	/// </summary>
	private void UpdateTmpTime()
	{
		if (m_TmpTime == null)
		{
			return;
		}

		// Gated on bit Quality + 3 (7).
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.Quality + 3))
		{
			UIChecker.SetActive(m_TmpTime.gameObject, false);
			return;
		}

		if (Item == null)
		{
			m_TmpTime.text = "";
			return;
		}

		// The builder field is reused on every call, so it must be cleared first.
		m_tempBagStringBuilder.Clear();
		// Time left is in milliseconds. Example: 5,430,000 gives 1 hour and (5,430,000 mod
		// 3,600,000) / 60,000 = 30 minutes; a minute part of 0 is left out.
		int remain = (int)(Item.GetTmpItemRemainTime() / (3600 * 1000));
		if (remain > 0)
		{
			m_tempBagStringBuilder.Append(remain).Append(Utils.Hour);
			int minute = (int)((Item.GetTmpItemRemainTime() % (3600 * 1000)) / (60 * 1000));
			if (minute > 0)
			{
				m_tempBagStringBuilder.Append(minute).Append(Utils.Minute);
			}
		}
		else
		{
			// Below an hour: 125,000 ms gives 2 minutes and 5 seconds.
			remain = (int)(Item.GetTmpItemRemainTime() / (60 * 1000));
			if (remain > 0)
			{
				m_tempBagStringBuilder.Append(remain).Append(Utils.Minute);
				int second = (int)((Item.GetTmpItemRemainTime() % (60 * 1000)) / 1000);
				if (second > 0)
				{
					m_tempBagStringBuilder.Append(second).Append(Utils.Second);
				}
			}
			else
			{
				// Below a minute only whole seconds are shown; 900 ms gives 0, and the next check
				// then clears the item.
				remain = (int)(Item.GetTmpItemRemainTime() / 1000);
				m_tempBagStringBuilder.Append(remain).Append(Utils.Second);
			}
		}

		// Only the seconds branch can reach 0 here, because the hour and minute branches are only
		// entered with a value above 0.
		if (remain <= 0)
		{
			m_TmpTime.text = "";
			ChangeItem(null);
			return;
		}

		UIManager.SetLabel(m_TmpTime, m_tempBagStringBuilder.ToString());
	}

	/// <summary>
	/// Turns the acquisition-path flag on only for an item whose guid is 0 or less. Empty slots and
	/// items with a positive guid turn it off.
	/// </summary>
	private void UpdateShowGetWay()
	{
		if (Item == null || Item.ItemGuid > 0)
		{
			m_ShowGetPath = false;
			return;
		}

		m_ShowGetPath = true;


	}

	/// <summary>
	/// Shows the bind marker from Item.BindFlag when the EICC_BIND bit is set; an empty slot or a
	/// clear bit hides it.
	/// </summary>
	private void UpdateBind()
	{
		if (m_Bind != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_BIND))
			{
				UIChecker.SetActive(m_Bind?.gameObject, false);
				return;
			}

			if (Item == null)
			{
				UIChecker.SetActive(m_Bind?.gameObject, false);
				return;
			}

			// SetActive is only called when the state actually changes.
			if (m_Bind.activeSelf != Item.BindFlag)
			{
				m_Bind.SetActive(Item.BindFlag);
			}
		}
	}

	/// <summary>
	/// Shows the discount title; the HighLightSpt + 10 bit (12) can force it hidden.
	/// </summary>
	public void SetDaZheTitle(bool bIsShow)
	{
		if (m_DaZheTitle != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 10))
			{
				bIsShow = false;
			}
			UIChecker.SetActive(m_DaZheTitle, bIsShow);
		}
	}

	/// <summary>
	/// Shows the purchase-limit title; the HighLightSpt + 11 bit (13) can force it hidden.
	/// </summary>
	public void SetXianGouTitle(bool bIsShow)
	{
		if (m_XianGouTitle != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 11))
			{
				bIsShow = false;
			}
			UIChecker.SetActive(m_XianGouTitle, bIsShow);
		}
	}
	/// <summary>
	/// Stores the equipped state and refreshes its icon; SetItemCD reads the same flag and skips
	/// cooldowns while it is true.
	/// </summary>
	public void SetEquiped(bool equiped)
	{
		m_IsEquiped = equiped;
		UpdateItemEquiped();
	}

	/// <summary>
	/// HighLightSpt + 3 (5) decides whether the equipped icon may appear at all.
	/// </summary>
	private void UpdateItemEquiped()
	{
		if (m_EquipedIcon == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 3))
		{
			//判断attribute里是否不需要显示已装备
			UIChecker.SetActive(m_EquipedIcon, false);
			return;
		}
		UIChecker.SetActive(m_EquipedIcon, m_IsEquiped);
	}

	/// <summary>
	/// Shows the expiry marker for items with a non-negative ActiveTime, greying the item once that
	/// time is no longer later than server time. The marker is hidden when the label is missing,
	/// when there is no item or when the EITC_Expired bit is clear.
	/// </summary>
	void UpdateItemExpiredRoot()
	{
		if (m_ExpiredRoot == null)
		{
			return;
		}
		if (m_ExpiredLab == null || Item == null)
		{
			UIChecker.SetActive(m_ExpiredRoot, false);
			return;
		}

		if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemTitleCompenent.EITC_Expired))
		{
			UIChecker.SetActive(m_ExpiredRoot, false);
			return;
		}


		// ActiveTime below 0 means nothing to show; the == -1 case below is only reached by values
		// 0 or more.
		long activeTime = Item.ActiveTime;

		if (activeTime < 0)
		{
			UIChecker.SetActive(m_ExpiredRoot, false);
			return;
		}

		UIChecker.SetActive(m_ExpiredRoot, true);

		long serverTicks = ServerTimeHelper.CurServerTime;
		if (activeTime == -1)
		{
			activeTime = (serverTicks + 2 * 3600 * 1000) * 10000;
		}
		else
		{
			activeTime = activeTime * 10000;
		}

		// Both times are scaled by the same 10000, so this test is activeTime > server time. It
		// picks the client string 2010010 while the item is still before that time and 2010011
		// afterwards.
		if ((activeTime - serverTicks * 10000) > 0)
		{
			m_ExpiredLab.text = StrDictionary.GetClientDictionaryString(2010010);
		}
		else
		{
			m_ExpiredLab.text = StrDictionary.GetClientDictionaryString(2010011);
			this.SetGray();
		}
	}

    /// <summary>
    /// Background sprite is enabled or disabled from the EICC_Background bit; its GameObject stays
    /// active.
    /// </summary>
    void UpdateBackground()
    {
        if(m_Backgroud == null)
        {
            return;
        }

        if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_Background))
        {
            m_Backgroud.enabled = false;
            return;
        }
        m_Backgroud.enabled = true;
    }

    /// <summary>
    /// Shrinks the background to 1 by 1 pixel instead of hiding it, so UpdateBackground still
    /// leaves it enabled.
    /// </summary>
    public void SetBackgroundNone()
    {
        if(m_Backgroud != null)
        {
            // 并非直接隐藏
            m_Backgroud.width = 1;
            m_Backgroud.height = 1;
        }
    }

    /// <summary>
    /// Only hides the lock when the EICC_Lock bit is clear; with the bit set, visibility is left to
    /// SetLock.
    /// </summary>
    void UpdateLock()
    {
        if (m_Lock == null)
        {
            return;
        }

        if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_Lock))
        {
            UIChecker.SetActive(m_Lock, false);
            return;
        }
    }

    /// <summary>
    /// Bound from the optional slots 37 to 40 and slot 36 in InitInspector; a shorter slot list
    /// leaves them null.
    /// </summary>
    public UILabel m_MoneyDesc;
    GameObject m_StarSoulIcon;
    GameObject m_CardIcon;
    GameObject m_GiftIcon;
    public GameObject m_ShadowMask;

    /// <summary>
    /// Extra text under the icon: the formatted payout of a sell-money box when UseParam is above
    /// 1, or CuiLianLevel × 5 % for xilian items (level 3 gives "15%"). Everything else hides it,
    /// as does a clear EICC_ExtraTxt bit.
    /// </summary>
    void UpdateMoneyStr()
    {
        if (m_MoneyDesc == null)
            return;

        if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_ExtraTxt))
        {
            UIChecker.SetActive(m_MoneyDesc?.gameObject, false);

            return;
        }

        if(Item != null  && Item.GetCommonItemTab != null)
        {
            // Boxes with the sell-money logic show their amount with the same Wan and Yi rules as
            // the count.
            if (Item.m_vItemInfo.ClassID == (int)Shark.EItemClass.EIC_BOX && Item.m_vItemInfo.UseLogicId == (int)EItemLogic.EIL_SELLMONEY)
            {
                if (Item.m_vItemInfo.UseParam > 1)
                { 
                    UIChecker.SetActive(m_MoneyDesc?.gameObject, true);
                    m_MoneyDesc.text = GetBigValueString(Item.m_vItemInfo.UseParam, Item.ItemId);


                    return;
                }
            }
            else if (Item.GetClass() == (int)Shark.EItemClass.EIC_XILIAN_ITEM && GameManager.gameManager.PlayerDataPool.InlayData.m_Data != null)
            {
                UIChecker.SetActive(m_MoneyDesc?.gameObject, true);
                // Level 0 shows the label with empty text instead of hiding it.
                if (Item.CuiLianLevel > 0)
                   m_MoneyDesc.text = ((Item.CuiLianLevel)*5) + "%";
                else
                    m_MoneyDesc.text = "";

                return;
            }
        }

        UIChecker.SetActive(m_MoneyDesc?.gameObject, false);
    }

    /// <summary>
    /// Hidden first, then shown only for items of class EIC_STAR_SOUL.
    /// </summary>
    void UpdateStarSoulIcon()
    {
        if (m_StarSoulIcon == null)
            return;


        UIChecker.SetActive(m_StarSoulIcon, false);
        if (Item != null && Item.GetCommonItemTab != null)
        {
            if (Item.m_vItemInfo.ClassID == (int)Shark.EItemClass.EIC_STAR_SOUL)
            {
                UIChecker.SetActive(m_StarSoulIcon, true);
                return;
            }
        }
    }


    /// <summary>
    /// Hidden first, then shown only for items of class EIC_KAPAI_ITEM.
    /// </summary>
    void UpdateCardIcon()
    {
        if (m_CardIcon == null)
            return;


        UIChecker.SetActive(m_CardIcon, false);
        if (Item != null && Item.GetCommonItemTab != null)
        {
            if (Item.m_vItemInfo.ClassID == (int)Shark.EItemClass.EIC_KAPAI_ITEM)
            {
                UIChecker.SetActive(m_CardIcon, true);
                return;
            }
        }
    }

    /// <summary>
    /// Shown only for box-class items whose subclass equals EItemUse.EIU_SYSTEMICE.
    /// </summary>
    void UpdateGiftIcon()
    {
        if (m_GiftIcon == null)
            return;

        UIChecker.SetActive(m_GiftIcon, false);
        if (Item != null && Item.GetCommonItemTab != null)
        {
            if (Item.m_vItemInfo.ClassID == (int)Shark.EItemClass.EIC_BOX && Item.m_vItemInfo.SubClassID == (int)EItemUse.EIU_SYSTEMICE)
            {
                UIChecker.SetActive(m_GiftIcon, true);
                return;
            }
        }
    }

    /// <summary>
    /// Shows or hides the lock as asked, but only while the EICC_Lock bit is set.
    /// </summary>
    public void SetLock(bool bLock)
    {
        if (m_Lock == null)
        {
            return;
        }

        if (!BitOperator.GetBitFlag(m_BitNum, (int)EItemQualityCompenent.EICC_Lock))
        {
            UIChecker.SetActive(m_Lock, false);
            return;
        }

        UIChecker.SetActive(m_Lock, bLock);
    }

    /// <summary>
    /// Switches the equipped icon to sprite "tipicon_15" and shows it, under the same bit as
    /// UpdateItemEquiped. m_IsEquiped is not changed, so the next UpdateItemEquiped can hide it
    /// again.
    /// </summary>
    public void SetEquiped()
	{
		if (m_EquipedIcon == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 3))
		{
			//判断attribute里是否不需要显示已装备
			UIChecker.SetActive(m_EquipedIcon, false);
			return;
		}
		m_EquipedIcon.GetComponent<UISprite>().spriteName = "tipicon_15";
		UIChecker.SetActive(m_EquipedIcon, true);
	}

	/// <summary>
	/// Same as SetEquiped() with sprite "tipicon_14".
	/// </summary>
	public void SetTuiJian()
	{
		if (m_EquipedIcon == null)
		{
			return;
		}
		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 3))
		{
			//判断attribute里是否不需要显示已装备
			UIChecker.SetActive(m_EquipedIcon, false);
			return;
		}
		m_EquipedIcon.GetComponent<UISprite>().spriteName = "tipicon_14";
		UIChecker.SetActive(m_EquipedIcon, true);
	}

	/// <summary>
	/// Maps a quality to its frame sprite: values from EIQ_White up to 9 give "public_quality_"
	/// plus the number, for example 3 gives "public_quality_3". Anything else gives
	/// "common_border_0".
	/// </summary>
	public static string GetItemQualityContent(int nQuality, CommonItemType nType)
	{
		string content = string.Empty;
		// Upper bound 10 is exclusive.
		if (nQuality >= (int)EItemQuality.EIQ_White && nQuality < 10)
		{
			content = "public_quality_" + nQuality;
		}
		else
		{
			content = "common_border_0";
		}

        return content;
	}

	/// <summary>
	/// Named-sprite mapping: each EItemQuality member has its own sprite name, and any other value
	/// gets "common_border_0".
	/// </summary>
	public static string GetItemQualityContentOld(int nQuality, CommonItemType nType)
	{
		string content = string.Empty;
		switch ((EItemQuality)nQuality)
		{
			case EItemQuality.EIQ_White:
				content = "public_quality_white";
				break;
			case EItemQuality.EIQ_Green:
				content = "public_quality_green";
				break;
			case EItemQuality.EIQ_Blue:
				content = "public_quality_blue";
				break;
			case EItemQuality.EIQ_Purple:
				content = "public_quality_purple";
				break;
			case EItemQuality.EIQ_Orange:
				content = "public_quality_orange";
				break;
			case EItemQuality.EIQ_Red:
				content = "public_quality_red";
				break;
			case EItemQuality.EIQ_Yellow:
				content = "public_quality_yellow";
				break;
			case EItemQuality.EIQ_Pork:
				content = "public_quality_pink";
				break;
			case EItemQuality.EIQ_Cai:
				content = "public_quality_cai";
				break;
			default:
				content = "common_border_0";
				break;
		}

		return content;
	}
	#endregion

	/// <summary>
	/// True when the player wears a different item (by guid) in the same slot. As a side effect it
	/// stores that worn item in OtherPlayerData.PopItem, which the compare tip then reads. Items
	/// with guid 0 or less never match.
	/// </summary>
	bool IsEquipSame(Games.Item.CItem vData)
	{
		if (vData.GetEquipAttrTab == null || vData.ItemGuid <= 0)
		{
			return false;
		}

		List<Games.Item.CItem> equipItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
		for (int i = 0; i < equipItem.Count; i++)
		{
			Games.Item.CItem item = equipItem[i];
			// The guid test keeps an item from being compared with itself when it is the worn
			// piece.
			if (item.GetEquipAttrTab.Component == vData.GetEquipAttrTab.Component && item.ItemGuid != vData.ItemGuid)
			{
				GameManager.gameManager.OtherPlayerData.PopItem = item;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same as IsEquipSame, but with no guid test, so a worn item matches its own slot as well.
	/// </summary>
	bool IsEquipSame_Boss(Games.Item.CItem vData)
	{
		if (vData.GetEquipAttrTab == null)
		{
			return false;
		}

		List<Games.Item.CItem> equipItem = GameManager.gameManager.PlayerDataPool.EquipPack.GetList();
		for (int i = 0; i < equipItem.Count; i++)
		{
			Games.Item.CItem item = equipItem[i];
			if (item.GetEquipAttrTab.Component == vData.GetEquipAttrTab.Component)
			{
				GameManager.gameManager.OtherPlayerData.PopItem = item;
				return true;
			}
		}
		return false;
	}

	/**
	 * 专精分解
	 */
	public void SetZhuanJingFenJieBtnOnClick()
	{
		// Replaces all UIButton handlers with the specialisation-decompose toggle.
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, ZhuanJingFenJieBtnOnClick);
	}

	/// <summary>
	/// Toggles selection and fires Event_SelectZhuanJingFenJieItem with the item and the new state
	/// (true when selecting), then updates the highlight. Empty slots ignore the click.
	/// </summary>
	public void ZhuanJingFenJieBtnOnClick()
	{
		if (Item != null)
		{
			// The event is fired before the flag flips, and SetSelect below may still force the
			// highlight off through the mask.
			if (m_IsSelect)
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SelectZhuanJingFenJieItem, Item, false);
				m_IsSelect = false;
			}
			else
			{
				CEventManager.Instance.FireEvent(EEventType.Event_SelectZhuanJingFenJieItem, Item, true);
				m_IsSelect = true;
			}
			SetSelect(m_IsSelect);
		}
	}

	/**
	 * 装备
	 */
	public void EquipBtnOnClick()
	{
		// Selects this slot as the single selection and plays the click sound; the anchor position
		// it then computes from the quality frame goes no further.
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}
		if (Item != null)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
			SetSelect(true);
			GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
			// Converts this slot's world position into the local space of the first UIRoot, the
			// space the tip positions in this class are given in.
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

			if (vPos.x > 0)
				vPos.x -= m_QualityIcon.width / 2;
			else
				vPos.x += m_QualityIcon.width / 2;
			vPos.y += m_QualityIcon.height / 2;
		}
	}

	/// <summary>
	/// Selects this slot and opens the equipment tip beside it. Ring-guard items stop after
	/// selection and get no tip.
	/// </summary>
	public void OnEquipedItemBtnClick()
	{
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}
		if (Item != null)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
			bool bleft = true;
			SetSelect(true);
			GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

			//不改dpi
			int dpi = 5;
			if (vPos.x > 0)
			{
				vPos.x -= m_QualityIcon.width / 2 + dpi;
				bleft = false;
			}
			else
			{
				vPos.x += m_QualityIcon.width / 2 + dpi;
			}
			vPos.y += m_QualityIcon.height / 2;

			// Checked after selection, so a ring guard is still highlighted but shows no tip.
			if (Games.Item.ItemTool.GetItemClass(Item.ItemId) == Shark.EItemClass.EIC_RING_GUARD)
			{
				return;
			}

			//显示
			Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, bleft, Item, true);
		}
	}

	/// <summary>
	/// Binds LookOtherBtnOnClick as the only UIButton handler.
	/// </summary>
	public void SetLookOtherBtnOnClick()
	{
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, LookOtherBtnOnClick);
	}

	/// <summary>
	/// Opens the tip for another player's worn piece in m_OtherEquipPoint, anchored beside this
	/// slot. An empty slot, or no ShowItem for that point, does nothing.
	/// </summary>
	public void LookOtherBtnOnClick()
	{
		if (Item == null)
		{
			return;
		}

		// The tip shows the other player's ShowItem, not this slot's Item, which only acts as a
		// non-null check.
		ShowItem showItem = GameManager.gameManager.OtherPlayerData.GetShowItemByComponent((int)m_OtherEquipPoint);
		if (showItem == null)
		{
			return;
		}

		bool bleft = true;
		SetSelect(true);
		GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
		Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

		if (vPos.x > 0)
		{
			vPos.x -= m_QualityIcon.width / 2;
			bleft = false;
		}
		else
		{
			vPos.x += m_QualityIcon.width / 2;
		}
		vPos.y += m_QualityIcon.height / 2;
		// Tip side: a slot right of centre (x > 0) puts the tip to its left and passes bleft
		// false.
		Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, bleft, null, false, false, null, true, showItem, this);
	}

	/// <summary>
	/// Binds the auction click handler as the only UIButton handler.
	/// </summary>
	public void SetBtnOnClickByAuction()
	{
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, BtnOnClickByAuction);
	}

	/// <summary>
	/// Auction click: registers this slot as the selection and sets IsAuctionTip. Wearable items
	/// with a worn piece in the same slot open the compare view; otherwise an equipment or common
	/// tip opens, shifted 5 beyond half the frame width.
	/// </summary>
	public void BtnOnClickByAuction()
	{
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}
		GameManager.gameManager.PlayerDataPool.ItemCtrl = this;

		if (Item != null)
		{
			bool bleft = true;
			SetSelect(true);
			GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
			GameManager.gameManager.PlayerDataPool.IsAuctionTip = true;

			// IsEquipSame stores the worn piece in OtherPlayerData.PopItem, which is passed on
			// here as the comparison item.
			if (EquipUtils.IsFitMenPai(Item.GetCommonItemTab.MenPaiRequire) && IsEquipSame(Item))
			{
				Singleton<TipsManager>.Instance.ShowCommonEquipCompose(Item, GameManager.gameManager.OtherPlayerData.PopItem, false);
				return;
			}

			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
			if (vPos.x > 0)
			{
				vPos.x -= m_QualityIcon.width / 2 + 5;
				bleft = false;
			}
			else
			{
				vPos.x += m_QualityIcon.width / 2 + 5;
			}
			vPos.y += m_QualityIcon.height / 2;


			// Equipment gets the equipment tip; items with only a common table get the item tip;
			// items with neither get no tip.
			if (Item.GetEquipAttrTab != null)
			{
				Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, bleft, Item, false);
			}
			else
				if (Item.GetCommonItemTab != null)
			{
				Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, false,false,-1,this);
			}
		}
	}

	/// <summary>
	/// Computes an anchor beside the frame the same way as the other handlers, without opening a
	/// tip.
	/// </summary>
	public void EmailBtnOnClick()
	{
		if (Item != null)
		{
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

			if (vPos.x > 0)
				vPos.x -= m_QualityIcon.width / 2;
			else
				vPos.x += m_QualityIcon.width / 2;
			vPos.y += m_QualityIcon.height / 2;
		}
	}

	/// <summary>
	/// Same anchor computation as EmailBtnOnClick.
	/// </summary>
	public void ExpPotionBtnOnClick()
	{
		if (Item != null)
		{
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

			if (vPos.x > 0)
				vPos.x -= m_QualityIcon.width / 2;
			else
				vPos.x += m_QualityIcon.width / 2;
			vPos.y += m_QualityIcon.height / 2;
		}
	}

	//點擊圖標 彈出對應的子界面形成的小tips
	public void BtnOnClick()
	{
		// Default tip router. It handles the editor GM shortcut, closes some tips when UI 77 is
		// open, and has special paths while UI 85 or UI 252/253 is open. Otherwise it selects this
		// slot and picks a compare view or a tip by item class, placed by which half of the screen
		// the slot is in.
		if (Item == null)
		{
			if (m_IsNotEquip)
			{
				NotExitsItemBtnOnClick();
				return;
			}
			return;
		}

		if (Item.GetCommonItemTab == null)
		{
			return;
		}

		if (m_IsNeedSound)
		{
			GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);
		}
		

		// Editor only: Left Control plus click sends a GM add-item command for one full stack
		// (MaxStackSize) and skips all tips.
		if (EnvUtils.IsUnity_Editor() && UnityEngine.Input.GetKey(KeyCode.LeftControl))
		{
			if (Item != null)
			{
				Shark.FB_CommonItem vData = Item.GetCommonItemTab;
				if (vData != null)
				{
					Shark.CG_GMCommand vMsg = new Shark.CG_GMCommand();
					vMsg.CommandId = (int)EGMCommandType.EGCT_ADDITEM;
					vMsg.Param1 = vData.Id;
					vMsg.Param2 = vData.MaxStackSize;
					Shark.NetworkSystem.Instance.SendMessage(vMsg);
				}
			}
			return;
		}

		//点击装备的tip不要单独显示
		if (UIManager.GetUIByUIInfo(77) != null)
		{
			// While UI 77 is open, UIs 470, 471 and 485 are closed before the new tip opens.
			if (UIManager.GetUIByUIInfo(470) != null)
			{
				UIManager.CloseUI(470);
			}

			if (UIManager.GetUIByUIInfo(471) != null)
			{
				UIManager.CloseUI(471);
			}
			
			if (UIManager.GetUIByUIInfo(485) != null)
			{
				UIManager.CloseUI(485);
			}
		}

		// While UI 85 is open this branch always returns: wearable items with a worn counterpart
		// open window 236 in compare mode, and all others get no tip.
		if (UIManager.GetUIByUIInfo(85) != null)
		{
			if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
			{
				GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
			}

			if (Item != null)
			{
				SetSelect(true);
				GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
			}

			// IsComareSelf and PopItem tell the compare window which item to set against the worn
			// one that IsEquipSame stored.
			if (EquipUtils.IsFitMenPai(Item.GetCommonItemTab.MenPaiRequire) && IsEquipSame(Item))
			{
				GameManager.gameManager.PlayerDataPool.IsComareSelf = true;
				GameManager.gameManager.PlayerDataPool.PopItem = Item;
				UIManager.ShowUI(236);
				return;
			}

			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
			vPos.x = -160;

			vPos.y += m_QualityIcon.height / 2;
			return;
		}
		else if (UIManager.GetUIByUIInfo(252) != null || UIManager.GetUIByUIInfo(253) != null)
		{
			bool bleft = true;
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

			if (vPos.x > 0)
			{
				vPos.x -= m_QualityIcon.width / 2 + 5;
				bleft = false;
			}
			else
			{
				vPos.x += m_QualityIcon.width / 2 + 5;
			}
			vPos.y += m_QualityIcon.height / 2;

			// Same-family test by job id / 10. Only item ids whose value divided by 10,000,000 is
			// 11 take the special path below; other items fall through to the general path.
			bool bOtherFit = Item.GetCommonItemTab.MenPaiRequire / 10 == (GameManager.gameManager.PlayerDataPool.ChangeJobId) / 10;
			//BOSS术语法术书特殊处理
			if (Item.GetCommonItemTab.Id / 10000000 == 11)
			{
				bool bTrue = IsEquipSame_Boss(Item);

				if (bOtherFit && bTrue)
				{
					GameManager.gameManager.PlayerDataPool.IsComareSelf = true;
					GameManager.gameManager.PlayerDataPool.PopItem = Item;
					Singleton<TipsManager>.Instance.ShowCommonEquipCompose(Item, GameManager.gameManager.OtherPlayerData.PopItem, m_bNeedBtn, false);
					return;
				}

				Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, bleft, Item, false);

				return;
			}
		}

		// General path: clear the previous selection before taking it over.
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}


		// Items with ItemId 0 or less get no selection and no tip.
		if (Item != null && Item.ItemId > 0)
		{
			SetSelect(true);
			GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
			// A wearable item with a different worn piece in the same slot opens the compare view
			// with m_bNeedBtn instead of a single tip.
			if (EquipUtils.IsFitMenPai(Item.GetCommonItemTab.MenPaiRequire) && IsEquipSame(Item))
			{
				GameManager.gameManager.PlayerDataPool.IsComareSelf = true;
				GameManager.gameManager.PlayerDataPool.PopItem = Item;
				Singleton<TipsManager>.Instance.ShowCommonEquipCompose(Item, GameManager.gameManager.OtherPlayerData.PopItem, m_bNeedBtn, false);
				return;
			}

			// The anchor sits 5 beyond half the frame width, on the side facing the screen centre;
			// bleft tells the tip which side it is on.
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
			bool bleft = true;

			//不改dpi
			int dpi = 5;
			if (vPos.x > 0)
			{
				vPos.x -= m_QualityIcon.width / 2 + dpi;
				bleft = false;
			}
			else
			{
				vPos.x += m_QualityIcon.width / 2 + dpi;
			}
			vPos.y += m_QualityIcon.height / 2;

			// Star stones and diamonds use the common item tip; star souls, godweapon-strengthen
			// and legend-refine items use the star-soul tip.
			if (Item.GetCommonItemTab.ClassID == (int)Shark.EItemClass.EIC_STAR_STONE)
			{
				Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath, -1, this);
				return;
			}

			if (Item.GetCommonItemTab.ClassID == (int)Shark.EItemClass.EIC_STAR_SOUL
				|| Item.GetCommonItemTab.ClassID == (int)Shark.EItemClass.EIC_GODWEAPON_STRENGTHEN_ITEM
				|| Item.GetCommonItemTab.ClassID == (int)Shark.EItemClass.EIC_LEGEND_REFINE_ITEM)
			{
				Singleton<TipsManager>.Instance.ShowStarSoulTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath, false, null, this);
				return;
			}

			if (Item.GetCommonItemTab.ClassID == (int)Shark.EItemClass.EIC_DIAMON)
			{
				Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath, -1, this);
				return;
			}

			// Godweapons open their own tip with ShenQiLvl, unless m_isPopTipActivity asks for the
			// common item tip.
			if (Item.GetCommonItemTab.ClassID == (int)Shark.EItemClass.EIC_GODWEAPON)
			{
				if (m_isPopTipActivity)
				{
					Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath, -1, this);
					return;
				}
				Singleton<TipsManager>.Instance.ToPopShenQiEquipTip(Item, vPos, bleft, Item.ShenQiLvl);
				return;
			}

			// Any other item with an equip table gets the equipment tip; only items without one
			// reach the window-specific placements below.
			if (Item.GetEquipAttrTab != null)
			{
				Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, bleft, Item, m_bNeedBtn, this);
				return;
			}


			// With UI 351 open, the tip moves 170 left and 100 up and is placed on the opposite
			// side.
			if (UIManager.GetUIByUIInfo(351) != null)
			{
				vPos.x -= 170;
				vPos.y += 100;
				Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, !bleft, vPos, m_bNeedBtn, m_bShowGetPath, -1, this);
				return;
			}
			else if (UIManager.GetUIByUIInfo(487) != null)
			{
				// With UI 487 or UI 845 open, the tip is pushed to z = -800.
				vPos.z = -800;
				Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath, -1, this);
				return;
			}
			else if (UIManager.GetUIByUIInfo(845) != null)
			{ 
				vPos.z = -800;
				Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath, -1, this);
				return;
			}
			Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, m_bNeedBtn, m_bShowGetPath,-1,this);
		}
	}

	//新增加一个变量是否需要按钮  比如商城和拍卖不需要按钮  对比用人物  对比用当前装备也不需要按钮
	public void SetBtnOnClickNoneBtn()
	{
		// Chooses the handler from the item present at the time of the call: equipment gets
		// NoneBtnOnClick, everything else BtnOnClickNoneBtn. Calling it before ChangeItem
		// therefore binds by the previous item.
		UIButton uIBtn = transform.GetComponent<UIButton>();
		if (uIBtn == null)
		{
			return;
		}

		uIBtn.onClick.Clear();

		// Equipment always goes to the plain equipment tip, without the compare view.
		if (Item != null && Item.GetEquipAttrTab != null)
		{
			uIBtn.onClick.Add(new EventDelegate(NoneBtnOnClick));
			return;
		}
		uIBtn.onClick.Add(new EventDelegate(BtnOnClickNoneBtn));

		return;
	}

	/// <summary>
	/// Turns the action buttons off for good on this control, then runs the normal router.
	/// </summary>
	public void BtnOnClickNoneBtn()
	{
		m_bNeedBtn = false;
		BtnOnClick();
	}

	/// <summary>
	/// Binds the copy-scene shop handler; requires a UIButton on this object.
	/// </summary>
	public void SetBtnOnClickCopySceneShop()
	{
		UIButton uIBtn = transform.GetComponent<UIButton>();
		uIBtn.onClick.Clear();
		EventDelegate.Add(uIBtn.onClick, BtnOnClickCopySceneShop);
		return;
	}
	/// <summary>
	/// Value set through FakeComabtValue; only BtnOnClickCopySceneShop reads it.
	/// </summary>
	int m_FakeCombatValue = 0;

	/// <summary>
	/// Sets the shop-tip flag and combat value in OtherPlayerData before the tip opens, so the tip
	/// can read them.
	/// </summary>
	public void BtnOnClickCopySceneShop()
	{
		GameManager.gameManager.OtherPlayerData.m_bCopySceneShopTip = true;
		GameManager.gameManager.OtherPlayerData.m_bCopySceneShopCombatValue = m_FakeCombatValue;
		BtnOnClickNoneBtnAndNoneGetPath();
	}

	/// <summary>
	/// Binds BtnOnClickNoneBtnAndNoneGetPath as the only UIButton handler.
	/// </summary>
	public void SetBtnOnClickNoneBtnAndNoneGetPath()
	{
		UIButton uIBtn = transform.GetComponent<UIButton>();
		uIBtn.onClick.Clear();
		EventDelegate.Add(uIBtn.onClick, BtnOnClickNoneBtnAndNoneGetPath);
		return;
	}
	//Onclick不需要按钮也不需要获取途径
	public void BtnOnClickNoneBtnAndNoneGetPath()
	{
		// Both flags stay false for every later BtnOnClick on this control.
		m_bNeedBtn = false;
		m_bShowGetPath = false;
		BtnOnClick();
	}

	//设定点击不弹Tip
	public void SetNoneBtnOnClick()
	{
		// Binds NoneBtnOnClick, which always opens the plain equipment tip.
		UIButton uIBtn = transform.GetComponent<UIButton>();
		uIBtn.onClick.Clear();
		EventDelegate.Add(uIBtn.onClick, NoneBtnOnClick);
		return;
	}

	/// <summary>
	/// Same editor GM shortcut as BtnOnClick. Otherwise it swaps the selection to this slot and
	/// opens the equipment tip without buttons, whatever the item class.
	/// </summary>
	public void NoneBtnOnClick()
	{
		if (EnvUtils.IsUnity_Editor() && UnityEngine.Input.GetKey(KeyCode.LeftControl))
		{
			if (Item != null)
			{
				Shark.FB_CommonItem vData = Item.GetCommonItemTab;
				if (vData != null)
				{
					Shark.CG_GMCommand vMsg = new Shark.CG_GMCommand();
					vMsg.CommandId = (int)EGMCommandType.EGCT_ADDITEM;
					vMsg.Param1 = vData.Id;
					vMsg.Param2 = vData.MaxStackSize;
					Shark.NetworkSystem.Instance.SendMessage(vMsg);
				}
			}
			return;
		}

		// Deselection comes before the empty-slot check, so clicking an empty slot still clears
		// the previous selection.
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}

		if (Item == null)
		{
			return;
		}

		SetSelect(true);
		GameManager.gameManager.PlayerDataPool.ItemCtrl = this;

		bool bleft = true;

		//不改dpi
		int dpi = 5;
		Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
		if (vPos.x > 0)
		{
			vPos.x -= m_QualityIcon.width / 2 + dpi;
			bleft = false;
		}
		else
		{
			vPos.x += m_QualityIcon.width / 2 + dpi;
		}
		vPos.y += m_QualityIcon.height / 2;

		// Called even for items without an equip table; the routing by class in BtnOnClick is not
		// used here.
		Singleton<TipsManager>.Instance.ShowCommonEquipTips(vPos, bleft, Item, false);
	}

	/// <summary>
	/// Compare flow for another player's view. If the player wears a piece in the same slot, it
	/// sets OtherPlayerData's ItemCtrl, PopItem and IsOtherTips. Otherwise it looks in the other
	/// player's ShowEquipList for the same guid to set the same flags.
	/// </summary>
	public void BtnOnClickCompareWithOtherPlayer()
	{
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}

		// FindEquipWithOtherPlayer also stores the matching worn piece in PlayerDataPool.PopItem.
		if (Item != null && FindEquipWithOtherPlayer())
		{
			SetSelect(true);
			GameManager.gameManager.OtherPlayerData.ItemCtrl = this;
			GameManager.gameManager.OtherPlayerData.PopItem = Item;
			GameManager.gameManager.OtherPlayerData.IsOtherTips = true;
		}
		else if (Item != null)
		{
			SetSelect(true);
			GameManager.gameManager.OtherPlayerData.ItemCtrl = this;
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

			if (vPos.x > 0)
				vPos.x -= m_QualityIcon.width / 2;
			else
				vPos.x += m_QualityIcon.width / 2;
			vPos.y += m_QualityIcon.height / 2;

		   // Matches by ItemGuid; on the first match it sets the flags and stops.
		   List<Shark.ChatShowEquip> eqipList = GameManager.gameManager.OtherPlayerData.ShowEquipList;
			for (int i = 0; i < eqipList.Count; i++)
			{
				if (eqipList[i].Equip.ItemGuid == Item.ItemGuid)
				{
					Games.Item.CItem item = new ShowItem(eqipList[i]);
					GameManager.gameManager.OtherPlayerData.IsOtherTips = true;
					GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
					GameManager.gameManager.OtherPlayerData.PopItem = Item;
					return;
				}
			}
		}
	}

	/// <summary>
	/// True when any worn item shares Item's slot, which it also stores in PlayerDataPool.PopItem;
	/// requires Item to have an equip table.
	/// </summary>
	bool FindEquipWithOtherPlayer()
	{
		if (Item != null)
		{
			Games.Item.CItemContainer EquipPack = GameManager.gameManager.PlayerDataPool.EquipPack;
			// Walks the worn items by index through GetItemCount and GetItem; every worn item
			// needs an equip table for the slot test.
			for (int i = 0; i < EquipPack.GetItemCount(); i++)
			{
				Games.Item.CItem EquItem = EquipPack.GetItem(i);
				if (EquItem.GetEquipAttrTab.Component == Item.GetEquipAttrTab.Component)
				{
					GameManager.gameManager.PlayerDataPool.PopItem = EquItem;
					return true;
				}
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Binds AskForLevel2PwdShow as the only UIButton handler, so an auction click first asks for
	/// the second-level password.
	/// </summary>
	public void SetAuctionItemBtnOnClick()
	{
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, AskForLevel2PwdShow);
	}

	/// <summary>
	/// Records this slot on the open auction UI (107), so the auction screen knows which item is
	/// being sold, then asks the server to show the level-2 password prompt.
	/// </summary>
	public void AskForLevel2PwdShow()
	{
		GameObject vAuctioninterface = UIManager.GetUIByUIInfo(107);
		if (vAuctioninterface != null)
		{
			// If UI 107 is not open, the message is still sent but no slot is recorded.
			ComponentFactory.Inst.GetComponent<NewAuctionUIControl>(vAuctioninterface, null).m_curSelectSaleUIItemCtrl = this;

		}
		Shark.CG_Level2PwdShow msg = new Shark.CG_Level2PwdShow();
		msg.type = 0;
		Shark.NetworkSystem.Instance.SendMessage(msg);
	}

	/// <summary>
	/// Opens the auction listing tip for the item. Bound items are refused with the EMI_AuctionBind
	/// message before any selection.
	/// </summary>
	public void AuctionItemBtnOnClick()
	{
		if (Item != null)
		{
			if (Item.BindFlag)
			{
				MessageTipManager.ShowTips((int)Shark.EMessageId.EMI_AuctionBind);
				return;
			}
			GameManager.gameManager.PlayerDataPool.ItemCtrl = this;

			GameManager.gameManager.AuctionManager.ToPopAuctionItemTip(Item, Shark.EAuctionItemType.EAIT_AUCTION);
		}
	}

	/// <summary>
	/// 设置物品灰色
	/// </summary>
	/// <returns>是否以前设置过灰色</returns>
	public bool SetGray()
	{
		// Greys the icon, frame, quality effect and only those of the bind, combat, expiry and
		// JieShu widgets that are currently active. It returns the icon's grey state afterwards;
		// m_ItemIcon and m_QualityIcon are only affected when they are GrayUISprite instances.
		GrayUISprite _gray = null;
		_gray = m_ItemIcon as GrayUISprite;
		if (_gray != null)
		{
			_gray.SetGray();
			// Only the icon's state is copied into m_IsGray.
			m_IsGray = _gray.IsGray;
		}

		_gray = m_QualityIcon as GrayUISprite;
		if (_gray != null)
		{
			_gray.SetGray();
		}

		// Inactive markers are skipped here, but ClearGray clears them whether active or not.
		if (m_Bind && m_Bind.activeSelf)
		{
			_gray = m_Bind.GetComponent<GrayUISprite>();
			if (_gray != null)
			{
				_gray.SetGray();
			}
		}

		if (m_Combat && m_Combat.gameObject.activeSelf)
		{
			_gray = m_Combat as GrayUISprite;
			if (_gray != null)
			{
				_gray.SetGray();
			}
		}

		if (m_ExpiredRoot && m_ExpiredRoot.activeSelf)
		{
			_gray = m_ExpiredRoot.GetComponent<GrayUISprite>();
			if (_gray != null)
			{
				_gray.SetGray();
			}
		}

		if (m_JieShu != null && m_JieShu.gameObject.activeSelf)
		{
			// JieShu needs a child named "sp" carrying the grey sprite.
			_gray = m_JieShu.transform.Find("sp").GetComponent<GrayUISprite>();
			if (_gray != null)
			{
				_gray.SetGray();
			}
		}


		if (vQualityEffect != null)
		{
			vQualityEffect.SetGray();
		}

		return m_IsGray;
	}

	/// <summary>
	/// Undoes SetGray on every widget without checking whether it is active. UpdateItemIcon calls
	/// it on each item change, so a greyed slot is cleared when it gets a new item.
	/// </summary>
	public void ClearGray()
	{
		GrayUISprite _gray = null;
		_gray = m_ItemIcon as GrayUISprite;
		if (_gray != null)
		{
			_gray.ClearGray();
			m_IsGray = _gray.IsGray;
		}

		_gray = m_QualityIcon as GrayUISprite;
		if (_gray != null)
		{
			_gray.ClearGray();
		}

		// The implicit bool on a Unity object is false for both null and destroyed objects.
		if (m_Bind)
		{
			_gray = m_Bind.GetComponent<GrayUISprite>();
			if (_gray != null)
			{
				_gray.ClearGray();
			}
		}

		_gray = m_Combat as GrayUISprite;
		if (_gray != null)
		{
			_gray.ClearGray();
		}

		if (m_ExpiredRoot)
		{
			_gray = m_ExpiredRoot.GetComponent<GrayUISprite>();
			if (_gray != null)
			{
				_gray.ClearGray();
			}
		}


		if (m_JieShu != null)
		{
			_gray = m_JieShu.transform.Find("sp").GetComponent<GrayUISprite>();
			if (_gray != null)
			{
				_gray.ClearGray();
			}
		}

		if (vQualityEffect != null)
		{
			vQualityEffect.ClearGray();
		}
	}




	//鉴定穿戴条件函数 
	private bool CanDressEquip(Games.Item.CItem vItem)
	{
		// Returns true only when all checks pass, in this order: item and common table present,
		// main player present, same job family (job id / 10) or no job requirement, level range,
		// BigLevel range, and IsMeetSpecialConditions.
		bool bCando = false;
		if (vItem == null)
			return bCando;

		if (vItem.GetCommonItemTab == null)
			return bCando;

		// Without a main player object the item counts as not wearable, so the mask is shown.
		Games.LogicObj.Obj_MainPlayer vObjPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (vObjPlayer == null)
			return bCando;

		//门派检查
		if (GameManager.gameManager.PlayerDataPool.ChangeJobId / 10 != vItem.GetMenPaiRequire() / 10 && vItem.GetMenPaiRequire() > 0)
			return bCando;


        // 使用道具获得
        if (vItem.GetSubClass() == (int)EItemSubClass.EISC_TITLE && vItem.GetCommonItemTab.UseLogicId == (int)EItemLogic.EIL_TITLE)
        {
            // Title items used through EIL_TITLE only need the minimum level; other items must
            // also stay at or below the maximum level.
            if (vObjPlayer.BaseAttr.Level < vItem.GetMinLevelRequire())
            {
                return bCando;
            }
        }
        else
        {
            //等级检查
            if (vObjPlayer.BaseAttr.Level < vItem.GetMinLevelRequire()
               || vObjPlayer.BaseAttr.Level > vItem.GetMaxLevelRequire())
                return bCando;
        }

        // 阶数检查
        int bigLevel = (int)vObjPlayer.BaseAttr.BigLevel;
		// Tier range from GetMinAdvRequire to GetMaxAdvRequire, both ends inclusive.
		if (bigLevel < vItem.GetMinAdvRequire()
           || bigLevel > vItem.GetMaxAdvRequire())
			return bCando;

		if (!vItem.IsMeetSpecialConditions())
		{
			return bCando;
		}

		bCando = true;
		return bCando;
	}

	#region 点击事件重写
	/// <summary>
	/// Default single-click action in double-click mode when no onOneClick was given: swap the
	/// selection to this slot; no tip is opened.
	/// </summary>
	private void OnDefalutOneClick(GameObject go)
	{
		if (GameManager.gameManager.PlayerDataPool.ItemCtrl != null)
		{
			GameManager.gameManager.PlayerDataPool.ItemCtrl.SetSelect(false);
		}

		if (Item == null)
		{
			return;
		}

		SetSelect(true);
		GameManager.gameManager.PlayerDataPool.ItemCtrl = this;
		Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);

		if (vPos.x > 0)
			vPos.x -= m_QualityIcon.width / 2;
		else
			vPos.x += m_QualityIcon.width / 2;
		vPos.y += m_QualityIcon.height / 2;
	}

	/// <summary>
	/// 设置双击事件
	/// </summary>
	/// <param name="vDelDoubleClick">外部设置双击函数，传多个参传object,bool[false]双击，object,bool[true]单击</param>
	public void SetDoubleClick(UIEventListener.VoidDelegate vDelDoubleClick, UIEventListener.VoidDelegate vOnOneClick = null)
	{
        // Enters double-click mode. It creates and wires a listener if none was bound, stores the
        // handlers and disables m_Button so its own onClick does not run as well. m_Button must be
        // bound, since it is used without a null check.
        if (m_Listener == null)
        {
            m_Listener = UIEventListener.Get(this.gameObject);
            m_Listener.onClick = OnBtnOneClick;
            m_Listener.onDoubleClick = OnBtnDoubleClick;
        }
		onDoubleClick = vDelDoubleClick;
		onOneClick = vOnOneClick;
		// The UIButton is turned off, so only the listener path below reacts to clicks.
		m_Button.enabled = false;
		m_IsDouble = true;
	}

	/// <summary>
	/// 清除双击事件
	/// </summary>
	public void ClearDoubleClick()
	{
		// Drops only the double-click handler; onOneClick stays stored but is not reached once
		// m_IsDouble is false.
		onDoubleClick = null;
		if (m_Button != null)
			m_Button.enabled = true;
		m_IsDouble = false;
	}

	/// <summary>
	/// 默认的单击函数
	/// </summary>
	public void OnBtnOneClick(GameObject go)
	{


		// The sound plays on every listener click, even outside double-click mode.
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003, 1.0f);

		// Outside double-click mode no click state is recorded.
		if (!m_IsDouble)
		{
			return;
		}
		// Each press restarts the 0.24-second window and raises ClickCount; OnClickUpdate fires
		// the single click if no second press comes in time.
		ClickTime = Time.time;
		ClickGameObject = go;
		++ClickCount;
	}

	/// <summary>
	/// 双击函数
	/// </summary>
	/// <param name="go"></param>
	public void OnBtnDoubleClick(GameObject go)
	{
		// Treats the event as a double click only if ClickCount is already 2 or more. Example:
		// presses at t = 1.00 and 1.15 raise it to 2, and the double handler fires. A count below
		// 2 means the window had already been reset, so the press is recorded again as a new
		// single click.
		if (!m_IsDouble)
		{
			return;
		}

		// ClearItemClick runs first, so OnBtnOneClick starts a fresh count of 1.
		if (ClickCount < 2)
		{
			ClearItemClick();
			OnBtnOneClick(go);
		}
		else
		{
			ClearItemClick();
			onDoubleClick(go);
		}
	}

	/// <summary>
	/// 上一次点击是否已过去了超过延时
	/// </summary>
	private void OnClickUpdate()
	{
		if (!m_IsDouble)
		{
			return;
		}
		// A pending click (ClickTime above 0) older than 0.24 seconds is resolved as a single
		// click: onOneClick if given, else OnDefalutOneClick. The state is then cleared.
		if (ClickTime > 0 && (Time.time - ClickTime) > 0.24f)
		{
			if (ClickGameObject != null)
			{
				if (onOneClick != null)
				{
					onOneClick(ClickGameObject);
				}
				else
				{
					OnDefalutOneClick(ClickGameObject);
				}
			}
			ClearItemClick();
		}
	}

	/// <summary>
	/// Resets all pending-click state; ClickTime -1 marks that nothing is pending.
	/// </summary>
	public void ClearItemClick()
	{
		ClickTime = -1;
		ClickGameObject = null;
		ClickCount = 0;
	}

	/// <summary>
	/// 设置点击事件
	/// </summary>
	/// <param name="vDelegate"></param>
	public void SetButtonClick(EventDelegate vDelegate)
	{
		// Leaves double-click mode, which re-enables m_Button, and then makes vDelegate its only
		// onClick handler.
		ClearDoubleClick();
		if (m_Button != null)
		{
			m_Button.onClick.Clear();
			EventDelegate.Add(m_Button.onClick, vDelegate);
		}
	}

	/// <summary>
	/// Overwrites the listener's onClick, which replaces OnBtnOneClick from Awake, so clicks no
	/// longer feed the double-click counter; null removes the listener's click handling.
	/// </summary>
	public void SetButtonClick(UIEventListener.VoidDelegate vDelegate = null)
	{
		if (m_Listener == null)
		{
			m_Listener = UIEventListener.Get(this.gameObject);
		}
		// Creates a listener on this object first if none was bound.
		m_Listener.onClick = vDelegate;
	}

	public void ClearButtonClick()
	{
		ClearDoubleClick();
		if (m_Button != null)
		{
			m_Button.onClick.Clear();
		}
	}

	/// <summary>
	/// Clears the UIButton handlers and calls Clear on the listener, creating the listener first if
	/// needed.
	/// </summary>
	public void ClearListenerClick()
	{
		if (m_Button != null)
		{
			m_Button.onClick.Clear();
		}
		if (m_Listener == null)
		{
			m_Listener = UIEventListener.Get(this.gameObject);
		}
		m_Listener.Clear();
	}

	/// <summary>
	/// Restores the standard router: leaves double-click mode and makes BtnOnClick the only
	/// UIButton handler.
	/// </summary>
	public void SetDefaultButtonClick()
	{
		ClearDoubleClick();
		if (m_Button != null)
		{
			m_Button.onClick.Clear();
			EventDelegate.Add(m_Button.onClick, BtnOnClick);
		}
	}
	#endregion

	//不存在的装备  显示+的图标
	public void NotExitsItemBtnOnClick()
	{
		// Opens UI 523; BtnOnClick calls it for empty slots marked by NotExitsEquipShowAdd.
		UIManager.ShowUI(523);
	}

	public void NotExitsEquipShowAdd()
	{
		// Marks the slot as an empty equipment place and shows m_AddSprite with an empty sprite
		// name and its first child scaled to 0.8. Requires m_AddSprite to be bound with at least
		// one child.
		m_IsNotEquip = true;
		if (!m_AddSprite.activeSelf)
		{
			m_AddSprite.SetActive(true);
		}
		// Scale 0.8 is set on all three axes of the first child.
		m_AddSprite.GetComponent<UISprite>().spriteName = "";
		m_AddSprite.transform.GetChild(0).gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
	}

	public void RecyeleItem(GameObject vObj)
	{
		// Deactivates the given object only if it is active, skipping a redundant SetActive call.
		if (vObj.activeSelf)
		{
			vObj.SetActive(false);
		}
	}
	/// <summary>
	/// Shows or hides the better-item tween, forced hidden by the HighLightSpt + 12 bit (14).
	/// Showing it clears the quality effect, which SetQualityEffect later draws again.
	/// </summary>
	public void ShowBetterEffect(bool bShow)
	{
		if (m_Better != null)
		{
			if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 12))
			{
				bShow = false;
			}
			UIChecker.SetActive(m_Better?.gameObject, bShow);
			if (bShow)
			{
				if (vQualityEffect != null)
				{
					vQualityEffect.ClearEffect();
				}
				// The tween is played forward and then reset to its start.
				m_Better.PlayForward();
				m_Better.ResetToBeginning();
			}
		}
	}

	/// <summary>
	/// Writes the count-limit text only when countLmt is bound and the HighLightSpt + 17 bit (19)
	/// is set; otherwise the old text stays as it was.
	/// </summary>
	public void SetCountLmt(string str)
	{
		if (countLmt == null)
		{
			return;
		}

		if (!BitOperator.GetBitFlag(m_BitNum, (int)ItemOfShowType.HighLightSpt + 17))
		{
			//判断attribute里是否不需要显示次数上限
			return;
		}
		UIManager.SetLabel(countLmt, str);
	}

	/// <summary>
	/// Toggles the shadow mask directly, with no mask bit; SetActive is only called on a change.
	/// </summary>
	public void SetShadowMask(bool bIsShow)
	{
		if (m_ShadowMask == null)
			return;

		if (m_ShadowMask.activeSelf != bIsShow)
			m_ShadowMask.SetActive(bIsShow);
	}

	/// <summary>
	/// Binds WuHunBtnOnClick as the only UIButton handler.
	/// </summary>
	public void SetWuHunBtnOnClick()
	{
		UIButton button = transform.GetComponent<UIButton>();
		button.onClick.Clear();
		EventDelegate.Add(button.onClick, WuHunBtnOnClick);
	}

	/// <summary>
	/// Turns the acquisition path off for good on this control before binding the same handler.
	/// </summary>
	public void SetWuHunBtnNoneGetPath()
	{
		m_bShowGetPath = false;
		SetWuHunBtnOnClick();
	}

	void WuHunBtnOnClick()
	{
		if (Item != null)
		{
			// Only items with a JuHunAttr row open a tip; others ignore the click.
			if(FB_JuHunAttrProvider.Instance.GetDataById(Item.ItemId) == null)
            {
				return;
            }

			// Uses a fixed 40 offset on both axes instead of the frame size, on the side facing
			// the screen centre.
			bool bleft = true;
			Vector3 vPos = UIRoot.list[0].transform.InverseTransformPoint(transform.position);
			if (vPos.x > 0)
			{
				vPos.x -= 40;
				bleft = false;
			}
			else
			{
				vPos.x += 40;
			}
			vPos.y += 40;
			Singleton<TipsManager>.Instance.ShowCommonItemTips(Item, bleft, vPos, false, m_bShowGetPath, -1, this);

		}
	}

	void LoadUseAtlas()
	{
	}

	/// <summary>
	/// Scale passed to the quality effect; 1.0 until SetQualityScale or an icon width of 76 or 66
	/// changes it.
	/// </summary>
	float m_QuialityScale = 1.0f;

	/// <summary>
	/// Base bit positions tested in m_BitNum. Other flags are written as offsets from them, such as
	/// HighLightSpt + 6 = 8. Quality (4) is also the first slot index read in InitInspector.
	/// </summary>
	public enum ItemOfShowType : int
	{
		Invalid = -1,
		IconSpt = 0,
		CountTxt = 1,
		HighLightSpt = 2,
		CDAlphaSpt = 3,
		Quality = 4,
	}
}
