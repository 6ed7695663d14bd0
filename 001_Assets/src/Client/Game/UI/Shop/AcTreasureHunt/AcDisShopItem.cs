/*
 * Shows one discounted shop row from an FB_AncientSealShopItem table entry: its item icon,
 * discount badge, original and current price with money icons, and remaining purchase count. Init
 * fills the row and must run before a buy click does anything; InitInspector and InitVar are
 * called from Awake and bind the widgets that Init writes to. A buy click runs the limit, money
 * and flag checks in CanBuyItem and then sends a purchase of one unit. A purchase event carrying
 * this row's id redraws only the limit label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Shark;
using System.Text;

class AcDisShopItem : ComponentBase
{
    private GameObject   m_ItemRoot;
    private GameObject   m_ItemCtrl;
    private GameObject   m_SprDisBg;

    private UIGrid       m_Grid;

    private UILabel      m_LabDis;
    private UILabel      m_LabBuyLimit;
    private UILabel      m_LabOriginalCost;
    private UILabel      m_LabCurCost;
    private UILabel      m_LabName;

    private UISprite     m_SprOriginalCost;
    private UISprite     m_SprCurCost;

    /// <summary>
    /// Row currently displayed; a null row blocks buying, and UpdateBuyInfo ignores events until
    /// Init sets it.
    /// </summary>
    private FB_AncientSealShopItem vCurTab;

    /// <summary>
    /// Display bits for the shop context, passed to the item control when the icon is drawn.
    /// </summary>
    private int          m_BitNum;

    public override void Awake()
    {
        InitInspector();
        InitVar();

        // Subscribes to purchase events as soon as the row is created.
        OnEnable();
    }

    public override void OnEnable()
    {
        CEventManager.Instance.RegisterEvent<int>(EEventType.Event_GC_BuyAncientSealShop, UpdateBuyInfo);
    }

    public override void OnDisable()
    {
        CEventManager.Instance.UnRegisterEvent<int>(EEventType.Event_GC_BuyAncientSealShop, UpdateBuyInfo);
    }

    public override void OnDestroy()
    {
        ResetInspector();
        ResetVar();
    }

    public void Init(FB_AncientSealShopItem vTab)
    {
        // A null row leaves the previous display and data unchanged.
        if (vTab == null)
            return;

        vCurTab = vTab;
        InitBuyLimit();

        InitScroll(vCurTab.ItemId, vCurTab.ItemNum);

        // Only discounts from 1 to 9 show a badge, whose text id is 1663000 plus the discount; a
        // discount of 8 reads entry 1663008.
        if (vCurTab.Discount > 0 && vCurTab.Discount <= 9)
        {
            m_LabDis.text = StrDictionary.GetClientDictionaryString(1663000 + vCurTab.Discount);

            if (m_SprDisBg != null && !m_SprDisBg.activeSelf)
            {
                m_SprDisBg.SetActive(true);
            }
        }
        else 
        {
            if (m_SprDisBg != null && m_SprDisBg.activeSelf)
            { m_SprDisBg.SetActive(false); }
        }

        m_LabOriginalCost.text = vCurTab.Price.ToString();
        m_LabCurCost.text = vCurTab.CcurPrice.ToString();

        m_LabName.text = vCurTab.GiftName;

        // Money type 2 means diamonds, and every other value means coins; both price icons use the
        // same type.
        MONEYTYPE mType = vCurTab.MoneyType == 2  ? (MONEYTYPE)MoneyTypeDefine.EN_MoneyType.Diamond : (MONEYTYPE)MoneyTypeDefine.EN_MoneyType.Coin;

        m_SprOriginalCost.spriteName = Utils.GetMoneyIcon(mType);
        m_SprCurCost.spriteName = Utils.GetMoneyIcon(mType);
    }

    private void InitInspector()
    {
        m_ItemRoot = UIManager.CreateEmptyNode(gameObject);
        AttributeList attrList = GetAttrList();
        List<GameObject> lSGameObj = attrList.m_lstGameObj;
        m_ItemCtrl = lSGameObj[0];
        m_Grid = lSGameObj[1].GetComponent<UIGrid>();

        // Index 2 of the object list is the buy button, bound below.
        m_SprDisBg = lSGameObj[3];

        m_LabDis = attrList.m_lstLabel[0];
        m_LabBuyLimit = attrList.m_lstLabel[1];
        m_LabOriginalCost = attrList.m_lstLabel[2];
        m_LabCurCost = attrList.m_lstLabel[3];
        m_LabName = attrList.m_lstLabel[4];

        m_SprOriginalCost = attrList.m_lstSprite[0];
        m_SprCurCost = attrList.m_lstSprite[1];

        UIEventListener btn = UIEventListener.Get(lSGameObj[2]);
        btn.onClick = OnBtnBuy;
    }

    private void InitVar()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList((int)ItemShowType.Shop);
    }

    private void ResetInspector()
    {
        m_ItemRoot = null;
        m_ItemCtrl = null;
        m_SprDisBg = null;

        m_Grid = null;

        m_LabDis = null;
        m_LabBuyLimit = null;
        m_LabOriginalCost = null;
        m_LabCurCost = null;
        m_LabName = null;

        m_SprOriginalCost = null;
        m_SprCurCost = null;
    }

    private void ResetVar()
    {
        m_BitNum = -1;
    }

    private void OnBtnBuy(GameObject vObj)
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021, 1f);
        if (!CanBuyItem())
            return;

        CG_BuyAncientSealShop_RetHandler.Execute(vCurTab.ID, 1);
    }

    private void UpdateBuyInfo(int shopId)
    {
        if (vCurTab == null || shopId != vCurTab.ID)
            return;
        InitBuyLimit();
    }

    private void InitScroll(int ItemId, int itemNum)
    {
        // The grid's previous item cells are hidden first, so a row whose item id is unknown or
        // not positive shows no icon.
        NGUITools.HideChildren(m_Grid, m_ItemRoot);
        if (ItemId > 0 && FB_CommonItemProvider.Instance.GetDataById(ItemId) != null)
        {
            Games.Item.CItem cur_tmpCommattr = new Games.Item.CItem();
            cur_tmpCommattr.ItemId = ItemId;

            GameObject goItemCtrl = NGUITools.GetChild(m_Grid.gameObject, m_ItemRoot, m_ItemCtrl);
            UIItemCtrl itemCtrl = goItemCtrl.CheckAndAddComp<UIItemCtrl>();

            cur_tmpCommattr.ItemCount = itemNum;

            itemCtrl.gameObject.SetActive(true);
            itemCtrl.ChangeItem(cur_tmpCommattr, m_BitNum);
            itemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
        }
        m_Grid.Reposition();
    }

    private void InitBuyLimit()
    {
        // A negative limit means the row has no cap, so the label is cleared.
        if (vCurTab.LimitItemNum < 0)
        {
            m_LabBuyLimit.text = string.Empty;
            return;
        }

        var shopItem = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetAcHuntShopItem(vCurTab.ID);
        int count = shopItem != null ? shopItem.Count : 0;

        StringBuilder str = MyStrBuilder.Get();
        // Remaining count is limit minus bought, wrapped in one color tag while purchases remain
        // and another once the cap is reached; for example, limit 5 with 2 bought shows 3.
        if (count < vCurTab.LimitItemNum)
        {
            str.Append("[12a560]");
            str.Append(vCurTab.LimitItemNum - count);
            str.Append("[-]");
        }
        else 
        {
            str.Append("[FF5D6B]");
            str.Append(vCurTab.LimitItemNum - count);
            str.Append("[-]");
        }

        string temp = str.ToString();
        // The builder goes back to the shared pool after its text has been copied out.
        MyStrBuilder.Recycle(str);

        m_LabBuyLimit.text = StrDictionary.GetClientDictionaryString(2120035, temp, vCurTab.LimitItemNum); 
    }

    private bool CanBuyItem()
    {
        if (vCurTab == null)
            return false;

        var shopItem = GameManager.gameManager.PlayerDataPool.AcTreasureHuntDataList.GetAcHuntShopItem(vCurTab.ID);
        int count = shopItem != null ? shopItem.Count : 0;

        // The cap is enforced only when the limit is positive.
        if (vCurTab.LimitItemNum > 0 && count >= vCurTab.LimitItemNum)
        {
            MessageTipManager.ShowTips(2120036);
            return false;
        }

        MONEYTYPE mType = vCurTab.MoneyType == 2 ? (MONEYTYPE)MoneyTypeDefine.EN_MoneyType.Diamond : (MONEYTYPE)MoneyTypeDefine.EN_MoneyType.Coin;

        long _nowValue = 0;
        if (mType == (MONEYTYPE)MoneyTypeDefine.EN_MoneyType.Coin)
        {
            _nowValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)mType);
        }
        else
        {
            // A diamond price can be covered by diamonds and coins together, so the two balances
            // are summed, while a coin price counts coins only.
            _nowValue = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MoneyTypeDefine.EN_MoneyType.Diamond) + 
                GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((int)MoneyTypeDefine.EN_MoneyType.Coin);
        }

        if (vCurTab.CcurPrice > _nowValue)
        {
            MessageTipManager.ShowTips(2120037);
            return false;
        }

        // While this mission flag is set, clicking opens UI 491 instead of buying.
        if (GameManager.gameManager.MissionManager.Missions.GetMissionFlagById((int)EMissionFlagId.MFGuideUIOpend))
        {
            UIManager.ShowUI(491);
            return false;
        }

        return true;
    }
}
