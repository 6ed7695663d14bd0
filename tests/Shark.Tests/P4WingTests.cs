using UnityEngine;
using Xunit;

// Wings: the HUD menu's wing item opens the wing window (48) on the level-up tab with the server's wing (stage 1, one
// star, wing 2 shown); the level-up button with feathers in the bag asks the server (CG_WingPractise_Ask, type 2), whose
// reply lights the next star. Without feathers the button shows its tip and sends nothing.
[Collection("network")]
public class P4WingTests
{
	const string Panel = "WingUI/Promote/Panel/";

	static void OpenWingWindow()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Wing/Close/Open/Btn");
		World.WaitUI(UIInfo.WingUI);
	}

	[Fact]
	public void TheMenusWingItemOpensTheWingWindowAndLevelUpLightsTheNextStar()
	{
		World.Enter();
		OpenWingWindow();
		try
		{
			Assert.Equal("青羽之翼", World.Label("WingUI/Promote/Model/WingName"));
			Assert.Equal("一阶", World.Label("WingUI/Promote/Model/WingStep"));
			Assert.NotNull(World.Find(Panel + "Stars/Star1"));
			Assert.Null(World.Find(Panel + "Stars/Star3"));

			World.Click(Panel + "Bottom/PractiseBtn");
			Assert.Equal("CG_WingPractise_Ask {\"type\":2}", World.Sent("CG_WingPractise_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Panel + "Stars/Star2") != null));
			Assert.True(World.TipShown(1303));
		}
		finally
		{
			World.Click("WingUI/UICommonTitle/Close");
		}
		Assert.Null(World.UI(UIInfo.WingUI));
	}

	[Fact]
	public void LevelUpWithoutFeathersShowsItsTipAndSendsNothing()
	{
		World.Enter();
		int feathers = GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(104800001);
		World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000001,\"m_nItemCount\":" + feathers + "}");
		try
		{
			OpenWingWindow();
			World.Drain();
			World.Click(Panel + "Bottom/PractiseBtn");
			Assert.True(World.TipShown(1305));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_WingPractise_Ask "));
		}
		finally
		{
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000001,\"ItemId\":104800001,\"ItemCount\":" + feathers + "}],\"IsNoTip\":true}");
			if (World.UI(UIInfo.WingUI) != null)
			{
				World.Click("WingUI/UICommonTitle/Close");
			}
		}
	}
}
