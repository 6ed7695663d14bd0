/*
 * Binds the widgets of one racing shop entry and controls its discount badge. InitInfo calls
 * SetDiscount with its default of -1, so it only hides the badge; the item, name, price and icon
 * fields are bound but not written in this class.
 */
using Games.Item;
using Shark;
using UnityEngine;
using static RacingRankLogic;

public class RacingShopItemLogic : ComponentBase
{
    private UIItemCtrl m_Item;
    private GameObject m_Discount;
    private UILabel m_ItemName;
    private UILabel m_ItemDiscount;
    private UILabel m_ItemPrice;
    private UISprite m_PriceIcon;

    public override void Awake()
    {
        InitInspector();
    }

    public override void OnEnable()
    {
        
    }

    public override void OnDisable()
    {

    }

    private void InitInspector()
    {
        var attList = GetAttrList();

        // Adds a UIItemCtrl to the item object if it lacks one, so m_Item is ready to use after
        // Awake.
        this.m_Item = this.CheckAndAddComp<UIItemCtrl>(attList.m_lstGameObj[0]);
        this.m_Discount = attList.m_lstGameObj[1];

        this.m_ItemName = attList.m_lstLabel[0];
        this.m_ItemDiscount = attList.m_lstLabel[1];
        this.m_ItemPrice = attList.m_lstLabel[2];

        this.m_PriceIcon = attList.m_lstSprite[0];
    }

    public void InitInfo()
    {
        SetDiscount();
    }

    /// <summary>
    /// -1 means no discount and hides the badge. Any other number shows the badge and puts the
    /// number into a formatted dictionary string.
    /// </summary>
    private void SetDiscount(int number = -1)
    {
        if (number != -1)
        {
            if (!m_Discount.activeSelf)
            {
                m_Discount.SetActive(true);
            }

            m_ItemDiscount.text = StrDictionary.GetClientDictionaryString(111, number);
        }
        else
        {
            if (m_Discount.activeSelf)
            {
                m_Discount.SetActive(false);
            }
        }
    }
}
