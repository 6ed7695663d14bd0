/*
 * Runs an NGUI card-draw panel. It shows an endlessly wrapping strip of cards that scrolls on its
 * own when nothing holds it, a lazily built preview grouped by card type, and one-draw and
 * ten-draw buttons paid with an item or, when short, with gold after a confirm box. A draw button
 * sets IsClickBuy and starts DelaySendTreasure, which plays effects, speeds the strip to 25 and
 * sends the request after 1.5 seconds; a press during that wait, seen by CheckToDraging inside
 * Update, sends it at once instead. Results come back through Event_ShowCardTreasureResult into
 * ShowResults, which shows one card or reveals ten in turn through DelayShowResult. Speed and the
 * IsClickBuy, IsAlreadyBuy and IsTwoClickBuy flags are shared by the button handlers, the input
 * check and the coroutines, and the Again and Ok handlers reset them.
 */
using Shark;
#region Using declarations

using FB;
using Games.Item;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Shark;

#endregion


// ReSharper disable once CheckNamespace
// ReSharper disable once InconsistentNaming
public class CardTreasureHuntPanel : ComponentBase
{
	#region Fields

	/// <summary>
	/// Cards whose CardShow is 1, in table order; these back the wrapping strip, and ResetShowItem
	/// maps wrap indexes onto this list.
	/// </summary>
	private List<ListCardInfo> showDataList = new List<ListCardInfo>();
	/// <summary>
	/// True while a press that began on a strip card or on Container is still held; while true,
	/// Update does not auto-scroll.
	/// </summary>
	private bool IsDraging = false;
	/// <summary>
	/// Marks that the scroll offsets were re-read from the live scroll view after the last drag, so
	/// that happens once per resume.
	/// </summary>
	private bool IsResetTime = false;
	/// <summary>
	/// While true, presses over the strip do not start a drag; it is also set while a confirm box
	/// is open.
	/// </summary>
	private bool IsShowPreviewPanel = false;
	/// <summary>
	/// Seconds since the strip was last held; auto-scroll resumes once this passes 0.5.
	/// </summary>
	private float BeginTime = 0f;
	/// <summary>
	/// Multiplier on the base auto-scroll rate of 100 units per second: 1 when idle, 25 while a
	/// draw is pending, 0 while results are shown.
	/// </summary>
	private float Speed = 1f;
	private System.DateTime NowTime;
	private System.DateTime EndTime;
	private bool IsAutoBuy = false;
	private int nTimeId;
	/// <summary>
	/// Seconds part of the remaining time at the last label refresh; the label is rebuilt only when
	/// this changes.
	/// </summary>
	private int LastSecond = -1;
	private int index = 0;
	/// <summary>
	/// Set when a draw has been started and its request not yet sent; it blocks further draw
	/// buttons.
	/// </summary>
	private bool IsClickBuy = false;
	/// <summary>
	/// Set when a press cut the pending draw short; DelaySendTreasure then does not send a second
	/// request, and card tips are ignored.
	/// </summary>
	private bool IsTwoClickBuy = false;
	/// <summary>
	/// Keeps the early send in CheckToDraging to once per draw until Again or Ok clears it.
	/// </summary>
	private bool IsAlreadyBuy = false;
	/// <summary>
	/// Draw type of the pending request, so an early send uses the same type the button chose.
	/// </summary>
	private int BuyType = 0;

	/// <summary>
	/// The pending DelaySendTreasure run, stopped when a press sends the request early.
	/// </summary>
	private Coroutine runCoroutine;
	/// <summary>
	/// The running ten-card reveal; it is stopped before a new one starts so two reveals never
	/// write to the same slots.
	/// </summary>
	private Coroutine showResultCoroutine;
	/// <summary>
	/// Only the x parts of these two offsets change, in opposite directions by equal amounts, so
	/// the panel's clip window follows the moving content.
	/// </summary>
	private Vector3 offsetVe3;
	private Vector2 offsetVe2;
	private List<ListCardInfo> m_currentListCardInfo;
	/// <summary>
	/// One slot per ten-draw result, filled from TenResultRoot's children in Init.
	/// </summary>
	private GameObject[] TenResultParentArr = new GameObject[10];
	/// <summary>
	/// Every row of the card show table; it feeds both the strip and the preview.
	/// </summary>
	private List<Shark.FB_CardXunBaoShow> dataList;
	/// <summary>
	/// Row 1 of the base table gives the item a draw needs and the shop item used for gold prices.
	/// </summary>
	private Shark.FB_CardXunBaoBase cardXunBaoBase;
	/// <summary>
	/// PayGold is the gold price of one draw when the needed item is missing.
	/// </summary>
	private Shark.FB_ShopItem shopItem;

	private GameObject UICommonTitle1;
	private GameObject OnceResultRoot;
	private GameObject TenResultRoot;
	private GameObject OnceResultParent;
	private GameObject m_CardTableItemPrefab;
	private GameObject m_PreviewPanel;
	private GameObject m_SquareItemBigPrefab;
	private GameObject m_ResultPanel;
	private GameObject m_ShowRoot;
	private GameObject m_LuckyDrawingMask;
	private UIScrollView m_MainScrollView;
	private UIWrapContent m_UIWrapContent;
	private UIPanel m_MainScrollViewPanel;
	private UIGrid m_PreviewGird01;
	private UIGrid m_PreviewGird02;
	private UIScrollView m_PreviewScrollView;
	private UISprite m_PreviewTitle01;
	private UISprite m_PreviewTitle02;
	private UISprite m_NeedIcon01;
	private UISprite m_NeedIcon02;
	private UISprite m_ItemBg1;
	private UISprite m_ItemBg2;
	private UILabel m_ResidualActivityTime;
	private UILabel m_NeedCountLabel01;
	private UILabel m_NeedCountLabel02;
	private UILabel m_HaveCountLabel;
	private GameObject TreasureEffect01;
	private GameObject TreasureEffect02;
	private GameObject m_CardTipsPanel;
	private GameObject m_CardCompoundDialog;
	private GameObject m_OneRedPoint;
	private GameObject m_TenRedPoint;

	#endregion


	#region Constants

	#endregion

	#region

	/// <summary>
	/// SetAttributes must come before Init because Init reads the widgets it binds; OnEnable
	/// registers the event handlers.
	/// </summary>
	public override void Awake()
	{
		this.SetAttributes();
		this.OnEnable();
		this.Init();
	}

	/// <summary>
	/// Binds the inspector-assigned objects, sprites, labels and buttons by position, so reordering
	/// those lists in the prefab changes what each field points to; object slots 15 and 16 and
	/// button 0 are not read here.
	/// </summary>
	private void SetAttributes()
	{
		AttributeList attrList = this.GetAttrList();
		this.m_CardTableItemPrefab = attrList.m_lstGameObj[0];
		this.m_MainScrollView = attrList.m_lstGameObj[1].GetComponent<UIScrollView>();
		this.m_MainScrollViewPanel = attrList.m_lstGameObj[1].GetComponent<UIPanel>();
		this.m_UIWrapContent = attrList.m_lstGameObj[2].GetComponent<UIWrapContent>();
		this.m_PreviewPanel = attrList.m_lstGameObj[3];
		this.m_SquareItemBigPrefab = attrList.m_lstGameObj[4];
		this.m_PreviewGird01 = attrList.m_lstGameObj[5].GetComponent<UIGrid>();
		this.m_PreviewScrollView = attrList.m_lstGameObj[6].GetComponent<UIScrollView>();
		this.m_PreviewGird02 = attrList.m_lstGameObj[7].GetComponent<UIGrid>();
		this.m_ResultPanel = attrList.m_lstGameObj[8];
		this.m_ShowRoot = attrList.m_lstGameObj[9];
		this.OnceResultRoot = attrList.m_lstGameObj[10];
		this.TenResultRoot = attrList.m_lstGameObj[11];
		this.UICommonTitle1 = attrList.m_lstGameObj[12];
		this.TreasureEffect01 = attrList.m_lstGameObj[13];
		this.TreasureEffect02 = attrList.m_lstGameObj[14];
		this.m_CardTipsPanel = attrList.m_lstGameObj[17];
		this.m_CardCompoundDialog = attrList.m_lstGameObj[18];
		this.m_LuckyDrawingMask = attrList.m_lstGameObj[19];
		this.m_LuckyDrawingMask.SetActive(false);
		this.m_OneRedPoint = attrList.m_lstGameObj[20];
		this.m_TenRedPoint = attrList.m_lstGameObj[21];

		this.m_PreviewTitle01 = attrList.m_lstSprite[0];
		this.m_PreviewTitle02 = attrList.m_lstSprite[1];
		this.m_NeedIcon01 = attrList.m_lstSprite[2];
		this.m_NeedIcon02 = attrList.m_lstSprite[3];
		this.m_ItemBg1 = attrList.m_lstSprite[4];
		this.m_ItemBg2 = attrList.m_lstSprite[5];

		this.m_ResidualActivityTime = attrList.m_lstLabel[0];
		this.m_NeedCountLabel01 = attrList.m_lstLabel[1];
		this.m_NeedCountLabel02 = attrList.m_lstLabel[2];
		this.m_HaveCountLabel = attrList.m_lstLabel[3];

		// Hides the exchange button when FestivalShopActivityRefreshType3 is 2, but its click
		// handler is still attached.
		attrList.m_lstUIButton[1].gameObject.SetActive(GameManager.gameManager.ServerCfg.FestivalShopActivityRefreshType3 != 2);
		attrList.m_lstUIButton[1].onClick.Add(new EventDelegate(ExchangeBtnClick));
		attrList.m_lstUIButton[2].onClick.Add(new EventDelegate(PreviewBtnClick));
		attrList.m_lstUIButton[3].onClick.Add(new EventDelegate(HelpBtnClick));
		attrList.m_lstUIButton[4].onClick.Add(new EventDelegate(TreasureBtn1));
		attrList.m_lstUIButton[5].onClick.Add(new EventDelegate(TreasureBtn2));
		attrList.m_lstUIButton[6].onClick.Add(new EventDelegate(ClosePreviewBtnClick));
		attrList.m_lstUIButton[7].onClick.Add(new EventDelegate(OnceAgainBtnClick));
		attrList.m_lstUIButton[8].onClick.Add(new EventDelegate(TenAgainBtnClick));
		attrList.m_lstUIButton[9].onClick.Add(new EventDelegate(OkBtnClick));
		this.CreateUpdateTimer(UpdateTimerType.FRAME);
	}

	#endregion

	#region Unity Callback

	/// <summary>
	/// Input is checked first so a press this frame stops the strip before it moves.
	/// </summary>
	public override void Update()
	{
		this.CheckToDraging();
		if (!IsDraging)
		{
			// Strip movement per frame is deltaTime × 100 × Speed; at 60 fps and Speed 1 that is
			// about 1.67 units, and at Speed 25 about 41.7.
			BeginTime += Time.deltaTime;
			if (BeginTime > 0.5f)
			{
				if (!IsResetTime)
				{
					// Takes up the position the drag left, so auto-scroll continues from there
					// instead of jumping back to stale offsets.
					offsetVe3.x = this.m_MainScrollView.transform.localPosition.x;
					offsetVe2.x = this.m_MainScrollViewPanel.clipOffset.x;
					IsResetTime = true;
				}
				offsetVe3.x -= Time.deltaTime * 100 * Speed;
				this.m_MainScrollView.transform.localPosition = offsetVe3;
				offsetVe2.x += Time.deltaTime * 100 * Speed;
				this.m_MainScrollViewPanel.clipOffset = offsetVe2;
			}
		}
		// Called every frame, but UpdateEndTime rebuilds the label only when the seconds value
		// changes.
		this.UpdateEndTime();
	}

	#endregion
	/// <summary>
	/// Subscribes the three events this panel reacts to; OnDisable removes the same three, and
	/// OnDestroy calls OnDisable so no handler stays registered on a destroyed panel.
	/// </summary>
	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<int>(EEventType.Event_ShowCardCompoundDlg, ShowCardCompoundDialog);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateNeedItemInformation, UpdateNeedItemInformation);
		CEventManager.Instance.RegisterEvent<int, List<int>, List<int>>(EEventType.Event_ShowCardTreasureResult, ShowResults);
	}
	public override void OnDisable()
	{

		CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_ShowCardCompoundDlg, ShowCardCompoundDialog);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateNeedItemInformation, UpdateNeedItemInformation);
		CEventManager.Instance.UnRegisterEvent<int, List<int>, List<int>>(EEventType.Event_ShowCardTreasureResult, ShowResults);
	}
	public override void OnDestroy()
	{
		this.OnDisable();
	}
	#region Method
	/// <summary>
	/// 默认界面
	/// </summary>
	private void Init()
	{
		// Sets up the shared title bar with three currency types, routes its close button to
		// CloseUIBtnClick and hides three of its child roots.
		UICommonTitle uiCommon = this.CheckAndAddComp<UICommonTitle>(this.UICommonTitle1, true);
		uiCommon.Init(86, true, true, Shark.MONEYTYPE.MONEY_DRAGON_COIN, Shark.MONEYTYPE.MONEY_JUEMINSHHIBI, Shark.MONEYTYPE.MONEY_GOLDCOIN);
		uiCommon.closeCallBack = CloseUIBtnClick;
		Transform tran = UICommonTitle1.transform;
		tran.Find("LeftTopRoot").gameObject.SetActive(false);
		tran.Find("TopRoot").gameObject.SetActive(false);
		tran.Find("Center").gameObject.SetActive(false);

		// Each recycled strip item is refilled by ResetShowItem, with items placed 300 units
		// apart.
		this.m_UIWrapContent.IsChangeScale = true;
		this.m_UIWrapContent.onInitializeItem = ResetShowItem;
		this.m_UIWrapContent.itemSize = 300;
		// Seeds the scroll offsets from the current position; the clip offset starts at zero.
		offsetVe3 = this.m_MainScrollView.transform.localPosition;
		offsetVe2 = Vector2.zero;

		this.OnceResultParent = this.OnceResultRoot.transform.GetChild(0).gameObject;
		Transform TenTran = this.TenResultRoot.transform;
		// TenResultParentArr holds ten entries, so TenResultRoot is expected to have at most ten
		// children.
		for (int i = 0; i < TenTran.childCount; i++)
		{
			TenResultParentArr[i] = TenTran.GetChild(i).gameObject;
		}
		dataList = FB_CardXunBaoShowProvider.Instance.ListData;
		cardXunBaoBase = FB_CardXunBaoBaseProvider.Instance.GetDataById(1);
		shopItem = FB_ShopItemProvider.Instance.GetDataById(cardXunBaoBase.ShopItemId);
		// The timer label is filled before the strip is built, so it is not blank on the first
		// frame.
		this.UpdateEndTime();
		this.InitMainPanel();
	}

	/// <summary>
	/// Built on first open only; PreviewBtnClick calls it while the first grid is still empty.
	/// CardType 3 cards go to the first grid and CardType 2 cards to the second, each showing the
	/// player's backpack count.
	/// </summary>
	private void InitPreviewPanel()
	{
		for (int i = 0; i < dataList.Count; i++)
		{
			if (dataList[i].CardType == 3)
			{
				GameObject go = NGUITools.AddChild(this.m_PreviewGird01.gameObject, this.m_SquareItemBigPrefab, false);
				UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(go, true);
				CItem itemInfo = itemCtrl.Item;
				if (itemInfo == null)
					itemInfo = new CItem();
				itemInfo.CleanUp();
				itemInfo.ItemId = dataList[i].ID;
				itemInfo.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataList[i].ID);
				itemCtrl.ChangeItem(itemInfo, Utils.GetBitNumOfItemShowTypeList(2101));
				itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}

		// Rows are the child count divided by 5, rounded up: 12 children gives 12 / 5 + 1 = 3
		// rows, a background height of 279, the second title 330 units below the first (3 × 100 +
		// 30), and the second grid 80 below that title.
		int count = this.m_PreviewGird01.transform.childCount % 5 == 0 ? this.m_PreviewGird01.transform.childCount / 5 : this.m_PreviewGird01.transform.childCount / 5 + 1;
		this.m_ItemBg1.height = count * 93;
		this.m_PreviewTitle02.transform.localPosition = new Vector3(0, this.m_PreviewTitle01.transform.localPosition.y - count * 100 - 30, 0);
		this.m_PreviewGird02.transform.localPosition = new Vector3(this.m_PreviewGird01.transform.localPosition.x, this.m_PreviewTitle02.transform.localPosition.y - 80, 0);

		for (int i = 0; i < dataList.Count; i++)
		{
			if (dataList[i].CardType == 2)
			{
				GameObject go = NGUITools.AddChild(this.m_PreviewGird02.gameObject, this.m_SquareItemBigPrefab, false);
				UIItemCtrl itemCtrl = this.CheckAndAddComp<UIItemCtrl>(go, true);
				CItem itemInfo = itemCtrl.Item;
				if (itemInfo == null)
					itemInfo = new CItem();
				itemInfo.CleanUp();
				itemInfo.ItemId = dataList[i].ID;
				itemInfo.ItemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataList[i].ID);
				itemCtrl.ChangeItem(itemInfo, Utils.GetBitNumOfItemShowTypeList(2101));
				itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
			}
		}
		// Same round-up for the second grid, at 90 units per row.
		int count2 = this.m_PreviewGird02.transform.childCount % 5 == 0 ? this.m_PreviewGird02.transform.childCount / 5 : this.m_PreviewGird02.transform.childCount / 5 + 1;
		this.m_ItemBg2.height = count2 * 90;
	}

	/// <summary>
	/// Collects the shown cards, then creates seven strip items from the first seven of them, so at
	/// least seven cards must have CardShow 1. Each item is named "CardItem_&lt;id&gt;", which
	/// CheckToDraging uses to detect a press on the strip and ShowCardTipsPanel parses for the card
	/// id.
	/// </summary>
	private void InitMainPanel()
	{
		ListCardInfo data = null;
		for (int i = 0; i < dataList.Count; i++)
		{
			if (dataList[i].CardShow == 1)
			{
				data = new ListCardInfo();
				data.Id = dataList[i].ID;
				data.Quanlity = GameManager.gameManager.PlayerDataPool.CardGameData.GetCardQuality(data.Id);
				showDataList.Add(data);
			}
		}
		for (int i = 0; i < 7; i++)
		{
			GameObject go = NGUITools.AddChild(this.m_UIWrapContent.gameObject, this.m_CardTableItemPrefab, false);
			go.gameObject.name = "CardItem_" + showDataList[i].Id;
			CardTableItem itemCpt = this.CheckAndAddComp<CardTableItem>(go, true);
			itemCpt.Init(showDataList[i], true);
			itemCpt.ShowTreasureHuntBg(true);
			go.transform.Find("NumLabel").gameObject.SetActive(false);
			UIEventListener.Get(go).onClick = ShowCardTipsPanel;
		}
		// Fills the cost labels and red points for both draw buttons.
		this.UpdateNeedItemInformation();
	}

	/// <summary>
	/// Maps the wrap content's unbounded realIndex into showDataList so the strip repeats. With 10
	/// cards, realIndex 23 becomes 23 % 10 = 3, and realIndex -3 first becomes 10 - 3 = 7.
	/// </summary>
	private void ResetShowItem(GameObject go, int wrapIndex, int realIndex)
	{
		if (realIndex >= 0)
			index = realIndex;
		else
			index = showDataList.Count + realIndex;

		// Indexes still negative after adding the count are mirrored and wrapped; with 10 cards,
		// realIndex -25 gives -15, then 15, then 5, then 10 - 5 - 1 = 4.
		if (index < 0)
		{
			index *= -1;
			if (index >= showDataList.Count - 1)
				index = index % showDataList.Count;
			index = showDataList.Count - index - 1;
		}
		else if (index >= showDataList.Count - 1)
		{
			index = index % showDataList.Count;
		}

		// Guard so the item is refilled only when the mapped index lies inside the list.
		if (showDataList.Count > index)
		{
			CardTableItem itemCpt = this.CheckAndAddComp<CardTableItem>(go, true);
			itemCpt.Init(showDataList[index], true);
			itemCpt.ShowTreasureHuntBg(true);
			go.gameObject.name = "CardItem_" + showDataList[index].Id;
			go.transform.Find("NumLabel").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Opens the tips panel for the pressed strip card. It is ignored while IsTwoClickBuy is set,
	/// so the press that cut a draw short does not also open tips.
	/// </summary>
	public void ShowCardTipsPanel(GameObject go)
	{
		if (IsTwoClickBuy)
			return;

		GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.OpenCardPanel, 1);
		UIAnimationUtil.AddPopUIAnimation((int)eUIPopType.NormalUIPop, this.m_CardTipsPanel.gameObject, false);
		this.CheckAndAddComp<CardTipsPanel>(this.m_CardTipsPanel, true).ProcessInit(null);
		// The card id is the text after the underscore in the item name set in InitMainPanel or
		// ResetShowItem.
		this.CheckAndAddComp<CardTipsPanel>(this.m_CardTipsPanel, true).Init(int.Parse(go.name.Split('_')[1]), false);
	}

	/// <summary>
	/// Handler for Event_ShowCardCompoundDlg; it pops up the compound dialog for the given card id.
	/// </summary>
	private void ShowCardCompoundDialog(int nCardId)
	{
		CardCompoundDialog dialog = this.CheckAndAddComp<CardCompoundDialog>(this.m_CardCompoundDialog, true);
		UIAnimationUtil.AddPopUIAnimation((int)eUIPopType.NormalUIPop, dialog.gameObject, false);
		dialog.ProcessInit(null);
		dialog.Init(null, nCardId);
	}

	#region UI Callback
	/// <summary>
	/// Each draw button shows an item cost when the bag covers it and a gold cost otherwise. The
	/// ten-draw button needs 8 items, or gold for the missing ones: with 3 items and a PayGold of
	/// 50 it shows (8 - 3) × 50 = 250. It also runs on Event_UpdateNeedItemInformation.
	/// </summary>
	private void UpdateNeedItemInformation()
	{
		int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cardXunBaoBase.NeedItemId);
		UIManager.SetLabel(this.m_HaveCountLabel, StrDictionary.GetClientDictionaryString(171008, haveCount));
		if (haveCount >= 1)
		{
			UIManager.SetSprite(this.m_NeedIcon01, "TuLuXunBao");
			UIManager.SetLabel(this.m_NeedCountLabel01, 1.ToString());
		}
		else
		{
			UIManager.SetSprite(this.m_NeedIcon01, "gold_new_003");
			UIManager.SetLabel(this.m_NeedCountLabel01, shopItem.PayGold.ToString());
		}
		if (haveCount >= 8)
		{
			UIManager.SetSprite(this.m_NeedIcon02, "TuLuXunBao");
			UIManager.SetLabel(this.m_NeedCountLabel02, 8.ToString());
		}
		else
		{
			UIManager.SetSprite(this.m_NeedIcon02, "gold_new_003");
			UIManager.SetLabel(this.m_NeedCountLabel02, ((8 - haveCount) * shopItem.PayGold).ToString());
		}
		this.CheckRedPoint();
	}

	/// <summary>
	/// The one-draw point shows at one or more items and the ten-draw point at eight or more,
	/// matching the item costs above.
	/// </summary>
	private void CheckRedPoint()
	{
		int haveCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cardXunBaoBase.NeedItemId);
		this.m_OneRedPoint.SetActive(haveCount > 0);
		this.m_TenRedPoint.SetActive(haveCount >= 8);
	}

	private void CloseUIBtnClick()
	{
		UIManager.CloseUI(UIInfo.CardTreasureHunt);
	}

	/// <summary>
	/// Server time in milliseconds is turned into DateTime ticks (10,000 per millisecond). The shop
	/// opens only inside the start-inclusive, end-exclusive window, and Event_OpenShop3 fires once
	/// the shop UI has been shown.
	/// </summary>
	private void ExchangeBtnClick()
	{
		System.DateTime timeNow = new System.DateTime(ServerTimeHelper.CurServerTime * System.TimeSpan.TicksPerMillisecond);
		if (timeNow >= GameManager.gameManager.ServerCfg.FestivalShopStart3 && timeNow < GameManager.gameManager.ServerCfg.FestivalShopEnd3)
		{
			UIManager.ShowUI(UIInfo.NewDreamShop, (bool bSync, object[] vParam) =>
			{
				CEventManager.Instance.FireEvent(EEventType.Event_OpenShop3);
			});
		}
		else
		{
			MessageTipManager.ShowTips(171009);
		}
	}

	/// <summary>
	/// Setting IsShowPreviewPanel keeps presses on the preview from being read as strip drags; the
	/// scale tween restarts from its start on every open.
	/// </summary>
	private void PreviewBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);
		IsShowPreviewPanel = true;
		if (this.m_PreviewGird01.transform.childCount == 0)
			InitPreviewPanel();
		
		this.m_PreviewPanel.SetActive(true);
		TweenScale scale = this.m_PreviewPanel.GetComponent<TweenScale>();
		scale.ResetToBeginning();
		scale.PlayForward();
	}

	/// <summary>
	/// Clears the draw flags, restores the strip and retries a single draw through
	/// AginTreasureBtn1.
	/// </summary>
	private void OnceAgainBtnClick()
	{
		IsClickBuy = false;
		IsAlreadyBuy = false;
		IsTwoClickBuy = false;
		Speed = 1f;
		this.m_ResultPanel.SetActive(false);
		this.m_ShowRoot.SetActive(true);
		this.m_LuckyDrawingMask.SetActive(false);
		AginTreasureBtn1();
	}

	/// <summary>
	/// Sends a ten-draw request at once, without the delay, effects or bag and currency checks.
	/// Speed 0 keeps the strip still, and the result panel stays up until ShowResults fills it
	/// again.
	/// </summary>
	private void TenAgainBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);
		IsClickBuy = false;
		IsAlreadyBuy = false;
		IsTwoClickBuy = false;
		Speed = 0f;
		this.m_LuckyDrawingMask.SetActive(false);
		SendXunBaoMessAge((int)Shark.ECardXunBao.EX_Ten);
	}

	/// <summary>
	/// Clears the draw flags and returns from the result panel to the moving strip.
	/// </summary>
	private void OkBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);
		IsClickBuy = false;
		IsAlreadyBuy = false;
		IsTwoClickBuy = false;
		Speed = 1f;
		this.m_ResultPanel.SetActive(false);
		this.m_LuckyDrawingMask.SetActive(false);
		this.m_ShowRoot.SetActive(true);
	}
	/// <summary>
	/// Resets the preview scroll position and clip offset so the next open starts at the top.
	/// </summary>
	private void ClosePreviewBtnClick()
	{
		IsShowPreviewPanel = false;
		this.m_PreviewPanel.SetActive(false);
		this.m_PreviewScrollView.ResetPosition();
		this.m_PreviewScrollView.transform.localPosition = Vector3.zero;
		this.m_PreviewScrollView.gameObject.GetComponent<UIPanel>().clipOffset = Vector2.zero;
	}

	private void HelpBtnClick()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);
		string str = StrDictionary.GetClientDictionaryString(170300);
		HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(170301), str, NGUIText.Alignment.Left, 0);
	}

	/// <summary>
	/// Checks run in order: a pending draw blocks, a set guide flag opens the guide dialog instead,
	/// and at least one free bag slot is needed. With at least one item the delayed draw starts at
	/// once; otherwise a confirm box offers one draw for PayGold gold.
	/// </summary>
	private void TreasureBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);

		if (IsClickBuy)
			return;
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(Shark.EMissionFlagId.Flag_open_card_result1))
		{
			UIManager.ShowUI(UIInfo.RoleGuidePromptDialog);
			return;
		}
			
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
		{
			MessageTipManager.ShowTips(11624);
			return;
		}

		if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cardXunBaoBase.NeedItemId) >= 1)
		{
			IsClickBuy = true;
			runCoroutine = StartCoroutineManager.inst.ProcessFun(DelaySendTreasure((int)Shark.ECardXunBao.EX_Once));
			return;
		}

		IsShowPreviewPanel = true;
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(171036, shopItem.PayGold, 1), null, OkCallBack1, null, 1, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
	}

	/// <summary>
	/// Retry path for a single draw: it runs the same pending, guide and bag checks, then requires
	/// PayGold gold and starts the draw without checking items or asking for confirmation.
	/// </summary>
	private void AginTreasureBtn1()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);
		if (IsClickBuy)
			return;
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(Shark.EMissionFlagId.Flag_open_card_result1))
		{
			UIManager.ShowUI(UIInfo.RoleGuidePromptDialog);
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
		{
			MessageTipManager.ShowTips(11624);
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)Shark.MONEYTYPE.MONEY_GOLDCOIN) < shopItem.PayGold)
		{
			MessageTipManager.ShowTips(3103);
			return;
		}
		IsClickBuy = true;
		runCoroutine = StartCoroutineManager.inst.ProcessFun(DelaySendTreasure((int)Shark.ECardXunBao.EX_Once));
	}

	/// <summary>
	/// Gold is checked again on confirm, because the balance can change while the box is open.
	/// </summary>
	private void OkCallBack1(object param)
	{
		IsShowPreviewPanel = false;
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)Shark.MONEYTYPE.MONEY_GOLDCOIN) < shopItem.PayGold)
		{
			MessageTipManager.ShowTips(3103);
			return;
		}

		IsClickBuy = true;
		runCoroutine = StartCoroutineManager.inst.ProcessFun(DelaySendTreasure((int)Shark.ECardXunBao.EX_Once));
	}

	/// <summary>
	/// Ten-draw version of TreasureBtn1: 8 items start the draw directly. Otherwise the box asks
	/// for gold for the missing count, for example 5 items leaves 3 × PayGold. The gold figure is
	/// passed as the box argument that comes back as OkCallBack2's param.
	/// </summary>
	private void TreasureBtn2()
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)detailSound.detailOpen, 1);

		if (IsClickBuy)
			return;
		if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(Shark.EMissionFlagId.Flag_open_card_result1))
		{
			UIManager.ShowUI(UIInfo.RoleGuidePromptDialog);
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() < 1)
		{
			MessageTipManager.ShowTips(11624);
			return;
		}
		if (GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cardXunBaoBase.NeedItemId) >= 8)
		{
			IsClickBuy = true;
			runCoroutine = StartCoroutineManager.inst.ProcessFun(DelaySendTreasure((int)Shark.ECardXunBao.EX_Ten));
			return;
		}
		IsShowPreviewPanel = true;
		int remainCount = 8 - GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(cardXunBaoBase.NeedItemId);
		int remainGold = remainCount * shopItem.PayGold;
		MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(171036, remainGold, remainCount), null, OkCallBack2, CancaleBtnOnClick, remainGold, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002));
	}

	/// <summary>
	/// Cancelling the ten-draw box lets strip presses start drags again.
	/// </summary>
	private void CancaleBtnOnClick(object param)
	{
		IsShowPreviewPanel = false;
	}

	/// <summary>
	/// param carries the gold figure TreasureBtn2 computed, so the check uses the price the player
	/// confirmed.
	/// </summary>
	private void OkCallBack2(object param)
	{
		IsShowPreviewPanel = false;
		int remainGold = (int)param;
		if (GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)Shark.MONEYTYPE.MONEY_GOLDCOIN) < remainGold)
		{
			MessageTipManager.ShowTips(3103);
			return;
		}

		IsClickBuy = true;
		runCoroutine = StartCoroutineManager.inst.ProcessFun(DelaySendTreasure((int)Shark.ECardXunBao.EX_Ten));
	}

	/// <summary>
	/// Shows the drawing mask and the spin effect. A ten draw also adds the charge effect and hides
	/// the previous ten results. Then the strip runs at Speed 25 for 1.5 seconds before the request
	/// is sent, unless a press already sent it.
	/// </summary>
	private IEnumerator DelaySendTreasure(int type)
	{
		this.m_LuckyDrawingMask.SetActive(true);
		EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_03_zhuan", this.TreasureEffect01, 0, "ItemEffect", 2000, null);
		switch (type)
		{
			case (int)Shark.ECardXunBao.EX_Once:
				GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.Treasure, 1);
				break;
			case (int)Shark.ECardXunBao.EX_Ten:
				GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureLoop, 1);
				EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_04_Xuli", this.TreasureEffect02, 0, "ItemEffect", 2000, null);
				ResetTenScale();
				break;
			default:
				break;
		}
		// Stored before the wait so an early send from CheckToDraging uses the same draw type.
		BuyType = type;
		Speed = 25f;
		yield return new WaitForSeconds(1.5f);
		if (!IsTwoClickBuy)
			SendXunBaoMessAge(type);
	}

	private void PlayTreasureSound(object obj)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.Treasure, 1);
	}

	/// <summary>
	/// Clearing IsClickBuy and restoring Speed before sending lets the buttons act again; the
	/// result arrives later through Event_ShowCardTreasureResult.
	/// </summary>
	private void SendXunBaoMessAge(int type)
	{
		IsClickBuy = false;
		Speed = 1f;
		Shark.CG_CardXunBao_Ask ask = new Shark.CG_CardXunBao_Ask();
		ask.Type = type;
		Shark.NetworkSystem.Instance.SendMessage(ask);
	}

	/// <summary>
	/// On editor and desktop builds, mouse button 0 (the value of TouchPhase.Began) stands for a
	/// touch; other platforms read the touch list.
	/// </summary>
	private void CheckToDraging()
	{
		if (EnvUtils.IsUnity_Editor() || EnvUtils.IsUNITY_STANDALONE())
		{
			if (Input.GetMouseButton((int)TouchPhase.Began))//单指点击开始滑动
			{
				// The first press while a draw is pending skips the wait: it removes the effects,
				// sends the request now, stops the coroutine and its sounds. IsAlreadyBuy keeps
				// this to once per draw.
				if (IsClickBuy && !IsAlreadyBuy)
				{
					IsAlreadyBuy = true;
					IsTwoClickBuy = true;
					if (TreasureEffect01.transform.childCount > 0)
						UnityEngine.Object.Destroy(TreasureEffect01.transform.GetChild(0).gameObject);
					if (TreasureEffect02.transform.childCount > 0)
						UnityEngine.Object.Destroy(TreasureEffect02.transform.GetChild(0).gameObject);
					SendXunBaoMessAge(BuyType);
					if (runCoroutine != null)
					{
						StartCoroutineManager.inst.StopCor(runCoroutine);
					}
					GameManager.gameManager.SoundManager.StopSoundEffect((int)FestivalShopOperateSound.Treasure);
					GameManager.gameManager.SoundManager.StopSoundEffect((int)FestivalShopOperateSound.TenTreasureLoop);
				}
				Vector3 pos = Input.mousePosition;
				// A press whose ray hits an object named with "CardItem_" or exactly "Container"
				// starts a drag, and the restart timer is reset each held frame.
				foreach (RaycastHit hit in Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(pos)))
				{
					if (!IsShowPreviewPanel)
					{
						if (hit.collider.gameObject.name.Contains("CardItem_") || hit.collider.gameObject.name == "Container")
						{
							IsDraging = true;
							BeginTime = 0;
							IsResetTime = false;
							return;
						}
					}
				}
			}
			else//松开结束滑动
			{
				// Releasing ends the drag; auto-scroll resumes 0.5 seconds later through Update.
				IsDraging = false;
			}
		}
		else
		{
			// Any finger down counts as a press, and IsDraging stays set until no touches remain.
			if (Input.touchCount > 0)//手指点击开始滑动
			{
				if (IsClickBuy && !IsAlreadyBuy)
				{
					IsAlreadyBuy = true;
					IsTwoClickBuy = true;
					if (TreasureEffect01.transform.childCount > 0)
						UnityEngine.Object.Destroy(TreasureEffect01.transform.GetChild(0).gameObject);
					if (TreasureEffect02.transform.childCount > 0)
						UnityEngine.Object.Destroy(TreasureEffect02.transform.GetChild(0).gameObject);
					SendXunBaoMessAge(BuyType);
					if (runCoroutine != null)
					{
						StartCoroutineManager.inst.StopCor(runCoroutine);
					}
					GameManager.gameManager.SoundManager.StopSoundEffect((int)FestivalShopOperateSound.Treasure);
					GameManager.gameManager.SoundManager.StopSoundEffect((int)FestivalShopOperateSound.TenTreasureLoop);
				}
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch myTouch = Input.GetTouch(i);
					// The loop stops at the first touch in the Ended, Stationary or Moved phase,
					// so only touches before it are raycast, for example a touch just begun.
					if (myTouch.phase == TouchPhase.Ended || myTouch.phase == TouchPhase.Stationary || myTouch.phase == TouchPhase.Moved)
						break;
					foreach (RaycastHit hit in Physics.RaycastAll(UICamera.mainCamera.ScreenPointToRay(myTouch.position)))
					{
						if (!IsShowPreviewPanel)
						{
							// Here the container test matches any name containing "Container",
							// unlike the exact match in the mouse branch.
							if (hit.collider.gameObject.name.Contains("CardItem_") || hit.collider.gameObject.name.Contains("Container"))
							{
								IsDraging = true;
								BeginTime = 0;
								IsResetTime = false;
								break;
							}
						}
					}
				}
			}
			else//松开结束滑动
			{
				IsDraging = false;
			}
		}
	}

	/// <summary>
	/// Type 1 shows one card and type 2 reveals ten. Speed 0 holds the strip still behind the
	/// result panel.
	/// </summary>
	private void ShowResults(int type, List<int> idList, List<int> countList)
	{
		Speed = 0f;
		this.m_ResultPanel.SetActive(true);
		this.m_ShowRoot.SetActive(false);
		switch (type)
		{
			case 1:  //单抽展示
				OnceResultRoot.SetActive(true);
				TenResultRoot.SetActive(false);
				GameObject go = null;
				// An existing parent has more than one child once a result card has been added, so
				// the card is reused and only its old quality effect is removed.
				if (OnceResultParent.transform.childCount > 1)
				{
					go = OnceResultParent.transform.Find("ResultCardItem").gameObject;
					if (OnceResultParent.transform.Find("EffectRoot").transform.childCount > 0)
					{
						UnityEngine.GameObject.Destroy(OnceResultParent.transform.Find("EffectRoot").GetChild(0).gameObject);
					}
				}
				if (go == null)
				{
					go = NGUITools.AddChild(OnceResultParent.gameObject, this.m_CardTableItemPrefab, false);
					go.gameObject.name = "ResultCardItem";
					go.transform.localPosition = Vector3.zero;
				}
				ListCardInfo data = new ListCardInfo();
				data.Id = idList[0];
				data.Quanlity = GameManager.gameManager.PlayerDataPool.CardGameData.GetCardQuality(data.Id);
				CardTableItem itemCpt = this.CheckAndAddComp<CardTableItem>(go, true);
				itemCpt.Init(data, true);
				itemCpt.SetCardLabelCount(countList[0]);
				itemCpt.ShowTreasureHuntBg(true);
				TweenScale ts = OnceResultParent.GetComponent<TweenScale>();
				ts.ResetToBeginning();
				ts.Play();
				EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_02_Boom_1", OnceResultParent.gameObject, 0, "ItemEffect", 1500, null);
				// Quality picks the sound and the effect placed under EffectRoot; a quality not
				// listed gets only the burst effect.
				switch (data.Quanlity)
				{
					case CardGameData.eCardQuanlity.GOLD:
						GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureGold, 1);
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_02_Boom_2", this.OnceResultParent.transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
						break;
					case CardGameData.eCardQuanlity.RED:
						GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureGold, 1);
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_4", this.OnceResultParent.transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
						break;
					case CardGameData.eCardQuanlity.ORANGE:
						GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureOrange, 1);
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_3", this.OnceResultParent.transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
						break;
					case CardGameData.eCardQuanlity.PURPLE:
						GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureOrange, 1);
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_2", this.OnceResultParent.transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
						break;
					case CardGameData.eCardQuanlity.BLUE:
						GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureOrange, 1);
						EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_1", this.OnceResultParent.transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
						break;
					default:
						break;
				}
				break;
			case 2:  //十连抽展示
				OnceResultRoot.SetActive(false);
				TenResultRoot.SetActive(true);
				// Stops an earlier reveal so two coroutines do not fill the same slots.
				if (showResultCoroutine != null)
				{
					StartCoroutineManager.inst.StopCor(showResultCoroutine);
				}
				showResultCoroutine = StartCoroutineManager.inst.ProcessFun(DelayShowResult(idList, countList));
				break;
		}
	}

	/// <summary>
	/// Readies the ten slots before a new ten draw: it clears each quality effect, hides the card
	/// for DelayShowResult to reuse and destroys any child named after the burst effect.
	/// </summary>
	private void ResetTenScale()
	{
		for (int i = 0; i < 10; i++)
		{
			if (TenResultParentArr[i].transform.Find("EffectRoot").transform.childCount > 0)
			{
				UnityEngine.GameObject.Destroy(TenResultParentArr[i].transform.Find("EffectRoot").GetChild(0).gameObject);
			}
			Transform tran = TenResultParentArr[i].transform.Find("ResultCardItem");
			if (tran != null)
			{
				tran.gameObject.SetActive(false);
			}
			tran = TenResultParentArr[i].transform.Find("WS_UI_TuLuXunBao_02_Boom");
			if (tran != null)
			{
				UnityEngine.GameObject.Destroy(TenResultParentArr[i].transform.Find("WS_UI_TuLuXunBao_02_Boom").gameObject);
			}
		}
	}

	/// <summary>
	/// Reveals one card every 0.1 seconds: 10 ids take one second. It reuses each slot's hidden
	/// card or creates one, replays the slot's scale tween and adds effects by quality. It indexes
	/// TenResultParentArr by id position, so idList must not exceed ten entries.
	/// </summary>
	private IEnumerator DelayShowResult(List<int> idList, List<int> countList)
	{
		for (int i = 0; i < idList.Count; i++)
		{
			yield return new WaitForSeconds(0.1f);
			Transform tran = null;
			GameObject go = null;

			// More than one child means a card was created earlier beside EffectRoot.
			if (TenResultParentArr[i].transform.childCount > 1)
				tran = TenResultParentArr[i].transform.Find("ResultCardItem");
			
			if (tran != null)
			{
				go = tran.gameObject;
				go.gameObject.SetActive(true);
			}
			else
			{
				go = NGUITools.AddChild(TenResultParentArr[i].gameObject, this.m_CardTableItemPrefab, false);
				go.gameObject.name = "ResultCardItem";
				go.transform.localPosition = Vector3.zero;
			}

			TweenScale ts = TenResultParentArr[i].GetComponent<TweenScale>();
			ts.ResetToBeginning();
			ts.Play();

			ListCardInfo data = new ListCardInfo();
			data.Id = idList[i];
			data.Quanlity = GameManager.gameManager.PlayerDataPool.CardGameData.GetCardQuality(data.Id);
			EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_02_Boom", TenResultParentArr[i].gameObject, 0, "ItemEffect", 1000, null);
			if (TenResultParentArr[i].transform.Find("EffectRoot").transform.childCount > 0)
			{
				GameObject.Destroy(TenResultParentArr[i].transform.Find("EffectRoot").GetChild(0).gameObject);
			}
			switch (data.Quanlity)
			{
				case CardGameData.eCardQuanlity.GOLD:
					GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureGold, 1);
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_02_Boom_2", this.TenResultParentArr[i].transform.Find("EffectRoot").gameObject, 0, "ItemEffect", 1000);
					// Gold adds a second, lasting effect on top of the timed burst.
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_5", this.TenResultParentArr[i].transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
					break;
				case CardGameData.eCardQuanlity.RED:
					GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureGold, 1);
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_4", this.TenResultParentArr[i].transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
					break;
				case CardGameData.eCardQuanlity.ORANGE:
					GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureOrange, 1);
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_3", this.TenResultParentArr[i].transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
					break;
				case CardGameData.eCardQuanlity.PURPLE:
					GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureOrange, 1);
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_2", this.TenResultParentArr[i].transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
					break;
				case CardGameData.eCardQuanlity.BLUE:
					GameManager.gameManager.SoundManager.PlaySoundEffect((int)FestivalShopOperateSound.TenTreasureOrange, 1);
					EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_TuLuXunBao_01_pinzhi_1", this.TenResultParentArr[i].transform.Find("EffectRoot").gameObject, 0, "ItemEffect");
					break;
				default:
					break;
			}
			CardTableItem itemCpt = this.CheckAndAddComp<CardTableItem>(go, true);
			itemCpt.Init(data, true);
			itemCpt.SetCardLabelCount(countList[i]);
			itemCpt.ShowTreasureHuntBg(true);
		}
	}

	/// <summary>
	/// Shows the time left as its two largest units: 2 days 5 hours shows days and hours, 3 hours
	/// 20 minutes shows hours and minutes, and under an hour shows minutes only.
	/// </summary>
	private void UpdateEndTime()
	{
		NowTime = new System.DateTime(ServerTimeHelper.CurServerTime * System.TimeSpan.TicksPerMillisecond);
		if (NowTime < GameManager.gameManager.ServerCfg.CardTreasureHuntEndTime)
		{
			System.TimeSpan Ts = GameManager.gameManager.ServerCfg.CardTreasureHuntEndTime - NowTime;
			// Rebuilding only when the seconds value differs keeps this per-frame call to about
			// one rebuild per second.
			if (LastSecond != Ts.Seconds)
			{
				System.Text.StringBuilder sb = MyStrBuilder.Get();
				if (Ts.Days != 0)
				{
					sb.Append(Ts.Days);
					sb.Append(Utils.Day);
					sb.Append(Ts.Hours);
					sb.Append(Utils.Hour);
				}
				else if (Ts.Hours != 0)
				{
					sb.Append(Ts.Hours);
					sb.Append(Utils.Hour);
					sb.Append(Ts.Minutes);
					sb.Append(Utils.Minute);
				}
				else
				{
					sb.Append(Ts.Minutes);
					sb.Append(Utils.Minute);
				}
				string strTime = sb.ToString();
				// The builder comes from a shared pool and goes back only after ToString has
				// copied its text.
				MyStrBuilder.Recycle(sb);
				this.m_ResidualActivityTime.text = strTime;
				LastSecond = Ts.Seconds;
			}
		}
		else
		{
			// After the end time the label shows a fixed dictionary string instead of a countdown.
			this.m_ResidualActivityTime.text = StrDictionary.GetClientDictionaryString(1667049);
		}
	}

	#endregion

	#region Help Methods

	#endregion

	#endregion

}
