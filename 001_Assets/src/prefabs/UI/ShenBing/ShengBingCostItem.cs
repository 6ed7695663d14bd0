/*
 * Cost-item slot that wraps its item display and shows or hides a selection highlight.
 */
using UnityEngine;

public class ShengBingCostItem : ComponentBase {

    //Item
    public UIItemCtrl m_Item { get; set; }
    private GameObject m_Select;
    private bool CanUse;

    public override void Awake()
    {
        // Children are found by the names SquareItemBig and Select.
        m_Item = CheckAndAddComp<UIItemCtrl>(transform.Find("SquareItemBig").gameObject);
        m_Select = transform.Find("Select").gameObject;
    }

    public void SetSelect(bool bSelect)
    {
        m_Select.SetActive(bSelect);
    }
}
