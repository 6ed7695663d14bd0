using UnityEngine;

/// <summary>
/// The tip that explains one property (UI 476), opened by TipsManager.ShowPropertyIntroTips from a PropertyIntroItem:
/// it stands where the item asked (a position under the UI root) and names the property.
/// </summary>
public class PropertyDetailInfo : ComponentBase
{
	private Shark.FB_PropertyIntro m_PropertyIntro;
	private bool m_IsOtherPlayer;

	public Shark.FB_PropertyIntro PropertyIntro
	{
		get { return m_PropertyIntro; }
	}

	public bool IsOtherPlayer
	{
		get { return m_IsOtherPlayer; }
	}

	public void Init(Vector3 pos, Shark.FB_PropertyIntro intro, bool isOtherPlayer)
	{
		m_PropertyIntro = intro;
		m_IsOtherPlayer = isOtherPlayer;
		AttributeList attrList = GetAttrList();
		Transform root = transform;
		if (attrList != null && attrList.m_lstGameObj != null && attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			root = attrList.m_lstGameObj[0].transform;
		}
		root.localPosition = pos;
		if (intro != null && attrList != null && attrList.m_lstLabel != null && attrList.m_lstLabel.Count > 0 && attrList.m_lstLabel[0] != null)
		{
			attrList.m_lstLabel[0].text = StrDictionary.GetClientDictionaryString(intro.ID);
		}
	}
}
