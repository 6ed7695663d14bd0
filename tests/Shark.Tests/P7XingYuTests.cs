using Shark;
using UnityEngine;
using Xunit;

// The top-right menu's XingYu item opens 631, the racing's battle pass (ShenWangZhanLingLogic): a reward a day from
// FB_ZhanLingLibao, in the state the server sent on entering (the WuShuang pass active: day 1 claimed, day 2 ready; the
// ShenWang pass, bought with money, locked); claiming day 2 sends CG_ZhanLingLibao_Ask and the server's new state marks
// it claimed.
[Collection("network")]
public class P7XingYuTests
{
	const string XingYuItem = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/XingYu";
	const string Pass = "ShenWangZhanLingLogic/";

	[Fact]
	public void TheMenuOpensTheBattlePassAndADayIsClaimed()
	{
		World.Enter();
		World.Click(XingYuItem);
		Assert.NotNull(World.WaitUI(UIInfo.ShenWangZhanLingLogic));
		try
		{
			Transform grid = World.Find(Pass + "ScrollView/Grid").transform;
			Assert.Equal(2, grid.childCount);
			GameObject day1 = grid.GetChild(0).gameObject, day2 = grid.GetChild(1).gameObject;
			Assert.Equal("第1天", World.Label(day1, "Title"));
			Assert.Equal("第3天", World.Label(Pass + "Right/Item/Title"));
			Assert.Equal("今日奖励", World.Label(Pass + "Daily/Item/Title"));
			Assert.Equal("680", World.Label(Pass + "JiHuoBtn/Cost1"));
			Assert.True(day1.transform.Find("1001/Got").gameObject.activeSelf);
			Assert.True(day2.transform.Find("2002/Mask").gameObject.activeSelf);
			Assert.False(day2.transform.Find("1002/Got").gameObject.activeSelf);

			World.Click(day2, "1002/Cell");
			Assert.Contains("\"IdData\":1002", World.Sent("CG_ZhanLingLibao_Ask"));
			Assert.True(World.RunUntil(() => day2.transform.Find("1002/Got").gameObject.activeSelf));
		}
		finally
		{
			World.Send("GC_WuShuangLibao_Ret {\"isTakeAdd\":false,\"indexData\":0,\"rewardStatus\":[2,1,0]}");
			World.Click(Pass + "CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.ShenWangZhanLingLogic) == null));
		}
	}
}
