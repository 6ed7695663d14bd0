using UnityEngine;
using Shark;

/// <summary>
/// The base attributes of a bond (結緣) equipment in its tips: one row per attribute of the table row
/// (BaseAttrIdList / BaseAttrValueList), the combat power they add, and the height the rows take, which the tips
/// lay out by. Rows are the children of "AttrList" (each with its "AttrName" and "AttrValue" labels), as in
/// JieYuanSuitAttrTip beside it.
/// </summary>
public class JieYuanBaseAttrTip : ComponentBase
{
	// the title line and one attribute row, in NGUI pixels
	private const int TitleHeight = 40;
	private const int RowHeight = 25;

	public int BaseAttrHeight = 0;
	public float BaseCombatPower = 0f;

	private Transform m_AttrRoot;

	public override void Awake()
	{
		base.Awake();
		m_AttrRoot = transform.Find("AttrList");
		if (m_AttrRoot == null)
		{
			m_AttrRoot = transform;
		}
	}

	// bIsCompare: the tip compares with the worn one, so the power is counted for every attribute shown
	public void InitJieYuanBaseAttr(FB_JieYuanBase vData, SMDJieYuanItemUnit vUnit, bool bIsCompare)
	{
		BaseAttrHeight = 0;
		BaseCombatPower = 0f;
		if (vData == null)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		if (m_AttrRoot == null)
		{
			Awake();
		}
		BaseAttrHeight = TitleHeight;
		int nRow = 0;
		for (int i = 0; i < vData.BaseAttrIdListLength && i < vData.BaseAttrValueListLength; i++)
		{
			int nAttrId = vData.GetBaseAttrIdList(i);
			int nValue = vData.GetBaseAttrValueList(i);
			if (nAttrId < 0 || nValue < 0)
			{
				continue;
			}
			BaseCombatPower += MyUtility.CalcCombatPowerByAdd(nValue, nAttrId);
			if (nRow < m_AttrRoot.childCount)
			{
				Transform row = m_AttrRoot.GetChild(nRow);
				row.gameObject.SetActive(true);
				row.localPosition = new Vector3(row.localPosition.x, -nRow * RowHeight, row.localPosition.z);
				SetRowLabel(row, "AttrName", UIManager.GetAttrNameById(nAttrId));
				SetRowLabel(row, "AttrValue", "+" + UIManager.GetAttrValueTxt(nValue, (EPropertyType)nAttrId));
			}
			BaseAttrHeight += RowHeight;
			nRow++;
		}
		for (int i = nRow; i < m_AttrRoot.childCount; i++)
		{
			m_AttrRoot.GetChild(i).gameObject.SetActive(false);
		}
	}

	private static void SetRowLabel(Transform row, string strName, string strText)
	{
		Transform child = row.Find(strName);
		UILabel label = child != null ? child.GetComponent<UILabel>() : null;
		if (label != null)
		{
			label.text = strText;
		}
	}
}
