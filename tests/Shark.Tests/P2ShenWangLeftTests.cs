using Xunit;

// The ShenWang hall's left lists: the world's item opens its scroll of groups (FB_HuanJingType), a group leads to its
// heroes, a hero's item opens its scroll of equipment (FB_HuanJingEquip), whose item opens the hero's equipment page.
// The lists send nothing and check no mistake.
[Collection("network")]
public class P2ShenWangLeftTests
{
	[Fact]
	public void TheLeftListsLeadToAHerosEquipment()
	{
		const string O = "ShenWangDianMainUI/Container/ShenWangOverviewLogic/";
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenWangDian/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenWangDianMainUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(O + "Left/MainGrid/MainItem") != null));
			World.Click(O + "Left/MainGrid/MainItem");
			Assert.True(World.RunUntil(() => World.Find(O + "Scroll/ScrollView/Grid/SecItem") != null));
			Assert.Equal("东境", World.Label(O + "Scroll/Title"));
			Assert.Equal("青龙殿", World.Label(O + "Scroll/ScrollView/Grid/SecItem/Name"));
			World.Click(O + "Scroll/ScrollView/Grid/SecItem");
			Assert.True(World.RunUntil(() => World.Find(O + "Bottom/Grid/ThirdItem/Name") != null
				&& World.Label(O + "Bottom/Grid/ThirdItem/Name") == "孟章神君"));
			World.Click(O + "Left/MainGrid/MainItem");
			Assert.True(World.RunUntil(() => World.Find(O + "Scroll/Title") != null && World.Label(O + "Scroll/Title") == "孟章神君"));
			Assert.Equal("青龙之甲", World.Label(O + "Scroll/ScrollView/Grid/SecItem/Name"));
			World.Click(O + "Scroll/ScrollView/Grid/SecItem");
			Assert.True(World.RunUntil(() => World.Find("ShenWangDianMainUI/Container/ShenWangDetailLogic/Container/ShenWangEquipLogic") != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenWangDianMainUI);
		}
	}
}
