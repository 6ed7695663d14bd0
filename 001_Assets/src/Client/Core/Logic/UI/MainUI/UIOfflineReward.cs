/*
 * Fills six labels from PlayerDataPool.OffLineReward each time Event_UpdateOffLineReward fires. On
 * each enable, it shows or hides the info block from a one-shot static flag.
 */
using UnityEngine;
using Shark;

/// <summary>
/// 离线奖励界面：showInfo 为真时（主界面菜单打开它时设），界面打开先显示说明那块（m_lstGameObj[0]），显示过就复位。
/// GC_OfflineRewardHandler 存下奖励（PlayerDataPool.OffLineReward）后打开它并发 Event_UpdateOffLineReward：
/// m_lstLabel 0..5 显示离线分钟、原等级、现等级、经验、卖出装备数、吞噬装备数；m_lstUIButton[0] 关闭（234）。
/// </summary>
public class UIOfflineReward : ComponentBase
{
	public static bool showInfo = false;

	public override void Awake()
	{
		base.Awake();
		GetAttrList().m_lstUIButton[0].onClick.Add(new EventDelegate(() => UIManager.CloseUI(UIInfo.OfflineRewardUI)));
		// Registered in Awake and dropped only in OnDestroy, so the subscription lasts while the
		// window is hidden. Updates can reach the labels before it is shown again.
		CEventManager.Instance.RegisterEvent(EEventType.Event_UpdateOffLineReward, UpdateReward);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		CEventManager.Instance.UnRegisterEvent(EEventType.Event_UpdateOffLineReward, UpdateReward);
	}

	void UpdateReward()
	{
		SMDOfflineReward reward = GameManager.gameManager.PlayerDataPool.OffLineReward;
		if (reward == null)
		{
			// With no stored reward, the labels keep their previous text.
			return;
		}
		var labels = GetAttrList().m_lstLabel;
		labels[0].text = reward.offMin.ToString();
		labels[1].text = reward.OldLvl.ToString();
		labels[2].text = reward.NewLvl.ToString();
		labels[3].text = reward.Exp.ToString();
		labels[4].text = reward.SellEquipCount.ToString();
		labels[5].text = reward.DevcourCount.ToString();
	}

	public override void OnEnable()
	{
		base.OnEnable();
		AttributeList attrList = GetAttrList();
		// The checks let a prefab without the info block open without error; the flag is still
		// cleared below.
		if (attrList != null && attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			attrList.m_lstGameObj[0].SetActive(showInfo);
		}
		showInfo = false;
	}
}
