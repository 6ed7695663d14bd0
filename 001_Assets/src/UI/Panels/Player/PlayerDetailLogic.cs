/*
 * Fills a small player card from either a server reply or a robot's chat info, and places the card
 * left or right of centre. Server data arrives through Event_CheckTargetInfo_Other, but only while
 * the card is enabled. Robot data is pushed by a direct call to SetRobotInfo. Both paths record
 * TargetGuid and go through Show.
 */
using Shark;
using UnityEngine;

/// <summary>
/// 查看其他玩家的信息小面板（UIInfo.PlayerDetail / PlayerDetailUI / PlayerInfoDlog）：
/// 服务器回的 GC_DetailAttribute_Other 经 Event_CheckTargetInfo_Other 送来名字、等级、战力；
/// 聊天里点机器人时没有服务器数据，用聊天信息（SetRobotInfo）显示。UpdatePosition 把面板放在屏幕左侧或右侧。
/// AttributeList：m_lstLabel[0] 名字，[1] 等级，[2] 战力；m_lstGameObj[0] 面板根（没有时为自身），[1] 详情按钮。
/// </summary>
public class PlayerDetailLogic : ComponentBase
{
	/// <summary>
	/// Local positions used by UpdatePosition: 288 units either side of the parent's origin,
	/// applied to m_Root.
	/// </summary>
	private static readonly Vector3 s_LeftPos = new Vector3(-288f, 0f, 0f);
	private static readonly Vector3 s_RightPos = new Vector3(288f, 0f, 0f);

	private UILabel m_NameLabel;
	private UILabel m_LevelLabel;
	private UILabel m_CombatLabel;
	private Transform m_Root;

	/// <summary>查看的是机器人（聊天里的机器人发言），信息来自 SetRobotInfo</summary>
	public bool IsRobot { get; set; }

	/// <summary>正在查看的玩家</summary>
	public long TargetGuid { get; private set; } = -1;

	public override void Awake()
	{
		AttributeList attrList = GetAttrList();
		// Defaults to this object, so UpdatePosition still works when there is no attribute list
		// or no root entry.
		m_Root = transform;
		if (attrList == null)
		{
			return;
		}
		m_NameLabel = attrList.m_lstLabel.Count > 0 ? attrList.m_lstLabel[0] : null;
		m_LevelLabel = attrList.m_lstLabel.Count > 1 ? attrList.m_lstLabel[1] : null;
		m_CombatLabel = attrList.m_lstLabel.Count > 2 ? attrList.m_lstLabel[2] : null;
		if (attrList.m_lstGameObj.Count > 0 && attrList.m_lstGameObj[0] != null)
		{
			m_Root = attrList.m_lstGameObj[0].transform;
		}
		if (attrList.m_lstGameObj.Count > 1)
		{
			UIEventListener.Get(attrList.m_lstGameObj[1]).onClick = OnDetailClick;
		}
	}

	public override void OnEnable()
	{
		CEventManager.Instance.RegisterEvent<GC_DetailAttribute_Other>(EEventType.Event_CheckTargetInfo_Other, OnTargetInfo);
	}

	public override void OnDisable()
	{
		CEventManager.Instance.UnRegisterEvent<GC_DetailAttribute_Other>(EEventType.Event_CheckTargetInfo_Other, OnTargetInfo);
	}

	private void OnTargetInfo(GC_DetailAttribute_Other msg)
	{
		if (msg == null)
		{
			return;
		}
		// A server reply always marks the target as a real player, which lets the detail button
		// open the property UI.
		IsRobot = false;
		TargetGuid = msg.Guid;
		Show(msg.UserName, msg.Level, msg.CombatPower);
	}

	/// <summary>机器人：名字与等级取自它的聊天信息，没有战力</summary>
	public void SetRobotInfo(ChatInfo info)
	{
		if (info == null)
		{
			return;
		}
		TargetGuid = info.Guid;
		Show(info.Name, info.Level, -1);
	}

	private void Show(string name, int level, long combat)
	{
		UIManager.SetLabel(m_NameLabel, name);
		UIManager.SetLabel(m_LevelLabel, "Lv." + level);
		// A negative combat power, which SetRobotInfo passes, blanks the label instead of showing
		// -1.
		UIManager.SetLabel(m_CombatLabel, combat >= 0 ? combat.ToString() : string.Empty);
	}

	/// <summary>详情：服务器回的 OtherPlayerData 在查看他人信息界面（68，OtherPlayerPropertyUILogic）里显示；机器人没有</summary>
	private void OnDetailClick(GameObject go)
	{
		if (!IsRobot)
		{
			UIManager.ShowUI(UIInfo.OtherPlayerPropertyUILogic);
		}
	}

	/// <summary>面板放在右侧（isRight）或左侧</summary>
	public void UpdatePosition(bool isRight)
	{
		if (m_Root != null)
		{
			m_Root.localPosition = isRight ? s_RightPos : s_LeftPos;
		}
	}
}
