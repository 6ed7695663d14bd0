/*
 * Sets the text of one attribute row, using the first label that Awake caches before InitInfo
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class TipsAttrItem : ComponentBase
{
	private UILabel m_Attr;

	private void InitInspector()
	{
		List<UILabel> lstLabel = GetAttrList().m_lstLabel;
		m_Attr = lstLabel[0];
	}

	public override void Awake()
	{
		InitInspector();
	}

	public void InitInfo(string Str)
	{
		m_Attr.text = Str;
	}
}
