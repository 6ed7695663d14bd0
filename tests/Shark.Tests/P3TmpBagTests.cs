using System.Linq;
using UnityEngine;
using Xunit;

// The temp bag, as the player reaches it: items the bag had no room for come in GC_AddTmpItem (ItemData: the server
// time they expire at), the HUD's event bar
// shows the temp bag's event, whose click opens the temp bag (UITmpBagCtrl, 81) with them. The receive button wants an
// item chosen first (its tip); with one chosen it sends CG_ReceiveTmpItem_Ask and the answer takes it out.
[Collection("network")]
public class P3TmpBagTests
{
	[Fact]
	public void TheEventBarsTempBagEventOpensTheTempBagAndReceiveSendsTheAsk()
	{
		World.Enter();
		World.Send("GC_AddTmpItem {\"ComTmpBagItemList\":[{\"ItemGuid\":3000101,\"ItemId\":101000001,\"ItemCount\":10,\"ItemData\":99999999999999},{\"ItemGuid\":3000102,\"ItemId\":101000002,\"ItemCount\":2,\"ItemData\":99999999999999}]}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.TmpBackPack.ItemList.Count == 2));
		EventItem tmpEvent = null;
		Assert.True(World.RunUntil(() => (tmpEvent = Object.FindObjectsOfType<EventItem>().FirstOrDefault(e => e.gameObject.activeInHierarchy && e.EventData != null && e.EventData.EventType == 1)) != null));
		tmpEvent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		GameObject bag = World.WaitUI(UIInfo.TmpBag);
		Assert.NotNull(bag);
		UIItemCtrl first = World.Find("TmpBag/TemBag/ScrollView/Table/Item_0").GetComponent<UIItemCtrl>();
		Assert.Equal(2, GameManager.gameManager.PlayerDataPool.TmpBackPack.ItemList.Count);
		Assert.NotNull(first.Item);

		// nothing chosen: the tip
		World.Click(bag, "TemBag/ReceiveBtn");
		Assert.True(World.TipShown(11669));

		long guid = first.Item.ItemGuid;
		World.Click(bag, "TemBag/ScrollView/Table/Item_0");
		World.Click(bag, "TemBag/ReceiveBtn");
		Assert.Contains("\"ItemGuid\":" + guid, World.Sent("CG_ReceiveTmpItem_Ask"));
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.TmpBackPack.GetItemByGuid(3000101) == null));
		UIManager.CloseUI(UIInfo.TmpBag);
	}
	// A full bag (every cell taken, e.g. by the server's GC_Add_ITEM): receiving a chosen temp-bag item shows the
	// full-bag tip and sends nothing (Obj_MainPlayer.BackPackIsFullForOnceReceive).
	[Fact]
	public void WithAFullBagReceiveShowsTheFullBagTip()
	{
		World.Enter();
		World.Send("GC_AddTmpItem {\"ComTmpBagItemList\":[{\"ItemGuid\":3000103,\"ItemId\":101000003,\"ItemCount\":1,\"ItemData\":99999999999999}]}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.TmpBackPack.GetItemByGuid(3000103) != null));
		int free = GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[" + string.Join(",", Enumerable.Range(0, free).Select(i => "{\"ItemGuid\":" + (3000400 + i) + ",\"ItemId\":101000002,\"ItemCount\":1}")) + "],\"IsNoTip\":true}");
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() <= 0));
			EventItem tmpEvent = null;
			Assert.True(World.RunUntil(() => (tmpEvent = Object.FindObjectsOfType<EventItem>().FirstOrDefault(e => e.gameObject.activeInHierarchy && e.EventData != null && e.EventData.EventType == 1)) != null));
			tmpEvent.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject bag = World.WaitUI(UIInfo.TmpBag);
			UIItemCtrl cell = bag.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 3000103);
			cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(bag, "TemBag/ReceiveBtn");
			Assert.True(World.TipShown(11624));
			Assert.DoesNotContain(World.SentDuring(1), l => l.Contains("CG_ReceiveTmpItem_Ask"));
		}
		finally
		{
			for (int i = 0; i < free; i++)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":" + (3000400 + i) + ",\"m_nItemCount\":1}");
			}
			World.Send("GC_DeleteTmpItem {\"ItemGuid\":3000103,\"ItemId\":101000003}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetCanContainerSize() == free);
			UIManager.CloseUI(UIInfo.TmpBag);
		}
	}
}
