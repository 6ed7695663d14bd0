/*
 * Builds a message from a GC_TreasureMapRet and shows it both as a floating tip and as a local
 * system-channel chat line.
 */
using System;

namespace Shark
{
	public class GC_TreasureMapRetHandler
	{
		public static void Execute(object msg)
		{
			GC_TreasureMapRet vMsg = msg as GC_TreasureMapRet;
			if (vMsg == null)
			{
				return;
			}
			// The item name stays empty when no ItemId was sent or the id has no FB_CommonItem
			// row, and the message is still shown.
			string itemName = string.Empty;
			if (vMsg.ItemIdSpecified)
			{
				FB_CommonItem itemData = FB_CommonItemProvider.Instance.GetDataById(vMsg.ItemId);
				if (itemData != null)
				{
					itemName = itemData.Name;
				}
			}
			string message = StrDictionary.GetClientDictionaryString(vMsg.Type, new object[]{ itemName, vMsg.BindMoney});
			MessageTipManager.ShowTips(message);
			GameManager.gameManager.ChatManager.AddLocalChat(EChannalType.eChannal_System, message);
		}
	}
}
