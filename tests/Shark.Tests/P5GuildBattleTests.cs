using System;
using Xunit;

// Guild wars: the guild window's battle tab (sub-panel 1503) asks for this week's battle (CG_RequestGuildBattleInfo) and
// shows the server's pairings; its enter button asks for the battle scene (CG_RequestEnterGuildBattleScene); once the
// role has entered this round (mission data 94, typed on the server), the button shows tip 14208.
[Collection("network")]
public class P5GuildBattleTests
{
	const string Page = "GuildMain/MainPanel/GuildBattlePanel/Begin/";

	[Fact]
	public void TheBattleTabShowsThePairingsAndItsEnterButtonAsksForTheScene()
	{
		World.Enter();
		try
		{
			if (World.Find("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn") == null) World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Guild/Close/Open/Btn");
			World.WaitUI(UIInfo.GuildListPanel);
			World.Click("GuildListPanel/Btns/CreateGuildBtn");
			World.WaitUI(UIInfo.CreatGuildPanel);
			World.RunFrames(2);
			World.Type("CreatGuildPanel/NameInput", "沙城盟");
			World.Click("CreatGuildPanel/CreateBtn");
			World.WaitUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Find("GuildMain/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			World.Sent("CG_RequestGuildBattleInfo");
			// the server's answer draws the pairings (a scene change in between leaves the rounds drawn from cleared data)
			Assert.True(World.RunUntil(() => World.Find(Page + "Rounds/1") != null && World.Label(Page + "Rounds/0/Blue") != ""));
			Assert.Equal("沙城盟", World.Label(Page + "Rounds/0/Red"));
			Assert.Equal("青云阁", World.Label(Page + "Rounds/0/Blue"));
			Assert.Equal("明月楼", World.Label(Page + "Rounds/1/Blue"));
			Assert.DoesNotContain(World.Find("GuildMain/MainPanel/GuildBattlePanel").GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));

			World.Click(Page + "EnterBtn");
			World.Sent("CG_RequestEnterGuildBattleScene");
			int today = DateTime.Now.Year * 10000 + DateTime.Now.Month * 100 + DateTime.Now.Day;
			World.Send("GC_Sync_MD {\"m_nIdx\":94,\"m_nData\":" + (today * 10 + 9) + "}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.GuildManager.GuildBattle.IsEnteredGuildBattle()));
			World.Click(Page + "EnterBtn");
			Assert.True(World.TipShown(14208));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_MD {\"m_nIdx\":94,\"m_nData\":0}");
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
