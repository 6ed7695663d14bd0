/*
 * Rebuilds a scrolling list of skill rows under a grid from a list of ids. Each call destroys the
 * old rows and clones the row template for every id that resolves in the skill tables. It fills
 * each clone through SkillListTipsItem and adds the row heights into SkillListHeight for the
 * caller. The grid is repositioned once all rows exist, and Awake must run first to cache the
 * grid, template and scroll view.
 */
using System.Collections.Generic;
using Shark;
using UnityEngine;

public class SkillListTipsUILogic : ComponentBase
{
	private GameObject m_Grid;

	private GameObject m_SkillItem;

	private UIScrollView m_ScrollView;

	private AttributeList m_AttriList;

	public int SkillListHeight;

	public override void Awake()
	{
		m_AttriList = GetAttrList();
		m_Grid = m_AttriList.m_lstGameObj[0];
		m_SkillItem = m_AttriList.m_lstGameObj[1];
		m_ScrollView = m_AttriList.m_lstGameObj[3].GetComponent<UIScrollView>();
	}

	/// <summary>
	/// Each id goes through the star-soul table to a passive skill, and an id missing from either
	/// table adds no row. SkillListHeight starts at 19 and grows by each row, so two rows of 128
	/// give 275.
	/// </summary>
	public void Init(List<int> vSkillList)
	{
		SkillListHeight = 19;
		NGUITools.DestroyChildren(m_Grid.transform);
		for (int i = 0; i < vSkillList.Count; i++)
		{
			FB_StarSoulSkill starSoulSkill = FB_StarSoulSkillProvider.Instance.GetDataById(vSkillList[i]);
			if (starSoulSkill == null)
			{
				continue;
			}
			FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(starSoulSkill.PassiveSkillId);
			if (passiveSkill != null)
			{
				GameObject itemObj = NGUITools.AddChild(m_Grid, m_SkillItem, false);
				itemObj.SetActive(true);
				SkillListTipsItem skillListTipsItem = CheckAndAddComp<SkillListTipsItem>(itemObj, true, null);
				skillListTipsItem.Init(passiveSkill);
				// The separator is hidden only on the row built from the last id.
				if (i == vSkillList.Count - 1)
				{
					skillListTipsItem.HideLine();
				}
				SkillListHeight += skillListTipsItem.m_Height;
			}
		}
		m_Grid.GetComponent<UIGrid>().Reposition();
	}

	public void InitWarPetSkill(List<int> vSkillList)
	{
		SkillListHeight = 19;
		NGUITools.DestroyChildren(m_Grid.transform);
		for (int i = 0; i < vSkillList.Count; i++)
		{
			// Every pass reads vSkillList[0] as the passive skill and vSkillList[1] as the talent,
			// so the list needs at least two entries. Pass 0 fills its row from the passive skill
			// and pass 1 from the talent.
			FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(vSkillList[0]);
			if (passiveSkill == null)
			{
				continue;
			}
			FB_WarPetTalent talent = FB_WarPetTalentProvider.Instance.GetDataById(vSkillList[1]);
			if (talent != null)
			{
				GameObject itemObj = NGUITools.AddChild(m_Grid, m_SkillItem, false);
				itemObj.SetActive(true);
				SkillListTipsItem skillListTipsItem = CheckAndAddComp<SkillListTipsItem>(itemObj, true, null);
				if (i == 0)
				{
					skillListTipsItem.Init(passiveSkill);
				}
				if (i == 1)
				{
					skillListTipsItem.InitTalent(talent);
				}
				if (i == vSkillList.Count - 1)
				{
					skillListTipsItem.HideLine();
				}
				SkillListHeight += skillListTipsItem.m_Height;
			}
		}
		m_Grid.GetComponent<UIGrid>().Reposition();
		m_ScrollView.ResetPosition();
		// The reported height is capped at 235, so a total of 300 reports 235.
		if (SkillListHeight >= 235)
		{
			SkillListHeight = 235;
		}
	}

	public void InitShenWangDianFetterSkill(int skillId)
	{
		SkillListHeight = 19;
		NGUITools.DestroyChildren(m_Grid.transform);
		FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(skillId);
		if (passiveSkill == null)
		{
			return;
		}
		GameObject itemObj = NGUITools.AddChild(m_Grid, m_SkillItem, false);
		itemObj.SetActive(true);
		SkillListTipsItem skillListTipsItem = CheckAndAddComp<SkillListTipsItem>(itemObj, true, null);
		skillListTipsItem.Init(passiveSkill);
		skillListTipsItem.HideLine();
		SkillListHeight += skillListTipsItem.m_Height;
		m_Grid.GetComponent<UIGrid>().Reposition();
	}
}
