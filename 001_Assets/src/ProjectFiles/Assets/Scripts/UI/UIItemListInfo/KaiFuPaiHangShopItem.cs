/*
 * Displays one shop entry from FB_ShopItem with its icon, description, price, currency icon and
 * remaining purchase count, and sends a one-unit buy request when clicked. Init sets the visuals
 * and passes goods.Count to UpdateLimitBuyNum, which stores the m_RemainCount that the click
 * handler checks. Before sending CG_ShopBuy_Ask, the click checks the remaining count, the VIP
 * level, and the player's money in the entry's currency type.
 */
using UnityEngine;
using System.Collections.Generic;
using Shark;

public class KaiFuPaiHangShopItem : ComponentBase
{
    #region UI组件相关

    private UIItemCtrl m_ItemCtrl;

    private UILabel m_NameLabel;

    private UILabel m_ZheKouLabel;

    private UISprite m_MoneyIcon;

    private UILabel m_MoneyNum;

    private UILabel m_LimitBuyNum;

    #endregion //UI组件相关

    #region 变量

    /// <summary>
    /// Remaining purchases: -1 until UpdateLimitBuyNum runs, and 9999 for entries without a limit
    /// so the click check passes for them.
    /// </summary>
    private int m_RemainCount = -1;

    private Shark.FB_ShopItem m_ShopConfig;

    private int m_BitNum;

    #endregion //变量

    #region Monobehaviour function

    public override void Awake()
    {
        InitAttr();
    }

    #endregion //Monobehaviour function

    #region private function

    private void InitAttr()
    {
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(
            UITableID.TableID.TABLE_KAIFUPAIHANG_SHOWTYPE);

        AttributeList attrList = this.GetAttrList();

        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);

        List<UILabel> lbs = attrList.m_lstLabel;
        m_NameLabel = lbs[0];
        m_ZheKouLabel = lbs[1];
        m_MoneyNum = lbs[2];
        m_LimitBuyNum = lbs[3];

        m_MoneyIcon = attrList.m_lstSprite[0];

        attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(this.OnBuyBtnClick));
    }

    #endregion //private function

    #region public function

    public void Init( Shark.FB_ShopItem vTab, ShopGoodsInfo goods)
    {
        if (null == vTab || null == goods)
        {
            return;
        }

        m_ShopConfig = vTab;

        // Shows PayGold as it is; the discounted price is computed only at click time.
        UIManager.SetLabel(m_MoneyNum, m_ShopConfig.PayGold.ToString());
        UIManager.SetSprite(m_MoneyIcon, Utils.GetMoneyIcon((MONEYTYPE)m_ShopConfig.GoldType));

        Games.Item.CItem item = new Games.Item.CItem();
        item.ItemId = m_ShopConfig.ItemID;
        item.ItemCount = 1;
        m_ItemCtrl.ChangeItem(item, m_BitNum);

        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();

        UIManager.SetLabel(m_NameLabel, m_ShopConfig.ItemDesc);


        UpdateLimitBuyNum(goods.Count);
    }

    public void UpdateLimitBuyNum(int buyCount)
    {
        if (null == m_ShopConfig)
        {
            return;
        }

        // A negative LimitValue means no purchase limit.
        if (m_ShopConfig.LimitValue < 0)
        {
            m_RemainCount = 9999;
            UIManager.SetLabel(m_LimitBuyNum, "不限购");
            return;
        }

        // Negative counts are clamped, so the label never shows a value below zero.
        if (buyCount < 0)
        {
            buyCount = 0;
        }

        m_RemainCount = buyCount;

        // Pooled builder; it goes back through Recycle right after ToString and must not be used
        // after that.
        var strBuilder = MyStrBuilder.Get();
        // Both branches build the same text and differ only in the color tag.
        if (m_RemainCount > 0)
        {
            strBuilder.Append("可购");
            strBuilder.Append("[FBFFFF]");
            strBuilder.Append(m_RemainCount);
            strBuilder.Append("[-]份");
        }
        else
        {
            strBuilder.Append("可购");
            strBuilder.Append("[FF5D6B]");
            strBuilder.Append(m_RemainCount);
            strBuilder.Append("[-]份");
        }

        var str = strBuilder.ToString();
        MyStrBuilder.Recycle(strBuilder);

        UIManager.SetLabel(m_LimitBuyNum, str);
    }

    public void OnBuyBtnClick()
    {
        // The sound plays even when the click is then rejected.
        GameManager.gameManager.SoundManager.PlaySoundEffect(SoundTable.eSound.KaiFuPaiHang_Buy);

        if (null == m_ShopConfig)
        {
            return;
        }

        if (m_RemainCount <= 0)
        {
            MessageTipManager.ShowTips(3102);
            return;
        }

        // 检查VIP等级
        if (m_ShopConfig.VipLvlBuyable > GameManager.gameManager.PlayerDataPool.VipLvl)
        {
            MessageTipManager.ShowTips(3112);
            return;
        }

        // 检查金币
        int buyNum = 1;
        // Discount is a percentage off: Discount 20 gives 8.0, and PayGold 100 gives (int)800 / 10
        // = 80; Discount 0 leaves PayGold unchanged.
        float zhekou = (100 - m_ShopConfig.Discount) / 10f;
        int price = (int)(m_ShopConfig.PayGold * zhekou) / 10 * buyNum;
        long totalGold = GameManager.gameManager.PlayerDataPool.Money.GetMoneyByType((MONEYTYPE)m_ShopConfig.GoldType);
        if (price > totalGold)
        {
            MessageTipManager.ShowTips(1662717);
            return;
        }

        CG_ShopBuy_Ask data = new CG_ShopBuy_Ask();
        data.shopItemId = m_ShopConfig.ID;
        data.shopItemNum = buyNum;
        NetworkSystem.Instance.SendMessage(data);
    }

    #endregion //public function
}
