/*
 * Caches references to a shop gift-pack entry's child widgets. Awake reads ten GameObjects from
 * the attribute list in a fixed order and then looks up the named labels, sprites and table under
 * the first three. Because of this, the prefab's list order and child paths must match, or a
 * lookup fails. Apart from hiding the red point, it sets no text or sprites.
 */
using UnityEngine;

public class GiftPackItem : ComponentBase
{

    public GameObject m_BaseInfo;

    public UILabel m_BaseName;

    public GameObject m_PriceInfo;

    public UILabel m_PriLim_1;

    public UILabel m_PriLim_2;

    public GameObject m_PriPrice;

    public UILabel m_PriDisLab;

    public UILabel m_PriPriOld;

    public UILabel m_PriPriNow;

    public UILabel m_PriPriDes;

    public UILabel m_LimLab;

    public UISprite m_PriDiscount;

    public UISprite m_BaeIcon;

    public UISprite m_PriPriOldSpr;

    public GameObject m_LimitInfo;

    public UISprite m_LimBg;

    public UITable m_PriTable;

    public GameObject m_Sprite;

    public GameObject m_Xin;

    public GameObject m_RedPoint;

    public GameObject m_OtherLable;

    public UILabel m_OtherLab;

    public GameObject m_Click;

    public GameObject m_SmallPanel;

    public GameObject m_SquareItem;

    public override void Awake()
    {
        // GetAttrList's m_lstGameObj must hold at least ten entries, and indexes 0 to 9 map to the
        // fields below in exactly this order.
        var attributeList = this.GetAttrList();

        var list = attributeList.m_lstGameObj;

        m_BaseInfo = list[0];
        m_BaseName = m_BaseInfo.transform.Find("Name").GetComponent<UILabel>();
        m_BaeIcon = m_BaseInfo.transform.Find("Icon").GetComponent<UISprite>();

        m_PriceInfo = list[1];
        // The "Price" child is read twice: once as a GameObject here, and once for its UITable on
        // the next line.
        m_PriPrice = m_PriceInfo.transform.Find("Price").gameObject;
        m_PriTable = m_PriceInfo.transform.Find("Price").GetComponent<UITable>();
        m_PriLim_1 = m_PriceInfo.transform.Find("LimitNum_1").GetComponent<UILabel>();
        m_PriLim_2 = m_PriceInfo.transform.Find("LimitNum_2").GetComponent<UILabel>();
        m_PriDiscount = m_PriceInfo.transform.Find("DisCount").GetComponent<UISprite>();
        // The child paths are relative to the object from the list, so "DisCount/Label" lives
        // under m_PriceInfo, not under this component.
        m_PriDisLab = m_PriceInfo.transform.Find("DisCount/Label").GetComponent<UILabel>();
        m_PriPriOld = m_PriceInfo.transform.Find("Price/OldLabel").GetComponent<UILabel>();
        m_PriPriNow = m_PriceInfo.transform.Find("Price/NowLabel").GetComponent<UILabel>();
        m_PriPriDes = m_PriceInfo.transform.Find("Price/NowDes").GetComponent<UILabel>();
        m_PriPriOldSpr = m_PriceInfo.transform.Find("Price/OldLabel/OldSprite").GetComponent<UISprite>();

        m_LimitInfo = list[2];
        m_LimLab = m_LimitInfo.transform.Find("Label").GetComponent<UILabel>();
        m_LimBg = m_LimitInfo.transform.Find("Bg").GetComponent<UISprite>();

        m_Sprite = list[3];

        m_Xin = list[4];

        m_RedPoint = list[5];
        // The red point starts hidden on every Awake, whatever state the prefab was saved with.
        m_RedPoint.SetActive(false);

        m_OtherLable = list[6];
        m_OtherLab = m_OtherLable.GetComponent<UILabel>();

        m_Click = list[7];

        m_SmallPanel = list[8];

        m_SquareItem = list[9];
    }


}
