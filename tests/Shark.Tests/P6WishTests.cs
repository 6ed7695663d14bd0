using Shark;
using Xunit;

// 许愿 (WishUI 3224): the top-right menu's row 8 opens it; it asks its state (CG_Wish_Ask 0) and shows the free silver
// wish; the silver wish sends CG_Wish_Ask 2, whose answer takes the free one and shows the YuanBao price; a wish the
// role's 1000 YuanBao cannot pay tips 93118 and sends nothing.
[Collection("network")]
public class P6WishTests
{
	[Fact]
	public void TheWishWindowTakesTheFreeWishThenTipsTheLackingYuanBao()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/Wish");
		World.WaitUI(UIInfo.WishUI);
		try
		{
			Assert.Equal("CG_Wish_Ask {\"RetType\":0}", World.Sent("CG_Wish_Ask"));
			Assert.True(World.RunUntil(() => World.Label("WishUI/Money/WishLabel") == "免费许愿1次"));
			World.Click("WishUI/Money/WishBtn");
			Assert.Equal("CG_Wish_Ask {\"RetType\":2}", World.Sent("CG_Wish_Ask"));
			Assert.True(World.RunUntil(() => World.Find("WishUI/Money/Cost/Num") != null));
			Assert.Equal("[FF5D6BFF]1500", World.Label("WishUI/Money/Cost/Num"));
			World.Drain();
			World.Click("WishUI/Money/WishBtn");
			Assert.True(World.TipShown(93118));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_Wish_Ask"));
		}
		finally
		{
			World.Click("WishUI/CloseBtn");
		}
		Assert.Null(World.UI(UIInfo.WishUI));
	}
}
