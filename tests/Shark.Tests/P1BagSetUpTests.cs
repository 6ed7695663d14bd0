using System.Linq;
using Xunit;

// Bag settings: the role window's 设置 (bottom-left of the bag page) opens BagSetUpUILogic (623, opened as
// UIInfo.BAG_SETUP_POP) with FB_AutoBindBase's items, the ones the server sent on entering ticked; its close sends the
// items ticked (CG_ChangeAutoBindData_Ask) and the server's answer keeps them.
[Collection("network")]
public class P1BagSetUpTests
{
	[Fact]
	public void TheBagSettingsSendTheItemsTicked()
	{
		World.Enter();
		try
		{
			World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/MainPlayer/MainPlayerShow/Player/Container/bottomLeftButtons/SetUp");
			World.WaitUI(UIInfo.BagSetUpUILogic);
			const string Block = "BagSetUpUILogic/Right/Table/1/";
			Assert.Equal("强化材料", World.Label(Block + "Title"));
			Assert.NotNull(World.Find(Block + "Grid/101/ItemBtn/Select"));
			Assert.Null(World.Find(Block + "Grid/102/ItemBtn/Select"));
			World.Click(Block + "Grid/102/ItemBtn");
			World.Click("BagSetUpUILogic/UICommonTitle/Close");
			Assert.Equal("CG_ChangeAutoBindData_Ask {\"ItemIds\":[101,102]}", World.Sent("CG_ChangeAutoBindData_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BagSetUpData.SequenceEqual(new[] { 101, 102 })));
			Assert.Null(World.UI(UIInfo.BagSetUpUILogic));
		}
		finally
		{
			GameManager.gameManager.PlayerDataPool.BagSetUpData = new System.Collections.Generic.List<int> { 101 };
			UIManager.Instance().CloseAllPopUI();
		}
	}
}
