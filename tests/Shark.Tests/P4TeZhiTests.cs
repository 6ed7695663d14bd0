using Xunit;

// Traits: the star-soul window's trait tab (429, tab 3) shows the server's traits (GC_SyncXingHunData on entering): the
// trait worn in place 1 with its attribute (its own and its place's strengthening), the trait points and the skill tip; its bag lists the
// traits, and one whose place is taken opens the compare tip: both traits, and 装备 swaps them.
[Collection("network")]
public class P4TeZhiTests
{
	const string Tab = "StarSoulMainUI/Panels/TeZhi/";

	[Fact]
	public void TheTraitTabShowsTheWornTraitItsAttributeAndThePoints()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		try
		{
			World.Click("StarSoulMainUI/RightTab/TeZhiBtn");
			Assert.NotNull(World.Find(Tab + "Slots/Slot1/Icon"));
			Assert.NotNull(World.Find(Tab + "Slots/Slot2/Add"));
			Assert.Equal("100", World.Label(Tab + "Attrs/Attr0/AttrValue"));
			Assert.Equal("120", World.Label(Tab + "Point"));
			// The skills (FB_XingHunTeZhiPassiveSkill): the second's unlock level 5 is above the strengthening's total 1; a skill's
			// click opens its tip (435) with its condition.
			Assert.True(World.Find(Tab + "Skills/ScrollView/Grid/Skill1/SillPrefab/Lock").activeSelf);
			World.Click(Tab + "Skills/ScrollView/Grid/Skill0");
			World.WaitUI(UIInfo.TipTeZhiSkillItem);
			Assert.Equal("特质·破阵", World.Label("TipTeZhiSkillItem/Anchor/Bg/Name"));
			Assert.Equal("特质总强化等级：1[00c200]/1", World.Label("TipTeZhiSkillItem/Anchor/Bg/Limit/Label"));
			UIManager.CloseUI(UIInfo.TipTeZhiSkill);

			// The bag (432): 七杀 (second, after the better 贪狼) shares place 1 with 破军: its click opens the compare tip (437).
			World.Click(Tab + "BagBtn");
			World.WaitUI(Shark.EUIID.UI_XingHunTeZhi);
			World.Click("UI_XingHunTeZhi/ScrollView/Grid/Row0/Item1");
			World.WaitUI(UIInfo.TipTeZhiEquipCompare);
			Assert.Equal("破军", World.Label("TipTeZhiEquipCompare/Anchor/Left/Name"));
			Assert.Equal("七杀", World.Label("TipTeZhiEquipCompare/Anchor/Right/Name"));
			Assert.Equal("生命上限:500", World.Label("TipTeZhiEquipCompare/Anchor/Right/Attr"));
			// Its 装备 swaps them: the reply puts 七杀 in place 1 and 破军 in the bag, which compares the other way now.
			World.Click("TipTeZhiEquipCompare/Anchor/Right/Button/Right");
			Assert.Equal("CG_TeZhiOpt_Ask {\"Type\":0,\"ItemGuid\":6000003}", World.Sent("CG_TeZhiOpt_Ask"));
			Assert.True(World.RunUntil(() => World.Find("UI_XingHunTeZhi/ScrollView/Grid/Row0/Item1/Better") != null));
			World.Click("UI_XingHunTeZhi/ScrollView/Grid/Row0/Item1");
			World.WaitUI(UIInfo.TipTeZhiEquipCompare);
			Assert.Equal("七杀", World.Label("TipTeZhiEquipCompare/Anchor/Left/Name"));
			Assert.Equal("破军", World.Label("TipTeZhiEquipCompare/Anchor/Right/Name"));
			World.Click("TipTeZhiEquipCompare/CloseBtn");
			World.Click("UI_XingHunTeZhi/CloseBtn");
			Assert.Null(World.UI(Shark.EUIID.UI_XingHunTeZhi));
		}
		finally
		{
			if (World.Find("UI_XingHunTeZhi/CloseBtn") != null) World.Click("UI_XingHunTeZhi/CloseBtn");
			World.Click("StarSoulMainUI/CloseBtn");
			World.Send("GC_TeZhiOpt_Ret {\"Type\":0,\"TeZhiItem\":{\"Id\":3001,\"Guid\":6000001},\"RemoveTeZhiItem\":{\"Id\":3003,\"Guid\":6000003}}");
			World.Drain();
		}
		Assert.Null(World.UI(UIInfo.StarSoulMainUI));
	}
}
