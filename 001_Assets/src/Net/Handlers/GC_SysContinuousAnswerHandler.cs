/*
 * Posts a system chat shout when the server reports a player's streak of correct answers.
 */
using System.Collections.Generic;
using Shark;

// 答题: 某玩家连续答对 num 题的系统广播
public class GC_SysContinuousAnswerHandler
{
	public static void Execute(object msg)
	{
		GC_SysContinuousAnswer vMsg = msg as GC_SysContinuousAnswer;
		if (vMsg == null)
		{
			return;
		}
		// An empty name or a num of 0 or less posts nothing.
		if (string.IsNullOrEmpty(vMsg.UserName) || vMsg.num <= 0)
		{
			return;
		}
		GameManager.gameManager.ChatManager.AddSystemShoutMessage(vMsg.type, ESystemMessageType.ESMT_FunctionBroadcast, new string[] { vMsg.UserName, vMsg.num.ToString() }, null);
	}
}
