using Xunit;

// The star-soul book's 羁绊 tab (sub-panel 2204): the bonds of FB_HunJiangJiBanBase, 龙虎之契 (its generals 玄武 and 白虎 both the
// role's) picked and ready to activate; its activation sends CG_UnLockHunJiangJiBan_Ask and the reply shows it at level 1.
[Collection("network")]
public class P4StarSoulJiBanTests
{
	const string J = "CardTreasureHuntPanel/StarSoulJiBanPanel/";

	[Fact]
	public void ABondWhoseGeneralsAreAllThereIsActivated()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(J + "Left/ScrollView/Grid/1") != null));
			Assert.Equal("龙虎之契", World.Label(J + "Left/ScrollView/Grid/1/Name"));
			Assert.Equal("2/2", World.Label(J + "Left/ScrollView/Grid/1/Num"));
			Assert.Equal("2/3", World.Label(J + "Left/ScrollView/Grid/2/Num"));
			Assert.Equal("0/2", World.Label(J + "Left/UnlockNum"));
			Assert.Equal("白虎", World.Label(J + "Middle/Grid/2/Name"));
			Assert.NotNull(World.Find(J + "Right/UnlockBtn/RedPoint"));

			World.Click(J + "Right/UnlockBtn");
			Assert.Equal("CG_UnLockHunJiangJiBan_Ask {\"Id\":1}", World.Sent("CG_UnLockHunJiangJiBan_Ask"));
			Assert.True(World.RunUntil(() => World.Find(J + "Left/ScrollView/Grid/1/Level") != null));
			Assert.Equal("Lv.1", World.Label(J + "Left/ScrollView/Grid/1/Level"));
			Assert.Equal("1/2", World.Label(J + "Left/UnlockNum"));
			Assert.NotNull(World.Find(J + "Right/YokeBtn"));
		}
		finally
		{
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
	}
}
