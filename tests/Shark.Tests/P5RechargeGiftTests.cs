using UnityEngine;
using Xunit;

// The VIP window's recharge gift tab (RechargeGiftTag, sub-panel 200 + 3, RechargeGiftPanel): FB_RechargeGift's tiers
// against the diamonds the role has recharged (mission data 367: 300, sent on entering), reached ones first; a reached
// tier claimed sends CG_RechargeGift_Ask and the server's record (mission data 368) shows it taken; an unreached tier's
// button goes to the recharge tab.
[Collection("network")]
public class P5RechargeGiftTests
{
	const string Page = "VIPMainPanel/PanelContainer/RechargeGiftPanel/";

	static GameObject Tier(string gold)
	{
		Transform grid = World.Find(Page + "ScrollView/Grid").transform;
		for (int i = 0; i < grid.childCount; i++)
			if (grid.GetChild(i).gameObject.activeSelf && World.Label(grid.GetChild(i).gameObject, "Gold/Num") == gold) return grid.GetChild(i).gameObject;
		return null;
	}

	[Fact]
	public void AReachedTierIsClaimedAndAnUnreachedOneGoesToRecharge()
	{
		World.Enter();
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Vip");
		try
		{
			World.WaitUI(UIInfo.VIPMainPanel);
			World.Click("VIPMainPanel/Right/TabBtns/RightTabBtns/RechargeGiftTag/InactiveBtn");
			Assert.True(World.RunUntil(() => World.Find(Page + "ScrollView/Grid") != null && Tier("[9c383a]300/980") != null, 5));
			Assert.Equal(3, World.Find(Page + "ScrollView/Grid").transform.childCount);
			Assert.Equal(2, Tier("[9c383a]300/980").transform.Find("Grid").childCount);
			GameObject reached = Tier("[249a4d]300/300");
			World.Click(reached, "CanOpen");
			Assert.Equal("CG_RechargeGift_Ask {\"RechargeGiftId\":2}", World.Sent("CG_RechargeGift_Ask"));
			Assert.True(World.RunUntil(() => Tier("[249a4d]300/300") != null && Tier("[249a4d]300/300").transform.Find("Opened").gameObject.activeSelf, 5));
			Assert.True(Tier("[249a4d]60/60").transform.Find("CanOpen").gameObject.activeSelf);

			World.Click(Tier("[9c383a]300/980"), "NoOpen");
			Assert.True(World.RunUntil(() => World.Find("VIPMainPanel/PanelContainer/RechargePanel/ScrollView/Grid/1") != null, 5));
		}
		finally
		{
			World.Send("GC_Sync_MD {\"m_nIdx\":368,\"m_nData\":0}");
			UIManager.CloseUI(UIInfo.VIPMainPanel);
		}
	}
}
