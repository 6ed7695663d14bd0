/*
 * Shows one shop good as a grid cell with its icon, colour-tagged name and gold price, and sends a
 * buy request for a single unit when its button is clicked. TreasureShopPanel creates one of these
 * for each unlocked good and calls Init with the shop item id.
 */
using Games.Item;
using Shark;
using System.Text;

using UnityEngine;

public class TreasureShopTag : ComponentBase
{
    public UIItemCtrl m_ItemCtrl;

    public UILabel m_Money;

    public UILabel m_ItemName;

    public GameObject m_Btn;

    private FB_ShopItem vShopItem;

    private const int SHOP_TYPE_MOD = 1000000;

    private CItem vItem = new CItem();

    private int m_BitNum;

    public override void Awake()
    {
        // The item icon's display bits come from show type 6302 and are passed to every ChangeItem
        // call.
        m_BitNum = Utils.GetBitNumOfItemShowTypeList(6302);

        var attrList = this.GetAttrList();
        var lstGameObj = attrList.m_lstGameObj;

        m_ItemCtrl = this.CheckAndAddComp<UIItemCtrl>(lstGameObj[0], true, null);
        m_Money = lstGameObj[1].GetComponent<UILabel>();
        m_Btn = lstGameObj[2];
        m_ItemName = lstGameObj[3].GetComponent<UILabel>();

        UIEventListener.Get(m_Btn).onClick = OnClickBuy;
    }

    /// <summary>
    /// Looks up the shop item and then its common item; if either lookup fails, the cell keeps
    /// whatever it showed before.
    /// </summary>
    public void Init(int nShopItemId)
    {
        vShopItem = FB_ShopItemProvider.Instance.GetDataById(nShopItemId);

        if (vShopItem == null)
        {
            return;
        }

        FB_CommonItem dataById = FB_CommonItemProvider.Instance.GetDataById(vShopItem.ItemID);

        if (dataById == null)
        {
            return;
        }

        // The name is wrapped as [colour]name in NGUI colour markup, and the pooled builder is
        // handed back once the string has been taken from it.
        StringBuilder msb = MyStrBuilder.Get();
        msb.Append("[");
        msb.Append(Utils.GetItemNameColor(dataById.Quality));
        msb.Append("]");
        msb.Append(dataById.Name);
        string str;
        str = msb.ToString();
        MyStrBuilder.Recycle(msb);
        m_ItemName.text = str;

        m_Money.text = vShopItem.PayGold.ToString();

        vItem.ItemId = vShopItem.ItemID;

        m_ItemCtrl.ChangeItem(vItem, m_BitNum);

        m_ItemCtrl.SetBtnOnClickNoneBtnAndNoneGetPath();
    }

    /// <summary>
    /// Always buys one unit, paid in the money type from the shop item record. This needs Init to
    /// have found a shop item first.
    /// </summary>
    public void OnClickBuy(GameObject vObj)
    {
        CG_ShopBuy_Ask cG_ShopBuy_Ask = new CG_ShopBuy_Ask();
        cG_ShopBuy_Ask.shopItemId = vShopItem.ID;
        cG_ShopBuy_Ask.shopItemNum = 1;
        cG_ShopBuy_Ask.moneyType = vShopItem.GoldType;
        NetworkSystem.Instance.SendMessage(cG_ShopBuy_Ask);
    }
}
