using Xunit;

// The marriage window's copy-scene tab (third, sub-panel 3, MarryCopySceneUILogic): copy scene 1200's rewards
// (FB_MarryShowItem 4) and today's tries (FB_CopySceneLimit 1200); buying a try unmarried shows tip 2030456; the
// challenge without a team asks to build one (24023) and sends CG_BuildTeam_Ask for platform 5, whose answer opens the
// team window.
[Collection("network")]
public class P5MarryCopySceneTests
{
	const string Tab = "MarryInfoUILogic/MainPanel/MarryCopyScenePanel/";

	[Fact]
	public void TheCopySceneTabShowsItsTriesAndItsChallengeBuildsATeam()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
			World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Marry/Close/Open/Btn");
			World.WaitUI(UIInfo.MarryInfoUILogic);
			World.Find("MarryInfoUILogic/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.Find(Tab + "ChallengeBtn") != null, 5));
			Assert.Equal("今日剩余次数：[5fffb9]1", World.Label(Tab + "CurNum"));
			Assert.Equal("item_dahonghua", World.Find(Tab + "ItemRoot/1/Icon").GetComponent<UISprite>().spriteName);
			World.Click(Tab + "BuyNumBtn");
			Assert.True(World.TipShown(2030456));

			World.Click(Tab + "ChallengeBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"TargetId\":5", World.Sent("CG_BuildTeam_Ask"));
			World.WaitUI(UIInfo.TeamRootUI);
		}
		finally
		{
			if (World.Find("MessageBox") != null) World.Click("MessageBox/CancelBtn");
			World.Send("GC_DismissTeam {}");
			UIManager.CloseUI(UIInfo.TeamRootUI);
			if (World.Find("MarryInfoUILogic") != null) World.Click("MarryInfoUILogic/UICommonTitle/Close");
			// the team window asked for the guild's members: the server's answer put the role in a guild
			World.SentDuring(0.3);
			World.Send("GC_Sync_GuildBaseData {\"DataType\":1,\"GuildId\":-1}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuildId == -1, 5);
		}
	}
}
