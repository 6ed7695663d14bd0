using Xunit;

// The guild window's activity tab (sub-panel 1504, GuildActivityPanel): FB_GuildActiveBase's guild activities, the one
// picked with its text and open time; the guild mission's go button opens the mission window on the guild missions (the
// dinner's, in its time, walks to it; outside it, tip 3266). (The tab sends no message: its go buttons open a window or walk.)
[Collection("network")]
public class P5GuildActivityTests
{
	const string Page = "GuildMain/MainPanel/GuildActivityPanel/";

	[Fact]
	public void TheActivityTabListsTheGuildActivitiesAndItsGoButtonOpensTheMissions()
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
			// the window opens on its first tab (its backdrops 1 and 2 hidden; its Start runs twice) before another is picked
			World.SentDuring(0.3);
			Assert.True(World.RunUntil(() => World.Find("GuildMain/Bg1") == null));
			World.Find("GuildMain/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find(Page + "ScrollView/Grid/2") != null));
			Assert.Equal("帮会任务", World.Label(Page + "ScrollView/Grid/1/LabelName"));
			Assert.Equal("公会聚餐", World.Label(Page + "ScrollView/Grid/2/LabelName"));
			Assert.Equal("全天开放", World.Label(Page + "Info/OpenTime"));

			World.Click(Page + "ScrollView/Grid/2");
			Assert.Equal("活动期间", World.Label(Page + "Info/OpenTime"));

			World.Click(Page + "ScrollView/Grid/1");
			World.Click(Page + "Info/GotoBtn");
			World.WaitUI(UIInfo.MissionPanel);
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MissionPanel);
			UIManager.CloseUI(UIInfo.CreatGuildPanel);
			UIManager.CloseUI(UIInfo.GuildListPanel);
			UIManager.CloseUI(UIInfo.GuildMain);
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
