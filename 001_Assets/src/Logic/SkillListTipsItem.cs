/*
 * Fills one row of a skill tip with an icon, a name and a description. It leaves the row's height
 * in m_Height for the parent list to add up.
 */
using Shark;
using UnityEngine;

public class SkillListTipsItem : ComponentBase
{
	private UISprite m_Icon;

	private UILabel m_NameLab;

	private UILabel m_DescLab;

	public UISprite m_bg;

	private GameObject m_Line;

	private AttributeList m_AttriList;

	public int m_Height;

	public override void Awake()
	{
		m_AttriList = GetAttrList();
		m_Icon = m_AttriList.m_lstSprite[0];
		m_NameLab = m_AttriList.m_lstLabel[0];
		m_DescLab = m_AttriList.m_lstLabel[1];
		m_Line = m_AttriList.m_lstGameObj[0];
		m_bg = m_AttriList.m_lstSprite[1];
	}

	public void Init(FB_PassiveSkillBase vPassiveSkillTab)
	{
		m_Height = 128;
		UIManager.SetSkillIcon(m_Icon, vPassiveSkillTab.Icon);
		m_NameLab.text = vPassiveSkillTab.Name;
		m_DescLab.text = StrDictionary.GetClientDictionaryString(vPassiveSkillTab.SkillDescId);
		// Height is 128 plus however far the description label exceeds 28, so a label 84 high
		// gives 184.
		m_Height += m_DescLab.height - 28;
	}

	public void InitTalent(FB_WarPetTalent vTalentSkillTab)
	{
		m_Height = 128;
		// Unlike Init, this sets the sprite name directly instead of going through
		// UIManager.SetSkillIcon.
		m_Icon.spriteName = vTalentSkillTab.Icon;
		m_NameLab.text = vTalentSkillTab.Name;
		m_DescLab.text = StrDictionary.GetClientDictionaryString(vTalentSkillTab.SkillDesc);
		m_Height += m_DescLab.height - 28;
	}

	public void HideLine()
	{
		m_Line.SetActive(false);
	}
}
