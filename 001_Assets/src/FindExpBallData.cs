/*
 * Keeps the latest pushed experience-globe data and decides whether its entry point should show.
 * The decision depends on a function-open bit, the player's level and whether any stored
 * experience remains.
 */
using UnityEngine;
using Shark;

public class FindExpBallData
{
    public SMDExpGlobe ExpGlobeData;

    public bool bFirstLogin = true;

    public void UpdateExpBallData(GC_LoginPushExpGlobe vMsg)
    {
        // Stored before the function-open check, so the data is kept even while the feature is
        // closed; the events and the chat message follow only once it is open.
        ExpGlobeData = vMsg.ExpGlobe;
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(EFunctionOpenIndex.EFOI_FindExpBall)))
        {
            return;
        }

        CEventManager.Instance.FireEvent(EEventType.Event_SetFindExpBallActive);
        CEventManager.Instance.FireEvent(EEventType.Event_GetFindExpBallData);
        
        if (vMsg.GetExpGlobeTypeSpecified && vMsg.GetExpGlobeType > 0)
		{
			GameManager.gameManager.ChatManager.AddPersonMessage(
				ESystemMessageType.ST_GetExpGlobe,
				vMsg.GetExp, vMsg.GetExpGlobeType);
        }
    }

    /// <summary>
    /// With bMainUIBtn true, only levels below 300 pass; with it false, only levels of 300 and
    /// above pass. When bLoginLimit is set, a false bFirstLogin blocks the result.
    /// </summary>
    public bool CheckFindExpBall(bool bLoginLimit = true, bool bMainUIBtn = false)
    {
        //是否登录情况下首次登录
        if (!bFirstLogin&bLoginLimit)
        {
            return false;
        }
        if (ExpGlobeData == null)
        {
            return false;
        }
        if (!BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, (int)(EFunctionOpenIndex.EFOI_FindExpBall)))
        {
            return false;
        }

        //检测等级限制
        int nLevel = GameManager.gameManager.PlayerDataPool.AttrData.Level;
        if (bMainUIBtn)
        {
            if (nLevel >= 300)
            {
                return false;
            }
        }
        else
        {
            if (nLevel < 300)
            {
                return false;
            }
        }

        if (ExpGlobeData.MonsterExp <= 0 && ExpGlobeData.MissionExp <= 0)
        {
            return false;
        }

        return true;
    }
}
