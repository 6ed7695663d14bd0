using UnityEngine;
using Xunit;

// The equipment window's set-stone tab (器灵, EquipSetStoneUILogic, sub-panel 1704): the worn pieces with their two holes
// (the base data's EquipSuitStoneDat), the helmet chosen, its first hole's stone wanted; without it the tip says so; with
// the stone the server pushes, CG_EquipSuitStone_Ask goes out and GC_EquipSetStoneRet puts it in the hole (Lv.1).
[Collection("network")]
public class P3SetStoneTests
{
	[Fact]
	public void TheHelmetsFirstHoleTakesItsStone()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipSetStoneUILogic";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Transform grid = World.Find(Page + "/Left/ScrollView/Grid").transform;
			Assert.Equal("铁盔", World.Label(grid.GetChild(0).gameObject, "Name"));
			Assert.Equal("玄铁戒", World.Label(grid.GetChild(grid.childCount - 1).gameObject, "Name"));
			Assert.Equal("日曜防具器灵", World.Label(Page + "/Center/Holes/Hole0/Name"));
			Assert.EndsWith("御：", World.Label(Page + "/Effect/Stone/Attr0"));
			Assert.Equal("20", World.Label(Page + "/Effect/Stone/Cur0"));

			World.Click(Page + "/Right/ActiveBtn");
			Assert.True(World.TipShown(1662440, "日曜器灵石·防"));
			string lacking = World.Label(Page + "/Right/Stone/Count");
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000091,\"ItemId\":103200002,\"ItemCount\":1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => World.Label(Page + "/Right/Stone/Count") != lacking));
			World.Click(Page + "/Right/ActiveBtn");
			string ask = World.Sent("CG_EquipSuitStone_Ask");
			Assert.Contains("\"Component\":3", ask);
			Assert.True(World.RunUntil(() => World.Label(Page + "/Center/Holes/Hole0/Level") == "Lv.1"));
			Assert.True(World.Find(Page + "/Right/LevelUpBtn").activeSelf);

			World.Click(Page + "/LookAllBtn");
			World.WaitUI(UIInfo.TipStoneEffect);
			Assert.Equal("(1/3)", World.Label("TipStoneEffect/ScrollView/Grid/Item/Num"));
			Assert.EndsWith("1级套装效果", World.Label("TipStoneEffect/ScrollView/Grid/Item/TotalLevelTitle"));
			Assert.EndsWith("攻击+0.3%", World.Label("TipStoneEffect/ScrollView/Grid/Item/Children/0"));
			World.Click("TipStoneEffect/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.TipStoneEffect) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TipStoneEffect);
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}
}
