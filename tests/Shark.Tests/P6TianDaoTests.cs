using Xunit;

// 天道圣源 (TianDaoShengYuanPanel 374): the BenYuan window's 获取 opens it; it asks the ranks and the server's init fills
// the stages of FB_TianDaoShengYuan (stage 1 selected); 扫荡 of a stage not cleared tips 191100; 挑战 sends
// CG_RequestGoToCopyScene for the stage's copy scene (FB_CopySceneLimit 960) and the server moves the role; there the
// server's stage init shows the stage panel's rank button (the rank, 375); the server's stage end opens the copy-scene end
// (179) on its TianDao page (time, rewards, exp), whose mask takes the role back.
[Collection("network")]
public class P6TianDaoTests
{
	[Fact]
	public void ChallengingTheFirstStageGoesToItsCopyScene()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/BenYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.BenYuanMainUI);
		try
		{
			World.Click("BenYuanMainUI/GetBtn");
			World.WaitUI(UIInfo.TianDaoShengYuanPanel);
			Assert.Contains("\"OpenType\":false", World.Sent("CG_OpenTianDaoShengYuanRank"));
			Assert.True(World.RunUntil(() => World.Find("TianDaoShengYuanPanel/ScrollView/Grid").transform.childCount == 3));
			Assert.Equal("1", World.Label("TianDaoShengYuanPanel/ScrollView/Grid/Tag/Num"));
			Assert.NotNull(World.Find("TianDaoShengYuanPanel/ScrollView/Grid/Tag/ActiveBg"));

			World.Click("TianDaoShengYuanPanel/ShaoDangBtn");
			Assert.True(World.TipShown(191100));

			World.Drain();
			World.Click("TianDaoShengYuanPanel/OpenBtn");
			Assert.Contains("\"CopySceneId\":960", World.Sent("CG_RequestGoToCopyScene"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 1402 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
			// the stage's init turns the tracker's stage panel to TianDao: its button opens the stage's rank (375)
			const string Rank = "UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/CopyScenePanel/MoneyCopyScene/TianDaoShengYuanSrite (1)/TianDaoShengYuanSrite";
			World.Send("GC_TianDaoShengYuanInit {}");
			Assert.True(World.RunUntil(() => World.Find(Rank) != null));
			World.Click(Rank);
			World.WaitUI(UIInfo.TianDaoShengYuanRank);
			Assert.Equal("Mobai", World.Label("TianDaoShengYuanRank/Rank1/Name"));
			Assert.Equal("虚位以待", World.Label("TianDaoShengYuanRank/Rank2/Name"));
			World.Click("TianDaoShengYuanRank/UICommonTitle/Close");
			// the stage won (GC_TianDaoShengYuanEnd): the copy-scene end (179) shows its TianDao page; the mask leaves the copy
			World.Send("GC_TianDaoShengYuanEnd {\"IsWin\":true,\"Time\":95,\"ItemIdList_1\":[101000001],\"ItemNumList_1\":[5],\"Exp\":5000,"
				+ "\"CSEvaluation\":0,\"ItemIdList_2\":[101000002],\"ItemNumList_2\":[2],\"Index\":1}");
			World.WaitUI(UIInfo.PveCopyEndUI);
			const string End = "PveCopyEndUI/MainPanel/TianDaoShengYuanWin/";
			Assert.True(World.RunUntil(() => World.Find(End + "Reward/Grid") != null && World.Find(End + "Reward/Grid").transform.childCount == 2));
			Assert.NotNull(World.Find(End + "CSEvaluation/S"));
			Assert.True(World.RunUntil(() => World.Label(End + "Exp") == Utils.GetExpString(5000)));
			World.Drain();
			World.Click("PveCopyEndUI/Mask");
			World.Sent("CG_OptOnCSEnd");
			Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TianDaoShengYuanPanel);
			UIManager.CloseUI(UIInfo.BenYuanMainUI);
			UIManager.CloseUI(UIInfo.PveCopyEndUI);
			UIManager.CloseUI(UIInfo.TianDaoShengYuanRank);
			if (GameManager.gameManager.RunningScene != 10)
			{
				World.Send("GC_ENTER_SCENE {\"sceneclass\":10,\"sceneinst\":0,\"mainplayerserverid\":1,\"posX\":10.0,\"posZ\":20.0,\"sceneeffecttype\":0,\"isFlying\":false}");
				Assert.True(World.RunUntil(() => GameManager.gameManager.RunningScene == 10 && UIManager.GetUIByUIInfo(UIInfo.LoadingWindow) == null, 30));
				World.Enter();
			}
		}
	}
}
