using System.Linq;
using UnityEngine;
using Xunit;

// The gem window, as the player opens it: the HUD menu's gem item opens it (DiamondMainPanel, 625) on its inlay tab
// (sub-panel 10001, InlayPanel): the worn equipment on the left; the ring's holes (one holding a gem, one empty, two
// locked) and the bag's gems on the right with their power (FB_AttrPowerBase). A click on the empty hole sends
// CG_DiamondInlay_Ask; the answer fills it.
[Collection("network")]
public class P3GemTests
{
	const string Inlay = "MainPanel/InlayPanel";

	static GameObject OpenGemWindow()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Dia/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondMainPanel);
		Assert.NotNull(window);
		Assert.True(World.RunUntil(() => window.transform.Find(Inlay) != null));
		// the ring on the left
		Dorvera_item_1 ring = window.GetComponentsInChildren<Dorvera_item_1>().First(i => i.m_equipInfo != null && i.m_equipInfo.ItemGuid == 3000021);
		ring.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		World.RunFrames(1);
		return window;
	}

	static SlotItemInfo Hole(GameObject window, int i)
	{
		return window.transform.Find(Inlay + "/Right/Slots/Slot" + i + "/" + i).GetComponent<SlotItemInfo>();
	}

	[Fact]
	public void TheMenusGemItemOpensTheInlayTabAndAClickOnAnEmptyHoleInlaysAGem()
	{
		World.Enter();
		GameObject window = OpenGemWindow();
		Assert.Equal(SlotItemInfo.eTableItemType.DIAMOND_INLAYED, Hole(window, 0).TableItemType);
		Assert.Equal(SlotItemInfo.eTableItemType.CAN_INLAY, Hole(window, 1).TableItemType);
		Assert.Equal(SlotItemInfo.eTableItemType.LOCK, Hole(window, 2).TableItemType);
		// the bag's attack gems in the list
		Assert.Contains(window.GetComponentsInChildren<DiamondTableItem>(), d => d.DiamondId == 109000001 && d.m_propertyDescLabel.text == "战力+100");
		Assert.DoesNotContain(window.GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));

		World.Click(window, Inlay + "/Right/Slots/Slot1/1");
		string ask = World.Sent("CG_DiamondInlay_Ask");
		Assert.Contains("\"equipPoint\":8", ask);
		Assert.Contains("\"slotIndex\":1", ask);
		// the tip first: the hole fills after the gem's flight, whose length depends on where the layout puts the two cells
		Assert.True(World.TipShown(1610));
		Assert.True(World.RunUntil(() => Hole(window, 1).TableItemType == SlotItemInfo.eTableItemType.DIAMOND_INLAYED));
		UIManager.CloseUI(UIInfo.DiamondMainPanel);
	}
}
