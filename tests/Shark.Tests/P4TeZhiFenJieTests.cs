using Xunit;

// Traits, decompose: the trait tab's 分解 opens the decompose window (431) with the trait bag; the trait no better than the
// one worn (七杀) is picked, its points shown; 分解 sends CG_TeZhiFenJie and the reply raises the tab's trait points.
[Collection("network")]
public class P4TeZhiFenJieTests
{
	[Fact]
	public void DecomposingThePickedTraitSendsItAndRaisesThePoints()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		try
		{
			World.Click("StarSoulMainUI/RightTab/TeZhiBtn");
			World.Click("StarSoulMainUI/Panels/TeZhi/FenJieBtn");
			World.WaitUI(UIInfo.FenJieCompare);
			const string Row = "FenJieCompare/ScrollView/Grid/Row0/";
			Assert.NotNull(World.Find(Row + "Item1/Select"));
			Assert.Null(World.Find(Row + "Item0/Select"));
			Assert.Equal("10", World.Label("FenJieCompare/Point"));

			World.Click("FenJieCompare/FenJieBtn");
			Assert.Equal("CG_TeZhiFenJie {\"ItemGuids\":[6000003]}", World.Sent("CG_TeZhiFenJie"));
			Assert.Null(World.UI(UIInfo.FenJieCompare));
			Assert.True(World.RunUntil(() => World.Label("StarSoulMainUI/Panels/TeZhi/Point") == "130"));
			Assert.Single(GameManager.gameManager.PlayerDataPool.XingHunData.TeZhiBagList);
		}
		finally
		{
			World.Click("StarSoulMainUI/CloseBtn");
			World.Send("GC_Add_TeZhi {\"TeZhiList\":[{\"Id\":3003,\"Guid\":6000003}]}");
			World.Send("GC_Sync_Coin {\"m_YuanBao\":1000,\"m_IsNoTip\":true,\"m_VipLvl\":2,\"m_TeZhiPoint\":120}");
			World.Drain();
		}
	}
}
