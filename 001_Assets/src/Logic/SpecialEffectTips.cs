/*
 * Shows a passive skill's description as a special-effect tip and moves its separator lines under
 * the text. The resulting height is exposed in BaseDataPanelHeight.
 */
using Shark;
using UnityEngine;

public class SpecialEffectTips : ComponentBase
{
	private GameObject m_Line;

	private UILabel m_value;

	private GameObject m_HideLine;

	private AttributeList attriList;

	public int BaseDataPanelHeight { get; set; }

	public override void Awake()
	{
		attriList = GetAttrList();
		m_Line = attriList.m_lstGameObj[0];
		m_value = attriList.m_lstGameObj[1].GetComponent<UILabel>();
		m_HideLine = attriList.m_lstGameObj[2];
	}

	public void InitZhanJiaEffectDesc(FB_ShenWangZhanJiaEquip vTab)
	{
		m_Line.SetActive(true);
		BaseDataPanelHeight = 28;
		// With no row, or no matching skill, the height stays 28 and the lines keep their
		// positions.
		if (vTab == null)
		{
			return;
		}
		FB_PassiveSkillBase passiveSkill = FB_PassiveSkillBaseProvider.Instance.GetDataById(vTab.PassiveSkill);
		if (passiveSkill != null)
		{
			m_value.text = StrDictionary.GetClientDictionaryString(passiveSkill.SkillDescId);
			// Height works out to the label height plus 31, so a 40-high label gives 71 and both
			// lines move to y=-71.
			BaseDataPanelHeight += m_value.height;
			BaseDataPanelHeight -= 7;
			BaseDataPanelHeight += 10;
			m_Line.transform.localPosition = new Vector3(0f, -BaseDataPanelHeight, 0f);
			m_HideLine.transform.localPosition = new Vector3(0f, -BaseDataPanelHeight, 0f);
		}
	}

	public void HideLine()
	{
		m_Line.SetActive(false);
	}
}
