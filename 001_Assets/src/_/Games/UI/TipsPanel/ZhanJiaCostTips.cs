/*
 * Shows the material cost of a ZhanJia item. InitZhanJiaCost picks a currency icon from ExpType
 * and writes Exp. It records the resulting section height in BaseDataPanelHeight and places the
 * divider and hide-line objects at that depth.
 */
using Games.Item;
using Shark;
using UnityEngine;

public class ZhanJiaCostTips : ComponentBase
{
    GameObject m_Line;
    UISprite m_Sp;
    UILabel m_value;
    GameObject m_HideLine;
    public int BaseDataPanelHeight
    {
        get; set;
    }
    AttributeList attriList;
    public override void Awake()
    {
        attriList = GetAttrList();
        m_Line = attriList.m_lstGameObj[0];
        m_Sp = attriList.m_lstGameObj[1].GetComponent<UISprite>();
        m_HideLine = attriList.m_lstGameObj[2];
        m_value = attriList.m_lstGameObj[3].GetComponent<UILabel>();
    }
    public void InitZhanJiaCost(FB_ShenWangZhanJiaEquip vTab)
    {
        m_Line.SetActive(true);
        BaseDataPanelHeight = 28;
        if (vTab == null)
        {
            return;
        }
        // An ExpType other than 1 or 2 keeps the sprite already set. A null row returns with the
        // height still at 28.
        if (vTab.ExpType == 1)
        {
            m_Sp.spriteName = "gold_045";
        }
        else if (vTab.ExpType == 2)
        {
            m_Sp.spriteName = "gold_046";
        }
        m_value.text = vTab.Exp.ToString();
        // The height is 28 + label height + 10, so a 20-unit label gives 58 and both lines sit at
        // y = -58.
        BaseDataPanelHeight += m_value.height;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    public void HideLine()
    {
        m_Line.SetActive(false);
    }
}
