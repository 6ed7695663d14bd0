using Shark;
using UnityEngine;
using Xunit;

// The welfare hall's growth gifts (GrowGiftPanel, page 100 + 8): the role holds the growth gift (GC_ChengZhanLibao_Ret
// on entering: day 1 claimable); day 1's claim (CG_ChengZhangLibao_Ask) comes back claimed and goes last.
[Collection("network")]
public class P6GrowGiftTests
{
	[Fact]
	public void TheFirstDaysGrowthGiftIsClaimed()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/FuLi");
		World.WaitUI(UIInfo.FuLiPanel);
		try
		{
			World.Click("FuLiPanel/Scrollview/Grid/GrowGift/UnActive");
			Assert.True(World.RunUntil(() => World.Find("FuLiPanel/MainPanelInfo/GrowGiftPanel/ScrollView/Grid") != null));
			Transform gifts = World.Find("FuLiPanel/MainPanelInfo/GrowGiftPanel/ScrollView/Grid").transform;
			Assert.Equal("198", World.Label("FuLiPanel/MainPanelInfo/GrowGiftPanel/FightBuyBtn/Btn/Price"));
			Assert.Equal("第1天", World.Label(gifts.GetChild(0).gameObject, "Day"));
			World.Click(gifts.GetChild(0).gameObject, "LingQuBtn");
			Assert.Contains("\"IdData\":1001", World.Sent("CG_ChengZhangLibao_Ask"));
			Assert.True(World.RunUntil(() => World.Label(gifts.GetChild(1).gameObject, "Day") == "第1天"));
			Assert.True(gifts.GetChild(1).Find("AlreadyGet").gameObject.activeSelf);
		}
		finally
		{
			World.Click("FuLiPanel/Panel/Close");
		}
	}
}
