/*
 * Keeps the whole message as the end screen data, marks the game as over, and fires the game-over
 * event before the end rank panel is shown or refreshed.
 */
using System.Collections.Generic;
using Shark;

// 小鸡快跑: 结算列表
public class GC_ChickenLittlePlayerListHandler
{
	public static void Execute(object msg)
	{
		GC_ChickenLittlePlayerList vMsg = msg as GC_ChickenLittlePlayerList;
		if (vMsg == null)
		{
			return;
		}
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		pool.ChickenLittleEndUIData = vMsg;
		// The flag is cleared before any event fires, so handlers run after the game is marked
		// over.
		pool.IsChickenLittleGaming = false;
		CEventManager.Instance.FireEvent(EEventType.Event_ChickenLittleGameOver);
		// 结算排行读这份数据：未开时打开它（它在 Awake 里画），已开时刷新
		if (UIManager.GetUIByUIInfo(UIInfo.ChickenLittleEndRankPanel) == null)
		{
			UIManager.ShowUI(UIInfo.ChickenLittleEndRankPanel);
		}
		else
		{
			CEventManager.Instance.FireEvent(EEventType.Event_UpdateChickenLittleEndUi);
		}
	}
}
