using Xunit;

// The GuShen main-fight page's decompose button opens the decompose window (GuShenDecomposeTip, 660) with the bag items
// not better than what the god wears (the old horn, ticked); its button sends CG_DecomposeOldGodItem_Ask and the answer
// takes the horn out of the GuShen bag.
[Collection("network")]
public class P3GuShenDecomposeTests
{
	[Fact]
	public void TheOldHornIsDecomposed()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			const string Page = "GuShenUI/MainPanel/GuShenMainPanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Right/UnLock/DecomposeBtn") != null));
			World.Click(Page + "/Right/UnLock/DecomposeBtn");
			World.WaitUI(UIInfo.GuShen_DecomposeUI);
			Assert.Equal(7000004, World.Find("GuShenDecomposeTip/ScrollView/Grid/0").GetComponent<GuShenItemCtrl>().ItemUnit.Guid);
			Assert.Null(World.Find("GuShenDecomposeTip/ScrollView/Grid/1").GetComponent<GuShenItemCtrl>().ItemUnit);

			World.Click("GuShenDecomposeTip/DecomposeBtn");
			Assert.Contains("7000004", World.Sent("CG_DecomposeOldGodItem_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuShenData.GetItemUnitInBagByGuid(7000004) == null));
			Assert.Null(UIManager.GetUIByUIInfo(UIInfo.GuShen_DecomposeUI));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuShen_DecomposeUI);
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
