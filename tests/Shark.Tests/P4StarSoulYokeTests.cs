using Xunit;

// The general picker's 羁绊 (856's JBBtn): with no general picked it shows 5423; with 白虎 picked it opens the bond window (857,
// YokeInfoPanel) on 白虎's bonds of FB_HunJiangJiBanBase (none unlocked by the server: both under 未激活, with their generals,
// attributes and skill); its close button hides it. The window sends nothing.
[Collection("network")]
public class P4StarSoulYokeTests
{
	[Fact]
	public void ThePickersBondButtonShowsTheGeneralsBonds()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find("CardTreasureHuntPanel/StarSoulNewBattlePanel/Slots/1/Add") != null));
			World.Click("CardTreasureHuntPanel/StarSoulNewBattlePanel/Slots/1/Add");
			World.WaitUI(UIInfo.StarSoulSelectPanel);
			World.Click("StarSoulSelectPanel/JBBtn");
			Assert.True(World.TipShown(5423));
			World.Click(World.Find("StarSoulSelectPanel/ScrollView/Grid").transform.GetChild(0).gameObject, "");
			World.Click("StarSoulSelectPanel/JBBtn");
			World.WaitUI(UIInfo.YokeInfoPanel);
			Assert.True(World.RunUntil(() => World.Find("YokeInfoPanel/ScrollView/LockGrid/1/Name") != null));
			Assert.Equal("[4CC6FF]龙虎之契[-]（未激活）", World.Label("YokeInfoPanel/ScrollView/LockGrid/1/Name"));
			Assert.Equal("+100", World.Label("YokeInfoPanel/ScrollView/LockGrid/1/Attr/Attr0/Value"));
			World.Click("YokeInfoPanel/CloseBtn");
			Assert.True(World.RunUntil(() => World.Find("YokeInfoPanel") == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.YokeInfoPanel);
			UIManager.CloseUI(UIInfo.StarSoulSelectPanel);
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
	}
}
