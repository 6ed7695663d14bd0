using Xunit;

// The MaiDian star soul (809, MaiDianStarSoulUILogic): the suits of MaiDianStarSoulData, the chosen suit's parts (a part opens its
// unlock tip 810) and the battle places; a place opens the battle tip (811), whose 出战 sends CG_MaiDianSuit_Ask (602, Action 3) and
// the answer shows the suit in the place and 休息 in the tip.
[Collection("network")]
public class P4MaiDianStarSoulTests
{
	const string W = "MaiDianStarSoul/";

	[Fact]
	public void ASuitGoesOutToTheFirstPlace()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/MaiDianStarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.MaiDianStarSoul);
		try
		{
			Assert.Equal("天枢星魂", World.Label(W + "Left/ScrollView/Grid/4/Name"));
			Assert.Equal("紫微星魂", World.Label(W + "Right/Name"));
			World.Click(W + "Right/Parts/Grid/3002001");
			World.WaitUI(UIInfo.MaiDianStarSoulComponentTip);
			Assert.Equal("60", World.Label("MaiDianStarSoulComponentTip/MaiDianStarSoulComponentTipBg/Attrs/Attr0/Value"));
			UIManager.CloseUI(UIInfo.MaiDianStarSoulComponentTip);

			World.Click(W + "Right/Places/Place0");
			World.WaitUI(UIInfo.MaiDianStarSoulChuZhanTip);
			World.Click("MaiDianStarSoulChuZhanTip/MaiDianStarSoulChuZhanTipBg/Grid/3/ChuZhanBtn");
			Assert.Equal("CG_MaiDianSuit_Ask {\"MaiDian\":602,\"Action\":3,\"SuitId\":3,\"Param\":0}", World.Sent("CG_MaiDianSuit_Ask"));
			Assert.True(World.RunUntil(() => World.Label(W + "Right/Places/Place0/Name") == "紫微星魂"));
			Assert.NotNull(World.Find("MaiDianStarSoulChuZhanTip/MaiDianStarSoulChuZhanTipBg/Grid/3/RestBtn"));
			World.Click("MaiDianStarSoulChuZhanTip/MaiDianStarSoulChuZhanTipBg/Grid/3/RestBtn");
			Assert.True(World.RunUntil(() => World.Label(W + "Right/Places/Place0/Name") == ""));
			UIManager.CloseUI(UIInfo.MaiDianStarSoulChuZhanTip);
			World.Click(W + "CloseBtn");
			Assert.Null(World.UI(UIInfo.MaiDianStarSoul));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MaiDianStarSoulChuZhanTip);
			UIManager.CloseUI(UIInfo.MaiDianStarSoul);
		}
	}
}
