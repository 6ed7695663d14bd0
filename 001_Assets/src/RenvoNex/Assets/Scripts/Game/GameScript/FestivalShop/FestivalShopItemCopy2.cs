/*
 * Drives one row of the festival exchange shop. InitItem binds the row's widgets, stores the entry
 * info in vInfo, fills the name and item icons and then calls OnEcharge. OnEcharge draws the cost
 * text, the remaining-count label and which of the two buttons is visible. It reads only vInfo,
 * the backpack or money pool and a mission counter, so the shop list can re-run it on refresh.
 * Clicking the enabled button runs EchargeBtn, which either sends a one-unit exchange request or
 * opens the shared purchase tip panel.
 */
using Games.Item;
using Shark;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class FestivalShopItemCopy2 : ComponentBase
{
    public UILabel m_ItemName;
    public UILabel m_Cost;
    public UILabel m_ItemEchNum;
    public UIItemCtrl m_CostItem;
    public UIItemCtrl m_ShowItem;
    public FestivalShopItemInfo vInfo;
    /// <summary>
    /// Item id shown as the cost icon when the entry is paid in money (ConsumMoney &gt; 0) rather
    /// than with an item.
    /// </summary>
    public const int ShopMoneyId = 150000009;
    public GameObject CanBtn;
    public GameObject NoBtn;
    GameObject m_effectRoot;
    private GameObject m_BuyTip;
    /// <summary>
    /// Tip-option bit mask for shop items, fetched in SetAttributeList and passed to every
    /// ChangeItem call.
    /// </summary>
    private int m_BitNum;

    /// <summary>
    /// Binds widgets by fixed index, so the prefab's AttributeList order (five objects, three
    /// labels) must match. It runs on every InitItem, and the click handler is assigned with '=',
    /// so it is replaced rather than stacked.
    /// </summary>
    private void SetAttributeList()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(SharkItemShowType.SIST_ShopItem);
        AttributeList list = GetAttrList();
        List<GameObject> goList = list.m_lstGameObj;
        m_CostItem = this.CheckAndAddComp<UIItemCtrl>(goList[0], true);
        m_ShowItem = this.CheckAndAddComp<UIItemCtrl>(goList[1], true);
        CanBtn = goList[2];
        NoBtn = goList[3];
        m_effectRoot = goList[4];
        List<UILabel> labelList = list.m_lstLabel;
        m_ItemName = labelList[0];
        m_Cost = labelList[1];
        m_ItemEchNum = labelList[2];
        UIEventListener.Get(CanBtn).onClick = EchargeBtn;
        // Walks four parents up to reach a sibling named ByShopItemTip. If the row does not sit at
        // that depth, Find returns null and reading .gameObject throws.
        m_BuyTip = transform.parent.parent.parent.parent.Find("ByShopItemTip").gameObject;
        m_BuyTip.SetActive(false);

        // The hint effect is created only once, so re-initializing a reused row does not stack
        // effect instances.
        if (m_effectRoot.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_smaller", m_effectRoot, 0, "WS_UI_anniutishi_01_smaller");
        }
    }

    public void EchargeBtn(GameObject go)
    {
        // The mission counter at emBackPackItemAddCapacity_3 plus (ItemIndex - 1) is subtracted
        // from CanBuyNum to get the remaining count. For example, CanBuyNum 15 with a counter of 8
        // leaves 7, which is under 10 and sends the request directly. A counter of 3 leaves 12,
        // which opens the tip panel instead.
        if (vInfo.CanBuyNum - (int)(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.emBackPackItemAddCapacity_3 + vInfo.ItemIndex - 1))) < 10)
        {
            int nNeedItemNum = vInfo.ConsumNum;
            // Only item-priced entries (ConsumMoney < 0) have their owned amount checked here;
            // money-priced entries go straight to the backpack check.
            if (vInfo.ConsumMoney < 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) < nNeedItemNum)    // 检查数量是否足够
            {
                FB_CommonItem commonItem = FB_CommonItemProvider.Instance.GetDataById(vInfo.ConsumItemId);
                // Falls back to an empty name when the cost item has no config row.
                MessageTipManager.ShowTips(EStringTableDefs.emPartner_RandomCard_ItemEnough, commonItem != null ? commonItem.Name : string.Empty);
                return;
            }
            // At least one free backpack slot is required before sending, and the request always
            // asks for BuyNum 1.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)    // 检查背包容量
            {
                FestivalShopItemInfo info = vInfo;
                CG_TimeLimitActivity_Ask activity = new CG_TimeLimitActivity_Ask();
                activity.TimeLimitActivityId = (int)ETriggerActivityype.ETAT_FestivalExchangeTreasure2;
                // SelectIndex carries the entry's ShopId, not its position in the list.
                activity.SelectIndex = info.ShopId;
                activity.BuyNum = 1;
                NetworkSystem.Instance.SendMessage(activity);
            }
            else
            {
                MessageTipManager.ShowTips(EStringTableDefs.emCountLimit_SillBackpackSellItemNum);
            }
        }
        else
        {
            // The tip component is added on demand to the shared ByShopItemTip object, shown, and
            // then initialized with this entry.
            FestivalByShopItemTipsCopy2 byShopItemTips = this.CheckAndAddComp<FestivalByShopItemTipsCopy2>(m_BuyTip, true);
            m_BuyTip.SetActive(true);
            byShopItemTips.Init(vInfo);
        }
    }

    /// <summary>
    /// Recomputes the remaining count and whether the player can afford the entry. Both branches do
    /// the same work. The only difference is where the owned amount comes from: the backpack for
    /// item costs (ConsumMoney &lt; 0), or the money pool keyed by ConsumMoney otherwise.
    /// </summary>
    public void OnEcharge()
    {
        if (vInfo.ConsumMoney < 0)
        {
            int CurrenNum = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId);
            int CurBuyNum = vInfo.CanBuyNum - (int)(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.emBackPackItemAddCapacity_3 + vInfo.ItemIndex - 1)));
            // Clamps the count so that an over-used counter displays 0 instead of a negative
            // number.
            if (CurBuyNum < 0)
            {
                CurBuyNum = 0;
            }
            // The buy button shows only when at least one purchase remains and the owned amount
            // covers ConsumNum. For example, owning 3 with ConsumNum 5 swaps in NoBtn.
            if (CurBuyNum <= 0 || vInfo.ConsumNum > CurrenNum)
            {
                CanBtn.SetActive(false);
                NoBtn.SetActive(true);
            }
            else
            {
                CanBtn.SetActive(true);
                NoBtn.SetActive(false);
            }
            // The cost text reads owned/needed, e.g. 3/5, with one color prefix when short and a
            // different one when enough is owned.
            if (vInfo.ConsumNum > CurrenNum)
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("[FF5D6B]");
                sb.Append(CurrenNum);
                sb.Append("/");
                sb.Append(vInfo.ConsumNum);
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_Cost.text = str;
            }
            else
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("[FBFFFF]");
                sb.Append(CurrenNum);
                sb.Append("/");
                sb.Append(vInfo.ConsumNum);
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_Cost.text = str;
            }
            m_ItemEchNum.text = CurBuyNum.ToString();
            // Only a zero count changes the label color; this method never sets it back.
            if (CurBuyNum <= 0)
            {
                m_ItemEchNum.color = Utils.GetColorByString("FF5D6B", false);
            }
        }
        else
        {
            // The money balance is a long, so the comparison with ConsumNum and the owned/needed
            // text both use the 64-bit value.
            long CurrenNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vInfo.ConsumMoney);
            int CurBuyNum = vInfo.CanBuyNum - (int)(GameManager.gameManager.MissionManager.Missions.GetMissionDataById((EMissionDataId)((int)EMissionDataId.emBackPackItemAddCapacity_3 + vInfo.ItemIndex - 1)));
            if (CurBuyNum < 0)
            {
                CurBuyNum = 0;
            }
            if (CurBuyNum <= 0 || vInfo.ConsumNum > CurrenNum)
            {
                CanBtn.SetActive(false);
                NoBtn.SetActive(true);
            }
            else
            {
                CanBtn.SetActive(true);
                NoBtn.SetActive(false);
            }
            if (vInfo.ConsumNum > CurrenNum)
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("[FF5D6B]");
                sb.Append(CurrenNum);
                sb.Append("/");
                sb.Append(vInfo.ConsumNum);
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_Cost.text = str;
            }
            else
            {
                StringBuilder sb = MyStrBuilder.Get();
                sb.Append("[FBFFFF]");
                sb.Append(CurrenNum);
                sb.Append("/");
                sb.Append(vInfo.ConsumNum);
                string str = sb.ToString();
                MyStrBuilder.Recycle(sb);
                m_Cost.text = str;
            }
            m_ItemEchNum.text = CurBuyNum.ToString();
            if (CurBuyNum <= 0)
            {
                m_ItemEchNum.color = Utils.GetColorByString("FF5D6B", false);
            }
        }
    }
    /// <summary>
    /// SetAttributeList must run first because every widget used below is bound there. If the item
    /// has no config row, the method returns after storing vInfo and leaves the name, cost and
    /// buttons as they were.
    /// </summary>
    public void InitItem(FestivalShopItemInfo Info)
    {
        SetAttributeList();
        vInfo = Info;
        FB_CommonItem cfg = FB_CommonItemProvider.Instance.GetDataById(Info.ItemId);
        if (cfg == null)
        {
            return;
        }
        m_ItemName.text = cfg.Name;
        OnEcharge();
        CItem ShowItem = new CItem();
        ShowItem.ItemId = vInfo.ItemId;
        m_ShowItem.ChangeItem(ShowItem, m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        m_ShowItem.m_IsNeedSound = true;
        // A ConsumMoney above zero shows the fixed ShopMoneyId icon. Otherwise, including zero,
        // the consumed item is shown with its get-path enabled.
        if (vInfo.ConsumMoney > 0)
        {
            CItem CostItem = new CItem();
            CostItem.ItemId = ShopMoneyId;
            m_CostItem.ChangeItem(CostItem, m_BitNum);
            m_CostItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        else
        {
            CItem CostItem = new CItem();
            CostItem.ItemShowGetPath = true;
            CostItem.ItemId = vInfo.ConsumItemId;
            m_CostItem.ChangeItem(CostItem, m_BitNum);
            m_CostItem.m_ShowGetPath = true;
            m_CostItem.SetBtnOnClickNoneBtn();
        }
        m_CostItem.m_IsNeedSound = true;
    }
}
