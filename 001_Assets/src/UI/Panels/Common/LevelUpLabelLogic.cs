/*
 * Shows the new level of the main role or of the avatar when the matching panel opens, then closes
 * that panel after ShowTime seconds.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 升级飘字：主角升级（UIInfo.LevelUpLabel，Obj_MainPlayer 打开，参数 false）或化身升级
/// （UIInfo.AniLevelUpCurLayerPanel，GC_AvatarAddExp 打开，参数 true）时显示新等级，ShowTime 秒后自行关闭。
/// AttributeList：m_lstLabel[0] 等级。
/// </summary>
public class LevelUpLabelLogic : ComponentBase
{
	public const float ShowTime = 2f;

	private UILabel m_LevelLabel;
	private int m_UIId = UIInfo.LevelUpLabel;
	private int m_CloseTimer = -1;

	/// <summary>UIManager.ShowUI 的打开回调：param[0] 为真时是化身升级</summary>
	public static void OnShowUI(bool bSucc, object[] param)
	{
		if (!bSucc)
		{
			return;
		}
		// Anything but a boxed true in param[0], including a null or empty array, means the main
		// role's panel.
		bool bAvatar = param != null && param.Length > 0 && param[0] is bool && (bool)param[0];
		GameObject uiObj = UIManager.GetUIByUIInfo(bAvatar ? UIInfo.AniLevelUpCurLayerPanel : UIInfo.LevelUpLabel);
		if (uiObj == null)
		{
			return;
		}
		LevelUpLabelLogic logic = uiObj.GetComponent<LevelUpLabelLogic>();
		if (logic != null)
		{
			logic.Show(bAvatar);
		}
	}

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		if (attrList != null && attrList.m_lstLabel.Count > 0)
		{
			m_LevelLabel = attrList.m_lstLabel[0];
		}
	}

	public void Show(bool bAvatar)
	{
		PlayerData player = GameManager.gameManager.PlayerDataPool;
		// The id is kept so that OnTimeUp closes the same panel Show was called for.
		m_UIId = bAvatar ? UIInfo.AniLevelUpCurLayerPanel : UIInfo.LevelUpLabel;
		int level = bAvatar ? player.AvatarData.AvatarLevel : player.AttrData.Level;
		UIManager.SetLabel(m_LevelLabel, "Lv." + level);
		// The pending timer is removed first, so a second level-up while the label is up restarts
		// the countdown instead of leaving two timers.
		CheckAndRemoveTimer(m_CloseTimer);
		m_CloseTimer = CreateAndAddTimer(ShowTime, ShowTime, 1, false, OnTimeUp);
	}

	private void OnTimeUp(object param)
	{
		// -1 marks that no close timer is pending.
		m_CloseTimer = -1;
		UIManager.CloseUI(m_UIId);
	}
}
