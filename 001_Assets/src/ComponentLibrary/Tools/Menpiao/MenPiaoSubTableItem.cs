/*
 * Selectable sub-table entry that fills its two backgrounds and two name labels from the attribute
 * list in Awake. Selection swaps which background is active, and both labels carry the same name
 * so whichever is shown reads correctly.
 */
using UnityEngine;

public class MenPiaoSubTableItem : ComponentBase
{
  public GameObject m_selectedBg;
  public GameObject m_unSelectedBg;
  public UILabel m_selectedNameLabel;
  public UILabel m_unSelectedNameLabel;

  public Shark.FB_CommonItem m_comItem;
  public Shark.FB_ItemCompoundBase m_itemCompoundBase;
  public int ItemId
  {
    get;
    set;
  }

  public override void Awake()
  {
    SetAttributes();
  }

  private void SetAttributes()
  {
    AttributeList attrList = GetAttrList();
    // The attribute list order is fixed: slot 0 selected background, 1 unselected background, 2
    // and 3 the label objects.
    m_selectedBg = attrList.m_lstGameObj[0];
    m_unSelectedBg = attrList.m_lstGameObj[1];
    m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
    m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
  }

    //是否选中
  public bool Selected
  {
    get
    {
      // Selection is read back from the selected background's active state, so no separate flag is
      // kept.
      return m_selectedBg.activeSelf;
    }
    set
    {
      m_selectedBg.SetActive(value);
      m_unSelectedBg.SetActive(!value);
    }
  }

  //设置名字
  public void SetName(string sName)
  {
    m_selectedNameLabel.text = sName;
    m_unSelectedNameLabel.text = sName;
  }
}
