/*
 * Awake binds the item cell, name label and selected background from AttributeList slots 0 to 2.
 * The two table rows are public fields that the owning list fills in.
 */
using UnityEngine;

/// <summary>
/// 佩饰合成界面右侧"选择合成目标"列表的一项：目标佩饰的格子、名字与选中底图，带着它的合成表行与物品表行。
/// 预制体 AttributeList.m_lstGameObj：0 物品格子（UIItemCtrl） 1 名字（UILabel） 2 选中底图。
/// </summary>
public class PeiShiPointTableItem : ComponentBase
{
	public UIItemCtrl m_itemCtrl;
	public UILabel m_nameLabel;
	public GameObject m_selectedBg;

	/// <summary>合成这件佩饰的表行</summary>
	public Shark.FB_PeiShiCompoundBase m_peiShiCompoundBase;
	/// <summary>这件佩饰的物品表行</summary>
	public Shark.FB_CommonItem m_commonItem;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
		m_nameLabel = attrList.m_lstGameObj[1].GetComponent<UILabel>();
		m_selectedBg = attrList.m_lstGameObj[2];
	}

	public bool Selected
	{
		// There is no separate flag. The state is read back from the background's activeSelf, so
		// it follows anything else that toggles that object.
		get { return m_selectedBg.activeSelf; }
		set { m_selectedBg.SetActive(value); }
	}

	public void SetName(string sName)
	{
		UIManager.SetLabel(m_nameLabel, sName);
	}
}
