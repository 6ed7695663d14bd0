using Xunit;

// Fashion: the HUD menu's fitting item opens the fitting room (171) on its outfit page with the table's outfits (1001 worn,
// 1002 owned, 1003 not got). Save with nothing tried on shows its tip and sends nothing; with 1002 tried on it asks the
// server (CG_SetAvatar_Ask), whose reply puts 1002 on. Dyeing 1002's coat: a colour whose dye is short shows its tip; with
// its four colour places filled the save tip asks which place to replace, then the request carries the colour and place.
[Collection("network")]
public class P4FashionTests
{
	const string Panel = "FittingMainLogic/FitPanel/Right/UE/RightPanel/";
	const string Right = Panel + "FitPanel/";
	const string Grid = Right + "SelectPanel/FittingSelect/Scroll View/ItemPanel/0/Grid";

	const string Coat = "GC_UpdateAvatarUnit {\"AvatarUnit\":{\"Id\":1002,\"ExpireTime\":-1,\"AvatarPartUnit\":[{\"AvatarId\":1002,\"PartId\":1,\"SelectIndex\":0,\"Colors\":[{\"ColorId\":100,\"Color\":16777215},{\"ColorId\":101,\"Color\":16711680},{\"ColorId\":100,\"Color\":16777215},{\"ColorId\":101,\"Color\":16711680}]}]}}";

	static void OpenFittingRoom()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Fitting/Close/Open/Btn");
		World.WaitUI(UIInfo.FittingMainLogic);
	}

	[Fact]
	public void TheMenusFittingItemShowsTheOutfitsAndSaveWearsTheOneTriedOn()
	{
		World.Enter();
		OpenFittingRoom();
		try
		{
			Assert.True(World.RunUntil(() => World.Find(Grid + "/Item/WearIcon") != null));
			Assert.Equal(3, World.Find(Grid).transform.childCount);
			Assert.NotNull(World.Find(Grid).transform.GetChild(2).Find("UnGetIcon"));

			World.Drain();
			World.Click(Right + "FittingDesc/SaveBtn");
			Assert.True(World.TipShown(8812));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_SetAvatar_Ask "));

			// the room keeps the outfit chosen last time: choose another first
			World.Click(Grid + "/Item");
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

	[Fact]
	public void DyeingTheCoatWithEveryPlaceFilledAsksWhichPlaceToReplace()
	{
		const string Dye = Panel + "DyePanel/";
		World.Enter();
		World.Send(Coat);
		OpenFittingRoom();
		try
		{
			World.Click(Grid + "/Item");
			World.Click(Grid + "/Item(Clone)");
			World.Click(Right + "FittingDesc/DyeBtn");
			World.Drain();
			World.Click(Dye + "Palette/SetColor/RecommendColor/Grid/Color2");
			World.Click(Dye + "SaveBtn");
			Assert.True(World.TipShown(2126, "染料"));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_SetAvatar_Ask "));

			World.Click(Dye + "Palette/SetColor/RecommendColor/Grid/Color1");
			World.Click(Dye + "SaveBtn");
			Assert.Equal("上衣的颜色已存满，请选择一个颜色替换", World.Label("FittingMainLogic/AvatarSaveTip/MsgContentTxt"));
			World.Click("FittingMainLogic/AvatarSaveTip/Colors/Grid/Color2");
			World.Click("FittingMainLogic/AvatarSaveTip/OkBtn");
			Assert.Contains("\"AvatarPartUnit\":{\"Colors\":[{\"ColorId\":102,\"Color\":255}],\"AvatarId\":1002,\"PartId\":1,\"SelectIndex\":2}", World.Sent("CG_SetAvatar_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Dye + "SaveColorList/Grid/Color2/Select") != null));
		}
		finally
		{
			World.Click("FittingMainLogic/FitPanel/TopRight/CloseButton");
			World.Send(Coat);
		}
	}
}
