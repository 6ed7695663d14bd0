using Xunit;

// Soul power (604, SoulPowerUILogic): the units of FB_SoulPowerBase with the server's levels, the first locked one chosen; its
// unlock greyed without the stone, with one CG_UnlockingSoulPower and the answer shows it unlocked; 分解 opens the decompose
// window (3380) with the bag's soul seals picked, whose decompose sends CG_DecomposeSoulPower.
[Collection("network")]
public class P4SoulPowerTests
{
	const string W = "SoulPowerPanel/";

	[Fact]
	public void AUnitUnlocksAndTheSealsDecompose()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/SoulPower/Close/Open/Btn");
		World.WaitUI(UIInfo.SoulPowerPanel);
		try
		{
			Assert.Equal("Lv.3", World.Label(W + "Left/Grid/11/Level"));
			Assert.NotNull(World.Find(W + "Left/Grid/12/Select"));
			Assert.False(World.Find(W + "Right/UnlockBtn").GetComponent<UIButton>().isEnabled);

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000093,\"ItemId\":109250001,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.Click(W + "Left/Grid/12");
			World.Click(W + "Right/UnlockBtn");
			Assert.Equal("CG_UnlockingSoulPower {\"UnLockId\":12}", World.Sent("CG_UnlockingSoulPower"));
			Assert.True(World.RunUntil(() => World.Label(W + "Left/Grid/12/Level") == "Lv.0"));
			Assert.Null(World.Find(W + "Right/UnlockBtn"));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000094,\"ItemId\":109250012,\"ItemCount\":2}],\"IsNoTip\":true}");
			World.Click(W + "Right/DecomposeBtn");
			World.WaitUI(UIInfo.SoulPowerDecomposeUI);
			Assert.Equal("20", World.Label("SoulPowerDecomposeUI/Bottom/Money1/Label"));
			World.Click("SoulPowerDecomposeUI/Bottom/DecomposeBtn");
			Assert.Equal("CG_DecomposeSoulPower {\"DecomposeIdList\":[4000094]}", World.Sent("CG_DecomposeSoulPower"));
			Assert.Null(World.UI(UIInfo.SoulPowerDecomposeUI));
			World.Click(W + "CloseBtn");
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SoulPowerDecomposeUI);
			UIManager.CloseUI(UIInfo.SoulPowerPanel);
			World.Send("GC_UnlockingSoulPower {\"SoulPowerData\":{\"PowerDataUnit\":[{\"Id\":11,\"Level\":3,\"Step\":1}]}}");
		}
	}
}
