/*
 * Awake takes four prefab references from AttributeList by fixed index, and the Selected setter
 * switches the backgrounds and turns the arrow. Awake must run before Selected is set, or the
 * setter meets null references.
 */
using UnityEngine;

/// <summary>
/// 佩饰合成界面左侧的大类页签（与门票合成的 MenPiaoTypeItem 同形）：选中时展开底图、箭头朝下，名字在 m_nameLabel。
/// 预制体 AttributeList.m_lstGameObj：0 选中底图 1 未选中底图 2 名字（UILabel） 3 箭头。
/// </summary>
public class PeiShiMainTypeItem : ComponentBase
{
	/// <summary>大类（PeiShiCompoundType 表的 Page，从 1 起）</summary>
	public enum EPageIndex
	{
		HeadWare = 1,	// 头饰
		Other = 2,		// 其他佩饰
	}

	public GameObject m_selectedBg;
	public GameObject m_unSelectedBg;
	public UILabel m_nameLabel;
	public GameObject m_arrow;

	/// <summary>页签所属的大类</summary>
	public EPageIndex m_pageIndex;

	/// <summary>
	/// The getter returns this stored flag rather than reading the objects.
	/// </summary>
	private bool m_bSelected;

	/// <summary>在列表里的位置</summary>
	public int Index { get; set; }

	/// <summary>
	/// The indices must match the prefab's list. A list with fewer than four entries throws here.
	/// </summary>
	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_selectedBg = attrList.m_lstGameObj[0];
		m_unSelectedBg = attrList.m_lstGameObj[1];
		m_nameLabel = attrList.m_lstGameObj[2].GetComponent<UILabel>();
		m_arrow = attrList.m_lstGameObj[3];
	}

	/// <summary>选中（展开）</summary>
	public bool Selected
	{
		get { return m_bSelected; }
		set
		{
			m_bSelected = value;
			m_selectedBg.SetActive(value);
			m_unSelectedBg.SetActive(!value);
			// The rotation is set absolutely, not added, so repeated sets never accumulate: 180
			// degrees about z when selected, 0 otherwise.
			m_arrow.transform.rotation = Quaternion.Euler(0f, 0f, value ? 180f : 0f);
		}
	}
}
