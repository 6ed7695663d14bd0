/*
 * Shows one shop entry and sends the buy request. ChangeItem stores the entry and sets the icon,
 * name, prices, currency icons and buy state. BuyBtnOnClick uses that stored entry to check the
 * balance before messaging the server.
 */
using Games.Item;
using Shark;

public class ZhanJiaCSShopItem : ComponentBase
{
    private UIItemCtrl m_ItemCtrl;
    private UILabel m_Name;
    private UILabel m_Price;
    private UILabel m_CcurPrice;

    private int m_Bit;
    private ZhanJiaCSShopItemData m_Data;
    private UnityEngine.GameObject m_GetObj;
    private UnityEngine.GameObject m_CanObj;
    private UISprite m_PriceSprite;
    private UISprite m_CcurPriceSprite;
    
    public override void Awake()
    {
        m_Bit = Utils.GetBitNumOfItemShowTypeList(13200);
        var attr = GetAttrList();
        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attr.m_lstGameObj[0]);
        m_Name = attr.m_lstLabel[0];
        m_Price = attr.m_lstLabel[1];
        m_CcurPrice = attr.m_lstLabel[2];
        m_GetObj = attr.m_lstGameObj[1];
        m_PriceSprite = attr.m_lstSprite[0];
        m_CcurPriceSprite = attr.m_lstSprite[1];
        m_CanObj = attr.m_lstUIButton[0].gameObject;
        attr.m_lstUIButton[0].onClick.Add(new EventDelegate(BuyBtnOnClick));
    }

    /// <summary>
    /// When the item config is missing, this returns before storing mData, so the row keeps its
    /// previous entry and display.
    /// </summary>
    public void ChangeItem(ZhanJiaCSShopItemData mData)
    {
        var conf = FB_CommonItemProvider.Instance.GetDataById(mData.m_ItemId);
        if (conf == null)
        {
            return;
        }
        m_Data = mData;
        var item = new CItem();
        item.ItemId = mData.m_ItemId;
        m_ItemCtrl.ChangeItem(item, m_Bit);
        m_ItemCtrl.SetBtnOnClickNoneBtn();
        
        UIManager.SetLabel(m_Name, conf.Name);
        m_Name.color = Utils.GetColorByString(null, true, conf.Quality);

        m_Price.text = mData.m_Price.ToString();
        m_CcurPrice.text = mData.m_CcurPrice.ToString();
        
        // MoneyType 1 shows one currency icon and every other value shows the other, while the buy
        // check counts only types 1 and 2.
        if (mData.MoneyType == 1)
        {
            m_PriceSprite.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_ALL);
            m_CcurPriceSprite.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_ALL);
        }
        else
        {
            m_PriceSprite.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_BONUS_CIRCLE);
            m_CcurPriceSprite.spriteName = Utils.GetMoneyIcon(MONEYTYPE.MONEYTYPE_BONUS_CIRCLE);
        }

        // Ids already in m_CSShopItems show m_GetObj in place of the buy button.
        if (!GameManager.gameManager.PlayerDataPool.ZhanJiaData.m_CSShopItems.Contains(mData.m_ItemId))
        {
            m_CanObj.SetActive(true);
            m_GetObj.SetActive(false);
        }
        else
        {
            m_CanObj.SetActive(false);
            m_GetObj.SetActive(true);
        }
    }

    private void BuyBtnOnClick()
    {
        GameManager.gameManager.SoundManager.PlaySoundEffect(22021);
        if (m_Data == null)
        {
            return;
        }
        // Type 1 counts only YuanBao, and type 2 adds bound YuanBao; for example, 300 bound plus
        // 200 gives 500, which covers a price of 450. Any other type leaves 0, so only a price of
        // 0 or less passes.
        int yuanbao = 0;
        if (m_Data.MoneyType == 1)
        {
            yuanbao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        }
        else if (m_Data.MoneyType == 2)
        {
            yuanbao = GameManager.gameManager.PlayerDataPool.Money.GetMoney_BindYuanBao() + GameManager.gameManager.PlayerDataPool.Money.GetMoney_YuanBao();
        }
        // The balance is compared with m_CcurPrice; the m_Price label plays no part in the check.
        if (yuanbao >= m_Data.m_CcurPrice)
        {
            CG_BuyZhanJiaShop msg = new CG_BuyZhanJiaShop();
            msg.ItemId = m_Data.m_ItemId;
            NetworkSystem.Instance.SendMessage(msg);
        }
        else
        {
            MessageTipManager.ShowTips(3103);
        }
    }
}
