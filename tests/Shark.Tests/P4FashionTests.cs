using Xunit;

// Fashion: the HUD menu's fitting item opens the fitting room (171) on its outfit page with the table's outfits (1001 worn,
// 1002 owned, 1003 not got). Save with nothing tried on shows its tip and sends nothing; with 1002 tried on it asks the
// server (CG_SetAvatar_Ask), whose reply puts 1002 on.
[Collection("network")]
public class P4FashionTests
{
	const string Right = "FittingMainLogic/FitPanel/Right/UE/RightPanel/FitPanel/";
	const string Grid = Right + "SelectPanel/FittingSelect/Scroll View/ItemPanel/0/Grid";

	[Fact]
	public void TheMenusFittingItemShowsTheOutfitsAndSaveWearsTheOneTriedOn()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Fitting/Close/Open/Btn");
		World.WaitUI(UIInfo.FittingMainLogic);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Grid + "/Item/WearIcon") != null));
			Assert.Equal(3, World.Find(Grid).transform.childCount);
			Assert.NotNull(World.Find(Grid).transform.GetChild(2).Find("UnGetIcon"));

			World.Drain();
			World.Click(Right + "FittingDesc/SaveBtn");
			Assert.True(World.TipShown(8812));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_SetAvatar_Ask "));

			World.Click(Grid + "/Item(Clone)");
			Assert.Equal("锦绣华服", World.Label(Right + "FittingDesc/Name"));
			World.Click(Right + "FittingDesc/SaveBtn");
			Assert.Equal("CG_SetAvatar_Ask {\"FittingType\":0,\"FittingId\":1002}", World.Sent("CG_SetAvatar_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Grid + "/Item(Clone)/WearIcon") != null));
			Assert.True(World.TipShown(8804));
		}
		finally
		{
			World.Click("FittingMainLogic/FitPanel/TopRight/CloseButton");
		}
		Assert.Null(World.UI(UIInfo.FittingMainLogic));
	}
}
