/*
 * Shows a ZhanJia description text and sets BaseDataPanelHeight from the label's height, placing
 * the divider and hide-line just below it.
 */
using Games.Item;
using Shark;
using UnityEngine;

class ZhanJiaDescTips : ComponentBase
{
    GameObject m_Line;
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
        m_value = attriList.m_lstGameObj[1].GetComponent<UILabel>();
        m_HideLine = attriList.m_lstGameObj[2];
    }

    public void InitZhanJiaDesc(string desc)
    {
        m_Line.SetActive(true);
        BaseDataPanelHeight = 28;
        m_value.text = desc;
        // The height is the label height + 31 (28 - 7 + 10), so a 60-unit label gives 91 and both
        // lines sit at y = -91.
        BaseDataPanelHeight += m_value.height;
        BaseDataPanelHeight -= 7;
        BaseDataPanelHeight += 10;
        m_Line.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
        m_HideLine.transform.localPosition = new Vector3(0, -BaseDataPanelHeight, 0);
    }

    public void HideLine()
    {
        m_Line.SetActive(false);
    }
}
