using Xunit;

// The special outfit (336, SpecialFittingUILogic): a 龙纹战袍 (FB_CommonItem UseLogicId 20, FB_PlayerSkinBase EquipType 1) arriving in
// the bag is put on at once: the camera turns to the role and the window shows its line (1100041); CG_USE_ITEM follows and the
// window closes itself four seconds later.
[Collection("network")]
public class P4SpecialFittingTests
{
	[Fact]
	public void ASpecialOutfitIsShownAsItArrives()
	{
		World.Enter();
		try
		{
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000096,\"ItemId\":105000010,\"ItemCount\":1}],\"IsNoTip\":true}");
			World.WaitUI(UIInfo.SpecialFittingUILogic);
			Assert.True(World.RunUntil(() => World.Label("SpecialFittingUILogic/Desc") == "获得特殊时装，快来看看吧！"));
			World.Click("SpecialFittingUILogic/SkipBtn");
			Assert.NotNull(World.Find("SpecialFittingUILogic/CloseBtn"));
			Assert.Equal("CG_USE_ITEM {\"ItemGuid\":4000096,\"ItemNum\":1,\"IsConfirmed\":false}", World.Sent("CG_USE_ITEM"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.SpecialFittingUILogic) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.SpecialFittingUILogic);
			// the stand-in's other use answer (P3's, for the bag's exp pill) took one of those: it is given back
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000003,\"ItemId\":101000003,\"ItemCount\":1}],\"IsNoTip\":true}");
		}
	}
}
