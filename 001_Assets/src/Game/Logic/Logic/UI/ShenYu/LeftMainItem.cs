/*
 * One main tab in the left menu of the rank screen: Awake binds its name label and two arrow
 * objects from the attribute list, Selected shows the down arrow when selected and the up arrow
 * otherwise, and SetMainName turns tab positions 0 to 2 into client dictionary strings.
 */
using UnityEngine;

public class LeftMainItem : ComponentBase
{
    private UILabel m_ItemName;

    private UnityEngine.GameObject m_DownArrow;

    private UnityEngine.GameObject m_UpArrow;

    private bool bSelect;

    public override void Awake()
    {
        AttributeList attrList = GetAttrList();
        this.m_ItemName = attrList.m_lstGameObj[0].GetComponent<UILabel>();
        this.m_DownArrow = attrList.m_lstGameObj[1];
        this.m_UpArrow = attrList.m_lstGameObj[2];
    }

    public bool Selected
    {
        get { return bSelect; }
        set
        {
            bSelect = value;
            m_DownArrow.SetActive(bSelect);
            m_UpArrow.SetActive(!bSelect);
        }
    }

    public void SetMainName(int index)
    {
        // Positions other than 0 to 2 keep key at -1, and that key is still looked up and written
        // to the label.
        int key = -1;
        switch (index)
        {
            case 0:
                key = 99541;
                break;
            case 1:
                key = 99542;
                break;
            case 2:
                key = 99543;
                break;
        }

        UIManager.SetLabel(m_ItemName, StrDictionary.GetClientDictionaryString(key));
    }
}
