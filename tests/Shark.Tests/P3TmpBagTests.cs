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
}
