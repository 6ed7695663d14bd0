using Shark;
using Xunit;

// Fashion level: the fitting room's level button opens the level page (level 0 of FB_PlayerSkinLevelUp, its attributes and
// the next level's gain); with no owned outfit's item in the bag its decompose button shows its tip; with one, the decompose
// page lists it (chosen) and asks the server (CG_AvatarDecompose_Ask), whose GC_AvatarAddExp shows the exp got.
[Collection("network")]
public class P4FashionLevelTests
{
	const string Center = "FittingMainLogic/FitPanel/Center/";
	const string Level = Center + "LevelPanel/Bg/";

	[Fact]
	public void DecomposingAnOwnedOutfitsItemRaisesTheFashionExp()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Fitting/Close/Open/Btn");
		World.WaitUI(UIInfo.FittingMainLogic);
		try
		{
			World.Click("FittingMainLogic/FitPanel/TopLeft/AvatarPanel/LevelUp");
			Assert.True(World.RunUntil(() => World.Find(Level + "AvatarLevel/Level") != null));
			Assert.Equal("0", World.Label(Level + "AvatarLevel/Level"));
			Assert.Equal("0/[B8D7FF]100", World.Label(Level + "AvatarLevel/Exp/ExpLabel"));
			Assert.Equal("攻击", World.Label(Level + "AttrPanel/CurAttrList/Attr0/AttrId"));
			Assert.Equal("+50", World.Label(Level + "AttrPanel/NextAttrList/Attr0/NextValue"));

			World.Click(Level + "Button/DecomposeBtn");
			Assert.True(World.TipShown(8828));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000051,\"ItemId\":105000002,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(105000002) == 1));
			World.Click(Level + "Button/DecomposeBtn");
			Assert.True(World.RunUntil(() => World.Find(Center + "Decompose/Bg/DecomposeBg/Scroll View/ItemList/0/Select") != null));
			Assert.Equal("+20", World.Label(Center + "Decompose/Bg/Exp"));
			World.Drain();
			World.Click(Center + "Decompose/Bg/DecomposeBtn");
			Assert.Equal("CG_AvatarDecompose_Ask {\"List\":[4000051]}", World.Sent("CG_AvatarDecompose_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Level + "AvatarLevel/Exp/ExpLabel") == "20/[B8D7FF]100"));
		}
		finally
		{
			World.Click("FittingMainLogic/FitPanel/TopRight/CloseButton");
			World.Send("GC_AvatarAddExp {\"Level\":0,\"Exp\":0,\"IsDecompose\":false}");
		}
	}
}
