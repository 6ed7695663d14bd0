/*
 * Type entry that acts as a plain selected/unselected toggle when single, or as an expandable
 * header with a rotating arrow otherwise. Awake fills five object slots from the attribute list,
 * and SetState sets IsSingle, which picks the branch a later Selected assignment takes.
 */
using UnityEngine;

public class MenPiaoTypeItem : ComponentBase
{
  public GameObject m_selectedBg;
  public GameObject m_unSelectedBg;
  public UILabel m_selectedNameLabel;
  public UILabel m_unSelectedNameLabel;
  public GameObject m_arrow;

  public int Index
  {
    get;
    set;
  }

  public bool IsSingle
  {
    get;
    set;
  }

  public Shark.FB_ItemCompoundType m_itemCompoundType;
  private bool m_bSelected = false;

  public override void Awake()
  {
    SetAttributes();
  }

  private void SetAttributes()
  {
    AttributeList attrList = GetAttrList();
    m_selectedBg = attrList.m_lstGameObj[0];
    m_unSelectedBg = attrList.m_lstGameObj[1];
    m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
    m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
    // Slot 4 holds the arrow, so this item needs at least five entries.
    m_arrow = attrList.m_lstGameObj[4];
  }
  //是否选中
  public bool Selected
  {
    get
    {
      return m_bSelected;
    }
    set
    {
      m_bSelected = value;

      // Single items show selection by swapping backgrounds, like the sub-table item.
      if (IsSingle)
      {
        m_selectedBg.SetActive(value);
        m_unSelectedBg.SetActive(!value);

        return;
      }
      // Non-single items keep the unselected background; selection shows only as the arrow turned
      // 180 degrees about z, and 0 when cleared.
      m_selectedBg.SetActive(false);
      m_unSelectedBg.SetActive(true);
      if (value)
      {
        m_arrow.transform.rotation = Quaternion.Euler(0, 0, 180f);
      }
      else
      {
        m_arrow.transform.rotation = Quaternion.Euler(0, 0, 0);
      }
    }
  }

  //设置item状态
  public void SetState(string sName, bool IsSingle)
  {
    m_selectedNameLabel.text = sName;
    m_unSelectedNameLabel.text = sName;
    this.IsSingle = IsSingle;
    // Single items hide the arrow because their backgrounds carry the selection.
    m_arrow.SetActive(!IsSingle);
  }
}
