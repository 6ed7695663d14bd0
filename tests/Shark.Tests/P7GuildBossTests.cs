using Shark;
using Xunit;

// 公会首领 (guild boss): in the guild window's info page (after creating a guild) BossBtn sends CG_GetGuildBossData; the
// answer opens GuildBossUI (3065): today's openings, the guild's food, what opening asks (FB_GuildBoss by the boss's
// level), the times (FB_ActivityBase 43), the boss; the challenge sends CG_StartGuildBoss and its answer's tip shows;
// refused (too little contribution, Result 95) it shows that tip.
[Collection("network")]
public class P7GuildBossTests
{
	const string Boss = "GuildBossUI/BossInfo/";

	[Fact]
	public void TheGuildInfosBossButtonOpensTheGuildBossWhoseChallengeIsSent()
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
			Assert.True(World.RunUntil(() => World.Find("GuildMain/MainPanel/GuildInfoPanel/Btns/BossBtn") != null));
			World.Drain();
			World.Click("GuildMain/MainPanel/GuildInfoPanel/Btns/BossBtn");
			World.Sent("CG_GetGuildBossData");
			World.WaitUI(UIInfo.GuildBossUI);
			Assert.Equal("[5FFFB9]0/5", World.Label(Boss + "Count"));
			Assert.Equal("120", World.Label(Boss + "Food"));
			Assert.Equal("80", World.Label(Boss + "Need"));
			Assert.Equal("开放时间：周一、周三、周五20:00-20:30", World.Label(Boss + "Time"));
			Assert.Equal("赤炎魔君 LV.15", World.Label(Boss + "Name"));
			World.Click(Boss + "StartBtn");
			World.Sent("CG_StartGuildBoss");
			Assert.True(World.TipShown(57006));
			Assert.True(World.RunUntil(() => World.Label(Boss + "Count") == "[5FFFB9]1/5"));
			World.Send("GC_StartGuildBoss_Ret {\"Result\":95}");
			Assert.True(World.TipShown(57002));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuildBossUI);
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
			GameManager.gameManager.PlayerDataPool.GuildBossState = 0;
			GameManager.gameManager.PlayerDataPool.GuildBossCount = 0;
		}
	}
}
