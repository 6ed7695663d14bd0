/*
 * Adds the message text as an ESMT_PVP_WIN_MAX_COMBO personal message, but only when channelId is
 * 7. Other channels are ignored.
 */
using Shark;
using UnityEngine;

internal class GC_PvpChatMessageHandler
{
	public static void Execute(object msg)
	{
		Shark.GC_PvpChatMessage gcInfo = msg as Shark.GC_PvpChatMessage;
		if (gcInfo == null)
		{
			return;
		}
		if (gcInfo.channelId == 7)
		{
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_PVP_WIN_MAX_COMBO, gcInfo.msg, null, null);
		}
	}
}
