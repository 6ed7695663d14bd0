/*
 * Fills one section of an equipment tip with the zhu hun attributes of the equipment's part, and
 * reports its height so the caller can lay the sections out. InitZhuHunAttr gets two levels for
 * that part, either from another player's shown item or from the local player's per-part level
 * lists. It looks up one row per level in two tables, gathers the attribute id/value pairs, and
 * writes them into the AttrList children. Awake must run first, because a missing AttrList hides
 * the section. HideLine can then drop the separator.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

/// <summary>
/// 装备提示里的"铸魂属性"一段（与 EquipGhostAttrTip 同形）：装备所在部位的铸魂等级（神兵铸魂：EquipPartZhuHun 表，
/// 宝石铸魂：EquipPartZhuHunBaoShi 表，行号为 部位 * 1000 + 等级）给出的属性，一条一行列在 AttrList 下，段底是分隔线 Line。
/// 看别人的装备时用展示信息里的等级。Height 为这一段的高度（标题 30，每条属性 29），没有属性时整段隐藏、高度为 0。
/// </summary>
public class ZhuHunAttrTip : ComponentBase
{
	private const int TitleHeight = 30;
	private const int LineHeight = 29;

	private Transform m_AttrRootTr;
	private GameObject m_Line;

	/// <summary>这一段的高度</summary>
	public int Height { get; private set; }

	public override void Awake()
	{
		m_AttrRootTr = transform.Find("AttrList");
		Transform line = transform.Find("Line");
		m_Line = line != null ? line.gameObject : null;
	}

	/// <summary>显示装备 vEquip 所在部位的铸魂属性；nOtherEquip 不为空时按别人展示的铸魂等级</summary>
	public void InitZhuHunAttr(Games.Item.CItem vEquip, ShowItem nOtherEquip = null)
	{
		// Height is reset first, so every early return leaves it at 0.
		Height = 0;
		if (vEquip == null || vEquip.GetEquipAttrTab == null || m_AttrRootTr == null)
		{
			gameObject.SetActive(false);
			return;
		}
		int equipPart = vEquip.GetEquipAttrTab.Component;
		int lowLevel;
		int highLevel;
		if (nOtherEquip != null)
		{
			lowLevel = nOtherEquip.ZhuHunShenBingLevel;
			highLevel = nOtherEquip.ZhuHunBaoshiLevel;
		}
		else
		{
			List<int> shenBing = GameManager.gameManager.PlayerDataPool.EquipShenBingLevel;
			List<int> baoShi = GameManager.gameManager.PlayerDataPool.EquipBaoShiLevel;
			// A missing list, or a part index past its end, counts as level 0. Level 0 skips that
			// table lookup.
			lowLevel = shenBing != null && shenBing.Count > equipPart ? shenBing[equipPart] : 0;
			highLevel = baoShi != null && baoShi.Count > equipPart ? baoShi[equipPart] : 0;
		}

		List<KeyValuePair<int, int>> attrs = new List<KeyValuePair<int, int>>();
		// The row id is part * 1000 + level. For example, part 2 at level 5 reads row 2005.
		FB_EquipPartZhuHun low = lowLevel > 0 ? FB_EquipPartZhuHunProvider.Instance.GetDataById(equipPart * 1000 + lowLevel) : null;
		if (low != null && low.AttrId >= 0)
		{
			attrs.Add(new KeyValuePair<int, int>(low.AttrId, low.AttrValue));
		}
		FB_EquipPartZhuHunBaoShi high = highLevel > 0 ? FB_EquipPartZhuHunBaoShiProvider.Instance.GetDataById(equipPart * 1000 + highLevel) : null;
		if (high != null)
		{
			// Pairs are read only up to the shorter of the two lists.
			for (int i = 0; i < high.AttrIdListLength && i < high.AttrValueListLength; i++)
			{
				if (high.GetAttrIdList(i) >= 0)
				{
					attrs.Add(new KeyValuePair<int, int>(high.GetAttrIdList(i), high.GetAttrValueList(i)));
				}
			}
		}

		if (attrs.Count == 0)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);
		Height = TitleHeight;
		// Only as many attributes as there are children are shown, and Height counts only those.
		// For example, 3 attributes and 5 children give 30 + 3 * 29 = 117, and children 3 and 4
		// are hidden.
		for (int i = 0; i < m_AttrRootTr.childCount; i++)
		{
			Transform child = m_AttrRootTr.GetChild(i);
			if (i < attrs.Count)
			{
				child.gameObject.SetActive(true);
				string attrText = UIManager.GetAttrNameById(attrs[i].Key) + " +" + UIManager.GetAttrValueTxt(attrs[i].Value, (EPropertyType)attrs[i].Key);
				UIManager.SetLabel(child.GetComponent<UILabel>(), attrText);
				Height += LineHeight;
			}
			else
			{
				child.gameObject.SetActive(false);
			}
		}
		if (m_Line != null)
		{
			// Using Height as a negative y places the line just below the last shown row.
			m_Line.transform.localPosition = new Vector3(0f, -Height, 0f);
			m_Line.SetActive(true);
		}
	}

	/// <summary>
	/// The next InitZhuHunAttr that finds attributes shows the line again.
	/// </summary>
	public void HideLine()
	{
		if (m_Line != null && m_Line.activeSelf)
		{
			m_Line.SetActive(false);
		}
	}
}
