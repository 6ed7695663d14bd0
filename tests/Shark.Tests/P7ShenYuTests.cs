using Shark;
using Xunit;

// ShenYu (神域): the top-right menu's ShenYu item opens the ShenYu window (628) on its ShenYu tab (sub-panel 12001),
// which asks the server for its data (CG_ShenYuDataAsk): the three camps by points, the role's camp, today's merit,
// flags, kills and its rank title; its enter button sends CG_GoToWanMoDao {1351} and the server moves the role into
// ShenYu. Inside ShenYu the enter button shows its tip (99245) and sends nothing.
[Collection("network")]
public class P7ShenYuTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/ShenYu";
	const string Tab = "ShenYuUILogic/MainPanel/ShenYuMainPanel/";

	static void Open()
	{
		World.Drain();
		World.Click(Item);
		World.WaitUI(UIInfo.ShenYuUILogic);
		World.Sent("CG_ShenYuDataAsk");
		Assert.True(World.RunUntil(() => World.Find(Tab + "Left/Grid/2") != null));
	}

	static void BackToTheCity()
	{
		World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		World.Enter();
	}

	[Fact]
	public void TheMenuOpensShenYuWithTheCampsAndItsEnterButtonGoesIn()
	{
		World.Enter();
		try
		{
			Open();
			Assert.Equal("黄方", World.Label(Tab + "Left/Grid/0/Name"));
			Assert.Equal("红方", World.Label(Tab + "Left/Grid/1/Name"));
			Assert.Equal("1200", World.Label(Tab + "Left/Grid/1/ZhanGong"));
			Assert.NotNull(World.Find(Tab + "Left/Grid/1/MyCamp"));
			Assert.Equal("[f9d50f]120[-]/500", World.Label(Tab + "Today/ZhanGong"));
			Assert.Equal("中级战王[f9d50f]450[-]/800", World.Label(Tab + "Today/XunXian"));
			Assert.Equal("7", World.Label(Tab + "Today/Kill"));
			World.Click(Tab + "EnterBtn");
			Assert.Contains("\"BossId\":1351", World.Sent("CG_GoToWanMoDao"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1351 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			BackToTheCity();
		}
	}

	[Fact]
	public void InsideShenYuTheEnterButtonShowsItsTipAndAsksNothing()
	{
		World.Enter();
		World.Send("GC_ENTER_SCENE {\"sceneclass\":1351,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1351 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			World.Enter();
			Open();
			World.Drain();
			World.Click(Tab + "EnterBtn");
			Assert.True(World.TipShown(99245));
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_GoToWanMoDao"));
		}
		finally
		{
			BackToTheCity();
		}
	}
}
