using UnityEngine;
using Xunit;

// The equipment window, as the player opens it: the HUD menu's "Equip" item opens it (TattooPanel, 49) on its
// strengthen tab (sub-panel 1701): each slot's strengthening level and the selected slot's cost (FB_EquipSlotStrengthen);
// the strengthen button sends CG_StrengthenEquipQH_Ask and the server's answer shows the slot's new level.
[Collection("network")]
public class P3StrengthenTests
{
	static GameObject OpenEquipWindow()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		return World.WaitUI(UIInfo.TattooPanel);
	}

	[Fact]
	public void TheMenusEquipItemOpensTheStrengthenTabAndStrengthensTheWeaponSlot()
	{
		World.Enter();
		GameObject window = OpenEquipWindow();
		Assert.NotNull(window);
		// the menu opens the tab whose red point shows first; the first tab is the strengthening
		World.Click(window, "Tabs/Grid/Tab(Clone)");
		const string Page = "PanelContainer/StrengthenEquipPanel";
		Assert.True(World.RunUntil(() => World.Find("TattooPanel/" + Page) != null));
		int level = GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl[0];
		Assert.Equal("+" + level, World.Label(window, Page + "/Info/Level"));
		Assert.Equal("+" + level, World.Label(window, Page + "/Slots/0/Level"));
		World.Click(window, Page + "/StrengthenBtn");
		Assert.Contains("\"EquipComponent\":0", World.Sent("CG_StrengthenEquipQH_Ask"));
		Assert.True(World.RunUntil(() => World.Label(window, Page + "/Info/Level") == "+1"));
		Assert.Equal("+1", World.Label(window, Page + "/Slots/0/Level"));
		UIManager.CloseUI(UIInfo.TattooPanel);
	}

	// The server refuses for want of strengthening stones: the tip says so.
	[Fact]
	public void ARefusalForWantOfStonesShowsItsTip()
	{
		World.Enter();
		Assert.NotNull(OpenEquipWindow());
		World.Send("GC_StrengthenEquipQH_Ret {\"Result\":0,\"EquipComponent\":0}");
		Assert.True(World.TipShown(2149));
		UIManager.CloseUI(UIInfo.TattooPanel);
	}
}
