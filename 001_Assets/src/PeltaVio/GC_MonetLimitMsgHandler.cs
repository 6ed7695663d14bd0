/*
 * Turns a money-limit message into a floating tip and a matching chat system message. Each of the
 * six money types maps to its own text ID, 530001 through 530006 in switch order. The same ID goes
 * to both ShowTips and AddPersonMessage. Any other type value shows nothing.
 */
using System;
using Shark;

public class GC_MonetLimitMsgHandler
{
	public static void Execute(object msg)
	{
		GC_MoneyLimitMsg gC_MoneyLimitMsg = msg as GC_MoneyLimitMsg;
		if (gC_MoneyLimitMsg == null)
		{
			return;
		}
		switch ((MONEYTYPE)gC_MoneyLimitMsg.Type)
		{
		case MONEYTYPE.STORENUM:
			MessageTipManager.ShowTips(530001);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_NORMAL_TIPSINFO, 530001);
			break;
		case MONEYTYPE.RELATION_LIMIT:
			MessageTipManager.ShowTips(530002);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_NORMAL_TIPSINFO, 530002);
			break;
		case MONEYTYPE.PET_STORENUM:
			MessageTipManager.ShowTips(530003);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_NORMAL_TIPSINFO, 530003);
			break;
		case MONEYTYPE.RANDOM_MONEY:
			MessageTipManager.ShowTips(530004);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_NORMAL_TIPSINFO, 530004);
			break;
		case MONEYTYPE.SET_STONE:
			MessageTipManager.ShowTips(530005);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_NORMAL_TIPSINFO, 530005);
			break;
		case MONEYTYPE.TEAMMONEY:
			MessageTipManager.ShowTips(530006);
			GameManager.gameManager.ChatManager.AddPersonMessage(ESystemMessageType.ESMT_NORMAL_TIPSINFO, 530006);
			break;
		}
	}
}
