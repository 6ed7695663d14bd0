using Shark;
using UnityEngine;
using Xunit;

// 找回经验 (3046) from the HUD's exp ball, shown while the server's pushed experience waits (GC_LoginPushExpGlobe): the
// panel asks for it again and shows the missions' experience and its YuanBao cost; finding it back sends CG_GetExpGlobe 1
// and the answer marks it found; a cost beyond the role's 1000 YuanBao is tipped.
[Collection("network")]
public class P6ExpBallTests
{
	const string W = "FindExpBallGetExpPanel/";

	[Fact]
	public void TheExpBallFindsTheMissionsExperienceAndTipsACostTooHigh()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find("UI_MainUI/Left/FindExpBall/Btn") != null));
		World.Click("UI_MainUI/Left/FindExpBall/Btn");
		World.WaitUI(UIInfo.FindExpBallGetExpPanel);
		try
		{
			World.Sent("CG_GetMissionAndMonsterExp");
			Assert.True(World.RunUntil(() => World.Label(W + "Mission/Desc") == "可找回3次任务的经验"));
			Assert.Equal("5000", World.Label(W + "Mission/CanFind/Exp"));
			Assert.Contains("60", World.Label(W + "Mission/CanFind/Cost"));
			World.Click(W + "Mission/CanFind/Btn");
			Assert.Contains("\"Type\":1", World.Sent("CG_GetExpGlobe"));
			Assert.True(World.RunUntil(() => World.Label(W + "Mission/Desc") == "任务经验已全部找回"));
			// sixty missions: 1200 YuanBao, more than the role's 1000
			World.Send("GC_LoginPushExpGlobe {\"ExpGlobe\":{\"MissionExp\":9000,\"MissionCount\":60,\"MonsterExp\":2000,\"MonsterCount\":10}}");
			Assert.True(World.RunUntil(() => World.Find(W + "Mission/CanFind/Btn") != null));
			World.Click(W + "Mission/CanFind/Btn");
			Assert.True(World.TipShown(2005));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_GetExpGlobe "));
		}
		finally
		{
			World.Click(W + "CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.FindExpBallGetExpPanel));
	}

	// all the experience found back, the ball hides; experience pushed again shows it again
	[Fact]
	public void TheBallShowsAgainForNewExperience()
	{
		World.Enter();
		const string Ball = "UI_MainUI/Left/FindExpBall/Btn";
		Assert.True(World.RunUntil(() => World.Find(Ball) != null));
		try
		{
			World.Send("GC_LoginPushExpGlobe {\"ExpGlobe\":{\"MissionExp\":0,\"MissionCount\":0,\"MonsterExp\":0,\"MonsterCount\":0}}");
			Assert.True(World.RunUntil(() => World.Find(Ball) == null));
		}
		finally
		{
			World.Send("GC_LoginPushExpGlobe {\"ExpGlobe\":{\"MissionExp\":5000,\"MissionCount\":3,\"MonsterExp\":2000,\"MonsterCount\":10}}");
		}
		Assert.True(World.RunUntil(() => World.Find(Ball) != null));
	}
}
