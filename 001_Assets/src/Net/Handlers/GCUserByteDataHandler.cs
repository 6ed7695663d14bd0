/*
 * Cards are filled only when the message carries card data. A null m_Card leaves the existing card
 * data as it was.
 */
using System.Collections.Generic;
using Shark;

// 卡牌: 上线时的卡牌数据
public class GCUserByteDataHandler
{
	public static void Execute(object msg)
	{
		GC_UserByteData vMsg = msg as GC_UserByteData;
		if (vMsg == null)
		{
			return;
		}
		if (vMsg.m_Card == null)
		{
			return;
		}
		GameManager.gameManager.PlayerDataPool.CardGameData.FillCards(vMsg.m_Card);
	}
}
