/*
 * Drives a reward-wheel panel. On enable it asks the server to open the panel and subscribes to a
 * selection event and a treasure-value event. Init picks a level-appropriate table and fills the
 * slots under m_ItemList with its items. When the server reports a result through SelectItem, the
 * TreasureItemEff coroutine steps a highlight around the slots, slows near the reported item and
 * then opens TreasureShowUI, whose callback forwards the reward. The three draw buttons only send
 * requests. The masks shown during a spin let a click cut the animation short through the shared
 * IsStop flag.
 */
using Common;
using Games.Item;
using Shark;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class ItemTreasurePanel : ComponentBase
{
    [HideInInspector]
    public GameObject m_ItemList;
    [HideInInspector]
    public UILabel m_TreasureValue;
    [HideInInspector]
    public GameObject m_PlayEffect1;
    [HideInInspector]
    public GameObject m_PlayEffect2;
    [HideInInspector]
    public GameObject m_OneMask;
    [HideInInspector]
    public GameObject m_TenMask;
    [HideInInspector]
    public GameObject m_FiftyMask;
    [HideInInspector]
    public GameObject m_ParentForGoldItem;
    [HideInInspector]
    public GameObject m_GoldItem;
    [HideInInspector]
    public UILabel m_CountLabel;

    /// <summary>
    /// Only used in SelectItem, where Next(0, 1) has an exclusive upper bound and so always returns
    /// 0.
    /// </summary>
    private System.Random example= new System.Random();

    private int nEndItemId = 0; //记住要停到哪个道具去
    private int nNum = 0; //记住要转几圈
    private int nNowSeat = 0; //记住现在走到哪个位置了
    /// <summary>
    /// Star count forwarded to the show panel; -1 for items that are not equipment.
    /// </summary>
    private int nStarNum = 0;

    /// <summary>
    /// Slot index holding the target item, found during the fast phase of the spin; stays -1 until
    /// that slot is passed.
    /// </summary>
    private int nEndSeat = -1; //记住要走到哪个位置处

    /// <summary>
    /// Set by a mask click so the running spin breaks out at its next loop check; cleared by
    /// SelectItem and the draw buttons.
    /// </summary>
    private bool IsStop;

    /// <summary>
    /// Single reward handed to the show panel by UpdateShowPanel.
    /// </summary>
    private CItem vShowItem = new CItem();

    /// <summary>
    /// Shop row whose PayGold is the per-draw price when the player lacks enough draw items.
    /// </summary>
    private const int TreasureItemId = 1000010;

    /// <summary>
    /// Values from the last SelectItem event, passed through unchanged to the show panel.
    /// </summary>
    private int nAddTreasureMoney = 0;
    private int nAddRuneMoney = 0;

    //处理每个等级对应不同的表
    FB_HuanLeXunBao vThisTab = null;

    private int m_TreasureValueInt = 0;  //珍宝值
    private int m_BitNum = 0; //绑定图标角标

    private UISlider slider;
    private UILabel sliderProgress;
    private GameObject sliderEffect;

    private UILabel m_money1;
    private UILabel m_money2;
    private UILabel m_money3;

    private GameObject oneBtnSpMoney;
    private GameObject oneBtnSpTicket;

    private GameObject tenBtnSpMoney;
    private GameObject tenBtnSpTicket;

    private GameObject fiftyBtnSpMoney;
    private GameObject fiftyBtnSpTicket;

    /// <summary>
    /// Binds the inspector list by position, so the indices must match the prefab's list order.
    /// Subscription and the open request happen here before Init fills the slots.
    /// </summary>
    public override void Awake()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6301);
        AttributeList oList = this.GetAttrList();
        List<GameObject> objList = oList.m_lstGameObj;
        this.m_ItemList = objList[0];
        this.m_TreasureValue = objList[1].GetComponent<UILabel>();
        this.m_PlayEffect1 = objList[2];
        this.m_OneMask = objList[3];
        this.m_TenMask = objList[4];
        // Index 9 is not in sequence with the other masks; indices 5 to 8 are taken below.
        this.m_FiftyMask = objList[9];
        this.m_ParentForGoldItem = objList[5];
        this.m_GoldItem = objList[6];
        this.m_PlayEffect2 = objList[7];
        slider = objList[8].GetComponent<UISlider>();
        oneBtnSpMoney = objList[10];
        oneBtnSpTicket = objList[11];
        tenBtnSpMoney = objList[12];
        tenBtnSpTicket = objList[13];
        fiftyBtnSpMoney = objList[14];
        fiftyBtnSpTicket = objList[15];
        sliderEffect = objList[16];
        GameObject helpTips = objList[17];
        UIEventListener.Get(helpTips).onClick = OnHelpClick;

        m_CountLabel = oList.m_lstLabel[0];
        sliderProgress = oList.m_lstLabel[1];
        m_money1 = oList.m_lstLabel[2];
        m_money2 = oList.m_lstLabel[3];
        m_money3 = oList.m_lstLabel[4];

        // Each draw button is the "Bg" sibling of its mask. The mask itself, shown only while
        // spinning, takes clicks to skip the animation.
        GameObject btn = m_OneMask.transform.parent.Find("Bg").gameObject;
        UIEventListener.Get(btn).onClick = OnClickOne;

        GameObject oneMask = m_OneMask;
        UIEventListener.Get(oneMask).onClick = OnClickShowItem;

        btn = m_TenMask.transform.parent.Find("Bg").gameObject;
        UIEventListener.Get(btn).onClick = OnClickTen;

        GameObject tenMask = m_TenMask;
        UIEventListener.Get(tenMask).onClick = OnClickShowItem;

        btn = m_FiftyMask.transform.parent.Find("Bg").gameObject;
        UIEventListener.Get(btn).onClick = OnClickFifty;

        GameObject fiftyMask = m_FiftyMask;
        UIEventListener.Get(fiftyMask).onClick = OnClickShowItem;
        // Called directly so the open request goes out and handlers are registered before Init
        // runs.
        this.OnEnable();

        Init();
    }

    public override void OnEnable()
    {
        this.OnShow();

        // Handlers stay registered until OnDisable or OnDestroy removes them with the same
        // signatures.
        CEventManager.Instance.RegisterEvent<int, SMDEquipItem, int, int, int>(
            EEventType.Event_TreasureItemSelect, this.SelectItem);
        CEventManager.Instance.RegisterEvent<int>(
            EEventType.Event_UpdateTreasureValue, this.UpdateTreasureValue);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int, SMDEquipItem, int, int, int>(
            EEventType.Event_TreasureItemSelect, this.SelectItem);
        CEventManager.Instance.UnRegisterEvent<int>(
            EEventType.Event_UpdateTreasureValue, this.UpdateTreasureValue);
    }

    public override void OnDestroy()
    {
        this.OnDisable();
    }

    /// <summary>
    /// Resets the page index in the shared player data, then asks the server to open the panel.
    /// </summary>
    public void OnShow()
    {
        GameManager.gameManager.PlayerDataPool.HunJiangXunBaoPage = -1;

        CG_OpenTreasureItemPanel_Ask pQuest = new CG_OpenTreasureItemPanel_Ask();
        pQuest.Type = 1;
        NetworkSystem.Instance.SendMessage(pQuest);
    }

    /// <summary>
    /// Refreshes counts and prices, chooses vThisTab, fills the item slots, starts the background
    /// effects and plays a one-pass highlight sweep.
    /// </summary>
    private void Init()
    {
        UpdateCountShow();
        InitMoneyShow();

        List<FB_HuanLeXunBao> tables = FB_HuanLeXunBaoProvider.Instance.ListData;
        if (tables != null && tables.Count > 0)
        {
            // The first non-null table is always taken. Later ones replace it while ModelTypeId
            // does not exceed the player level, and the loop stops at the first that does. With
            // ModelTypeIds 1, 30 and 60 at level 45, the table with 30 is kept. This assumes rows
            // are in ascending level order.
            for (int i = 0; i < tables.Count; i++)
            {
                FB_HuanLeXunBao table = tables[i];
                if (table != null)
                {
                    if (vThisTab == null)
                    {
                        vThisTab = table;
                        continue;
                    }
                    int nLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
                    if (table.ModelTypeId > nLevel)
                        break;
                    vThisTab = table;
                }
            }

            if (vThisTab == null)
                return;

            // Slot i shows item i of the table with its configured count. The star count comes
            // from the equipment table when the id is found there, otherwise it is 0.
            for (int i = 0; i < vThisTab.ItemIDListLength; i++)
            {
                int nStarCount = 0;
                FB_EquipAttr eqDT = FB_EquipAttrProvider.Instance.GetDataById(vThisTab.GetItemIDList(i));
                if (eqDT != null)
                {
                    nStarCount = eqDT.StarCount;
                }

                CItem pItem = new CItem();
                pItem.ItemId = vThisTab.GetItemIDList(i);
                pItem.StartCount = nStarCount;
                pItem.ItemCount = vThisTab.GetItemNumList(i);
                // An id missing from the common item table ends Init early, so later slots, the
                // effects and the sweep are skipped.
                if (FB_CommonItemProvider.Instance.GetDataById(vThisTab.GetItemIDList(i)) == null)
                    return;

                // Slots 0 and 5 have an extra "GameObject" node in their hierarchy, so their item
                // control sits one level deeper.
                if (i == 0 || i == 5)
                {
                    CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/GameObject/SquareItemBig").gameObject).ChangeItem(pItem, m_BitNum);
                    CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/GameObject/SquareItemBig").gameObject).SetBtnOnClickNoneBtnAndNoneGetPath();
                }
                else
                {
                    CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/SquareItemBig").gameObject).ChangeItem(pItem, m_BitNum);
                    CheckAndAddComp<UIItemCtrl>(m_ItemList.transform.Find(i.ToString() + "/SquareItemBig").gameObject).SetBtnOnClickNoneBtnAndNoneGetPath();
                }

                m_ItemList.transform.Find(i.ToString() + "/Select").gameObject.SetActive(false); //全部关闭显示
            }


        }

        // Safe to repeat, because PlayEffect creates each effect only when its parent is empty.
        PlayEffect();


        this.AddAndProcessCoroutine(InitItemSelect()); //初始化时有个动画
    }

    //珍宝值
    public void UpdateTreasureValue(int TreasureValue)
    {
        // Fills the slider with the value as a share of the threshold in client config row 6000; a
        // NaN result is shown as empty. The label reads "value/threshold" and the slider effect
        // shows only for a nonzero value. Counts and prices are refreshed as well.
        m_TreasureValueInt = TreasureValue;
        FB_ClientConfig dt = FB_ClientConfigProvider.Instance.GetDataById(6000);
        float value = m_TreasureValueInt / dt.Param;
        if (float.IsNaN(value))
        {
            value = 0;
        }
        slider.value = value;
        StringBuilder builder = MyStrBuilder.Get();
        builder.Append(m_TreasureValueInt);
        builder.Append("/");
        builder.Append(dt.Param);
        string value2 = builder.ToString();
        MyStrBuilder.Recycle(builder);
        sliderProgress.text = value2;
        sliderEffect.SetActive(TreasureValue != 0);

        UpdateCountShow();
        InitMoneyShow();
    }

    //道具数量
    public void UpdateCountShow()
    {
        // Shows how many draw items of id 102500014 are in the backpack; also called from
        // UpdateShowPanel after a draw.
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500014);
        m_CountLabel.text = itemCount.ToString();
    }

    /// <summary>
    /// Each button shows its cost in draw items when the player holds enough, and gold otherwise.
    /// With 12 items and a PayGold of 200, the labels read 1, 10 and 45 × 200 = 9000. The third
    /// button uses 45 draws, not fifty. If either table row is missing, the labels keep their old
    /// text.
    /// </summary>
    private void InitMoneyShow()
    {
        int itemCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(102500014);
        FB_ShopItem vDT = FB_ShopItemProvider.Instance.GetDataById(TreasureItemId);
        if (vDT == null)
            return;

        if (FB_CommonItemProvider.Instance.GetDataById(102500014) == null)
            return;

        int all1 = 1;

        if (itemCount < 1)
        {
            all1 = vDT.PayGold;

        }

        oneBtnSpMoney.SetActive(itemCount < 1);
        oneBtnSpTicket.SetActive(itemCount >= 1);


        int all10 = 10;

        if (itemCount < 10)
        {

            all10 = 10 * vDT.PayGold;
        }

        tenBtnSpMoney.SetActive(itemCount < 10);
        tenBtnSpTicket.SetActive(itemCount >= 10);


        int all50 = 45;

        if (itemCount < 45)
        {

            all50 = 45 * vDT.PayGold;
        }

        fiftyBtnSpMoney.SetActive(itemCount < 45);
        fiftyBtnSpTicket.SetActive(itemCount >= 45);

        m_money1.text = all1.ToString();
        m_money2.text = all10.ToString();
        m_money3.text = all50.ToString();
    }

    /// <summary>
    /// Handles the server's draw result: stores what the show panel needs, resets the spin to slot
    /// 0 and starts TreasureItemEff.
    /// </summary>
    public void SelectItem(int ItemId, SMDEquipItem EquipItem, int AddTreasureMoney, int AddRuneMoney, int ItemCount)
    {
        nAddRuneMoney = AddRuneMoney;
        nAddTreasureMoney = AddTreasureMoney;
        IsStop = false;
        nNowSeat = 0;
        // Any id in this range stops the wheel on table slot 7 rather than on its own id.
        if (ItemId >= 103040501 && ItemId <= 103040506)
        {
            nEndItemId = vThisTab.GetItemIDList(7);
        }
        else
        {
            nEndItemId = ItemId;
        }

        // nNum is always 3: the spin ends on the third pass over slot 0.
        nNum = example.Next(0, 1);
        nNum = nNum + 3;

        FB_CommonItem vItemDT = FB_CommonItemProvider.Instance.GetDataById(ItemId);

        vShowItem = new CItem();
        // Class 4 is treated as equipment and copied from the server's equipment data with its
        // stars. Any other item keeps only its id and count.
        if (vItemDT.ClassID == 4)
        {
            this.nStarNum = EquipItem.StarCount;
            vShowItem = new CItem(EquipItem);

        }
        else
        {

            this.nStarNum = (-1);
            vShowItem.ItemId = ItemId;
            vShowItem.ItemCount = ItemCount;
        }

        this.AddAndProcessCoroutine(TreasureItemEff());
    }


    /// <summary>
    /// Lights each slot for 0.01 s in turn; assumes the children are named "0" to childCount - 1.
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


    //一开始是一格一格动的，，而且停止用于显示停止了还转动的情况~由于是用了Coroutine 协同。所以不会立即消失
    public IEnumerator TreasureItemEff()
    {
        // Masks cover the buttons during the spin, so a click skips the animation instead of
        // starting another draw.
        m_OneMask.SetActive(true);

        m_TenMask.SetActive(true);
        m_FiftyMask.SetActive(true);
        // i counts arrivals at slot 0 and grows only there, so the loop has no increment. The fast
        // phase runs while nNum - i is at least 1. Once i reaches nNum, the slow phase runs until
        // the target slot is lit.
        for (int i = 0; i <= nNum; )
        {

            // Turns off both the previous and current highlights so nothing stays lit after a
            // skip.
            if (IsStop == true)
            {
                int nTmp123 = nNowSeat - 1;
                if (nTmp123 == -1)
                {
                    nTmp123 = m_ItemList.transform.childCount - 1;
                }
                m_ItemList.transform.Find(nTmp123.ToString() + "/Select").gameObject.SetActive(false);

                m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(false);

                break;
            }
            if (nNowSeat == 0)
            {
                i++;
            }
            if (nNum - i >= 1)
            {
                //如果还可以转动，那么就一格一格的变换
                yield return new WaitForSeconds(0.05f);
                // Moving back from slot 0 wraps to the last child, so the previous highlight is
                // cleared.
                int nTmp = nNowSeat - 1;
                if (nTmp == -1)
                {
                    nTmp = m_ItemList.transform.childCount - 1;
                }
                m_ItemList.transform.Find(nTmp.ToString() + "/Select").gameObject.SetActive(false);

                m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(true);

                GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundList.BTN_COMMON_SURE);

                nNowSeat += 1;
                nNowSeat = nNowSeat % m_ItemList.transform.childCount;
                // The bound check keeps GetItemIDList in range when there are more children than
                // table items. If the target appears twice, the last match seen wins.
                if (nNowSeat >= 0 && nNowSeat < vThisTab.ItemIDListLength && nEndItemId == vThisTab.GetItemIDList(nNowSeat))
                {
                    nEndSeat = nNowSeat;
                }
            }
            else
            {
                // 开始停止了停止动态
                yield return new WaitForSeconds(0.1f); //等这个转完了 才能停下来了

                // The slow phase waits 0.1 s per step, plus up to 0.2 s more within four steps of
                // the target. An end seat below 4 is shifted by 16 so slots just past 0 still
                // count as close. For example, with nEndSeat 6 and nNowSeat 3, the gap is 3 and
                // the extra wait is 0.1 + 1 × 0.05 = 0.15 s. At the target, the gap is 0 and the
                // extra wait is 0.1 + 0.2 = 0.3 s.
                int EndSeat = nEndSeat;
                if (EndSeat < 4)
                {
                    EndSeat += 16;
                }
                if (EndSeat - nNowSeat <= 4)
                {
                    yield return new WaitForSeconds(0.1f + (4 - (EndSeat - nNowSeat)) * 0.05f);

                }

                // The stop is decided by item id at the current slot, not by nEndSeat, so the
                // first slot holding the target id ends the spin.
                if (nEndItemId == vThisTab.GetItemIDList(nNowSeat))
                {
                    int nTmp = nNowSeat - 1;
                    if (nTmp == -1)
                    {
                        nTmp = m_ItemList.transform.childCount - 1;
                    }

                    m_ItemList.transform.Find(nTmp.ToString() + "/Select").gameObject.SetActive(false);

                    m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(true);

                    GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundList.BTN_COMMON_SURE);


                    this.AddAndProcessCoroutine(ShowTreasureShowUI());//出现停止
                    break;

                }
                else
                {
                    // Not yet at the target: light this slot and step on, wrapping at childCount.
                    int nTmp = nNowSeat - 1;
                    if (nTmp == -1)
                    {
                        nTmp = m_ItemList.transform.childCount - 1;
                    }
                    m_ItemList.transform.Find(nTmp.ToString() + "/Select").gameObject.SetActive(false);

                    m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(true);
                    GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSoundList.BTN_COMMON_SURE);

                    nNowSeat += 1;
                    nNowSeat = nNowSeat % m_ItemList.transform.childCount;
                }
            }
        }




        // Reached after a skip, after a stop or when the loop condition ends.
        m_OneMask.SetActive(false);
        m_TenMask.SetActive(false);
        m_FiftyMask.SetActive(false);
    }

    /// <summary>
    /// The draw buttons only send a request with a type code. The result comes back through the
    /// selection event and SelectItem.
    /// </summary>
    public void OnClickOne(GameObject vObj)
    {

        IsStop = false;

        CG_Level2PwdShow pquest = new CG_Level2PwdShow();
        pquest.type = 14;
        NetworkSystem.Instance.SendMessage(pquest);

    }
    public void OnClickTen(GameObject vObj)
    {

        IsStop = false;

        CG_Level2PwdShow pquest = new CG_Level2PwdShow();
        pquest.type = 13;
        NetworkSystem.Instance.SendMessage(pquest);

    }

    public void OnClickFifty(GameObject vObj)
    {

        IsStop = false;

        CG_Level2PwdShow pquest = new CG_Level2PwdShow();
        pquest.type = 12;
        NetworkSystem.Instance.SendMessage(pquest);

    }

    /// <summary>
    /// Opens a help box; the text entry's literal "\n" sequences become real line breaks.
    /// </summary>
    private void OnHelpClick(GameObject vObj)
    {
        string helpTip = StrDictionary.GetClientDictionaryString(13080);
        HelpTipsUI.OpenWaitBox(StrDictionary.GetClientDictionaryString(13078).Replace("\\n", "\n"), helpTip);
    }

    /// <summary>
    /// Skips the spin: the running coroutine stops at its next loop check, and the show panel opens
    /// at once with the already-known reward.
    /// </summary>
    public void OnClickShowItem(GameObject vObj)
    {
        IsStop = true;
        UIManager.ShowUI(UIInfo.TreasureShowUI, UpdateShowPanel);
        m_OneMask.SetActive(false);
        m_TenMask.SetActive(false);
        m_FiftyMask.SetActive(false);
    }

    /// <summary>
    /// Keeps the winning slot lit for 0.7 s before clearing it and opening the show panel.
    /// </summary>
    public IEnumerator ShowTreasureShowUI()
    {
        yield return new WaitForSeconds(0.7f);

        m_ItemList.transform.Find(nNowSeat.ToString() + "/Select").gameObject.SetActive(false);
     

        UIManager.ShowUI(UIInfo.TreasureShowUI, UpdateShowPanel);
     
    }


    /// <summary>
    /// Runs whether or not bSuccess is set. It sends a one-item list and a matching star list,
    /// taken from pools, along with the stored money values, the current treasure value and 0.
    /// </summary>
    private void UpdateShowPanel(bool bSuccess, object[] param)
    {
        UpdateCountShow();

        List<CItem> items = MyListPool<CItem>.Get();
        items.Clear();
        items.Add(vShowItem);

        List < int > starNums = MyListPool<int>.Get();
        starNums.Add(nStarNum);

        CEventManager.Instance.FireEvent(EEventType.Event_InitTreasureShowPanel, items, starNums, nAddTreasureMoney, nAddRuneMoney, m_TreasureValueInt, 0);
    }

    /// <summary>
    /// param must be a boxed int, or the cast throws. Sends it as the request type and marks the
    /// warehouse data as unsorted.
    /// </summary>
    public void OnClickOk(System.Object param)
    {
        CG_TreasureItem_Ask pQuest = new CG_TreasureItem_Ask();
        pQuest.Type = (int)param;
        NetworkSystem.Instance.SendMessage(pQuest);
        GameManager.gameManager.PlayerDataPool.TreasureWarehouseData.IsSort = false;
    }

    /// <summary>
    /// The childCount checks stop repeated Init calls from stacking duplicate effects under the
    /// same parent.
    /// </summary>
    public void PlayEffect()
    {
        if (m_PlayEffect1.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_01", m_PlayEffect1, 0, "BG_FirstEffect", -1, null, false);
        }

        if (m_PlayEffect2.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_xunbao_01", m_PlayEffect2, 0, "BG_FirstEffect", -1, null, false);
        }
    }
}
