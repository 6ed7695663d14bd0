using System;
using UnityEngine;
using Xunit;

// Achievements from the character window's achievement tab (sub-panel 42 + 3): the overview lists the reached ones of
// the server's list, the one whose reward waits first with its claim button; the claim sends
// CG_RequestAchievementAward and the answer shows it claimed; with the bag full the claim shows its tip. A claimed one's
// share to the world channel sends its link (CG_ChatSendMsg); the link in the chat box opens the share window (3).
[Collection("network")]
public class P2AchievementTests
{
	const string Recent = "BAG/MainPanelInfo/AchievementPanel/Total/Recent/Grid";

	[Fact]
	public void TheAchievementTabClaimsAReward()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		World.Sent("CG_RequestAchievement");
		World.RunFrames(5);
		var bag = GameManager.gameManager.PlayerDataPool.BackPack;
		int size = bag.ContainerSize;
		try
		{
			World.Find("BAG/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick");
			World.RunFrames(3);
			Transform grid = World.Find(Recent).transform;
			Assert.Equal(2, grid.childCount);
			Assert.Equal("初出茅庐", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("小有名气", World.Label(grid.GetChild(1).gameObject, "Name"));
			Assert.Equal("30/", World.Label("BAG/MainPanelInfo/AchievementPanel/Total/Point").Substring(0, 3));
			GameObject draw = grid.GetChild(0).Find("DrawBtn").gameObject;
			Assert.True(draw.activeSelf);

			bag.ContainerSize = bag.GetItemCount();
			draw.SendMessage("OnClick");
			Assert.True(World.TipShown(1512));
			bag.ContainerSize = size;

			draw.SendMessage("OnClick");
			Assert.Contains("\"Id\":1001", World.Sent("CG_RequestAchievementAward"));
			Assert.True(World.RunUntil(() => grid.GetChild(0).Find("ShareBtn").gameObject.activeSelf));
			Assert.False(grid.GetChild(0).Find("DrawBtn").gameObject.activeSelf);

			grid.GetChild(1).Find("ShareBtn").gameObject.SendMessage("OnClick");
			World.Click("BAG/MainPanelInfo/AchievementPanel/SharePanel/Main/ChannelBtn_1");
			Assert.Contains("\"Message\":\"[小有名气]\"", World.Sent("CG_ChatSendMsg"));
			UIManager.CloseUI(UIInfo.BAG);
			GameObject box = World.Find("UI_MainUI/BottomLeft/ChatUI/ScrollView/MessageTable");
			Assert.True(World.RunUntil(() => Array.Exists(box.GetComponentsInChildren<UILabel>(), l => l.text.Contains("[url=1_1002_"))));
			Assert.True(UICamera.ClickText(box, "小有名气"));
			World.WaitUI(UIInfo.AchievementShare);
			Assert.Equal("小有名气", World.Label("AchievementShare/Main/Name"));
			Assert.Equal("Lanxi", World.Label("AchievementShare/Main/Owner"));
			World.Click("AchievementShare/Main/CloseBtn");
		}
		finally
		{
			bag.ContainerSize = size;
			UIManager.CloseUI(UIInfo.AchievementShare);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
