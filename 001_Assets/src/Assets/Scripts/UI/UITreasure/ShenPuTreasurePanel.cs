/*
 * Runs a treasure-draw panel: it lays out a ring of prize slots from the table row for the current
 * page and shows ticket or gold costs, free draws and a countdown. Draw clicks send a request to
 * the server. Events fired back then spin a highlight around the ring until it lands on the won
 * item, and open the result panel. PageId selects both the table row and the free-draw rules.
 * ThisItemIdList maps ring seat indices to item ids and is shared by setup, the spin coroutine and
 * the result builders. Event handlers are registered in OnEnable and removed in OnDisable.
 */
using Common;
using Games.Item;
using hotfix.FB;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ShenPuTreasurePanel : ComponentBase
{
	public GameObject m_ItemList;

	public UILabel m_TreasureValue;

	public GameObject m_PlayEffect1;

	public GameObject m_PlayEffect2;

	public GameObject m_PlayEffect3;

	public GameObject m_OneMask;

	public GameObject m_TenMask;

	public UILabel m_CountLabel;

	/// <summary>
	/// Drives nNum below. Next(0, 1) returns 0, so nNum always ends up as 3.
	/// </summary>
	private System.Random example = new System.Random();

	private int nEndItemId;

	/// <summary>
	/// Lap target for the spin in TreasureItemEff, counted against laps that pass seat 0.
	/// </summary>
	private int nNum;

	/// <summary>
	/// Seat the spin highlight is currently on. It wraps modulo the number of ring children.
	/// </summary>
	private int nNowSeat;

	private int nStarNum;

	/// <summary>
	/// Index into ThisItemIdList of the won item. The result panel in UpdateShowPanel reads it.
	/// </summary>
	private int nEndSeatIndex;

	/// <summary>
	/// Seat where the fast spin last saw the won item. The slow phase uses it to measure the
	/// remaining distance.
	/// </summary>
	private int nEndSeat;

	/// <summary>
	/// Set by clicking a mask so the running spin exits at its next loop check.
	/// </summary>
	private bool IsStop;

	private const int TreasureItemId = 1000040;

	private int nAddTreasureMoney;

	private int nAddRuneMoney;

	private int m_TreasureValueInt;

	private int m_BitNum;

	private Games.Item.CItem vShowItem = new Games.Item.CItem();

	/// <summary>
	/// Seconds component last written to the countdown label. Starting at -1 forces the first
	/// write.
	/// </summary>
	private int nTime1 = -1;

	/// <summary>
	/// Time the next free draw is due: LastFreeTime plus 8 hours.
	/// </summary>
	private DateTime vThisEndTime;

	private UILabel m_FreeCountDownLbl;

	private UILabel m_FreeCountDownLbl2;

	private UILabel m_OneLabel;

	private UILabel m_TenLabel;

	private GameObject m_ButtonRedPoint;

	public StarSoulData HunJiangdata => GameManager.gameManager.PlayerDataPool.StarSoulData;

	private Shark.EHunJiangXunBaoPage PageId;

	private List<int> ThisItemIdList;

	private List<int> ThisItemNumList;

	private UISlider slider;

	private UILabel sliderProgress;

	private GameObject sliderEffect;

	private GameObject oneBtnSpMoney;

	private GameObject oneBtnSpTicket;

	private GameObject tenBtnSpMoney;

	private GameObject tenBtnSpTicket;

	private UILabel m_money1;

	private UILabel m_money2;

	/// <summary>
	/// Binds widgets by position in the attribute lists, so these indices must match the prefab's
	/// list order. Each mask's sibling "Bg" starts a draw. The mask itself, shown only while a spin
	/// runs, skips straight to the result.
	/// </summary>
	private void InitInspector()
	{
		this.m_BitNum = Utils.GetBitNumOfItemShowTypeList(6309);
		AttributeList attrList = GetAttrList();
		List<GameObject> lstGameObj = attrList.m_lstGameObj;
		this.m_ItemList = lstGameObj[0];
		this.m_TreasureValue = lstGameObj[1].GetComponent<UILabel>();
		this.m_PlayEffect1 = lstGameObj[2];
		this.m_PlayEffect2 = lstGameObj[3];
		this.m_PlayEffect3 = lstGameObj[4];
		this.m_OneMask = lstGameObj[5];
		this.m_TenMask = lstGameObj[6];
		this.m_ButtonRedPoint = lstGameObj[7];
		this.slider = lstGameObj[8].GetComponent<UISlider>();
		this.oneBtnSpMoney = lstGameObj[9];
		this.oneBtnSpTicket = lstGameObj[10];
		this.tenBtnSpMoney = lstGameObj[11];
		this.tenBtnSpTicket = lstGameObj[12];
		this.sliderEffect = lstGameObj[13];
		UIEventListener.Get(lstGameObj[14]).onClick = OnHelpClick;
		this.m_CountLabel = attrList.m_lstLabel[0];
		this.m_OneLabel = attrList.m_lstLabel[1];
		this.m_TenLabel = attrList.m_lstLabel[2];
		this.m_FreeCountDownLbl = attrList.m_lstLabel[3];
		this.sliderProgress = attrList.m_lstLabel[4];
		this.m_money1 = attrList.m_lstLabel[5];
		this.m_money2 = attrList.m_lstLabel[6];
		this.m_FreeCountDownLbl2 = attrList.m_lstLabel[7];
		UIEventListener.Get(this.m_OneMask.transform.parent.Find("Bg").gameObject).onClick = OnClickOne;
		UIEventListener.Get(this.m_OneMask).onClick = OnClickShowItem;
		UIEventListener.Get(this.m_TenMask.transform.parent.Find("Bg").gameObject).onClick = OnClickTen;
		UIEventListener.Get(this.m_TenMask).onClick = OnClickShowItem;
	}

	/// <summary>
	/// Setup order matters: lists and PageId must exist before OnEnable and Init read them. The
	/// one-second update timer drives the countdown in Update.
	/// </summary>
	public override void Awake()
	{
		InitVariable();
		InitInspector();
		OnEnable();
		Init();
		CreateUpdateTimer(UpdateTimerType.OneThousand);
	}

	private void InitVariable()
	{
		this.nEndSeat = 0;
		this.nEndSeatIndex = 0;
		this.PageId = Shark.EHunJiangXunBaoPage.EHunPanXunBaoPage_Global;
		this.IsStop = false;
		this.ThisItemIdList = new List<int>();
		this.ThisItemNumList = new List<int>();
	}

	public override void OnEnable()
	{
		OnShow();
		CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint);
		CEventManager.Instance.RegisterEvent<int, int>(EEventType.Event_ShowHunJiangXunBaoItem, PlayItemEffect);
		CEventManager.Instance.RegisterEvent<List<Games.Item.CItem>, int, int, int>(EEventType.Event_ShowTreasureShowPanel, ShowTreasureShowPanel);
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateTreasureValue, SetXunBaoValue);
		CEventManager.Instance.RegisterEvent(EEventType.Event_ShowHunJiangXunBaoFreeCount, UpdateFreeCount);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<int, int>(EEventType.Event_ShowHunJiangXunBaoItem, PlayItemEffect);
		CEventManager.Instance.UnRegisterEvent<List<Games.Item.CItem>, int, int, int>(EEventType.Event_ShowTreasureShowPanel, ShowTreasureShowPanel);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateTreasureValue, SetXunBaoValue);
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_ShowHunJiangXunBaoFreeCount, UpdateFreeCount);
		// Hides every slot highlight so a spin cut off by disabling does not stay lit when the
		// panel returns.
		FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)PageId);
		if (curHunJiangXunBaoTabByPage == null)
		{
			return;
		}
		for (int i = 0; i < curHunJiangXunBaoTabByPage.ItemIDListLength; i++)
		{
			GameObject selectGo = this.m_ItemList.transform.Find(i + "/Select").gameObject;
			selectGo.SetActive(value: false);
		}
	}

	public override void OnDestroy()
	{
		OnDisable();
	}

	public void OnShow()
	{
		UpdateFreeCount();
		// Stores the open page in the shared player data.
		GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = (int)PageId;
	}

	private void Init()
	{
		UpdateCountShow();
		SetXunBaoValue();
		InitMoneyShow();
		UpdateFreeCount();
		FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)PageId);
		if (curHunJiangXunBaoTabByPage == null)
		{
			return;
		}
		InitItemList(FBTools.GetListInt(curHunJiangXunBaoTabByPage.GetItemIDList, curHunJiangXunBaoTabByPage.ItemIDListLength), FBTools.GetListInt(curHunJiangXunBaoTabByPage.GetItemNumList, curHunJiangXunBaoTabByPage.ItemNumListLength));
	}

	/// <summary>
	/// Copies the table's id and count lists so later spins and results can map seats to items.
	/// Slots 0–2 hold their item control one level deeper ("GameObject/SquareItemBig") than the
	/// other slots.
	/// </summary>
	private void InitItemList(List<int> ItemId, List<int> ItemNum)
	{
		this.ThisItemIdList.Clear();
		this.ThisItemIdList.AddRange(ItemId);
		this.ThisItemNumList.Clear();
		this.ThisItemNumList.AddRange(ItemNum);
		for (int i = 0; i < ItemId.Count; i++)
		{
			int starCount = 0;
			FB_EquipAttr dataById = FB_EquipAttrProvider.Instance.GetDataById(ItemId[i]);
			if (dataById != null)
			{
				starCount = dataById.StarCount;
			}
			Games.Item.CItem cItem = new Games.Item.CItem();
			cItem.ItemId = ItemId[i];
			cItem.StartCount = starCount;
			cItem.ItemCount = ItemNum[i];
			FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(ItemId[i]);
			if (commonItem == null)
			{
				// Stops the whole setup at the first item with no common-item data, so later slots
				// stay unset and PlayEffect is skipped.
				return;
			}
			if (i == 0 || i == 1 || i == 2)
			{
				this.CheckAndAddComp<UIItemCtrl>(this.m_ItemList.transform.Find(i + "/GameObject/SquareItemBig").gameObject).ChangeItem(cItem, this.m_BitNum);
				this.CheckAndAddComp<UIItemCtrl>(this.m_ItemList.transform.Find(i + "/GameObject/SquareItemBig").gameObject).SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			else
			{
				this.CheckAndAddComp<UIItemCtrl>(this.m_ItemList.transform.Find(i + "/SquareItemBig").gameObject).ChangeItem(cItem, this.m_BitNum);
				this.CheckAndAddComp<UIItemCtrl>(this.m_ItemList.transform.Find(i + "/SquareItemBig").gameObject).SetBtnOnClickNoneBtnAndNoneGetPath();
			}
			GameObject selectGo = this.m_ItemList.transform.Find(i + "/Select").gameObject;
			// The highlight effect is created only when the Select node is empty, which keeps
			// repeated setup from stacking copies.
			if (selectGo.transform.childCount == 0)
			{
				EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_04", selectGo, 0, "BG_FirstEffect", -1);
			}
			string fellowNameColor = Utils.GetFellowNameColor(commonItem.Quality);
			this.m_ItemList.transform.Find(i + "/Name").GetComponent<UILabel>().text = fellowNameColor + commonItem.Name;
			this.m_ItemList.transform.Find(i + "/Select").gameObject.SetActive(value: false);
		}
		PlayEffect();
	}

	private void SetXunBaoValue()
	{
		// Fills the progress bar as value / HighTime. For example, 30 of 100 gives 0.3 and the
		// label "30/100".
		this.m_TreasureValueInt = this.HunJiangdata.XunBaoValue;
		FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)PageId);
		if (curHunJiangXunBaoTabByPage == null)
		{
			return;
		}
		float highTime = curHunJiangXunBaoTabByPage.HighTime;
		float progress = (float)this.m_TreasureValueInt / highTime;
		// With 0/0 the division gives NaN, which is turned into an empty bar.
		if (float.IsNaN(progress))
		{
			progress = 0f;
		}
		this.slider.value = progress;
		StringBuilder stringBuilder = MyStrBuilder.Get();
		stringBuilder.Append(this.m_TreasureValueInt);
		stringBuilder.Append("/");
		stringBuilder.Append(highTime);
		string progressText = stringBuilder.ToString();
		MyStrBuilder.Recycle(stringBuilder);
		this.sliderProgress.text = progressText;
		this.sliderEffect.SetActive(this.m_TreasureValueInt != 0);
		UpdateCountShow();
		InitMoneyShow();
	}

	/// <summary>
	/// Prices both buttons from the shop row. A single draw shows 1 ticket or PayGold. A ten draw
	/// shows 8 tickets if at least 8 are held, otherwise 8 × PayGold; with PayGold 50 that is 400.
	/// The ticket or gold icon is toggled to match.
	/// </summary>
	private void InitMoneyShow()
	{
		FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)PageId);
		if (curHunJiangXunBaoTabByPage == null)
		{
			return;
		}
		FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(curHunJiangXunBaoTabByPage.ShopItemId);
		if (dataById == null)
		{
			return;
		}
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemID);
		if (dataById == null)
		{
			return;
		}
		if (FB_CommonItemProvider.Instance.GetDataById(dataById.ItemID) == null)
		{
			return;
		}
		int oneDrawCost = 1;
		if (itemCountByDataId < 1)
		{
			oneDrawCost = dataById.PayGold;
		}
		this.oneBtnSpMoney.SetActive(itemCountByDataId < 1);
		this.oneBtnSpTicket.SetActive(itemCountByDataId >= 1);
		int tenDrawCost = 8;
		if (itemCountByDataId < 8)
		{
			tenDrawCost = 8 * dataById.PayGold;
		}
		this.tenBtnSpMoney.SetActive(itemCountByDataId < 8);
		this.tenBtnSpTicket.SetActive(itemCountByDataId >= 8);
		m_money1.text = oneDrawCost.ToString();
		m_money2.text = tenDrawCost.ToString();
	}

	public void UpdateCountShow()
	{
		FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)PageId);
		if (curHunJiangXunBaoTabByPage == null)
		{
			return;
		}
		int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(curHunJiangXunBaoTabByPage.NeedItemId);
		this.m_CountLabel.text = itemCountByDataId.ToString();
	}

	/// <summary>
	/// Runs on the one-second timer and counts down to vThisEndTime while the global page has fewer
	/// than 3 free draws. The 10000 multiplier turns CurServerTime, read as milliseconds, into
	/// DateTime ticks.
	/// </summary>
	public override void Update()
	{
		if (PageId == Shark.EHunJiangXunBaoPage.EHunPanXunBaoPage_Global && HunJiangdata.FreeCount < 3)
		{
			DateTime d = new DateTime((long)ServerTimeHelper.CurServerTime * 10000L);
			TimeSpan timeSpan = this.vThisEndTime - d;
			// Rewrites the label only when the seconds component changes. Hours above 0 show
			// hours:minutes, otherwise minutes:seconds.
			if (nTime1 != timeSpan.Seconds)
			{
				nTime1 = timeSpan.Seconds;
				if (timeSpan.Hours > 0)
				{
					this.m_FreeCountDownLbl.text = StrDictionary.GetClientDictionaryString(5460, timeSpan.Hours.ToString("00"), timeSpan.Minutes.ToString("00"));
					return;
				}
				this.m_FreeCountDownLbl.text = StrDictionary.GetClientDictionaryString(5461, timeSpan.Minutes.ToString("00"), timeSpan.Seconds.ToString("00"));
			}
		}
	}

	/// <summary>
	/// On the global page, the countdown is shown while fewer than 3 free draws are held. The
	/// single-draw label then shows the free count and is lifted 10 units so the countdown fits.
	/// Other pages always show their fixed texts.
	/// </summary>
	private void UpdateFreeCount()
	{
		if (PageId == Shark.EHunJiangXunBaoPage.EHunPanXunBaoPage_Global)
		{
			this.m_FreeCountDownLbl.gameObject.SetActive(HunJiangdata.FreeCount < 3);
			this.m_FreeCountDownLbl2.gameObject.SetActive(HunJiangdata.FreeCount < 3);
			if (HunJiangdata.FreeCount > 0)
			{
				this.m_OneLabel.text = StrDictionary.GetClientDictionaryString(5459, HunJiangdata.FreeCount);
			}
			else
			{
				this.m_OneLabel.text = StrDictionary.GetClientDictionaryString(5450);
			}
			if (HunJiangdata.FreeCount < 3)
			{
				this.m_OneLabel.transform.localPosition = new Vector3(0f, 10f, 0f);
			}
			else
			{
				this.m_OneLabel.transform.localPosition = Vector3.zero;
			}
			this.m_TenLabel.text = StrDictionary.GetClientDictionaryString(5451);
		}
		else
		{
			this.m_FreeCountDownLbl.gameObject.SetActive(value: false);
			this.m_FreeCountDownLbl2.gameObject.SetActive(value: false);
			this.m_OneLabel.text = StrDictionary.GetClientDictionaryString(5452);
			this.m_TenLabel.text = StrDictionary.GetClientDictionaryString(5453);
		}
		this.vThisEndTime = new DateTime(HunJiangdata.LastFreeTime).AddHours(8.0);
		UpdateRedPoint();
	}

	private void UpdateRedPoint()
	{
		if (PageId == Shark.EHunJiangXunBaoPage.EHunPanXunBaoPage_Global)
		{
			this.m_ButtonRedPoint.SetActive(HunJiangdata.FreeCount > 0);
		}
		else
		{
			this.m_ButtonRedPoint.SetActive(value: false);
		}
	}

	/// <summary>
	/// Handler for the server's draw result. It resets the spin state, finds the won item's slot,
	/// and starts the spin.
	/// </summary>
	private void PlayItemEffect(int EndItemId, int AddTreasureMoney)
	{
		this.nAddRuneMoney = 0;
		this.nAddTreasureMoney = AddTreasureMoney;
		this.IsStop = false;
		this.nNowSeat = 0;
		this.nEndItemId = EndItemId;
		this.nNum = this.example.Next(0, 1);
		this.nNum += 3;
		// The loop does not break, so if an item id appears twice the last matching slot wins.
		for (int i = 0; i < this.ThisItemIdList.Count; i++)
		{
			if (this.ThisItemIdList[i] == EndItemId)
			{
				this.nEndSeatIndex = i;
			}
		}
		AddAndProcessCoroutine(TreasureItemEff());
	}

	/// <summary>
	/// Flashes each slot's highlight for 0.01 s in turn.
	/// </summary>
	public IEnumerator InitItemSelect()
	{
		for (int j = 0; j < m_ItemList.transform.childCount; j++)
		{
			m_ItemList.transform.Find(j + "/Select").gameObject.SetActive(value: true);
			yield return new WaitForSeconds(0.01f);
			m_ItemList.transform.Find(j + "/Select").gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Spins the highlight around the ring while both masks block new draws. The lap counter i
	/// grows each time the cursor is on seat 0. With nNum 3 the cursor makes two fast laps (0.05 s
	/// per step) while nNum - i &gt;= 1. After that, each step waits at least 0.1 s, until it
	/// reaches the won item's seat and starts ShowTreasureShowUI.
	/// </summary>
	public IEnumerator TreasureItemEff()
	{
		m_OneMask.SetActive(value: true);
		m_TenMask.SetActive(value: true);
		int i = 0;
		while (i <= nNum)
		{
			if (IsStop)
			{
				break;
			}
			// i starts at 0, so the first pass at seat 0 counts as lap 1. This is why two fast
			// laps run, not three.
			if (nNowSeat == 0)
			{
				int num = i;
				i = num + 1;
			}
			if (nNum - i >= 1)
			{
				yield return new WaitForSeconds(0.05f);
				m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: false);
				m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: true);
				GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
				nNowSeat++;
				nNowSeat %= m_ItemList.transform.childCount;
				if (nNowSeat >= 0 && nNowSeat < ThisItemIdList.Count && nEndItemId == ThisItemIdList[nNowSeat])
				{
					nEndSeat = nNowSeat;
				}
				continue;
			}
			yield return new WaitForSeconds(0.1f);
			int endSeat = nEndSeat;
			// Adds 14 to an end seat below 4 before measuring the distance. For example, nEndSeat
			// 2 becomes 16.
			if (endSeat < 4)
			{
				endSeat += 14;
			}
			// Slows the cursor over the last 4 seats. At distance 4 the extra wait is 0.1 s; at
			// distance 0 it is 0.3 s.
			if (endSeat - nNowSeat <= 4)
			{
				yield return new WaitForSeconds(0.1f + (float)(4 - (endSeat - nNowSeat)) * 0.05f);
			}
			if (nEndItemId == ThisItemIdList[nNowSeat])
			{
				m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: false);
				m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: true);
				GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
				AddAndProcessCoroutine(ShowTreasureShowUI());
				break;
			}
			m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: false);
			m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: true);
			GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
			nNowSeat++;
			nNowSeat %= m_ItemList.transform.childCount;
		}
		// Reached on a landing, a stop request, or the end of laps, so the masks always come down
		// here.
		m_OneMask.SetActive(value: false);
		m_TenMask.SetActive(value: false);
	}

	/// <summary>
	/// Returns the first table row whose PageId matches, or null if none does. Every caller bails
	/// out on null.
	/// </summary>
	private FB_HunJiangXunBao GetCurHunJiangXunBaoTabByPage(int nPageId)
	{
		List<FB_HunJiangXunBao> listData = FB_HunJiangXunBaoProvider.Instance.ListData;
		FB_HunJiangXunBao pageTab = null;
		for (int i = 0; i < listData.Count; i++)
		{
			FB_HunJiangXunBao fB_HunJiangXunBao = listData[i];
			if (fB_HunJiangXunBao != null && fB_HunJiangXunBao.PageId == nPageId)
			{
				pageTab = fB_HunJiangXunBao;
				break;
			}
		}
		return pageTab;
	}

    /// <summary>
    /// On the global page a free draw is sent at once. Otherwise, with no ticket, an OK/Cancel box
    /// shows PayGold for 1 draw and passes 1 to OnClickOk on confirm. With a ticket, the request is
    /// sent directly.
    /// </summary>
    public void OnClickOne(GameObject vObj)
    {
        IsStop = false;
        FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)this.PageId);
        if (curHunJiangXunBaoTabByPage == null)
        {
            return;
        }
        FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(curHunJiangXunBaoTabByPage.ShopItemId);
        if (dataById == null)
        {
            return;
        }
        bool noTicket = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemID) < 1;
        if (this.PageId == Shark.EHunJiangXunBaoPage.EHunPanXunBaoPage_Global)
        {
            if (this.HunJiangdata.FreeCount > 0)
            {
                this.OnClickOk(1);
            }
            else if (noTicket)
            {
                string costTip = StrDictionary.GetClientDictionaryString(5464, dataById.PayGold, 1);
                MessageBoxLogic.OpenOKCancelBox(costTip, null, OnClickOk, null, 1, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002), null, null, null, -1);
            }
            else
            {
                this.OnClickOk(1);
            }
        }
        else if (noTicket)
        {
            string costTip = StrDictionary.GetClientDictionaryString(5465, dataById.PayGold, 1);
            MessageBoxLogic.OpenOKCancelBox(costTip, null, OnClickOk, null, 1, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002), null, null, null, -1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
        else
        {
            this.OnClickOk(1);
        }
    }

    /// <summary>
    /// Below 8 tickets, the prompt prices only the shortfall. For example, with 3 tickets it shows
    /// 5 × PayGold for 5 draws, and confirming sends type 2.
    /// </summary>
    public void OnClickTen(GameObject vObj)
    {
        FB_HunJiangXunBao curHunJiangXunBaoTabByPage = GetCurHunJiangXunBaoTabByPage((int)PageId);
        if (curHunJiangXunBaoTabByPage == null)
        {
            return;
        }
        FB_ShopItem dataById = FB_ShopItemProvider.Instance.GetDataById(curHunJiangXunBaoTabByPage.ShopItemId);
        if (dataById == null)
        {
            return;
        }
        int itemCountByDataId = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(dataById.ItemID);
        if (itemCountByDataId < 8)
        {
            string costTip = ((PageId == Shark.EHunJiangXunBaoPage.EHunPanXunBaoPage_Global) ? StrDictionary.GetClientDictionaryString(5464, (8 - itemCountByDataId) * dataById.PayGold, 8 - itemCountByDataId) : StrDictionary.GetClientDictionaryString(5465, (8 - itemCountByDataId) * dataById.PayGold, 8 - itemCountByDataId));
            MessageBoxLogic.OpenOKCancelBox(costTip, null, OnClickOk, null, 2, null, NGUIText.Alignment.Left, -1, -1, StrDictionary.GetClientDictionaryString(1990001), StrDictionary.GetClientDictionaryString(1990002), null, null, null, -1);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
        }
        else
        {
            OnClickOk(2);
        }
    }

    /// <summary>
    /// param must be a boxed int: 1 for a single draw, 2 for ten. The cast unboxes it. The server's
    /// reply arrives through the events registered in OnEnable.
    /// </summary>
    public void OnClickOk(object param)
    {
        Shark.CG_HunJiangXunBao_Ask askMsg = new Shark.CG_HunJiangXunBao_Ask();
        askMsg.PageId = (int)PageId;
        askMsg.Type = (int)param;
        Shark.NetworkSystem.Instance.SendMessage(askMsg);
        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }

	/// <summary>
	/// Skips the spin. IsStop ends TreasureItemEff at its next check, and the result panel opens
	/// for the already known won item.
	/// </summary>
	public void OnClickShowItem(GameObject vObj)
	{
		IsStop = true;
		UIManager.ShowUI(251, UpdateShowPanel);
		m_OneMask.SetActive(value: false);
		m_TenMask.SetActive(value: false);
	}

	private void OnHelpClick(GameObject vObj)
	{
		string helpTitle = StrDictionary.GetClientDictionaryString(13080);
		string helpContent = StrDictionary.GetClientDictionaryString(13079);
		HelpTipsUI.OpenWaitBox(helpContent.Replace("\\n", "\n"), helpTitle);
	}

	/// <summary>
	/// Holds the landed highlight for 0.7 s before clearing it and opening the result panel.
	/// </summary>
	public IEnumerator ShowTreasureShowUI()
	{
		yield return new WaitForSeconds(0.7f);
		m_ItemList.transform.Find(nNowSeat + "/Select").gameObject.SetActive(value: false);
		UIManager.ShowUI(251, UpdateShowPanel);
	}

	/// <summary>
	/// Builds a one-item result from nEndSeatIndex and flags it as the big prize when it sits in
	/// slot 0. nAddRuneMoney is always 0 here, because PlayItemEffect resets it.
	/// </summary>
	private void UpdateShowPanel(bool bSuccess, object[] param)
	{
		UpdateCountShow();
		List<Games.Item.CItem> showItems = MyListPool<Games.Item.CItem>.Get();
		Games.Item.CItem cItem = new Games.Item.CItem();
		cItem.ItemId = ThisItemIdList[nEndSeatIndex];
		cItem.ItemCount = ThisItemNumList[nEndSeatIndex];
		showItems.Add(cItem);
		List<int> bigPrizeFlags = MyListPool<int>.Get();
		bigPrizeFlags.Add((nEndSeatIndex == 0) ? 1 : 0);
		CEventManager.Instance.FireEvent(EEventType.Event_InitTreasureShowPanel, showItems, bigPrizeFlags, nAddTreasureMoney, nAddRuneMoney, m_TreasureValueInt, -1);
	}

	public void PlayEffect()
	{
		if (m_PlayEffect1.transform.childCount == 0)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZBxunbao_01", m_PlayEffect1, 0, "BG_FirstEffect", -1);
		}
		if (m_PlayEffect2.transform.childCount == 0)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZBxunbao_01", m_PlayEffect2, 0, "BG_FirstEffect", -1);
		}
		if (m_PlayEffect3.transform.childCount == 0)
		{
			EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_ZBxunbao_01", m_PlayEffect3, 0, "BG_FirstEffect", -1);
		}
	}

	/// <summary>
	/// Flags each won item 1 only if its first matching slot is slot 0. Items not on this ring get
	/// 0, so the flag list always matches Item in length.
	/// </summary>
	public void ShowTreasureShowPanel(List<Games.Item.CItem> Item, int nNum_1, int nNum_2, int treasureValue)
	{
		List<int> bigPrizeFlags = MyListPool<int>.Get();
		for (int i = 0; i < Item.Count; i++)
		{
			bool isFound = false;
			for (int j = 0; j < ThisItemIdList.Count; j++)
			{
				if (ThisItemIdList[j] == Item[i].ItemId)
				{
					isFound = true;
					bigPrizeFlags.Add((j == 0) ? 1 : 0);
					break;
				}
			}
			if (!isFound)
			{
				bigPrizeFlags.Add(0);
			}
		}
		// If panel 251 is already open it is updated by event. Otherwise the data is passed
		// through ShowUI and forwarded by UpdateShowPanel_T once the panel loads.
		if (UIManager.GetUIByUIInfo(251) != null)
		{
			CEventManager.Instance.FireEvent(EEventType.Event_InitTreasureShowPanel, Item, bigPrizeFlags, nNum_1, nNum_2, treasureValue, -1);
		}
		else
		{
			UIManager.ShowUI(251, UpdateShowPanel_T, Item, bigPrizeFlags, nNum_1, nNum_2, treasureValue, -1);
		}
	}

	private void UpdateShowPanel_T(bool bSuccess, object[] param)
	{
		// Unpacks the params in the same order ShowUI received them in ShowTreasureShowPanel.
		CEventManager.Instance.FireEvent(EEventType.Event_InitTreasureShowPanel, (List<Games.Item.CItem>)param[0], (List<int>)param[1], (int)param[2], (int)param[3], (int)param[4], (int)param[5]);
	}
}
