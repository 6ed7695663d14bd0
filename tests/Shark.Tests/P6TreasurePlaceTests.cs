using Shark;
using Xunit;

// 秘宝 (festival window 340, TreasurePlace tab): the first layer's chests against the points; a chest short of points tips
// its target, the reached one opens its claim tip (TipTreasurePlace 350) on its two rewards, one to choose; the claim sends
// CG_TreasurePlace_Ask and the server's bits show the chest taken.
[Collection("network")]
public class P6TreasurePlaceTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FestivalSignIn";
	const string Layer = "XianYuMainPanel/PanelContainer/TreasurePlaceLogic/Left/Layer1/";

	[Fact]
	public void AReachedChestOpensItsClaimTipAndTheChoiceIsSent()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XianYuMainPanel);
		try
		{
			World.Click("XianYuMainPanel/Scroll View/RightTabBtns/TreasurePlace");
			Assert.True(World.RunUntil(() => World.Find(Layer + "Box2/Normal") != null));
			World.Click(Layer + "Box3");
			Assert.True(World.TipShown(160012, 200));
			World.Click(Layer + "Box2");
			World.WaitUI(UIInfo.TipTreasurePlace);
			Assert.Equal(101000003, World.Find("TipTreasurePlace/Two/Item2").GetComponent<UIItemCtrl>().Item.ItemId);
			// neither reward chosen: the code's tip, nothing sent
			World.Click("TipTreasurePlace/GetBtn");
			Assert.True(World.TipShown(1662052));
			World.Click("TipTreasurePlace/Two/Item2");
			UIManager.CloseUI(UIInfo.CommonItemTipsUI);
			World.Click("TipTreasurePlace/GetBtn");
			Assert.Contains("\"BoxId\":2,\"Index\":1", World.Sent("CG_TreasurePlace_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Layer + "Box2/Done") != null));
			Assert.Null(World.UI(UIInfo.TipTreasurePlace));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipTreasurePlace);
			World.Send("GC_Sync_MD {\"m_nIdx\":347,\"m_nData\":1}");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100109,\"m_nItemCount\":2}");
			World.Click("XianYuMainPanel/Close");
		}
	}
}
