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

	// The role window's 强化 (bottom left) opens the strengthening resonance (EquipSource, BAG_STRENGTH 44) beside it: the
	// slots' levels summed against FB_EquipSlotResonance (steps at 1 and 5) and the next step's attributes; its close closes it.
	// The button beside it, 星级, opens the star attributes (StarAttribute 263, as UIInfo.STAR_ATTRIBUTE): the worn pieces'
	// stars summed against FB_StarAttribute (steps at 4 and 10); its mask closes it.
	[Fact]
	public void TheRoleWindowsStrengthenButtonShowsTheResonance()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		World.WaitUI(UIInfo.BAG);
		try
		{
			World.Click("BAG/MainPlayer/MainPlayerShow/Player/Container/bottomLeftButtons/Strengthen");
			World.WaitUI(UIInfo.BAG_STRENGTH);
			int total = 0;
			foreach (int level in GameManager.gameManager.PlayerDataPool.EquipStrengthenLvl)
			{
				total += level;
			}
			Assert.Equal("强化总等级：" + total, World.Label("BAG_STRENGTH/OldAttrInfo/RealLabel"));
			Assert.Equal(total < 1 ? "强化总等级达到1级" : "强化总等级达到5级", World.Label("BAG_STRENGTH/NewAttrInfo/TopLabel"));
			Assert.Equal(total < 1 ? "防御+20" : "防御+60", World.Label("BAG_STRENGTH/NewAttrInfo/Attr2"));
			World.Click("BAG_STRENGTH/CloseBtn");
			Assert.Null(World.UI(UIInfo.BAG_STRENGTH));
			Assert.NotNull(World.UI(UIInfo.BAG));

			World.Click("BAG/MainPlayer/MainPlayerShow/Player/Container/bottomLeftButtons/StarAttribute");
			World.WaitUI(UIInfo.StarAttribute);
			int stars = GameManager.gameManager.PlayerDataPool.EquipPack.GetEquipStarCount();
			Assert.Equal("装备总星数：" + stars, World.Label("StarAttribute/pivot/OldAttr/RealLabel"));
			Assert.Equal(stars < 4 ? "装备总星数达到4星" : "装备总星数达到10星", World.Label("StarAttribute/pivot/NewAttr/TopLabel"));
			Assert.Equal(stars < 4 ? "攻击+100" : "攻击+300", World.Label("StarAttribute/pivot/NewAttr/Attr1"));
			World.Click("StarAttribute/pivot/Mask");
			Assert.Null(World.UI(UIInfo.StarAttribute));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.BAG_STRENGTH);
			UIManager.CloseUI(UIInfo.StarAttribute);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
