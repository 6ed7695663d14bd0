/*
 * Sets up scene NPCs and monsters from the server's init data. After the base character init
 * succeeds, Init loads the role base table row, copies its name and level, and records the force,
 * the robot id and the king statue data. The dialog callbacks pause the per-frame target movement.
 * A change to the king data, or to the boss drop object, rebuilds the name board.
 */
using System.Collections.Generic;
using UnityEngine;
using Shark;

namespace Games.LogicObj
{
	/// <summary>
	/// 场景里的 NPC 和怪物：角色基础表（FB_RoleBaseAttr）那一行、NPC 类型、身上的任务、
	/// 王城雕像的国王外观数据、世界首领死后的奖励对象。
	/// </summary>
	public partial class Obj_NPC : Obj_Character
	{
		private int m_RoleBaseId = -1;
		public int RoleBaseId
		{
			get { return m_RoleBaseId; }
		}

		private FB_RoleBaseAttr m_RoleBaseData;
		public FB_RoleBaseAttr RoleBaseData
		{
			get { return m_RoleBaseData; }
		}

		public NPCType NPCType { get; set; } = NPCType.Normal;

		// 机器人对应的玩家机器人 ID，不是机器人为 0
		public int RobotId { get; set; }

		// 这个 NPC 身上可接、可交的任务
		public List<int> m_listMissionID = new List<int>();

		// 王城雕像显示的国王
		public SMDKingAvatarData m_KingAvatarData;

		// 上次播放对话音效的时间（隔一段时间才再放）
		public float LastTimePlaySound { get; set; }

		// 世界首领死后变成的奖励对象 ID，没有为 -1
		public int WorldBossRewardObjId { get; set; } = -1;

		// 正在和主角对话
		private bool m_bInDialog;

		public override bool Init(Obj_Init_Data initData)
		{
			if (!base.Init(initData))
			{
				return false;
			}
			m_RoleBaseId = initData.m_RoleBaseID;
			m_RoleBaseData = FB_RoleBaseAttrProvider.Instance.GetDataById(m_RoleBaseId);
			// If the table row is missing, the name and level stay as base.Init left them, but the
			// id is still stored in BaseAttr.
			if (m_RoleBaseData != null)
			{
				BaseAttr.RoleName = m_RoleBaseData.Name;
				BaseAttr.Level = m_RoleBaseData.Level;
			}
			BaseAttr.m_nRoleBaseID = m_RoleBaseId;
			// 服务器给的阵营（选中、名字板、对话按它判断敌友）
			BaseAttr.Force = initData.m_Force;
			RobotId = initData.m_RobotId;
			m_KingAvatarData = initData.m_KingData;
			// Only non-null king data changes the type. Otherwise it stays Normal, and
			// UpdateKingData does not change NPCType either way.
			if (m_KingAvatarData != null)
			{
				NPCType = NPCType.NPCType_KingOfCapital;
			}
			return true;
		}

		public void UpdateKingData(SMDKingAvatarData kingData)
		{
			m_KingAvatarData = kingData;
			ResetNameBoard();
		}

		// 对话打开时站定，关上后恢复
		public void OnShowDialog()
		{
			m_bInDialog = true;
			StopMove();
		}

		public void OnCloseDialog()
		{
			m_bInDialog = false;
		}

		protected override void UpdateTargetMove()
		{
			// While a dialog is open, the base movement update is skipped. The NPC stays where
			// StopMove left it until OnCloseDialog clears the flag.
			if (m_bInDialog)
			{
				return;
			}
			base.UpdateTargetMove();
		}

		// 首领尸体换成奖励对象：名字板跟着换
		public void ChangeDropObj()
		{
			ResetNameBoard();
		}
	}
}
