using Shark;
using Xunit;

// 天机宝盒 (TianJiBoxPanel 3191) from the HUD's top-right menu row 53, on the box the server sent on entering
// (GC_TianJiBaoGe_Ret, FB_TianJiBaoGe 1): confirming with no treasure chosen tips 30075012; a treasure confirmed sends
// CG_TianJiBaoGe_Ask 3 and the answer opens the nine cells; a cell, paid in YuanBao for the missing bound YuanBao, sends
// CG_TianJiBaoGe_Ask 5 and the answer shows what it held.
[Collection("network")]
public class P6TianJiBoxTests
{
	const string W = "TianJiBaoHePanel/";

	[Fact]
	public void ATreasureIsConfirmedAndACellOpened()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MiniMapPanel/Top/TopRightMenu/MenuRoot/TianJiBox");
		World.WaitUI(UIInfo.TianJiBaoHePanel);
		try
		{
			Assert.Equal("二级攻击宝石", World.Label(W + "Grid/Item[2]/Name"));
			Assert.Equal("确认选择", World.Label(W + "ConfirmBtn/Label"));
			World.Click(W + "ConfirmBtn");
			Assert.True(World.TipShown(30075012));
			World.Click(W + "Grid/Item[2]");
			World.Click(W + "ConfirmBtn");
			World.Click(W + "ConfirmPanel/OkBtn");
			Assert.Equal("CG_TianJiBaoGe_Ask {\"Type\":3,\"Param\":1}", World.Sent("CG_TianJiBaoGe_Ask"));
			Assert.True(World.RunUntil(() => World.Label(W + "ConfirmBtn/Label") == "开启宝盒"));
			Assert.Equal("30", World.Label(W + "OptionPanel/Options/4/Lock/Money"));
			World.Click(W + "OptionPanel/Options/4/Lock");
			Assert.Equal("绑定元宝不足，是否花费30元宝补足？", World.Label("MessageBox/Content"));
			World.Click("MessageBox/OKBtn");
			Assert.Contains("\"Type\":5,\"Param\":4", World.Sent("CG_TianJiBaoGe_Ask"));
			Assert.True(World.RunUntil(() => World.Find(W + "OptionPanel/Options/4/Item") != null));
			Assert.Equal(101000002, World.Find(W + "OptionPanel/Options/4/Item").GetComponent<UIItemCtrl>().Item.ItemId);
		}
		finally
		{
			World.Click(W + "CloseBtn");
			// the box as it was on entering
			World.Send("GC_TianJiBaoGe_Ret {\"Type\":0,\"Param\":0,\"Result\":0,\"TianJiBaoGeData\":{\"TableID\":1,\"ResetTimes\":2,\"Confirm\":1,\"CurrentSet\":1,\"RefreshDay\":0,\"PrizeItem\":-1,\"PrizePosition\":-1,\"BoxStatus\":[0,0,0,0,0,0,0,0,0]},\"WinPrize\":false}");
		}
		Assert.Null(World.UI(UIInfo.TianJiBaoHePanel));
	}
}
