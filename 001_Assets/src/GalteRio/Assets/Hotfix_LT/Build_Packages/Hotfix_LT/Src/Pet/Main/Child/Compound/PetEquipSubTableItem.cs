/*
 * Draws one selectable tab entry as a pair of backgrounds and a pair of labels. Selected turns
 * exactly one background on. ItemId, PinJie, Index and IsAboutToUnLock only store values for the
 * caller.
 */
using Shark;
using UnityEngine;

public class PetEquipSubTableItem : ComponentBase
{
	public GameObject m_selectedBg;

	public GameObject m_unSelectedBg;

	public UILabel m_selectedNameLabel;

	public UILabel m_unSelectedNameLabel;

	public FB_CommonItem m_commonItem;

	public int ItemId { get; set; }

	public int PinJie { get; set; }

	public int Index { get; set; }

	public bool IsAboutToUnLock { get; set; }

	public bool Selected
	{
		get
		{
			// The getter reads the selected background's visibility and keeps no separate field,
			// so it always matches what is on screen.
			return m_selectedBg.activeSelf;
		}
		set
		{
			m_selectedBg.SetActive(value);
			m_unSelectedBg.SetActive(!value);
		}
	}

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
	}

	/// <summary>
	/// Both labels get the same text, so the name is right whichever background is showing.
	/// </summary>
	public void SetName(string sName)
	{
		m_selectedNameLabel.text = sName;
		m_unSelectedNameLabel.text = sName;
	}
}
