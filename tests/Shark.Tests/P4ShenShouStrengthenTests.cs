using Xunit;

// Divine beasts' strengthen tab (sub-panel 2902): with soul essences in the beast bag the menu's beast item opens the
// beast window on it (its red point); the souls of the beasts out are listed, the first chosen; an essence picked from
// the bag shows the exp it gives, the strengthen button sends CG_StrengthenShenShouItem_Ask and the reply raises the soul.
// A soul at its quality's cap takes no material: its tip.
[Collection("network")]
public class P4ShenShouStrengthenTests
{
	const string Tab = "ShenShouUIRoot/ShenShouEquipUILogic/";

	static void Open()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/5000015") != null));
	}

	static void Close()
	{
		if (World.UI(UIInfo.ShenShouUIRoot) != null)
		{
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
		}
	}

	[Fact]
	public void AnEssencePickedFromTheBagStrengthensTheChosenSoul()
	{
		World.Enter();
		Open();
		try
		{
			World.Click(Tab + "Left/ScrollView/Grid/5000011");
			Assert.Equal("龙角+1", World.Label(Tab + "Left/ScrollView/Grid/5000011/Name"));
			Assert.Equal("+1", World.Label(Tab + "Right/Level/Cur"));
			World.Click(Tab + "Bag/ScrollView/ItemList/BagItem(Clone)");
			Assert.Contains("+100", World.Label(Tab + "Right/Exp"));
			Assert.Equal("+2", World.Label(Tab + "Right/Level/Next"));

			World.Click(Tab + "Bottom/StrengthenBtn");
			string sent = World.Sent("CG_StrengthenShenShouItem_Ask");
			Assert.Contains("\"Guid\":5000011", sent);
			Assert.Contains("\"List\":[50000", sent);
			Assert.True(World.RunUntil(() => World.Label(Tab + "Left/ScrollView/Grid/5000011/Name") == "龙角+2"));
			Assert.Equal("+2", World.Label(Tab + "Right/Level/Cur"));
		}
		finally
		{
			Close();
		}
	}

	[Fact]
	public void ASoulAtItsQualitysCapShowsItsTip()
	{
		World.Enter();
		Open();
		try
		{
			World.Click(Tab + "Left/ScrollView/Grid/5000015");
			Assert.True(World.Find(Tab + "Right/MaxLevel").activeSelf);
			World.Click(Tab + "Bag/ScrollView/ItemList/BagItem(Clone)");
			Assert.True(World.TipShown(7104));
		}
		finally
		{
			Close();
		}
	}
}
