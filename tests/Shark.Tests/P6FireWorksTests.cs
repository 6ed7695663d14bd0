using Shark;
using Xunit;

// 烟花 (495, NewXianYuMainPanel's fireworks page) while GC_ServerConfig's fireworks run: the activity menu's row
// (FB_ActivityBase 1003, FireWorkActivityBaseId) opens it on the page: the fireworks and their rewards; buying two sends
// CG_TimeLimitActivity_Ask 2 and the server puts them in the bag; 99 of them cost more than the role's YuanBao: the
// cost shows red and the recharge tip (281) opens.
[Collection("network")]
public class P6FireWorksTests
{
	const string Item = "UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/ActivityMenuRoot/MenuRoot/FireWorks";
	const string P = "XYMainPanel/PanelContainer/FireWorksLogic/";
	const string B = "BuyFireWorksTips/";

	static int Fireworks()
	{
		return GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(160000044);
	}

	[Fact]
	public void TheFireworksPageBuysFireworksAndTipsTooFewYuanBao()
	{
		World.Enter();
		Assert.True(World.RunUntil(() => World.Find(Item) != null));
		World.Click(Item);
		World.WaitUI(UIInfo.XYMainPanel);
		int before = Fireworks();
		try
		{
			Assert.True(World.RunUntil(() => World.Find(P + "BuyBtn") != null));
			Assert.Equal("125次後必得盛會秘寶", World.Label(P + "LeftCount"));
			Assert.Equal(2, World.Find(P + "Grid").transform.childCount);
			World.Click(P + "BuyBtn");
			World.WaitUI(UIInfo.BuyFireWorksTips);
			Assert.Equal("盛会烟花", World.Label(B + "Name"));
			Assert.Equal("20", World.Label(B + "Cost"));
			World.Click(B + "AddBtn");
			Assert.Equal("40", World.Label(B + "Cost"));
			World.Drain();
			World.Click(B + "ConfirmBtn");
			Assert.Contains("\"TimeLimitActivityId\":2", World.Sent("CG_TimeLimitActivity_Ask"));
			Assert.True(World.RunUntil(() => Fireworks() == before + 2));
			Assert.Null(World.UI(UIInfo.BuyFireWorksTips));
			// 99 fireworks: 1980 YuanBao of the role's 1000
			World.Click(P + "BuyBtn");
			World.WaitUI(UIInfo.BuyFireWorksTips);
			World.Click(B + "Num");
			World.Click(B + "KeyBoard/9");
			World.Click(B + "KeyBoard/9");
			Assert.Equal("99", World.Label(B + "Num/Label"));
			Assert.Equal("[FF5D6BFF]1980", World.Label(B + "Cost"));
			World.Click(B + "ConfirmBtn");
			World.WaitUI(UIInfo.TipRecharge);
			World.Click("TipRecharge/CancelBtn");
		}
		finally
		{
			World.Click("XYMainPanel/Close");
			World.RunFrames(5);
			int got = Fireworks() - before;
			if (got > 0)
			{
				World.Send("GC_Delet_ITEM {\"m_nItemGuid\":6100301,\"m_nItemCount\":" + got + "}");
			}
		}
		Assert.True(World.RunUntil(() => World.UI(UIInfo.XYMainPanel) == null));
	}
}
