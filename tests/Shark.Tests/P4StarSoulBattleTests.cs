using Xunit;

// The star-soul book's 上阵 tab (sub-panel 2203): the battle places of FB_HunJiangShangZhen (1 open and empty, 2 locked); the open
// place's add opens the general picker (856) with the role's generals; 上阵 with none picked shows 5423, with 白虎 (the first) picked sends
// CG_HunJiangShangZhen_Ask and closes, and the reply shows 白虎 in place 1. The locked place's lock reads 5413 and shows 5415;
// place 3's lock opens the unlock window (858), whose OK sends CG_UnLockHunJiangShangZhen_Ask, and the reply opens the place.
[Collection("network")]
public class P4StarSoulBattleTests
{
	const string B = "CardTreasureHuntPanel/StarSoulNewBattlePanel/";

	[Fact]
	public void AGeneralIsPutIntoABattlePlace()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingPu/Close/Open/Btn");
		World.WaitUI(UIInfo.CardTreasureHuntPanel);
		try
		{
			World.Find("CardTreasureHuntPanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(B + "Slots/1/Add") != null));
			Assert.Equal("0/3", World.Label(B + "Num"));
			Assert.Equal("激活羁绊解锁", World.Label(B + "Slots/2/Lock/Tip"));
			World.Click(B + "Slots/2/Lock");
			Assert.True(World.TipShown(5415));

			World.Click(B + "Slots/1/Add");
			World.WaitUI(UIInfo.StarSoulSelectPanel);
			var grid = World.Find("StarSoulSelectPanel/ScrollView/Grid").transform;
			Assert.Equal(2, grid.childCount);
			World.Click("StarSoulSelectPanel/ConfirmBtn");
			Assert.True(World.TipShown(5423));
			World.Click(grid.GetChild(0).gameObject, "");
			World.Click("StarSoulSelectPanel/ConfirmBtn");
			Assert.Equal("CG_HunJiangShangZhen_Ask {\"Index\":1,\"Id\":2}", World.Sent("CG_HunJiangShangZhen_Ask"));
			Assert.True(World.RunUntil(() => World.Find(B + "Slots/1/Name") != null && World.Label(B + "Slots/1/Name") == "白虎"));
			Assert.Equal("1/3", World.Label(B + "Num"));

			World.Click(B + "Slots/3/Lock");
			World.WaitUI(UIInfo.StarSoulUnlockPanel);
			World.Click("StarSoulUnlockPanel/OkBtn");
			Assert.Equal("CG_UnLockHunJiangShangZhen_Ask {\"Index\":3}", World.Sent("CG_UnLockHunJiangShangZhen_Ask"));
			Assert.True(World.RunUntil(() => World.Find(B + "Slots/3/Add") != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.StarSoulSelectPanel);
			UIManager.CloseUI(UIInfo.StarSoulUnlockPanel);
			World.Click("CardTreasureHuntPanel/UICommonTitle/Close");
		}
	}
}
