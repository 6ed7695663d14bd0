/*
 * Holds the pillar list given at construction. Start and OnEnable switch every pillar on, and
 * OnDisable switches them off.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景里的柱子机关（GameManager.PillarLogicHelper）：引擎端 PillarLogic 交来的几根柱子，
/// 随机关启用、停用一起显示或隐藏。
/// </summary>
public class PillarLogicHelper
{
	private List<GameObject> m_Pillars;

	public PillarLogicHelper(List<GameObject> pillars)
	{
		m_Pillars = pillars;
	}

	public List<GameObject> Pillars
	{
		get { return m_Pillars; }
	}

	public void Start()
	{
		SetPillarsActive(true);
	}

	public void OnEnable()
	{
		SetPillarsActive(true);
	}

	public void OnDisable()
	{
		SetPillarsActive(false);
	}

	private void SetPillarsActive(bool bActive)
	{
		for (int i = 0; i < m_Pillars.Count; i++)
		{
			// Null entries are skipped. SetActive is only called when a pillar's own active flag
			// differs from the target.
			if (m_Pillars[i] != null && m_Pillars[i].activeSelf != bActive)
			{
				m_Pillars[i].SetActive(bActive);
			}
		}
	}
}
