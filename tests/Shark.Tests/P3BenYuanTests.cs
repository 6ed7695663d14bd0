using Xunit;

// The BenYuan window (本源, BenYuanMainUI 370, menu item "BenYuan"): the worn and the bag's BenYuan items of the base data;
// selling with nothing sellable, its tip; the worn item's tip (368) → strengthen (371): a material chosen, the level-up
// sends CG_BenYuanItemLevelUp and the answer shows Lv.1.
[Collection("network")]
public class P3BenYuanTests
{
	[Fact]
	public void StrengtheningAWornBenYuanRaisesItsLevel()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/BenYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.BenYuanMainUI);
		try
		{
			Assert.NotNull(World.Find("BenYuanMainUI/Bag/ScrollView/Grid/Row0/5101001"));
			World.Click("BenYuanMainUI/SellBtn");
			Assert.True(World.TipShown(11658));

			World.Click("BenYuanMainUI/Equip/3/3101001");
			World.WaitUI(UIInfo.TipBenYuanEquip);
			Assert.Equal("破灭本源", World.Label("TipBenYuanEquip/Container/MainPanel/Name"));
			World.Click("TipBenYuanEquip/Container/MainPanel/Button/Left");
			World.WaitUI(UIInfo.BenYuanQiangHuaPanel);
			Assert.Equal("Lv.0", World.Label("BenYuanQiangHuaPanel/Left/CurLv"));

			World.Click("BenYuanQiangHuaPanel/Right/ScrollView/Grid/Row0/3101001");
			World.Click("BenYuanQiangHuaPanel/LevelUpBtn");
			Assert.Contains("\"Guid\":6000001", World.Sent("CG_BenYuanItemLevelUp"));
			Assert.True(World.RunUntil(() => World.Label("BenYuanQiangHuaPanel/Left/CurLv") == "Lv.1"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipBenYuanEquip);
			UIManager.CloseUI(UIInfo.BenYuanQiangHuaPanel);
			UIManager.CloseUI(UIInfo.BenYuanMainUI);
		}
	}
}
