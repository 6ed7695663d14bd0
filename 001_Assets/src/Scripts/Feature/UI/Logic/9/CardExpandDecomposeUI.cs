/*
 * Lets the player pick items from a decompose list and sends the picked items' guids to the server
 * to be decomposed. Awake wires the widgets from the attribute list, copies the item list from
 * CardExpandData and fills a grid of 60 slots. Slot clicks and the select-all button change
 * m_SelectList, and each change reruns UpdateSelectMoney, which totals four currency sums keyed by
 * UseParamSec. The decompose button shows an OK/Cancel box first when
 * CardExpandData.ContionsUnLockDataMoeny returns true, then SendMsg sends a
 * CG_DecomposeXianYuZhiYi. On the success event the grid is rebuilt, effects play and a reversed
 * alpha fade ends by closing UI 617.
 */
using System;
using System.Collections.Generic;
using Games.Item;
using Shark;
using UnityEngine;

public class CardExpandDecomposeUI : ComponentBase
{
	private const int BAGCOUNT = 60;

	private UIScrollView m_ScrollView;

	private UIGrid m_Grid;

	private UICommonTitle m_title;

	private GameObject m_EffectPoint;

	private GameObject m_ItemPrefab;

	private GameObject itemRoot01;

	private UILabel m_MoneyLabel1;

	private UILabel m_MoneyLabel2;

	private UILabel m_MoneyLabel3;

	private UILabel m_MoneyLabel4;

	private UIButton m_DecomposeBtn;

	private UIButton m_UpBtn;

	private UIButton m_SelectAllBtn;

	private UIButton m_ContatinerBtn;

	private GameObject m_CheckSprit;

	private long m_Money1;

	private long m_Money2;

	private long m_Money3;

	private long m_Money4;

	private int bitNum;

	/// <summary>
	/// Item ids from CardExpandData. InitItemList preselects any slot whose item id is in this
	/// list.
	/// </summary>
	private List<int> alreadyUnLockItemList;

	private List<CItem> m_CacheSelectList = new List<CItem>();

	private List<CItem> m_ShowItemList = new List<CItem>();

	/// <summary>
	/// The selected slot controllers. Money totals, the select-all check and the guid list sent to
	/// the server are all read from this list. It holds slot controllers rather than items, so an
	/// entry follows its grid slot when the grid is rebuilt.
	/// </summary>
	private List<UIItemCtrl> m_SelectList = new List<UIItemCtrl>();

	private string DECOMPOSE_EFFECT_NAME = "WS_UI_SWzhanjia_fenjie_01";

	/// <summary>
	/// Set by the select-all toggle. While it is true, InitItemList adds every filled slot to
	/// m_SelectList.
	/// </summary>
	private bool bSeletBtnAll;

	private int MaskQuily = 2;

	private CardExpandData CardExpandData = GameManager.gameManager.PlayerDataPool.CardExpandData;

	public override void Awake()
	{
		// Computed once here and passed to each ChangeItem call in InitItemList.
		bitNum = Utils.GetBitNumOfItemShowTypeList(10400);
		Init();
		m_ShowItemList.AddRange(CardExpandData.GetDecomposeItemList());
		InitItemList();
		m_CheckSprit.SetActive(value: false);
		// Registers the success handler straight after the first grid build.
		OnEnable();
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent(EEventType.Event_CardExpandIDecomposeSuccess, OnDecomposeSuccess);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_CardExpandIDecomposeSuccess, OnDecomposeSuccess);
	}

	public override void OnDestroy()
	{
		NGUITools.DestroyChildren(itemRoot01.transform);
		m_MoneyLabel1 = null;
		m_MoneyLabel2 = null;
		m_MoneyLabel3 = null;
		m_MoneyLabel4 = null;
		m_ScrollView = null;
		m_Grid = null;
		m_DecomposeBtn = null;
		itemRoot01 = null;
		m_SelectList.Clear();
		m_CacheSelectList.Clear();
		m_ShowItemList.Clear();
		OnDisable();
	}

	private void Init()
	{
		if (itemRoot01 == null)
		{
			itemRoot01 = UIManager.CreateEmptyNode(base.gameObject);
		}
		AttributeList attrList = GetAttrList();
		m_ScrollView = attrList.m_lstGameObj[0].GetComponent<UIScrollView>();
		m_Grid = attrList.m_lstGameObj[1].GetComponent<UIGrid>();
		m_title = CheckAndAddComp<UICommonTitle>(attrList.m_lstGameObj[2]);
		m_title.Init(617, closeUIBtnIsActive: true, showRefreshBtn: false, MONEYTYPE.MT_XIANJIE, MONEYTYPE.MT_XIANYU, MONEYTYPE.MT_YINLIANG);
		m_EffectPoint = attrList.m_lstGameObj[3];
		m_ItemPrefab = attrList.m_lstGameObj[4];
		m_MoneyLabel1 = attrList.m_lstLabel[0];
		m_MoneyLabel2 = attrList.m_lstLabel[1];
		m_MoneyLabel3 = attrList.m_lstLabel[2];
		m_MoneyLabel4 = attrList.m_lstLabel[3];
		m_DecomposeBtn = attrList.m_lstUIButton[0];
		m_SelectAllBtn = attrList.m_lstUIButton[1];
		UIEventListener.Get(m_DecomposeBtn.gameObject).onClick = DecomposeBtnOnClick;
		UIEventListener.Get(attrList.m_lstUIButton[1].gameObject).onClick = SelectAllBtn;
		m_CheckSprit = m_SelectAllBtn.gameObject.transform.Find("True").gameObject;
	}

	private void UpdateAlreadyUnLockItemList()
	{
		alreadyUnLockItemList = new List<int>();
		alreadyUnLockItemList = CardExpandData.GeteBatchAlreadyUnLockItemList();
	}

	/// <summary>
	/// Rebuilds the grid. Items with UseParam 200 come first and the rest follow, each group
	/// ordered by SortFenJieItem, and then the preselection rules are applied.
	/// </summary>
	private void InitItemList()
	{
		UpdateAlreadyUnLockItemList();
		// This runs before the slots are refilled, so the totals it shows come from the old
		// selection until a later call.
		UpdateSelectMoney();
		List<CItem> list = new List<CItem>();
		List<CItem> list2 = new List<CItem>();
		List<CItem> list3 = new List<CItem>();
		for (int i = 0; i < m_ShowItemList.Count; i++)
		{
			if (FB_CommonItemProvider.Instance.GetDataById(m_ShowItemList[i].ItemId).UseParam == 200)
			{
				list2.Add(m_ShowItemList[i]);
			}
			else
			{
				list3.Add(m_ShowItemList[i]);
			}
		}
		CardExpandData.SortFenJieItem(list2);
		CardExpandData.SortFenJieItem(list3);
		list.AddRange(list2);
		list.AddRange(list3);
		// Hides the existing slots first. GetChild then returns one slot per index from m_Grid and
		// itemRoot01, using m_ItemPrefab.
		NGUITools.HideChildren(m_Grid, itemRoot01);
		int count = list.Count;
		// Always builds 60 slots. An index past the item count gets ChangeItem(null) and shows as
		// an empty slot.
		for (int j = 0; j < 60; j++)
		{
			GameObject child = NGUITools.GetChild(m_Grid.gameObject, itemRoot01, m_ItemPrefab);
			UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(child);
			if (j < count)
			{
				if (bSeletBtnAll && !m_SelectList.Contains(uIItemCtrl))
				{
					m_SelectList.Add(uIItemCtrl);
				}
				uIItemCtrl.ChangeItem(list[j], bitNum);
				UIEventListener.Get(child).onClick = OnSelectItem;
				// A slot whose item id is already unlocked, or whose item has UseParam 200, is
				// selected on every rebuild, whatever the toggle's state.
				if (alreadyUnLockItemList.Contains(uIItemCtrl.Item.ItemId) || FB_CommonItemProvider.Instance.GetDataById(uIItemCtrl.Item.ItemId).UseParam == 200)
				{
					if (!m_SelectList.Contains(uIItemCtrl))
					{
						m_SelectList.Add(uIItemCtrl);
					}
					uIItemCtrl.SetSelect(true);
					UpdateSelectMoney();
				}
			}
			else
			{
				uIItemCtrl.ChangeItem(null);
			}
		}
		// With select-all on, every slot gathered into m_SelectList above is marked selected.
		if (bSeletBtnAll)
		{
			SelectAllBtn();
		}
		m_Grid.Reposition();
		m_ScrollView.ResetPosition();
	}

	/// <summary>
	/// Marks each slot in m_SelectList as selected and refreshes the totals. On an empty list
	/// nothing runs and the labels keep their values.
	/// </summary>
	private void SelectAllBtn()
	{
		for (int i = 0; i < m_SelectList.Count; i++)
		{
			m_SelectList[i].SetSelect(true);
			UpdateSelectMoney();
		}
	}

	/// <summary>
	/// For each selected slot, adds UseParam × ItemCount to one of four totals chosen by
	/// UseParamSec, which must be 52 to 55. For example, UseParam 30, count 4 and UseParamSec 53
	/// add 120 to m_Money2. Any other UseParamSec adds nothing.
	/// </summary>
	private void UpdateSelectMoney()
	{
		m_Money1 = 0L;
		m_Money2 = 0L;
		m_Money3 = 0L;
		m_Money4 = 0L;
		for (int i = 0; i < m_SelectList.Count; i++)
		{
			UIItemCtrl uIItemCtrl = m_SelectList[i];
			FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(uIItemCtrl.Item.ItemId);
			long money = dataById.UseParam * m_SelectList[i].Item.ItemCount;
			switch (dataById.UseParamSec)
			{
			case 52:
				m_Money1 += money;
				break;
			case 53:
				m_Money2 += money;
				break;
			case 54:
				m_Money3 += money;
				break;
			case 55:
				m_Money4 += money;
				break;
			}
		}
		m_MoneyLabel1.text = GetMoneyBigCount(m_Money1);
		m_MoneyLabel2.text = GetMoneyBigCount(m_Money2);
		m_MoneyLabel3.text = GetMoneyBigCount(m_Money3);
		m_MoneyLabel4.text = GetMoneyBigCount(m_Money4);
	}

	/// <summary>
	/// At 10^16, 10^12 and 10^8 the value is divided by that same threshold and given a dictionary
	/// suffix. From 10^6 up it is divided by 10^4 instead, so 2,500,000 gives 250 plus string
	/// 1663033. Values below 10^6, including zero and negatives, are returned as plain digits.
	/// </summary>
	public static string GetMoneyBigCount(long nMoney)
	{
		if (nMoney / 10000000000000000L > 0)
		{
			nMoney /= 10000000000000000L;
			return nMoney + StrDictionary.GetClientDictionaryString(1663030);
		}
		if (nMoney / 1000000000000L > 0)
		{
			nMoney /= 1000000000000L;
			return nMoney + StrDictionary.GetClientDictionaryString(1663031);
		}
		if (nMoney / 100000000 > 0)
		{
			nMoney /= 100000000;
			return nMoney + StrDictionary.GetClientDictionaryString(1663032);
		}
		if (nMoney / 1000000 > 0)
		{
			nMoney /= 10000;
			return nMoney + StrDictionary.GetClientDictionaryString(1663033);
		}
		return nMoney.ToString();
	}

	private void OnSelectItem(GameObject go)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
		UIItemCtrl uIItemCtrl = CheckAndAddComp<UIItemCtrl>(go);
		// Ignores empty slots and items with a negative guid.
		if (!(uIItemCtrl == null) && uIItemCtrl.Item != null && uIItemCtrl.Item.ItemGuid >= 0)
		{
			if (uIItemCtrl.IsSelect)
			{
				m_SelectList.Remove(uIItemCtrl);
				uIItemCtrl.SetSelect(false);
			}
			else
			{
				if (!m_SelectList.Contains(uIItemCtrl))
				{
					m_SelectList.Add(uIItemCtrl);
				}
				uIItemCtrl.SetSelect(true);
			}
			// Ticks the select-all box once the selection is at least as large as the shown item
			// list.
			bool active = m_SelectList.Count >= m_ShowItemList.Count;
			m_CheckSprit.SetActive(active);
			UpdateSelectMoney();
		}
	}

	private void DecomposeBtnOnClick(GameObject vGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// With nothing selected, shows tip 1190012 and sends nothing.
		if (m_SelectList.Count == 0)
		{
			MessageTipManager.ShowTips(1190012);
		}
		else if (CardExpandData.ContionsUnLockDataMoeny(m_SelectList))
		{
			string title = StrDictionary.GetClientDictionaryString(1190011);
			string content = StrDictionary.GetClientDictionaryString(1662401);
			MessageBoxLogic.OpenOKCancelBox(title, content, ClickOk);
		}
		else
		{
			SendMsg();
		}
	}

	private void ClickOk()
	{
		SendMsg();
	}

	private void SendMsg()
	{
		List<long> guidList = new List<long>();
		for (int i = 0; i < m_SelectList.Count; i++)
		{
			// Set to 0.5 inside the loop, so the delay is set only when at least one item is
			// selected.
			GameManager.gameManager.PlayerDataPool.CombatPowerDelayTime = 0.5f;
			guidList.Add(m_SelectList[i].Item.ItemGuid);
		}
		CG_DecomposeXianYuZhiYi cG_DecomposeXianYuZhiYi = new CG_DecomposeXianYuZhiYi();
		cG_DecomposeXianYuZhiYi.DecomposeList.AddRange(guidList);
		NetworkSystem.Instance.SendMessage(cG_DecomposeXianYuZhiYi);
	}

	private void OnDecomposeSuccess()
	{
		// The grid is rebuilt first, so the effects below play on the slots of the rebuilt
		// selection. The consume effect is skipped when the guide mission flag is set and the
		// item's quality is 4 or higher. The sound still plays once per slot.
		InitItemList();
		for (int i = 0; i < m_SelectList.Count; i++)
		{
			if (!GameManager.gameManager.MissionManager.Missions.GetMissionFlagById(EMissionFlagId.EMFID_GuideXianYuCanZhan) || m_SelectList[i].Item.GetQuality() < 4)
			{
				EffectManager.Instance.CreateEffect("WSUIEffect/WS_UI_shenpu_07_tunshi", m_SelectList[i].gameObject, 0, "WS_UI_shenpu_07_tunshi", 1000);
			}
			GameManager.gameManager.SoundManager.PlaySoundEffect(23051);
		}
		EffectManager.Instance.CreateEffect("WSUIEffect/WS_ui_shenwen_06", m_EffectPoint, 0, "WS_ui_shenwen_06", 1000);
		TweenAlpha tweenAlpha = base.gameObject.GetComponent<TweenAlpha>();
		// The UI closes only through the fade's finish callback. Without a TweenAlpha it stays
		// open.
		if (tweenAlpha != null)
		{
			tweenAlpha.duration = 1f;
			tweenAlpha.SetOnFinished(OnCloseBtnClick);
			tweenAlpha.PlayReverse();
		}
	}

	public void OnCloseBtnClick()
	{
		// Fires the update event before closing UI 617, so listeners run while this UI is still
		// present.
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateInfoAfterLingBaoDecompose);
		UIManager.CloseUI(617);
	}

	private void SelectAllBtn(GameObject vGo)
	{
		GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
		// Turning select-all off clears the selection and zeroes the totals before the rebuild,
		// but the rebuild still preselects the items chosen by the rule in InitItemList. Turning
		// it on only sets the flag, and the rebuild does the selecting.
		if (m_CheckSprit.activeSelf)
		{
			m_CheckSprit.SetActive(value: false);
			bSeletBtnAll = false;
			m_SelectList.Clear();
			UpdateSelectMoney();
		}
		else
		{
			m_CheckSprit.SetActive(value: true);
			bSeletBtnAll = true;
		}
		InitItemList();
	}
}
