/*
 * Renders one festival shop row tied to the five-star sign-in activity and sends purchase requests
 * for it. InitItem binds widgets, stores the row, fills the name and icons, and calls OnEcharge to
 * set the cost text, remaining count and button visibility. The activity type and the first
 * purchase counter id are fixed constants, and the remaining count is CanBuyNum minus the counter
 * at that id plus ItemIndex - 1. A click sends a single-unit purchase, or with ten or more
 * remaining opens FestivalByShopItemTipsCopy with the row data.
 */
using Shark;
using System.Collections.Generic;

public class FestivalShopItemCopy : ComponentBase
{
    public UILabel m_ItemName;
    public UILabel m_Cost;
    public UILabel m_ItemEchNum;
    public UIItemCtrl m_CostItem;
    public UIItemCtrl m_ShowItem;
    /// <summary>
    /// Item id displayed as the cost icon for rows priced in money.
    /// </summary>
    public const int ShopMoneyId = 150000009;

    public FestivalShopItemInfo vInfo;

    public UnityEngine.GameObject CanBtn;
    public UnityEngine.GameObject NoBtn;
    private UnityEngine.GameObject m_effectRoot;
    private UnityEngine.GameObject m_BuyTip;
    private int m_BitNum;
    private void SetAttributeList()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(9003);

        AttributeList Att = GetAttrList();
        List<UnityEngine.GameObject> mGameObjectList = Att.m_lstGameObj;
        m_CostItem = CheckAndAddComp<UIItemCtrl>(mGameObjectList[0]);
        m_ShowItem = CheckAndAddComp<UIItemCtrl>(mGameObjectList[1]);
        CanBtn = mGameObjectList[2];
        NoBtn = mGameObjectList[3];
        m_effectRoot = mGameObjectList[4];
        List<UILabel> mLabelList = Att.m_lstLabel;
        m_ItemName = mLabelList[0];
        m_Cost = mLabelList[1];
        // The third label is read without a count check, so the prefab must provide at least three
        // labels; OnEcharge writes to it unconditionally.
        m_ItemEchNum = mLabelList[2];

        UIEventListener.Get(CanBtn).onClick = EchargeBtn;

        // The tip panel is found by name four parents up the hierarchy and stays hidden until a
        // click needs it.
        m_BuyTip = transform.parent.parent.parent.parent.Find("ByShopItemTip").gameObject;
        m_BuyTip.SetActive(false);
        // The effect is added only when the root has no children, so repeated InitItem calls do
        // not stack effects.
        if (m_effectRoot.transform.childCount == 0)
        {
            EffectManager.Instance.CreateEffect("WSUIeffect/WS_UI_anniutishi_01_smaller", m_effectRoot, 0, "WS_UI_anniutishi_01_smaller");
        }

    }
    public void EchargeBtn(UnityEngine.GameObject go)
    {
        // The purchase counter sits at EMDI_ACTIVITY_FIVESTAR_SIGNIN_BEGIN_INDEX plus ItemIndex -
        // 1, so ItemIndex 1 reads the begin id itself. With CanBuyNum 10 and 3 bought, 7 remain
        // and the single-purchase path runs; ten or more remaining opens the tip panel.
        if (vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_FIVESTAR_SIGNIN_BEGIN_INDEX + vInfo.ItemIndex - 1) < 10)
        {
            // A negative ConsumMoney marks an item-priced row. If the bag holds fewer than
            // ConsumNum of that item, tip 2713 names it and nothing is sent.
            if (vInfo.ConsumMoney < 0 && GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId) < vInfo.ConsumNum)
            {
                FB_CommonItem ItemInfo = FB_CommonItemProvider.Instance.GetDataById(vInfo.ConsumItemId);
                MessageTipManager.ShowTips(2713, ItemInfo.Name);
                return;
            }
            // When GetCanContainerSize returns zero or less, tip 13050 is shown instead of
            // sending.
            if (GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() > 0)
            {
                CG_TimeLimitActivity_Ask vNetData = new CG_TimeLimitActivity_Ask();
                // The activity id is always the five-star sign-in type, and each request buys one
                // unit of ShopId.
                vNetData.TimeLimitActivityId = (int)ETriggerActivityype.ETA_FESTIVAL_FIVESTARSIGNIN;
                vNetData.SelectIndex = vInfo.ShopId;
                vNetData.BuyNum = 1;
                NetworkSystem.Instance.SendMessage(vNetData);
            }
            else
            {
                MessageTipManager.ShowTips(13050);
            }
        }
        else
        {
            FestivalByShopItemTipsCopy Tips = CheckAndAddComp<FestivalByShopItemTipsCopy>(m_BuyTip);
            m_BuyTip.SetActive(true);
            // Only the row is passed; the tip panel has no activity type or counter id argument.
            Tips.Init(vInfo);
        }


    }
    public void OnEcharge()
    {
        // Item-priced rows compare against the bag count of ConsumItemId, while the else branch
        // compares against the balance of money type ConsumMoney, read as a long.
        if (vInfo.ConsumMoney < 0)
        {
            int CurCount = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(vInfo.ConsumItemId);
            int CanBuyNum = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_FIVESTAR_SIGNIN_BEGIN_INDEX + vInfo.ItemIndex - 1);
            // Clamped so the label never shows a negative count when more were bought than
            // CanBuyNum.
            if (CanBuyNum < 0)
            {
                CanBuyNum = 0;
            }
            // The exchange button is shown only when a purchase remains and the player holds
            // enough; otherwise NoBtn replaces it.
            if (CanBuyNum <= 0 || vInfo.ConsumNum > CurCount)//可购买次数小于1或者商品数（需扣除数量）大于背包数量 兑换按钮不可点
            {
                CanBtn.SetActive(false);
                NoBtn.SetActive(true);
            }
            else
            {
                CanBtn.SetActive(true);
                NoBtn.SetActive(false);
            }
            // The cost reads have/need with NGUI color tags: red when short, e.g. 3/5, and
            // near-white otherwise.
            if (vInfo.ConsumNum > CurCount)//你物品数  小于 需扣除数量
            {
                var strbuilder = MyStrBuilder.Get();
                strbuilder.Append("[FF5D6B]");
                strbuilder.Append(CurCount);
                strbuilder.Append("/");
                strbuilder.Append(vInfo.ConsumNum);
                string s = strbuilder.ToString();
                MyStrBuilder.Recycle(strbuilder);
                m_Cost.text = s;
            }
            else
            {
                var strbuilder = MyStrBuilder.Get();
                strbuilder.Append("[FBFFFF]");
                strbuilder.Append(CurCount);
                strbuilder.Append("/");
                strbuilder.Append(vInfo.ConsumNum);
                string s = strbuilder.ToString();
                MyStrBuilder.Recycle(strbuilder);
                m_Cost.text = s;
            }

            m_ItemEchNum.text = CanBuyNum.ToString();
            if (CanBuyNum <= 0)
            {
                m_ItemEchNum.color = Utils.GetColorByString("FF5D6B");
            }

        }
        else
        {
            long nCurNum = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType(vInfo.ConsumMoney);
            int CanBuyNum = vInfo.CanBuyNum - GameManager.gameManager.MissionManager.Missions.GetMissionDataById(EMissionDataId.EMDI_ACTIVITY_FIVESTAR_SIGNIN_BEGIN_INDEX + vInfo.ItemIndex - 1);
            if (CanBuyNum < 0)
            {
                CanBuyNum = 0;
            }
            if (CanBuyNum <= 0 || vInfo.ConsumNum > nCurNum)//可购买次数小于1或者商品数（需扣除数量）大于物品数量 兑换按钮不可点
            {
                CanBtn.SetActive(false);
                NoBtn.SetActive(true);
            }
            else
            {
                CanBtn.SetActive(true);
                NoBtn.SetActive(false);
            }
            if (vInfo.ConsumNum > nCurNum)//你物品数  小于 需扣除数量
            {
                var strbuilder = MyStrBuilder.Get();
                strbuilder.Append("[FF5D6B]");
                strbuilder.Append(nCurNum);
                strbuilder.Append("/");
                strbuilder.Append(vInfo.ConsumNum);
                string s = strbuilder.ToString();
                MyStrBuilder.Recycle(strbuilder);
                m_Cost.text = s;
            }
            else
            {
                var strbuilder = MyStrBuilder.Get();
                strbuilder.Append("[FBFFFF]");
                strbuilder.Append(nCurNum);
                strbuilder.Append("/");
                strbuilder.Append(vInfo.ConsumNum);
                string s = strbuilder.ToString();
                MyStrBuilder.Recycle(strbuilder);
                m_Cost.text = s;
            }
            m_ItemEchNum.text = CanBuyNum.ToString();
            if (CanBuyNum <= 0)
            {
                m_ItemEchNum.color = Utils.GetColorByString("FF5D6B");
            }
        }
    }
    public void InitItem(FestivalShopItemInfo Info)
    {
        // Widgets are bound first, and vInfo is stored before OnEcharge reads it.
        SetAttributeList();
        vInfo = Info;
        FB_CommonItem ItemInfo = FB_CommonItemProvider.Instance.GetDataById(Info.ItemId);
        // If the item row is missing, the method stops before the name, counts and icons are set.
        if (ItemInfo == null)
        {
            return;
        }
        m_ItemName.text = ItemInfo.Name;
        OnEcharge();

        Games.Item.CItem cItem = new Games.Item.CItem();
        cItem.ItemId = vInfo.ItemId;
        m_ShowItem.ChangeItem(cItem, m_BitNum);
        m_ShowItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        // Money-priced rows show the fixed ShopMoneyId icon. Other rows show the consumed item,
        // with ItemShowGetPath and m_ShowGetPath set and a click handler that keeps the get path.
        if (vInfo.ConsumMoney > 0)
        {
            Games.Item.CItem cItemMoney = new Games.Item.CItem();
            cItemMoney.ItemId = ShopMoneyId;
            m_CostItem.ChangeItem(cItemMoney, m_BitNum);
            m_CostItem.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        else
        {
            Games.Item.CItem cConsumItem = new Games.Item.CItem();
            cConsumItem.ItemShowGetPath = true;
            cConsumItem.ItemId = vInfo.ConsumItemId;
            m_CostItem.ChangeItem(cConsumItem, m_BitNum);
            m_CostItem.m_ShowGetPath = true;
            m_CostItem.SetBtnOnClickNoneBtn();

        }

    }
}
