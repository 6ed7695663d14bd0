using System.Collections.Generic;
using UnityEngine;
using Shark;

/// <summary>
/// The attribute explanations of the main player's property panel: one PropertyIntroItem row per attribute of the
/// intro table (FB_PropertyIntro), in table order; the close button hides the panel. The prefab's AttributeList:
/// m_lstGameObj[0] the rows' grid, [1] the row template; m_lstUIButton[0] the close button.
/// </summary>
public class PropertyIntroPanel : ComponentBase
{
	private UIGrid m_Grid;
	private GameObject m_RowTemplate;
	private UIScrollView m_ScrollView;

	public override void Awake()
	{
		base.Awake();
		AttributeList attrList = GetAttrList();
		if (attrList == null)
		{
			return;
		}
		if (attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			m_Grid = attrList.m_lstGameObj[0].GetComponent<UIGrid>();
			m_ScrollView = attrList.m_lstGameObj[0].GetComponentInParent<UIScrollView>();
		}
		if (attrList.m_lstGameObj.Count > 1)
		{
			m_RowTemplate = attrList.m_lstGameObj[1];
		}
		if (attrList.m_lstUIButton.Count > 0 && attrList.m_lstUIButton[0] != null)
		{
			attrList.m_lstUIButton[0].onClick.Add(new EventDelegate(OnClickClose));
		}
	}

	public void Init()
	{
		gameObject.SetActive(true);
		List<FB_PropertyIntro> list = FB_PropertyIntroProvider.Instance.ListData;
		if (m_Grid == null || m_RowTemplate == null)
		{
			return;
		}
		Utils.FillListInfo(list.Count, m_RowTemplate, m_Grid, m_ScrollView);
		Transform gridTrans = m_Grid.transform;
		int nIndex = 0;
		for (int i = 0; i < gridTrans.childCount && nIndex < list.Count; i++)
		{
			GameObject row = gridTrans.GetChild(i).gameObject;
			if (row == m_RowTemplate)
			{
				continue;
			}
			CheckAndAddComp<PropertyIntroItem>(row).Init(list[nIndex], false);
			nIndex++;
		}
	}

	private void OnClickClose()
	{
		gameObject.SetActive(false);
	}
}
