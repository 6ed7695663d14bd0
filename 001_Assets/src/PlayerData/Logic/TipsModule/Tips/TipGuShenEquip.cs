/*
 * Builds and places a popup tip for one item unit. `Init` or `Init_Compare` stores the item, and
 * `InitData` looks up its `FB_OldGodItemBase` row. It then fills the name, combat power and
 * equipped state, and instantiates each attribute-section prefab under its root. `UpdateSize` or
 * `UpdateSize_Compare` then stacks those sections vertically, sizes the background and centre
 * collider, and, for `Init`, places the popup beside the anchor point. Each frame `Update` polls
 * for a click or tap outside the background and closes the UI. Section prefabs are only added to
 * empty roots, so a reused instance keeps the sections it built first.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class TipGuShenEquip : ComponentBase
{
	private GameObject m_BgIcon;

	private GameObject m_BaseAttrRoot;

	private GameObject m_EquipPassiveRoot;

	private GameObject m_MiracleAttrRoot;

	private GameObject m_FenJieAttrRoot;

	private GameObject m_BaseAttrTip;

	private GameObject m_MiracleOrXiLianAttrTip;

	private GameObject m_FenJieAttrTip;

	private GameObject m_EquipPassiveTip;

	private GameObject m_DiamondRoot;

	private GameObject m_DiamondInlayTip;

	private GameObject m_DiamondSuitRoot;

	private GameObject m_DiamondSuitTip;

	private GameObject m_LimitObj;

	private GameObject m_ButtonObj;

	private GameObject m_EquipedObj;

	private UIScrollView m_EquipScrollView;

	private GuShenItemCtrl m_EquipCtrl;

	private GuShenItemButtonLogic m_ButtonControl;

	private BoxCollider m_CenterBox;

	private UIWidget m_AnchorWidget;

	private UILabel m_ItemName;

	private UILabel m_GuShenCombatPower;

	private UILabel m_GuShenPartName;

	private UILabel m_GuShenName;

	private UILabel m_LeftLimitLabel;

	private UILabel m_RightLimitLabel;

	private UILabel m_NoPathLabel;

	private UISprite m_QuailtyBg;

	private UISprite m_TopRightTitle;

	private SMDOldGodItemUnit m_EquipItem;

	private FB_OldGodItemBase m_Data;

	/// <summary>
	/// Item control taken from the player data pool in `InitData`. When null, no buttons are shown.
	/// It is cleared by `ClosePopEquipUI`.
	/// </summary>
	private GuShenItemCtrl m_ItemCtrl;

	private GameObject m_ButtonGo;

	private bool m_IsShowButton;

	/// <summary>
	/// Set by `InitEquiped` and read afterwards by `InitBaseAttr` and `CheckLine`, so `InitEquiped`
	/// must run before them.
	/// </summary>
	private bool m_IsEquip;

	private int nCurSeasonId;

 private int nTempStarCount;

	private GuShenData GuShenData => GameManager.gameManager.PlayerDataPool.GuShenData;

	/// <summary>
	/// Binds fields to fixed indexes of the prefab's attribute list, so the prefab's list order
	/// must match these indexes exactly.
	/// </summary>
	private void InitInspector()
	{
		AttributeList attrList = GetAttrList();
		List<GameObject> m_lstGameObj = attrList.m_lstGameObj;
		List<UISprite> m_lstSprite = attrList.m_lstSprite;
		List<UILabel> m_lstLabel = attrList.m_lstLabel;
		_ = attrList.m_lstUIButton;
		m_BgIcon = m_lstGameObj[0];
		m_BaseAttrRoot = m_lstGameObj[1];
		m_MiracleAttrRoot = m_lstGameObj[2];
		m_BaseAttrTip = m_lstGameObj[3];
		m_MiracleOrXiLianAttrTip = m_lstGameObj[4];
		m_ButtonObj = m_lstGameObj[6];
		m_ButtonControl = CheckAndAddComp<GuShenItemButtonLogic>(m_lstGameObj[6]);
		m_EquipScrollView = m_lstGameObj[7].GetComponent<UIScrollView>();
		m_EquipCtrl = CheckAndAddComp<GuShenItemCtrl>(m_lstGameObj[8]);
		m_CenterBox = m_lstGameObj[9].GetComponent<BoxCollider>();
		m_AnchorWidget = m_lstGameObj[10].GetComponent<UIWidget>();
		m_FenJieAttrRoot = m_lstGameObj[11];
		m_FenJieAttrTip = m_lstGameObj[12];
		m_DiamondRoot = m_lstGameObj[13];
		m_DiamondInlayTip = m_lstGameObj[14];
		m_EquipPassiveRoot = m_lstGameObj[15];
		m_EquipPassiveTip = m_lstGameObj[16];
		m_EquipedObj = m_lstGameObj[17];
		m_DiamondSuitRoot = m_lstGameObj[18];
		m_DiamondSuitTip = m_lstGameObj[19];
		m_ItemName = m_lstLabel[0];
		m_GuShenCombatPower = m_lstLabel[1];
		m_GuShenName = m_lstLabel[2];
		m_GuShenPartName = m_lstLabel[4];
		m_NoPathLabel = m_lstLabel[5];
		m_QuailtyBg = m_lstSprite[0];
		m_TopRightTitle = m_lstSprite[1];
	}

	public override void Awake()
	{
		InitInspector();
		// Per-frame updates are what drive `Update`, which polls input every frame to decide
		// whether to close.
		CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	public override void Update()
	{
		CheckToClose();
	}

	/// <summary>
	/// Pivots the anchor widget on the side the tip opens toward and shifts its children by half
	/// the widget width (integer division) so content stays centred. For example, a width of 400
	/// puts children at x = 200 when opening right and x = -200 when opening left. It then replays
	/// a 0.25 s scale-up from zero that ignores time scale, so it still animates while the game is
	/// paused.
	/// </summary>
	private void ScaleEffect(bool bIsRight)
	{
		if (!(m_AnchorWidget != null))
		{
			return;
		}
		if (bIsRight)
		{
			m_AnchorWidget.pivot = UIWidget.Pivot.TopLeft;
			for (int i = 0; i < m_AnchorWidget.transform.childCount; i++)
			{
				m_AnchorWidget.transform.GetChild(i).localPosition = new Vector3(m_AnchorWidget.width / 2, 0f, 0f);
			}
		}
		else
		{
			m_AnchorWidget.pivot = UIWidget.Pivot.TopRight;
			for (int j = 0; j < m_AnchorWidget.transform.childCount; j++)
			{
				m_AnchorWidget.transform.GetChild(j).localPosition = new Vector3(-m_AnchorWidget.width / 2, 0f, 0f);
			}
		}
		TweenScale tweenScale = m_AnchorWidget.gameObject.GetComponent<TweenScale>();
		if (tweenScale == null)
		{
			tweenScale = m_AnchorWidget.gameObject.AddComponent<TweenScale>();
		}
		tweenScale.from = Vector3.zero;
		tweenScale.to = new Vector3(1f, 1f, 1f);
		tweenScale.style = UITweener.Style.Once;
		tweenScale.duration = 0.25f;
		tweenScale.delay = 0f;
		tweenScale.ignoreTimeScale = true;
		tweenScale.animationCurve = new AnimationCurve(new Keyframe(0f, 0.001708984f, 2.513753f, 2.513753f), new Keyframe(0.25f, 0.65f, 2.32096f, 1.031073f), new Keyframe(1f, 1f, 0.09053117f, 0.09053117f));
	}

	/// <summary>
	/// Shows the item stored in `PlayerDataPool.TipOldGodItem`. Buttons appear only when requested
	/// and the tip is neither another player's tip nor an auction tip. Sizing and positioning run
	/// only if `InitData` succeeded.
	/// </summary>
	public void Init(Vector3 pos, bool bIsRight, bool bIsShowBtn)
	{
		ScaleEffect(bIsRight);
		m_EquipItem = GameManager.gameManager.PlayerDataPool.TipOldGodItem;
		if (InitData(bIsShowBtn))
		{
			if (!GameManager.gameManager.OtherPlayerData.IsOtherTips && !GameManager.gameManager.PlayerDataPool.IsAuctionTip && bIsShowBtn)
			{
				ShowBtn();
			}
			UpdateSize(pos, bIsRight);
		}
	}

	/// <summary>
	/// Comparison variant that takes the item directly and only resizes without moving the popup.
	/// When `bIsCompare` is set, it toggles the "arrowup" sibling of the combat-power label
	/// according to `CanShowCombatArrow`.
	/// </summary>
	public void Init_Compare(SMDOldGodItemUnit vItem, bool bIsShowBtn, bool bIsCompare = false)
	{
		m_EquipItem = vItem;
		if (InitData(bIsShowBtn))
		{
			if (!GameManager.gameManager.OtherPlayerData.IsOtherTips && !GameManager.gameManager.PlayerDataPool.IsAuctionTip && bIsShowBtn)
			{
				ShowBtn();
			}
			if (bIsCompare)
			{
				if (GuShenData.CanShowCombatArrow(vItem))
				{
					m_GuShenCombatPower.transform.parent.Find("arrowup").gameObject.SetActive(true);
				}
				else
				{
					m_GuShenCombatPower.transform.parent.Find("arrowup").gameObject.SetActive(false);
				}
			}
			UpdateSize_Compare();
		}
	}

	/// <summary>
	/// Returns false and closes the tip when there is no item. It also returns false, leaving the
	/// UI open and unchanged, when the table has no row for the item id. The Init calls below run
	/// in order: `InitEquiped` rewrites the name set by `InitBaseInfo` and sets `m_IsEquip` for the
	/// later steps.
	/// </summary>
	private bool InitData(bool bIsShowBtn)
	{
		m_IsShowButton = bIsShowBtn;
		m_ItemCtrl = GameManager.gameManager.PlayerDataPool.GuShenItemCtrl;
		if (m_ItemCtrl != null)
		{
			m_ButtonGo = m_ItemCtrl.gameObject;
		}
		else
		{
			m_ButtonGo = null;
		}
		if (m_EquipItem == null)
		{
			ClosePopEquipUI();
			return false;
		}
		m_Data = FB_OldGodItemBaseProvider.Instance.GetDataById(m_EquipItem.Id);
		if (m_Data == null)
		{
			return false;
		}
		InitBaseInfo();
		InitAddCombatValue();
		InitEquiped();
		InitBaseAttr();
		InitEquipPassiveRoot();
		InitMiracleAttr();
		InitFenJieAttr();
		InitDiamondRoot();
		InitDiamondSuitRoot();
		InitGetPath();
		CheckLine();
		return true;
	}

	private void InitBaseInfo()
	{
		if (m_QuailtyBg != null)
		{
			m_QuailtyBg.spriteName = GetQualityBg(m_Data.Quality);
		}
		m_EquipCtrl.ChangeItem(m_EquipItem);
		// An item without a positive Guid shows the star count taken from its table row.
		if (m_EquipItem.Guid <= 0)
		{
			m_EquipCtrl.IsShowStarRoot(true, m_Data.StarCount);
		}
		m_ItemName.text = "[" + Utils.GetItemNameColor(m_Data.Quality) + "]" + m_Data.Name;
		m_GuShenPartName.text = GuShenData.GetPartNameByComponent(m_Data.Component);

		FB_OldGodUnitBase commonGodData = FB_OldGodUnitBaseProvider.Instance.GetDataById(m_Data.GodId);
		if (commonGodData != null)
		{
			UIManager.SetLabel(m_GuShenName, commonGodData.Name);
		}
	}

	/// <summary>
	/// Quality 2 and every lower value share the "tips_quality_2" background, whatever
	/// `TipsManager` returns. For example, quality 1 yields "tips_quality_2", while quality 4 keeps
	/// the manager's sprite name.
	/// </summary>
	public static string GetQualityBg(int nQuality)
	{
		string qualityBg = Singleton<TipsManager>.Instance.GetQualityBg(nQuality);
		if (nQuality <= 2)
		{
			qualityBg = "tips_quality_2";
		}
		return qualityBg;
	}

	private void InitEquiped()
	{
		// For an equipped item with a positive strengthen level for its god and component, the
		// name gains a coloured suffix. For example, level 3 gives "[color]Name [5FFFB9]+3".
		m_IsEquip = GuShenData.IsEquiped(m_EquipItem.Guid);
		if (m_IsEquip)
		{
			int strengthenLevelByComponent = GuShenData.GetStrengthenLevelByComponent(m_Data.GodId, m_Data.Component);
			if (strengthenLevelByComponent > 0)
			{
				m_ItemName.text = "[" + Utils.GetItemNameColor(m_Data.Quality) + "]" + m_Data.Name + " [5FFFB9]+" + strengthenLevelByComponent;
			}
		}
		m_EquipedObj.SetActive(m_IsEquip);
	}

	private void InitAddCombatValue()
	{
		if (m_EquipItem != null)
		{
			// Items with a positive Guid show their computed combat power. Others show a fixed
			// dictionary string instead of a number.
			if (m_EquipItem.Guid > 0)
			{
				m_GuShenCombatPower.text = GuShenData.GetCombatPower(m_EquipItem).ToString();
			}
			else
			{
				m_GuShenCombatPower.text = StrDictionary.GetClientDictionaryString(1662171);
			}
		}
		else
		{
			m_GuShenCombatPower.text = string.Empty;
		}
	}

	private void InitFenJieAttr()
	{
		if (m_EquipItem == null || m_Data == null)
		{
			return;
		}
		_ = m_Data.Component;
		// The section is built only once per root: a root that already has a child is left as it
		// is.
		if (m_FenJieAttrTip != null && m_FenJieAttrRoot.transform.childCount == 0)
		{
			GameObject fenJieAttrGo = NGUITools.AddChild(m_FenJieAttrRoot, m_FenJieAttrTip);
			CheckAndAddComp<JieYuanFenJieTip>(fenJieAttrGo).InitFenJie(m_EquipItem);
		}
	}

	private void InitBaseAttr()
	{
		if (m_BaseAttrTip != null && m_BaseAttrRoot.transform.childCount == 0)
		{
			GameObject baseAttrGo = NGUITools.AddChild(m_BaseAttrRoot, m_BaseAttrTip);
			CheckAndAddComp<BaseDataTips>(baseAttrGo).InitGuShenBaseAttr(m_EquipItem.Id, m_EquipItem.Guid, true, m_IsEquip);
		}
	}

	private void InitEquipPassiveRoot()
	{
		// The passive section exists only when the table row has a positive passive skill id.
		if (m_Data.PassiveSkillId > 0 && m_EquipPassiveTip != null && m_EquipPassiveRoot != null
		    && m_EquipPassiveRoot.transform.childCount == 0)
		{
			GameObject passiveTipGo = NGUITools.AddChild(m_EquipPassiveRoot, m_EquipPassiveTip);
			CheckAndAddComp<EquipPassiveTip>(passiveTipGo).SetGuShenDesc(m_EquipItem);
		}
	}

	private void InitMiracleAttr()
	{
		if (m_MiracleOrXiLianAttrTip != null && m_MiracleAttrRoot.transform.childCount == 0)
		{
			// An item without a positive Guid shows the random attribute pool from its table row.
			// An item with a Guid shows its own attributes, but only if it has at least one.
			if (m_EquipItem.Guid <= 0)
			{
				GameObject miracleAttrGo = NGUITools.AddChild(m_MiracleAttrRoot, m_MiracleOrXiLianAttrTip);
				CheckAndAddComp<LegendOrXiLianTips>(miracleAttrGo).InitRandomMiracleAttr(m_Data);
			}
			else if (m_EquipItem.AttrAndValue != null && m_EquipItem.AttrAndValue.Count > 0)
			{
				GameObject miracleTipObj = NGUITools.AddChild(m_MiracleAttrRoot, m_MiracleOrXiLianAttrTip);
				CheckAndAddComp<LegendOrXiLianTips>(miracleTipObj).InitMiracleAttr(m_EquipItem);
			}
		}
	}

	private void InitDiamondRoot()
	{
	}

	private void InitDiamondSuitRoot()
	{
	}

	public void InitGetPath()
	{
		// If the path row is missing, an error is logged and the label keeps its previous text.
		FB_GetPathInfo dataById = FB_GetPathInfoProvider.Instance.GetDataById(m_Data.GetPathID);
		if (dataById != null)
		{
			m_NoPathLabel.text = StrDictionary.GetClientDictionaryString(dataById.NoPathID);
		}
		else
		{
			LogModule.ErrorLog("FB_GetPathInfo表 ID 为 " + m_Data.GetPathID + " 的数据不存在！");
		}
	}

	private void CheckLine()
	{
		// For items not equipped, hides the line inside the first decomposition child.
		if (!m_IsEquip && m_FenJieAttrRoot.transform.childCount > 0)
		{
			CheckAndAddComp<JieYuanFenJieTip>(m_FenJieAttrRoot.transform.GetChild(0).gameObject).CloseLine();
		}
	}

	/// <summary>
	/// Stacks the sections top to bottom by accumulating `offsetY`, with gaps of 20, 20 and 12
	/// before the passive, miracle and decomposition sections. For example, a base panel of 100 and
	/// a passive of 60 put the passive at y = -120 and the miracle section at y = -200. The
	/// background height is then derived from the scroll view's content bounds.
	/// </summary>
	private void UpdateSize_Compare()
	{
		int height = 172;
		int offsetY = 0;
		if (m_BaseAttrRoot.transform.childCount != 0)
		{
			BaseDataTips baseDataTips = CheckAndAddComp<BaseDataTips>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
			offsetY += baseDataTips.BaseDataPanelHeight;
		}
		if (m_EquipPassiveRoot.transform.childCount != 0)
		{
			offsetY += 20;
			m_EquipPassiveRoot.transform.localPosition = new Vector3(0f, -offsetY, 0f);
			EquipPassiveTip equipPassiveTip = CheckAndAddComp<EquipPassiveTip>(m_EquipPassiveRoot.transform.GetChild(0).gameObject);
			offsetY += equipPassiveTip.EquipPassiveHeight;
		}
		if (m_MiracleAttrRoot.transform.childCount != 0)
		{
			offsetY += 20;
			m_MiracleAttrRoot.transform.localPosition = new Vector3(0f, -offsetY, 0f);
			LegendOrXiLianTips legendOrXiLianTips = CheckAndAddComp<LegendOrXiLianTips>(m_MiracleAttrRoot.transform.GetChild(0).gameObject);
			offsetY += legendOrXiLianTips.LegendAttrHeight;
		}
		if (m_FenJieAttrRoot.transform.childCount != 0)
		{
			offsetY += 12;
			m_FenJieAttrRoot.transform.localPosition = new Vector3(0f, -offsetY, 0f);
			JieYuanFenJieTip jieYuanFenJieTip = CheckAndAddComp<JieYuanFenJieTip>(m_FenJieAttrRoot.transform.GetChild(0).gameObject);
			offsetY += jieYuanFenJieTip.BaseAttrHeight;
		}
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(m_EquipScrollView.transform);
		height += (int)bounds.size.y;
		// Content taller than 195 fixes the height at 360 and gives a 200-tall centred collider
		// with dragging enabled. Shorter content gets a collider of its own size, raised by half
		// the spare space: 150 tall gives a spare of 50 and a centre y of 25. Dragging is disabled
		// when the content fits.
		if (bounds.size.y > 195f)
		{
			height = 360;
			m_CenterBox.center = Vector3.zero;
			m_CenterBox.size = new Vector3(bounds.size.x, 200f, bounds.size.z);
			m_EquipScrollView.disableDragIfFits = false;
		}
		else
		{
			int spareHeight = 200 - (int)bounds.size.y;
			m_CenterBox.center = new Vector3(0f, (float)(spareHeight / 2), 0f);
			m_CenterBox.size = bounds.size;
			m_EquipScrollView.disableDragIfFits = true;
		}
		// The fixed 151 is added, and an active button sits just below that height and adds 47.
		// The result is capped at 558. For example, content of 150 gives 172 + 150 + 151 = 473,
		// then 520 with a button; content over 195 gives 360 + 151 + 47 = 558.
		height += 151;
		if (m_ButtonObj.activeSelf)
		{
			m_ButtonObj.transform.localPosition = new Vector3(0f, -height + 2, 0f);
			height += 47;
		}
		if (height > 558)
		{
			height = 558;
		}
		m_BgIcon.GetComponent<UISprite>().height = height;
	}

	/// <summary>
	/// Same layout as `UpdateSize_Compare`, followed by placement of the popup relative to `pos`.
	/// </summary>
	private void UpdateSize(Vector3 pos, bool bIsRight)
	{
		int height = 172;
		int offsetY = 0;
		if (m_BaseAttrRoot.transform.childCount != 0)
		{
			BaseDataTips baseDataTips = CheckAndAddComp<BaseDataTips>(m_BaseAttrRoot.transform.GetChild(0).gameObject);
			offsetY += baseDataTips.BaseDataPanelHeight;
		}
		if (m_EquipPassiveRoot.transform.childCount != 0)
		{
			offsetY += 20;
			m_EquipPassiveRoot.transform.localPosition = new Vector3(0f, -offsetY, 0f);
			EquipPassiveTip equipPassiveTip = CheckAndAddComp<EquipPassiveTip>(m_EquipPassiveRoot.transform.GetChild(0).gameObject);
			offsetY += equipPassiveTip.EquipPassiveHeight;
		}
		if (m_MiracleAttrRoot.transform.childCount != 0)
		{
			offsetY += 20;
			m_MiracleAttrRoot.transform.localPosition = new Vector3(0f, -offsetY, 0f);
			LegendOrXiLianTips legendOrXiLianTips = CheckAndAddComp<LegendOrXiLianTips>(m_MiracleAttrRoot.transform.GetChild(0).gameObject);
			offsetY += legendOrXiLianTips.LegendAttrHeight;
		}
		if (m_FenJieAttrRoot.transform.childCount != 0)
		{
			offsetY += 12;
			m_FenJieAttrRoot.transform.localPosition = new Vector3(0f, -offsetY, 0f);
			JieYuanFenJieTip jieYuanFenJieTip = CheckAndAddComp<JieYuanFenJieTip>(m_FenJieAttrRoot.transform.GetChild(0).gameObject);
			offsetY += jieYuanFenJieTip.BaseAttrHeight;
		}
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(m_EquipScrollView.transform);
		height += (int)bounds.size.y;
		if (bounds.size.y > 195f)
		{
			height = 360;
			m_CenterBox.center = Vector3.zero;
			m_CenterBox.size = new Vector3(bounds.size.x, 200f, bounds.size.z);
			m_EquipScrollView.disableDragIfFits = false;
		}
		else
		{
			int spareHeight = 200 - (int)bounds.size.y;
			m_CenterBox.center = new Vector3(0f, (float)(spareHeight / 2), 0f);
			m_CenterBox.size = bounds.size;
			m_EquipScrollView.disableDragIfFits = true;
		}
		height += 151;
		if (m_ButtonObj.activeSelf)
		{
			m_ButtonObj.transform.localPosition = new Vector3(0f, -height + 2, 0f);
			height += 47;
		}
		if (height > 558)
		{
			height = 558;
		}
		m_BgIcon.GetComponent<UISprite>().height = height;
		float bgWidth = m_BgIcon.GetComponent<UISprite>().width;
		float bgHeight = height;
		// Moves the centre by half the background width toward the opening side, so the tip's edge
		// sits at `pos`.
		if (bIsRight)
		{
			pos.x += bgWidth / 2f;
		}
		else
		{
			pos.x -= bgWidth / 2f;
		}
		UIRoot uIRoot = UIRoot.list[0];
		if (uIRoot == null)
		{
			LogModule.ErrorLog("UIRoot is null !");
		}
		// Raises the popup so its bottom stays on screen. With `manualHeight` 720 (half 360),
		// background 500 and pos.y -200, -200 + 360 = 160 is less than 500, so pos.y becomes 140.
		float halfScreenHeight = uIRoot.manualHeight / 2;
		if (pos.y + halfScreenHeight < bgHeight)
		{
			pos.y = bgHeight - halfScreenHeight;
		}
		gameObject.transform.localPosition = pos;
	}

	private void ShowBtn()
	{
		// Without an item control, no button is activated and the flag is cleared.
		if (m_ItemCtrl == null)
		{
			m_IsShowButton = false;
			return;
		}
		m_ButtonObj.SetActive(true);
		bool isEquip = GameManager.gameManager.PlayerDataPool.GuShenData.IsEquiped(m_EquipItem.Guid);
		m_ButtonControl.InitGuShenEquipBtn(m_EquipItem, isEquip);
	}

	private void CheckToClose()
	{
		// In the editor and standalone builds, a left-button press closes the tip unless any
		// raycast hit along the ray is the background.
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (Input.GetMouseButtonDown(0))
			{
				bool shouldClose = true;
				Vector3 mousePosition = Input.mousePosition;
				RaycastHit[] hits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(mousePosition));
				for (int i = 0; i < hits.Length; i++)
				{
					RaycastHit raycastHit = hits[i];
					if (raycastHit.collider.gameObject == m_BgIcon)
					{
						shouldClose = false;
						break;
					}
				}
				if (shouldClose)
				{
					ClosePopEquipUI();
				}
			}
		}
		else if (Input.touchCount > 0)
		{
			// On touch devices, any touch in Moved, Ended or Stationary phase keeps the tip open
			// this frame. Otherwise, the first touch whose ray misses the background closes it.
			bool shouldClose = true;
			for (int j = 0; j < Input.touchCount; j++)
			{
				Touch touch = Input.GetTouch(j);
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Stationary)
				{
					shouldClose = false;
					break;
				}
				RaycastHit[] touchHits = Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(touch.position));
				foreach (RaycastHit touchHit in touchHits)
				{
					if (touchHit.collider.gameObject == m_BgIcon)
					{
						shouldClose = false;
						break;
					}
				}
				if (shouldClose)
				{
					break;
				}
			}
			if (shouldClose)
			{
				ClosePopEquipUI();
			}
		}
	}

	private void ClosePopEquipUI()
	{
		// Deselects the source item only when the bag UI is not open. The reference is then
		// dropped before the tip UI is closed.
		if (m_ItemCtrl != null && UIManager.GetUIByUIInfo(UIInfo.GuShenBag) == null)
		{
			m_ItemCtrl.SetSelect(false);
		}
		m_ItemCtrl = null;
		UIManager.CloseUI(UIInfo.TipOldGodEquip);
	}
}
