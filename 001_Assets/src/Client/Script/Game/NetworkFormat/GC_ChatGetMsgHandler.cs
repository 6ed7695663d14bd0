/*
 * Handles a chat message from the server. It drops the message if there is no main player, the
 * text is empty, or the client is in scene 55 after leaving the main server. A failed send result
 * becomes a tip; otherwise the message is cached, marked as the player's own when the sender is
 * the main player.
 */
using System;
using Client;
using Framework.Managers;
using Games.LogicObj;
using Shark;

internal class GC_ChatGetMsgHandler
{
	public static void Execute(object msg)
	{
		GC_ChatGetMsg gC_ChatGetMsg = msg as GC_ChatGetMsg;
		if (gC_ChatGetMsg == null)
		{
			return;
		}
		Obj_MainPlayer obj_MainPlayer = Singleton<ObjManager>.Instance.MainPlayer;
		if (obj_MainPlayer == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(gC_ChatGetMsg.Message))
		{
			return;
		}
		if (GameManager.gameManager.RunningScene == 55 && NetworkSystem.Instance.IsLeaveMainServer())
		{
			return;
		}
		// System messages, identified by a negative sender id or an empty sender name, are
		// expanded through the server dictionary when they contain "#{".
		if (gC_ChatGetMsg.SenderId < 0L || string.IsNullOrEmpty(gC_ChatGetMsg.SenderName))
		{
			if (gC_ChatGetMsg.Message.Contains("#{"))
			{
				gC_ChatGetMsg.Message = StrDictionary.GetServerDictionaryFormatString(gC_ChatGetMsg.Message);
			}
		}
		EChatSendResult eChatSendResult = (EChatSendResult)gC_ChatGetMsg.Result;
		// A non-success result is only shown as a tip for that channel, and the message is not
		// cached.
		if (eChatSendResult != EChatSendResult.ECHAT_RESULT_SEND_SUCCESS)
		{
			GameManager.gameManager.ChatManager.SendChatMessageTips((EChannalType)gC_ChatGetMsg.MsgType, eChatSendResult);
			return;
		}
		if (obj_MainPlayer.GUID == gC_ChatGetMsg.SenderId)
		{
			GameManager.gameManager.ChatManager.AddChatMessageToCache(gC_ChatGetMsg, true, false);
		}
		else
		{
			GameManager.gameManager.ChatManager.AddChatMessageToCache(gC_ChatGetMsg, false, false);
		}
		CEventManager.Instance.FireEvent(EEventType.Event_UpdateChatRedPoint, null);
	}
}
