using Shark;
using Xunit;

// 诸天宝轮 (610) from the HUD's top-right activity menu while the server config's ZhuTianBaoLun times run (FB_ActivityBase
// 4251): the window asks CG_GetBaoLunData and shows the wheels (FB_ActZhuTianBaoLun), the draws left, the luck and the
// players' draws; a draw sends CG_BaoLunLuckyDraw and the answer stops the wheels and adds the role's record; with no draw
// left the draw asks to recharge (30040009).
[Collection("network")]
public class P6ZhuTianBaoLunTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/ZhuTianBaoLun";
	const string W = "ZhuTianBaoLunUILogic/";

	[Fact]
	public void TheWheelsTurnOnceAndThenAskForARecharge()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.ZhuTianBaoLunUILogic);
		try
		{
			Assert.Equal("CG_GetBaoLunData {}", World.Sent("CG_GetBaoLunData"));
			Assert.True(World.RunUntil(() => World.Label(W + "Lucky/Value") == "3/10"));
			Assert.Equal("2倍", World.Label(W + "Wheel/Mul/1/Desc"));
			Assert.Equal("1", World.Label(W + "DrawBtn/Left"));
			Assert.Contains("Mobai", World.Label(W + "Notice/ScrollView/Grid/Notice/Label"));
			World.Click(W + "DrawBtn");
			Assert.Equal("CG_BaoLunLuckyDraw {\"nDrawType\":1}", World.Sent("CG_BaoLunLuckyDraw"));
			Assert.True(World.RunUntil(() => World.Label(W + "Lucky/Value") == "4/10"));
			Assert.Equal("0", World.Label(W + "DrawBtn/Left"));
			World.Click(W + "RecordBtn");
			Assert.Contains("[200绑定元宝]", World.Label(W + "RecordPanel/ScrollView/Grid/Record"));
			World.Click(W + "DrawBtn");
			World.WaitUI(UIInfo.MessageBox);
			Assert.Equal("抽奖次数已用完，再充值150元宝可抽奖一次", World.Label("MessageBox/Content"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MessageBox);
			World.Click(W + "CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.ZhuTianBaoLunUILogic));
	}
}
