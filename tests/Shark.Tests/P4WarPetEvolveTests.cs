using Xunit;

// The war-pet window's 进化 tab (sub-panel 7004): the level-50 first-generation pets (two 火灵狐 given by the server), one
// picked left and one right; 进化 asks first (MessageBox), then sends CG_WarPetEvolutionAsk and the reply's new pet replaces
// them. With nothing picked 进化 shows "部分卡牌为空时不能进化" (30008140) and sends nothing.
[Collection("network")]
public class P4WarPetEvolveTests
{
	const string E = "CombatPetUI/CombatPetEvolveLogic/";

	[Fact]
	public void TwoPetsEvolveIntoANewOne()
	{
		World.Enter();
		World.Send("GC_AddWarPet {\"WarPetData\":{\"Guid\":7000021,\"TabId\":1,\"Level\":50}}");
		World.Send("GC_AddWarPet {\"WarPetData\":{\"Guid\":7000022,\"TabId\":1,\"Level\":50}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(3).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(E + "Left/ScrollView/Grid/7000021") != null));
			Assert.Equal("火灵狐", World.Label(E + "Left/ScrollView/Grid/7000022/NameLabel"));
			Assert.Equal("50", World.Label(E + "Left/ScrollView/Grid/7000022/Level"));

			World.Click(E + "Bottom/EvolveBtn");
			Assert.True(World.TipShown(30008140));

			World.Click(E + "Left/ScrollView/Grid/7000021");
			World.Click(E + "Left/ScrollView/Grid/7000022");
			Assert.NotNull(World.Find(E + "Left/ScrollView/Grid/7000022/IsSelect"));
			World.Click(E + "Bottom/EvolveBtn");
			Assert.DoesNotContain(World.SentDuring(0.3), l => l.StartsWith("CG_WarPetEvolutionAsk"));
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_WarPetEvolutionAsk {\"TabIdList\":[7000021,7000022]}", World.Sent("CG_WarPetEvolutionAsk"));
			Assert.True(World.RunUntil(() => World.Find(E + "Left/ScrollView/Grid/7000021") == null));
			Assert.NotNull(GameManager.gameManager.PlayerDataPool.WarPetData.GetWarPetUnitByGuid(7000023));
		}
		finally
		{
			UIManager.CloseUI(335);
			World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_WarPetRelease {\"Guid\":7000023,\"CurrIntegral\":600}");
		}
	}
}
