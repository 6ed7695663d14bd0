using Xunit;

// A full bag: the server's GC_BackPackFullRet (FunctionType 1) opens the VIP day gift's window (baoxiang, 265) with the gifts
// of FB_VipDayGift for the role's VIP level; its close button closes it.
[Collection("network")]
public class P3FullBagTests
{
	[Fact]
	public void TheFullBagShowsTheVipDayGifts()
	{
		World.Enter();
		try
		{
			World.Send("GC_BackPackFullRet {\"FunctionType\":1,\"AwardStatus\":1}");
			World.WaitUI(UIInfo.baoxiang);
			Assert.True(World.RunUntil(() => World.Find("baoxiang/ScrollView/Grid/1/SquareItemBig") != null));
			Assert.Equal(101000001, World.Find("baoxiang/ScrollView/Grid/0/SquareItemBig").GetComponent<UIItemCtrl>().Item.ItemId);
			Assert.Equal(2, World.Find("baoxiang/ScrollView/Grid/1/SquareItemBig").GetComponent<UIItemCtrl>().Item.ItemCount);
			World.Click("baoxiang/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.baoxiang) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.baoxiang);
		}
	}
}
