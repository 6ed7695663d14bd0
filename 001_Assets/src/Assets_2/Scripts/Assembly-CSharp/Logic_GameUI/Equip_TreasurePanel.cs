/*
 * Runs the equipment treasure draw panel. At setup it picks the table row for the player's MenPai
 * and level, fills the item slots and starts the idle effects. The Bg buttons send a draw request
 * to the server, first asking the player to confirm a purchase if they lack enough draw items. The
 * server's result arrives as an event that SelectItem handles: it stores the prize and starts the
 * TreasureItemEff highlight animation. The animation ends by opening UI 251, and UpdateShowPanel
 * fills that UI through another event.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Shark;
using Games.Item;
using Games.LogicObj;
using UnityEngine;

public class EquipTreasurePanel : ComponentBase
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
    /// Item id of the prize; the animation stops on the slot whose table item id equals this.
    /// </summary>
    private int nEndItemId;
    /// <summary>
    /// Number of laps the highlight makes; SelectItem sets it and TreasureItemEff reads it.
    /// </summary>
    private int nNum;
    private System.Random example = new System.Random();
    /// <summary>
    /// Slot index currently being highlighted, kept within 0..childCount-1 of m_ItemList.
    /// </summary>
    private int nNowSeat;
    /// <summary>
    /// Star count sent to the result UI, or -1 when the prize is not class 4.
    /// </summary>
    private int nStarNum;
    /// <summary>
    /// Slot where the prize sits, recorded during the fast laps and used to slow down near the end.
    /// </summary>
    private int nEndSeat;
    /// <summary>
    /// Set by OnClickShowItem to cut the animation short; cleared when a new draw starts.
    /// </summary>
    private bool IsStop;

    private CItem vShowItem = new CItem();
    private const int TreasureItemId = 1000040;
    private int nAddTreasureMoney;
    private int nAddRuneMoney;

    private FB_ZhuangBeiXunBao vThisTab;
    private int m_TreasureValueInt;

    private int m_BitNum;

    public override void Awake()
    {
        // Takes the show-type bit value for 6309, which Init passes to every slot's ChangeItem.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6309);

        // Fields are bound by fixed list index, so the prefab's AttributeList order must match
        // these indices.
        AttributeList m_AttrTable = GetAttrList();
        List<GameObject> BtnObjs = m_AttrTable.m_lstGameObj;
        m_ItemList = BtnObjs[0];
        m_TreasureValue = BtnObjs[1].GetComponent<UILabel>();
        m_PlayEffect1 = BtnObjs[2];
        m_PlayEffect2 = BtnObjs[3];
        m_PlayEffect3 = BtnObjs[4];
        m_OneMask = BtnObjs[5];
        m_TenMask = BtnObjs[6];
        m_CountLabel = m_AttrTable.m_lstLabel[0];

        // A click on the sibling Bg starts a draw. A click on the mask shows the result at once;
        // the mask is only active while the animation runs.
        UIEventListener.Get(m_OneMask.transform.parent.Find("Bg").gameObject).onClick = OnClickOne;
        UIEventListener.Get(m_OneMask).onClick = OnClickShowItem;

        UIEventListener.Get(m_TenMask.transform.parent.Find("Bg").gameObject).onClick = OnClickTen;
        UIEventListener.Get(m_TenMask).onClick = OnClickShowItem;

        // OnEnable is called here by hand so the open request and event handlers exist before Init
        // fills the slots.
        OnEnable();

        Init();
    }
    public override void OnEnable()
    {
        OnShow();
        GameManager.gameManager.PlayerDataPool.IsEquipTreasurePoint = false;
        CEventManager.Instance.FireEvent(EEventType.Event_RunesTreasureRedPoint, null);
        CEventManager.Instance.FireEvent(EEventType.Event_CheckAllRedPoint, null);
        // SelectItem receives the server's draw result and UpdateTreasureValue the new treasure
        // value; both are removed in OnDisable.
        CEventManager.Instance.RegisterEvent<int, SMDEquipItem, int, int, int>(EEventType.Event_EquipTreasureItemSelect, SelectItem);
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_UpdateTreasureValue, UpdateTreasureValue);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, SMDEquipItem, int, int, int>(EEventType.Event_EquipTreasureItemSelect, SelectItem);
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_UpdateTreasureValue, UpdateTreasureValue);

        // The loop overwrites vThisTab on each match, so the last row in list order that fits the
        // player's MenPai and level wins.
        List<FB_ZhuangBeiXunBao> vList = FB_ZhuangBeiXunBaoProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].MenPai == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai &&
                vList[i].DropLevel <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
            {
                vThisTab = vList[i];
            }
        }

        if (vThisTab == null)
            return;
        // Clears every slot highlight so the panel reopens with no slot selected.
        for (int i = 0; i < vThisTab.ItemIDListLength; i++)
        {
            m_ItemList.transform.Find(i.ToString() + "/Select").gameObject.SetActive(false);
        }
    }

    public override void OnDestroy()
    {
        // Repeats the OnDisable cleanup so the event handlers are removed on destroy as well.
        OnDisable();
    }
    #region Show
    public void OnShow()
    {
        // Resets the stored HunJiangXunBao page to -1 before asking the server for this panel's
        // data.
        GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = -1;

        CG_OpenTreasureItemPanel_Ask vMsg = new CG_OpenTreasureItemPanel_Ask();
        // Type 3 selects this panel in the open request.
        vMsg.Type = 3;
        NetworkSystem.Instance.SendMessage(vMsg);
    }
    #endregion

    private void Init()
    {
        UpdateCountShow();
        // Uses the same row choice as OnDisable: the last row matching the player's MenPai and
        // level.
        List<FB_ZhuangBeiXunBao> vList = FB_ZhuangBeiXunBaoProvider.Instance.ListData;
        for (int i = 0; i < vList.Count; i++)
        {
            if (vList[i].MenPai == Singleton<ObjManager>.GetInstance().MainPlayer.MenPai &&
                vList[i].DropLevel <= GameManager.gameManager.PlayerDataPool.AttrData.Level)
            {
                vThisTab = vList[i];
            }
        }

        if (vThisTab == null)
            return;
        for (int i = 0; i < vThisTab.ItemIDListLength; i++)
        {
            int vStarCount = 0;
            FB_EquipAttr vEquipAttrTab = FB_EquipAttrProvider.Instance.GetDataById(vThisTab.GetItemIDList(i));
            if (vEquipAttrTab != null)
                vStarCount = vEquipAttrTab.StarCount;
            CItem vItem = new CItem();
            vItem.ItemId = vThisTab.GetItemIDList(i);
            vItem.StartCount = vStarCount;
            vItem.ItemCount = vThisTab.GetItemNumList(i);

            FB_CommonItem vCommTab = FB_CommonItemProvider.Instance.GetDataById(vThisTab.GetItemIDList(i));
            // Returns from the whole method, so later slots stay unset and PlayEffect is not
            // reached.
            if (vCommTab == null) return;

            // Slots 0 to 2 keep SquareItemBig one level deeper, under a GameObject child, so they
            // need a different path.
            if (i == 0 || i == 1 || i == 2)
            {
                CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/GameObject/SquareItemBig").gameObject)
                    .ChangeItem(vItem, m_BitNum);
                CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/GameObject/SquareItemBig").gameObject)
                    .SetBtnOnClickNoneBtnAndNoneGetPath();
            }
            else
            {
                CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/SquareItemBig").gameObject)
                    .ChangeItem(vItem, m_BitNum);
                CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/SquareItemBig").gameObject)
                    .SetBtnOnClickNoneBtnAndNoneGetPath();
            }

            GameObject findSelect = m_ItemList.transform.Find(i.ToString() + "/Select").gameObject;
            // The highlight effect is created only when Select has no children, so repeated Init
            // calls don't stack copies.
            if (findSelect.transform.childCount == 0)
            {
                EffectManager.Instance.CreateEffect(
                    "WSUIeffect/WS_UI_xunbao_04",
                    findSelect,
                    0,
                    "BG_FirstEffect");
            }
            string vcolor = Utils.GetFellowNameColor(vCommTab.Quality);
            m_ItemList.transform.Find(i.ToString() + "/Name").GetComponent<UILabel>().text = vcolor + vCommTab.Name;
            m_ItemList.transform.Find(i.ToString() + "/Select").gameObject.SetActive(false);
        }

        PlayEffect();
    }

    /// <summary>
    /// Keeps the value for UpdateShowPanel and shows it; also refreshes the draw item count, which
    /// a draw may have changed.
    /// </summary>
    public void UpdateTreasureValue(int TreasureValue)
    {
        m_TreasureValueInt = TreasureValue;
        m_TreasureValue.text = TreasureValue.ToString();
        m_TreasureValue.gameObject.SetActive(true);
        UpdateCountShow();
    }

    public void UpdateCountShow()
    {
        // Shows how many of item 102500032 are in the backpack; the draw buttons check this same
        // item.
        int Count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500032);
        m_CountLabel.text = Count.ToString();
    }

    public void SelectItem(int ItemId, SMDEquipItem EquipItem, int AddTreasureMoney, int AddRuneMoney, int ItemCount)
    {
        nAddRuneMoney = AddRuneMoney;
        nAddTreasureMoney = AddTreasureMoney;
        IsStop = false;
        nNowSeat = 0;
        nEndItemId = ItemId;
        // Next(0, 1) can only return 0, so nNum is 3.
        nNum = example.Next(0, 1);
        nNum = nNum + 3;
        FB_CommonItem vEquipTab = FB_CommonItemProvider.Instance.GetDataById(ItemId);
        vShowItem = new CItem();
        // Class 4 items are shown from the server's equipment data, including its stars. Other
        // items get only an id and count, with -1 for stars.
        if (vEquipTab.ClassID == 4)
        {
            nStarNum = EquipItem.StarCount;
            vShowItem = new CItem(EquipItem);
        }
        else
        {
            nStarNum = -1;
            vShowItem.ItemId = ItemId;
            vShowItem.ItemCount = ItemCount;
        }
        AddAndProcessCoroutine(TreasureItemEff());
    }

    /// <summary>
    /// Flashes each slot's highlight for 0.01 s in child order, one slot at a time.
    /// </summary>
    public IEnumerator InitItemSelect()
    {
        for (int i = 0; i < m_ItemList.transform.childCount; i++)
        {
            m_ItemList.transform.Find(i.ToString() + "/Select").gameObject.SetActive(true);
            yield return new WaitForSeconds(0.01f);
            m_ItemList.transform.Find(i.ToString() + "/Select").gameObject.SetActive(false);
        }
    }

    public IEnumerator TreasureItemEff()
    {
        m_OneMask.SetActive(true);
        m_TenMask.SetActive(true);
        // i only grows when the highlight is at slot 0. With nNum 3, slot 0 sets i to 1 and then
        // to 2, giving two fast laps. The third pass through slot 0 sets i to 3 and starts the
        // slow phase.
        for (int i = 0; i <= nNum;)
        {
            if (IsStop)
                break;

            if (nNowSeat == 0)
                i++;
            if (nNum - i >= 1)
            {
                yield return new WaitForSeconds(0.05f);
                // Finds the previous slot with wraparound. For example, with 16 children and
                // nNowSeat 0, this is (16 + -1) % 16 = 15.
                int vIndex = (m_ItemList.transform.childCount + (nNowSeat - 1)) % m_ItemList.transform.childCount;
                m_ItemList.transform.Find(vIndex.ToString() + "/Select").gameObject.SetActive(false);
                m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(true);
                GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                nNowSeat++;
                nNowSeat = nNowSeat % m_ItemList.transform.childCount;
                // Looks ahead at the next slot; when it holds the prize, its index is stored in
                // nEndSeat for the slow phase.
                if (nNowSeat >= 0
                    &&
                    nNowSeat < vThisTab.ItemIDListLength
                    &&
                    nEndItemId == vThisTab.GetItemIDList(nNowSeat))
                    nEndSeat = nNowSeat;
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                int TempEndSet = nEndSeat;
                // Adds 16 when the end slot is below 4, so the distance from a high nNowSeat is
                // still small. For example, nEndSeat 2 becomes 18, and at nNowSeat 15 the gap is
                // 3.
                if (TempEndSet < 4)
                    TempEndSet = TempEndSet + 16;
                if (TempEndSet - nNowSeat <= 4)
                    yield return new WaitForSeconds(0.1f + (4 - (TempEndSet - nNowSeat)) * 0.05f);
                // The highlight stops on the first slot holding the prize id, lights it, and hands
                // over to ShowTreasureShowUI.
                if (nEndItemId == vThisTab.GetItemIDList(nNowSeat))
                {
                    int vIndex = (m_ItemList.transform.childCount + (nNowSeat - 1)) % m_ItemList.transform.childCount;
                    CItem vItem = new CItem();
                    vItem.ItemId = vThisTab.GetItemIDList(nNowSeat);
                    vItem.ItemCount = vThisTab.GetItemNumList(nNowSeat);
                    m_ItemList.transform.Find(vIndex.ToString() + "/Select").gameObject.SetActive(false);
                    m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(true);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                    AddAndProcessCoroutine(ShowTreasureShowUI());
                    break;
                }
                else
                {
                    int vIndex = (m_ItemList.transform.childCount + (nNowSeat - 1)) % m_ItemList.transform.childCount;
                    m_ItemList.transform.Find(vIndex.ToString() + "/Select").gameObject.SetActive(false);
                    m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(true);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(22012);
                    nNowSeat++;
                    nNowSeat = nNowSeat % m_ItemList.transform.childCount;
                }
            }
        }
        // Runs after a stop, a skip or the end of the loop, hiding the masks so the Bg buttons
        // work again.
        m_OneMask.SetActive(false);
        m_TenMask.SetActive(false);
    }
    #region ClickBtn
    public void OnClickOne(GameObject vObj)
	{
		IsStop = false;

		FB_ShopItem vShopTab = FB_ShopItemProvider.Instance.GetDataById(TreasureItemId);
		if(vShopTab==null)
			return;
		FB_CommonItem vItemTab = FB_CommonItemProvider.Instance.GetDataById(102500032);
		if(vItemTab==null)
			return;
		int Count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500032);
		// With no draw item left, the confirm box shows the item name, its price and a count of 1,
		// and its OK calls OnClickOk with 5.
		if (Count < 1)
		{
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7901, new object[] { vItemTab.Name, vShopTab.PayGold, 1 }), null, OnClickOk, null, 5);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            return;
		}
		OnClickOk(5);
	}

	public void OnClickTen(GameObject vObj)
	{
		IsStop = false;
		FB_ShopItem vShopTab = FB_ShopItemProvider.Instance.GetDataById(TreasureItemId);
		if(vShopTab==null)
			return;
		FB_CommonItem vItemTab = FB_CommonItemProvider.Instance.GetDataById(102500032);
		if(vItemTab==null)
			return;
		int Count = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500032);

		// A multi-draw needs 8 items. With 3 in the bag, 5 are missing, so the box shows 5 *
		// PayGold and a count of 5, and its OK sends type 6.
		if (Count < 8)
		{
            MessageBoxLogic.OpenOKCancelBox(StrDictionary.GetClientDictionaryString(7901, new object[] { vItemTab.Name, (8 - Count) * vShopTab.PayGold, 8 - Count }), null, OnClickOk, null, 6);
            GameManager.gameManager.SoundManager.PlaySoundEffect(22003);
            return;
		}

		OnClickOk(6);
	}

	/// <summary>
	/// param is the boxed draw type, 5 or 6, whether it comes from the confirm box or from a direct
	/// call.
	/// </summary>
	public void OnClickOk(object param)
	{
		CG_TreasureItem_Ask vTreasureMsg = new CG_TreasureItem_Ask();
		vTreasureMsg.Type = (int)param;
		NetworkSystem.Instance.SendMessage(vTreasureMsg);

        // Marks the treasure warehouse data as unsorted, since the draw adds items to it.
        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }

    public void OnClickShowItem(GameObject vObj)
    {
        // Stops TreasureItemEff at its next step and opens the result UI without waiting for the
        // animation.
        IsStop = true;
        UIManager.ShowUI(251, UpdateShowPanel);
        m_OneMask.SetActive(false);
        m_TenMask.SetActive(false);
    }

    public IEnumerator ShowTreasureShowUI()
    {
        // Leaves the final highlight visible for 0.7 s before it is cleared and the result UI
        // opens.
        yield return new WaitForSeconds(0.7f);

        // 结果出来后，删掉选中效果显示
        GameObject vRetSelect = m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject;
        vRetSelect.SetActive(false);

        UIManager.ShowUI(251, UpdateShowPanel);
    }

    /// <summary>
    /// Called when UI 251 opens. It sends one prize with its star count (-1 for non-equipment), the
    /// money gains, the treasure value and the constant 5.
    /// </summary>
    private void UpdateShowPanel(bool bSuccess, object[] param)
    {
        UpdateCountShow();
        // Both lists come from shared pools, so the panel that receives the event gets lists it
        // does not own.
        List<CItem> vList = MyListPool<CItem>.Get();
        vList.Clear();
        vList.Add(vShowItem);

        List<int> vIntList = MyListPool<int>.Get();

        vIntList.Add(nStarNum);
        CEventManager.Instance.FireEvent<List<CItem>, List<int>, int, int, int, int>
            (EEventType.Event_InitTreasureShowPanel, vList, vIntList, nAddTreasureMoney, nAddRuneMoney, m_TreasureValueInt, 5);
    }
    #endregion
    /// <summary>
    /// Each of the three effect roots gets one looping effect; the childCount check keeps repeat
    /// calls from adding more.
    /// </summary>
    public void PlayEffect()
    {
        if (m_PlayEffect1.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect(
                "WSUIeffect/WS_UI_ZBxunbao_01",
                m_PlayEffect1,
                0,
                "BG_FirstEffect"
                );
        }
        if (m_PlayEffect2.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect(
                "WSUIeffect/WS_UI_ZBxunbao_01",
                m_PlayEffect2,
                0,
                "BG_FirstEffect"
                );
        }
        if (m_PlayEffect3.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect(
                "WSUIeffect/WS_UI_ZBxunbao_01",
                m_PlayEffect3,
                0,
                "BG_FirstEffect"
                );
        }
    }
}
