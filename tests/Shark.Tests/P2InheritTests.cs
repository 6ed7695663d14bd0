using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The inheritance window (传承, 3407): with its function (503) opened by the server, the mission tracker's Inherit button
// opens it on the first chapter: its sections and the section's achievements (the server's list); a reached one's draw
// sends CG_RequestAchievementAward, a drawn one's click shows tip 350006; with the section's achievements drawn the window
// moves on to the next section and sends CG_InheritRewAndState (SETP).
[Collection("network")]
public class P2InheritTests
{
	const string Win = "StockCharacteristics/";

	[Fact]
	public void TheTrackersInheritButtonOpensTheChapterAndItsAchievements()
	{
		World.Enter();
		byte[] before = GameManager.gameManager.PlayerDataPool.FunctionOpen;
		try
		{
			byte[] open = (byte[])before.Clone();
			open[503 / 8] = (byte)(open[503 / 8] | (1 << (503 % 8)));
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(open) + "\"}");
			Assert.True(World.RunUntil(() => BitOperator.GetBitFlag(GameManager.gameManager.PlayerDataPool.FunctionOpen, 503)));
			World.Click("UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/MissionRoot/Inherit");
			World.WaitUI(UIInfo.TheInherit);
			World.Sent("CG_RequestAchievement");
			Assert.True(World.RunUntil(() => World.Find(Win + "Right/Missions/Grid").transform.childCount == 2));
			Transform grid = World.Find(Win + "Right/Missions/Grid").transform;
			Assert.Equal("初出茅庐", World.Label(grid.GetChild(0).gameObject, "NormalState/Name"));
			Assert.Equal("小有名气", World.Label(grid.GetChild(1).gameObject, "NormalState/Name"));
			Assert.Equal("第一节", World.Label(Win + "Right/Chapters/Grid/Chapter/Des"));
			Assert.True(World.Find(Win + "Left/Tabs/Weapon/Lock").activeSelf); // the second chapter opens at level 100

			// a drawn achievement's click shows its tip; the reached one's draw goes to the server and its answer marks it
			World.Click(grid.GetChild(1).gameObject, "NormalState");
			Assert.True(World.TipShown(350006));
			World.Click(grid.GetChild(0).gameObject, "NormalState/GetBtn");
			Assert.Contains("\"Id\":1001", World.Sent("CG_RequestAchievementAward"));
			// the section's achievements all drawn, the window moves on to the second section (百战之师, 3 of 10) and tells the server
			Assert.Contains("\"SectionId\":1", World.Sent("CG_InheritRewAndState"));
			Assert.Equal("百战之师", World.Label(grid.GetChild(0).gameObject, "NormalState/Name"));
			Assert.Contains("3", World.Label(grid.GetChild(0).gameObject, "NormalState/Num"));
		}
		finally
		{
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(before) + "\"}");
			UIManager.CloseUI(UIInfo.TheInherit);
			World.Send("GC_GetInheritReward {\"InheritData\":{\"SectionId\":0,\"RewList\":[],\"MovStatu\":1,\"FirstMov\":true}}");
		}
	}

	[Fact]
	public void TheLastSectionDoneTellsTheServerAndStaysOnTheLastChapter()
	{
		World.Enter();
		byte[] before = GameManager.gameManager.PlayerDataPool.FunctionOpen;
		List<string> errors = new List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			byte[] open = (byte[])before.Clone();
			open[503 / 8] = (byte)(open[503 / 8] | (1 << (503 % 8)));
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(open) + "\"}");
			// the last section (14, its achievement 1002 drawn) with all five chapters' rewards taken
			World.Send("GC_GetInheritReward {\"InheritData\":{\"SectionId\":14,\"RewList\":[1,2,3,4,5],\"MovStatu\":1,\"FirstMov\":true}}");
			World.Click("UI_MainUI/Left/MissionShortUI/MissionAndTeam/Panel/MainPanel/MissionRoot/Inherit");
			World.WaitUI(UIInfo.TheInherit);
			Assert.Contains("\"SectionId\":15", World.Sent("CG_InheritRewAndState"));
			// the server's answer comes back to the window, which stays on the last chapter
			World.Send("GC_GetInheritReward {\"InheritData\":{\"SectionId\":15,\"RewList\":[1,2,3,4,5],\"MovStatu\":1,\"FirstMov\":true}}");
			Assert.Empty(errors);
		}
		finally
		{
			Application.logMessageReceived -= keep;
			UIManager.CloseUI(UIInfo.TheInherit);
			World.Send("GC_SyncFunctionOpen {\"FunctionOpenData\":\"" + System.Convert.ToBase64String(before) + "\"}");
			World.Send("GC_GetInheritReward {\"InheritData\":{\"SectionId\":0,\"RewList\":[],\"MovStatu\":1,\"FirstMov\":true}}");
		}
	}
}
