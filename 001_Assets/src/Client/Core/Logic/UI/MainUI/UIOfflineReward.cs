using UnityEngine;

/// <summary>
/// 离线奖励界面：showInfo 为真时（主界面菜单打开它时设），界面打开先显示说明那块（m_lstGameObj[0]），显示过就复位。
/// </summary>
public class UIOfflineReward : ComponentBase
{
	public static bool showInfo = false;

	public override void OnEnable()
	{
		base.OnEnable();
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			attrList.m_lstGameObj[0].SetActive(showInfo);
		}
		showInfo = false;
	}
}
