using Xunit;

// The VIP window's BOSS investment tab (BOSSInvestTag, sub-panel 200 + 6, BOSSInvestPanel; shown from level 50): FB_BossInvest's
// tiers, each an achievement goal (FB_AchievementBase, the server's progress); before investing a tier tells to invest
// first (tip 38105). Opening it asks the second password's state (CG_Level2PwdShow 9), then the confirm box, then
// CG_BOSSInvest_Ask 1; the server's record shows it open: the reached tier is claimed (CG_BOSSInvest_Ask 2) and shows
// taken, the unreached one tells so (tip 38222).
[Collection("network")]
public class P5BossInvestTests
{
	const string Page = "VIPMainPanel/PanelContainer/BOSSInvestPanel/";

	static UnityEngine.GameObject Tier(string name)
	{
		UnityEngine.Transform grid = World.Find(Page + "ScrollView/Grid").transform;
		for (int i = 0; i < grid.childCount; i++)
			if (grid.GetChild(i).gameObject.activeSelf && World.Label(grid.GetChild(i).gameObject, "Label") == name) return grid.GetChild(i).gameObject;
		return null;
	}

	[Fact]
	public void TheInvestmentIsOpenedAndAReachedTierClaimed()
	{
		World.Enter();
		Games.LogicObj.Obj_MainPlayer me = ObjManager.Instance.MainPlayer;
		int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":50,\"ExpLeft\":0}");
		try
		{
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.AttrData.Level == 50));
			World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
			World.WaitUI(UIInfo.VIPMainPanel);
			World.Click("VIPMainPanel/Right/TabBtns/RightTabBtns/BOSSInvestTag/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "ScrollView/Grid") != null && Tier("首领投资·百战") != null, 5));
			Assert.Equal("200", World.Label(Tier("首领投资·初战"), "MoneyNum"));
			World.Click(Tier("首领投资·初战"), "NoOpen");
			Assert.True(World.TipShown(38105));

			World.Click(Page + "CanActiveBOSSInvest/Bg");
			Assert.Contains("\"type\":9", World.Sent("CG_Level2PwdShow"));
			Assert.True(World.RunUntil(() => World.Find("MessageBox/OKBtn") != null, 5));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"AskType\":1", World.Sent("CG_BOSSInvest_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "NoActiveBOSSInvest") != null && Tier("首领投资·初战") != null
				&& Tier("首领投资·初战").transform.Find("CanOpen").gameObject.activeSelf, 5));
			Assert.Equal("进度：3/10", World.Label(Tier("首领投资·百战"), "Des"));
			World.Click(Tier("首领投资·百战"), "NoOpen");
			Assert.True(World.TipShown(38222));

			World.Click(Tier("首领投资·初战"), "CanOpen");
			Assert.Contains("\"nTimes\":1", World.Sent("CG_BOSSInvest_Ask"));
			Assert.True(World.RunUntil(() => Tier("首领投资·初战") != null && Tier("首领投资·初战").transform.Find("Opened").gameObject.activeSelf, 5));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.MessageBox);
			UIManager.CloseUI(UIInfo.VIPMainPanel);
			World.Send("GC_Sync_MD {\"m_nIdx\":187,\"m_nData\":0}");
			World.Send("GC_Sync_MD {\"m_nIdx\":180,\"m_nData\":0}");
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
			World.RunUntil(() => GameManager.gameManager.PlayerDataPool.AttrData.Level == level, 5);
		}
	}
}
