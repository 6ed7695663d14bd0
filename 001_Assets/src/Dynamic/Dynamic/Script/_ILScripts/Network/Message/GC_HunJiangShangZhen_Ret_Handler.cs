/*
 * Puts the HunJiang Id into the ShangZhen slot at Index, optionally updates a second slot from
 * ChangeIndex and ChangeId, then fires the battle info and tab red point events.
 */
using Games.GlobeDefine;
using Shark;

public class GC_HunJiangShangZhen_Ret_Handler
{
	public static void Execute(object msg)
	{
		GC_HunJiangShangZhen_Ret vMsg = msg as GC_HunJiangShangZhen_Ret;
		if (vMsg == null)
		{
			return;
		}
		bool isFirstDown = false;
		SMDHunJiangShangZhenUnit pUnit = GameManager.gameManager.PlayerDataPool.StarSoulData.GetShangZhenUnit(vMsg.Index);
        if (pUnit != null)
        {
			// A previous HunJiangId of zero or below marks an empty slot, so the SuiCong check
			// runs only when an empty slot is filled; a missing slot leaves the flag false.
			isFirstDown = pUnit.HunJiangId <= 0;
            pUnit.HunJiangId = vMsg.Id;
		}
        if (vMsg.ChangeIndexSpecified)
		{
			GameManager.gameManager.PlayerDataPool.StarSoulData.AddShangZhenUnitData(vMsg.ChangeIndex, vMsg.ChangeId);
		}
        CEventManager.Instance.FireEvent(EEventType.Event_UpdateHunJiangBattleInfo, vMsg.Index, vMsg.Id);
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateStarSoulTabRedPoint);
		//首次下阵点花，增加魂匠培养推荐上阵天赋判断
		if (isFirstDown)
		{
			GameManager.gameManager.UpAndRedPointManager.CheckSuiCong();
		}
    }
}
