using Xunit;

// The guild window's info page (sub-panel 1501, GuildInfoPanel, its first page): the guild's name, chief, members and
// declaration; the chief's change button (FB_GuildPermission) opens the declaration box: empty, tip 3213; a new one
// sends CG_SetGuildDesc and the server's answer shows it (tip 3200).
[Collection("network")]
public class P5GuildInfoTests
{
	const string Page = "GuildMain/MainPanel/GuildInfoPanel/";

	[Fact]
	public void TheInfoPageShowsTheGuildAndChangesItsDeclaration()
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
			// the members' answer gives the main player its position (chief, 1); the window's Start runs twice
			Assert.True(World.RunUntil(() => GameManager.gameManager.GuildManager.GetPositionInGuild(100001) == 1));
			World.SentDuring(0.3);
			Assert.Equal("1/30", World.Label(Page + "Info/Members"));
			Assert.Equal("沙城盟", World.Label(Page + "Info/GuildName/GuildNameLabel"));
			Assert.Equal("Lanxi", World.Label(Page + "Info/Chief"));
			Assert.Equal("欢迎加入", World.Label(Page + "Info/GuildDesc/Label"));

			World.Click(Page + "Info/ChangeDescBtn");
			World.Type(Page + "TipContainer/ChangeNamePanel/Input", "");
			World.Click(Page + "TipContainer/ChangeNamePanel/OkBtn");
			Assert.True(World.TipShown(3213));
			World.Type(Page + "TipContainer/ChangeNamePanel/Input", "同心协力，共守沙城");
			World.Click(Page + "TipContainer/ChangeNamePanel/OkBtn");
			Assert.Contains("\"Desc\":\"同心协力，共守沙城\"", World.Sent("CG_SetGuildDesc"));
			Assert.True(World.TipShown(3200));
			Assert.Equal("同心协力，共守沙城", World.Label(Page + "Info/GuildDesc/Label"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
