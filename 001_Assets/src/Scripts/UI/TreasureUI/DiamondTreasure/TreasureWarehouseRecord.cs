/*
 * Displays one warehouse record: Awake binds the first attribute label, and Init sets its text.
 */
using UnityEngine;

public class TreasureWarehouseRecord : ComponentBase
{
	public UILabel m_RecocdLabel;

	public override void Awake()
	{
		var _list  =  GetAttrList().m_lstLabel;
		m_RecocdLabel = _list[0];
	}
	public void Init(string vLabel)
	{
		m_RecocdLabel.text = vLabel;
	}
}
