/*
 * Awake binds two backgrounds and two name labels from AttributeList slots 0 to 3. Selected swaps
 * the backgrounds, and the owning list fills in the table row.
 */
using UnityEngine;

/// <summary>
/// 佩饰合成界面大类展开后的小类页签（PeiShiCompoundType 表一行），与 MenPiaoSubTableItem 同形。
/// 预制体 AttributeList.m_lstGameObj：0 选中底图 1 未选中底图 2 选中时的名字 3 未选中时的名字（UILabel）。
/// </summary>
public class PeiShiSubTypeItem : ComponentBase
{
	public GameObject m_selectedBg;
	public GameObject m_unSelectedBg;
	public UILabel m_selectedNameLabel;
	public UILabel m_unSelectedNameLabel;

	/// <summary>这个小类的表行</summary>
	public Shark.FB_PeiShiCompoundType m_peiShiCompoundType;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_selectedBg = attrList.m_lstGameObj[0];
		m_unSelectedBg = attrList.m_lstGameObj[1];
		m_selectedNameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		m_unSelectedNameLabel = attrList.m_lstGameObj[3].GetComponent<UILabel>();
	}

	public bool Selected
	{
		// Only the selected background is read. Its unselected twin is assumed to be its opposite.
		get { return m_selectedBg.activeSelf; }
		set
		{
			m_selectedBg.SetActive(value);
			m_unSelectedBg.SetActive(!value);
		}
	}

	public void SetName(string sName)
	{
		// Both labels get the same text, so the name does not change when the selection flips.
		m_selectedNameLabel.text = sName;
		m_unSelectedNameLabel.text = sName;
	}
}
