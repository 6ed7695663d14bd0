using System.Linq;
using UnityEngine;
using Xunit;

// The JieYuan window, as the player opens it: the HUD menu's JieYuan item opens it (JieYuanMainUI, 408) with the
// JieYuan bag that came with the base data (a weapon ring, a mask ring) and the ten parts' names; a double click on the
// weapon ring sends CG_EquipJieYuan_Ask and the server's GC_EquipJieYuan_Ret puts it in the weapon part's slot.
[Collection("network")]
public class P3JieYuanTests
{
	[Fact]
	public void TheMenusJieYuanItemShowsTheBagAndADoubleClickWearsARing()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JieYuan/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.JieYuanMainUI);
		Assert.NotNull(window);
		Assert.Equal("武器", window.transform.Find("Slots/Slot9/Component/Name").GetComponent<UILabel>().text);
		Assert.False(window.transform.Find("Slots/Slot9/Item").gameObject.activeSelf);
		// the part opens at level 440 (JieYuanData's unlock levels; past 350 the label counts from 350): the level-40 role sees its lock
		Assert.True(window.transform.Find("Slots/Slot9/Lock").gameObject.activeSelf);
		Assert.StartsWith("90", window.transform.Find("Slots/Slot9/LockLevel").GetComponent<UILabel>().text);
		Transform bag = window.transform.Find("Bag/ScrollView/Grid");
		GameObject ring = bag.GetComponentsInChildren<JieYuanItemCtrl>().Select(c => c.gameObject).First(g => g.name == "4100010");
		Assert.Contains(bag.GetComponentsInChildren<JieYuanItemCtrl>(), c => c.gameObject.name == "4100005");

		ring.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		ring.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		ring.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
		Assert.Contains("\"Guid\":5000001", World.Sent("CG_EquipJieYuan_Ask"));
		// the weapon part's slot shows the ring (the slot's cell takes the ring's id as its name)
		Assert.True(World.RunUntil(() => window.transform.Find("Slots/Slot9/4100010") != null));
		Assert.True(window.transform.Find("Slots/Slot9/4100010").gameObject.activeSelf);
		Assert.DoesNotContain(bag.GetComponentsInChildren<JieYuanItemCtrl>(), c => c.gameObject.name == "4100010");
		UIManager.CloseUI(UIInfo.JieYuanMainUI);
	}

	// A broken ring (残缺之环, a compound material of part 2) in the JieYuan bag: the window opens and lists it (the bag's
	// sort reads each ring's unlock level by its part, counted from the mask, part 1).
	[Fact]
	public void ABrokenRingInTheBagIsListed()
	{
		World.Enter();
		JieYuanData data = GameManager.gameManager.PlayerDataPool.JieYuanData;
		World.Send("GC_AddJieYuanItem {\"ItemList\":[{\"Id\":4100002,\"Guid\":5000009}]}");
		Assert.True(World.RunUntil(() => data.GetJieYuanItemInBagByGuid(5000009) != null));
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/JieYuan/Close/Open/Btn");
			GameObject window = World.WaitUI(UIInfo.JieYuanMainUI);
			Assert.True(World.RunUntil(() => window.transform.Find("Bag/ScrollView/Grid").GetComponentsInChildren<JieYuanItemCtrl>().Any(c => c.gameObject.name == "4100002")));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.JieYuanMainUI);
			World.Send("GC_DecomposeJieYuan_Ret {\"List\":[5000009]}");
			World.RunUntil(() => data.GetJieYuanItemInBagByGuid(5000009) == null);
		}
	}
}
