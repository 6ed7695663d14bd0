using Xunit;

// Wing break-through: at five stars the wing window shows the break bar instead of the level-up; without the wing crystal
// its button opens the crystal's tip and sends nothing; with it the button asks the server (CG_WingPractise_Ask, type 0),
// whose reply takes the wing to stage 2 (FB_WingBase 6: one star, the level-up bar again).
[Collection("network")]
public class P4WingBreakTests
{
	const string Panel = "WingUI/Promote/Panel/";
	const string Wing = "GC_UserBaseData {\"WingBigLvl\":1,\"WingSmallLvl\":{0},\"WingExp\":0,\"WingId\":2,\"WingUnits\":[{\"Id\":1},{\"Id\":2}]}";

	static void OpenWingWindow()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Wing/Close/Open/Btn");
		World.WaitUI(UIInfo.WingUI);
	}

	[Fact]
	public void AtFiveStarsTheBreakButtonTakesTheWingToTheNextStage()
	{
		World.Enter();
		World.Send(Wing.Replace("{0}", "5"));
		try
		{
			OpenWingWindow();
			Assert.True(World.RunUntil(() => World.Find(Panel + "Break/BreakBtn") != null));
			Assert.NotNull(World.Find(Panel + "Stars/Star5"));
			World.Drain();
			World.Click(Panel + "Break/BreakBtn");
			World.WaitUI(UIInfo.CommonItemTipsUI);
			Assert.DoesNotContain(World.SentDuring(0.2), l => l.StartsWith("CG_WingPractise_Ask "));
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000052,\"ItemId\":104800002,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(104800002) == 1));
			World.Click(Panel + "Break/BreakBtn");
			Assert.Equal("CG_WingPractise_Ask {\"type\":0}", World.Sent("CG_WingPractise_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Panel + "Bottom/PractiseBtn") != null && World.Find(Panel + "Stars/Star2") == null));
			Assert.NotNull(World.Find(Panel + "Stars/Star1"));
		}
		finally
		{
			if (World.UI(UIInfo.WingUI) != null)
			{
				World.Click("WingUI/UICommonTitle/Close");
			}
			World.Send(Wing.Replace("{0}", "1"));
		}
	}
}
