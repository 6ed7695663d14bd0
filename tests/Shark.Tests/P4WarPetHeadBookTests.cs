using Xunit;

// The war-pet window's 图鉴 tab (sub-panel 7007): every war pet of FB_WarPetBase by quality (玄冰龟 before 火灵狐), the
// chosen one's aptitudes and way of getting; the quality list's 橙色 keeps only the orange pets. The tab sends nothing.
[Collection("network")]
public class P4WarPetHeadBookTests
{
	const string C = "CombatPetUI/CombatPetHeadBookLogic/";

	[Fact]
	public void TheBookListsThePetsAndFiltersByQuality()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(6).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(C + "Left/ScrollView/Grid/1") != null));
			var grid = World.Find(C + "Left/ScrollView/Grid").transform;
			Assert.Equal("2", grid.GetChild(0).name);
			Assert.Equal("玄冰龟", World.Label(C + "Left/ScrollView/Grid/2/NameLabel"));
			Assert.Equal("火灵狐", World.Label(C + "Left/ScrollView/Grid/1/NameLabel"));
			Assert.Equal("玄冰龟", World.Label(C + "Right/Name"));
			Assert.Equal("2400/3000", World.Label(C + "Right/Attrs/Attr1/Value"));
			Assert.Equal("通过战宠副本获得", World.Label(C + "Right/GetPath/Tips/Label"));

			World.Click(C + "Left/PopBtn");
			Assert.NotNull(World.Find(C + "Left/PopList"));
			World.Click(C + "Left/PopList/Orange");
			Assert.Equal("橙色", World.Label(C + "Left/PopBtn/Label"));
			Assert.True(grid.Find("2").gameObject.activeSelf);
			Assert.False(grid.Find("1").gameObject.activeSelf);
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
		}
	}
}
