using UnityEngine;
using Xunit;

// The BenYuan window's other windows: a bag BenYuan's tip (368) → 升阶 (its button list) opens the step-up window (373: the thunder BenYuan
// now and at the next step, its material), whose button sends CG_BenYuanItemStepUp and the answer shows the new step;
// the sell window (448) with the exp BenYuan the server gives, its sale (CG_BenYuanSell_Ask after the question); the
// get button opens the TianDao window (374).
[Collection("network")]
public class P3BenYuanStepUpTests
{
	static void OpenBenYuan()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/BenYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.BenYuanMainUI);
	}

	[Fact]
	public void TheThunderBenYuanStepsUp()
	{
		OpenBenYuan();
		try
		{
			Assert.True(World.RunUntil(() => World.Find("BenYuanMainUI/Bag/ScrollView/Grid/Row0/7101001") != null));
			World.Click("BenYuanMainUI/Bag/ScrollView/Grid/Row0/7101001");
			World.WaitUI(UIInfo.TipBenYuanEquip);
			World.Click("TipBenYuanEquip/Container/MainPanel/Button/Grid/BtnItem");
			World.WaitUI(UIInfo.BenYuanStepUpUI);
			Assert.True(World.RunUntil(() => World.Label("BenYuanStepUpUI/Left/Name") == "雷霆本源"));
			Assert.Equal("雷霆本源·贰阶", World.Label("BenYuanStepUpUI/Right/Name"));
			Assert.Contains("/5", World.Label("BenYuanStepUpUI/Bottom/Material/Count"));

			World.Click("BenYuanStepUpUI/Bottom/StepUpBtn");
			Assert.Contains("6000004", World.Sent("CG_BenYuanItemStepUp"));
			Assert.True(World.RunUntil(() => World.Label("BenYuanStepUpUI/Left/Name") == "雷霆本源·贰阶"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipBenYuanEquip);
			UIManager.CloseUI(UIInfo.BenYuanStepUpUI);
			UIManager.CloseUI(UIInfo.BenYuanMainUI);
		}
	}

	[Fact]
	public void TheGivenExpBenYuanIsSold()
	{
		World.Enter();
		World.Send("GC_AddBenYuanItem {\"EquipList\":[{\"Guid\":6000005,\"Id\":11101001,\"StarCount\":1}]}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BenYuanData.GetSellItemList().Count == 1));
		OpenBenYuan();
		try
		{
			World.Click("BenYuanMainUI/GetBtn");
			World.WaitUI(UIInfo.TianDaoShengYuanPanel);
			UIManager.CloseUI(UIInfo.TianDaoShengYuanPanel);

			World.Click("BenYuanMainUI/SellBtn");
			World.WaitUI(UIInfo.BenYuanSellUI);
			Assert.Equal("100", World.Label("BenYuanSellUI/Price"));
			World.Click("BenYuanSellUI/SellBtn");
			GameObject box = World.WaitUI(UIInfo.MessageBox);
			World.Click(box, "OKBtn");
			Assert.Contains("6000005", World.Sent("CG_BenYuanSell_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BenYuanData.GetSellItemList().Count == 0));
		}
		finally
		{
			MessageBoxLogic.CloseBox();
			UIManager.CloseUI(UIInfo.BenYuanSellUI);
			UIManager.CloseUI(UIInfo.BenYuanMainUI);
		}
	}
}
