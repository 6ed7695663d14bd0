using System.Collections.Generic;
using Shark;

// 冷却时间更新: 一个冷却项 (CDTimeId) 从现在起冷却 CDTime 毫秒, 记入 CoolDownData (技能栏的 SkillCooldown 按它显示与拦截)
public class GC_CDTIME_UPDATEHandler
{
	public static void Execute(object msg)
	{
		GC_CDTIME_UPDATE vMsg = msg as GC_CDTIME_UPDATE;
		if (vMsg == null)
		{
			return;
		}
		SMDCoolDownUnit unit = new SMDCoolDownUnit();
		unit.m_nCdId = vMsg.CDTimeId;
		unit.m_nCdStartTime = ServerTimeHelper.CurServerTime;
		unit.m_nCdTime = vMsg.CDTime;
		GameManager.gameManager.PlayerDataPool.CoolDownData.FillData(new List<SMDCoolDownUnit> { unit });
	}
}
