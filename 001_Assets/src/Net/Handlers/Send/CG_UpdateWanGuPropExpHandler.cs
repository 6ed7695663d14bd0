/*
 * Sends a WanGu prop exp request; nUseMoneyType defaults to 0 when the caller leaves it out.
 */
using Shark;

// 万古奇宝: 提升等级经验; bQuick 为真时用道具/元宝一键提升
public class CG_UpdateWanGuPropExpHandler
{
	public static void Execute(bool bQuick, int nUseMoneyType = 0)
	{
		CG_UpdateWanGuPropExp msg = new CG_UpdateWanGuPropExp();
		msg.IsQuick = bQuick;
		msg.UseMoneyType = nUseMoneyType;
		NetworkSystem.Instance.SendMessage(msg);
	}
}
