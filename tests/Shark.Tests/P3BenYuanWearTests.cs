using Xunit;

// Wearing a BenYuan item: the BenYuan window (370)'s bag item 烈焰本源 → its tip (368), whose right button (穿戴) sends
// CG_EquipBenYuan; the server's answer puts it on its part (5) in the window; worn, the same button (卸下) takes it off.
[Collection("network")]
public class P3BenYuanWearTests
{
	[Fact]
	public void ABagBenYuanIsWornFromItsTipAndTakenOff()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/BenYuan/Close/Open/Btn");
		World.WaitUI(UIInfo.BenYuanMainUI);
		const string Right = "TipBenYuanEquip/Container/MainPanel/Button/Right";
		try
		{
			Assert.True(World.RunUntil(() => World.Find("BenYuanMainUI/Bag/ScrollView/Grid/Row0/5101001") != null));
			World.Click("BenYuanMainUI/Bag/ScrollView/Grid/Row0/5101001");
			World.WaitUI(UIInfo.TipBenYuanEquip);
			Assert.Equal("穿戴", World.Label(Right + "/Label"));
			World.Click(Right);
			Assert.Contains("\"Guid\":6000002", World.Sent("CG_EquipBenYuan"));
			Assert.True(World.RunUntil(() => World.Find("BenYuanMainUI/Equip/5/5101001") != null));

			World.Click("BenYuanMainUI/Equip/5/5101001");
			World.WaitUI(UIInfo.TipBenYuanEquip);
			Assert.Equal("卸下", World.Label(Right + "/Label"));
			World.Click(Right);
			Assert.Contains("\"Guid\":6000002", World.Sent("CG_UnEquipBenYuan"));
			Assert.True(World.RunUntil(() => World.Find("BenYuanMainUI/Equip/5/5101001") == null));
		}
		finally
		{
			if (GameManager.gameManager.PlayerDataPool.BenYuanData.IsEquiped(6000002))
			{
				World.Send("GC_UnEquipBenYuan_Ret {\"Guid\":6000002}");
			}
			UIManager.CloseUI(UIInfo.TipBenYuanEquip);
			UIManager.CloseUI(UIInfo.BenYuanMainUI);
		}
	}
}
