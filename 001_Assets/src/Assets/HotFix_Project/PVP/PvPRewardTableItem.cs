/*
 * On Awake, stores the UIItemCtrl that CheckAndAddComp returns for the first GameObject in the
 * attribute list.
 */
using UnityEngine;

public class PvPRewardTableItem : ComponentBase
{
	public UIItemCtrl m_itemCtrl;
	public Shark.FB_CommonItem m_ci;
    public override void Awake()
    {
		SetAttributes();
    }

	private void SetAttributes()
	{
		AttributeList attrList = GetAttrList();

		m_itemCtrl = CheckAndAddComp<UIItemCtrl>(attrList.m_lstGameObj[0]);
	}
}
