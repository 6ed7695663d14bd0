using UnityEngine;

/// <summary>
/// One of the five wish bottles of the star wish window (XingYuUILogic): it knows its place (1..5) and plays its
/// "fierce" effect when a flying star reaches it. The effect is the bottle's first AttributeList object, shown
/// again from the start each time (hidden, then shown), as the window does with its flash effects.
/// </summary>
public class StarWishBottle : ComponentBase
{
	private int m_Index;
	private GameObject m_FierceEffect;

	public int Index
	{
		get { return m_Index; }
	}

	public void Init(int index)
	{
		m_Index = index;
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstGameObj != null && attrList.m_lstGameObj.Count > 0)
		{
			m_FierceEffect = attrList.m_lstGameObj[0];
			if (m_FierceEffect != null)
			{
				m_FierceEffect.SetActive(false);
			}
		}
	}

	public void PlayFierceEffect()
	{
		if (m_FierceEffect == null)
		{
			return;
		}
		m_FierceEffect.SetActive(false);
		m_FierceEffect.SetActive(true);
	}
}
