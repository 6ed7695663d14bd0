using UnityEngine;
using Xunit;

// The equipment window's ghost tab (装备之魂, EquipGhostUILogic, sub-panel 1706): the worn pieces whose part has a ghost
// (GC_EquipGhost_Ret on entering), the first one chosen with its level and cost (FB_EquipFuLingLevelUp); the level-up
// button sends CG_EquipGhost_Ask, the answer shows the next level; its cost unpaid, the tip says so.
[Collection("network")]
public class P3RefineTests
{
	[Fact]
	public void TheGhostTabLevelsUpTheClothsGhostAndThenLacksTheMoney()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(5).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipGhostUILogic";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal("布衣", World.Label(World.Find(Page + "/Left/ScrollView/Grid").transform.GetChild(0).gameObject, "Name"));
			Assert.Equal("一阶1级", World.Label(Page + "/GhostLvl/Level"));
			Assert.Equal("0", World.Label(Page + "/Center/Cost"));

			World.Click(Page + "/LevelUpBtn");
			string ask = World.Sent("CG_EquipGhost_Ask");
			Assert.Contains("\"OptType\":1", ask);
			Assert.Contains("\"Param\":1", ask);
			Assert.True(World.RunUntil(() => World.Label(Page + "/GhostLvl/Level") == "一阶2级"));
			Assert.Equal("100", World.Label(Page + "/Center/Cost"));

			World.Click(Page + "/LevelUpBtn");
			Assert.True(World.TipShown(1662425));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}

	// The ZhuHun tab (铸魂, EquipZhuHunUILogic, sub-panel 1707): the worn helmet and cloth (FB_EquipPartZhuHun levels from
	// the base data); no ZhuHun attribute yet, the total-attribute button's tip; ZhuHun sends CG_EquipPartZhuHun_Ask and
	// the answer shows the helmet at level 1.
	[Fact]
	public void TheZhuHunTabRaisesTheHelmetAfterTheEmptyTotalsTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(6).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipZhuHunUILogic";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Assert.Equal("铁盔", World.Label(Page + "/Left/ScrollView/Grid/3/Name"));
			Assert.Equal("布衣", World.Label(Page + "/Left/ScrollView/Grid/1/Name"));
			World.Click(Page + "/LookAllBtn");
			Assert.True(World.TipShown(2071022));

			World.Click(Page + "/Left/ScrollView/Grid/3");
			Assert.Equal("0", World.Label(Page + "/AttrPanel/Low/Level/Cur"));
			World.Click(Page + "/ZhuHunBtn");
			Assert.Contains("\"EquipPartid\":3", World.Sent("CG_EquipPartZhuHun_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/AttrPanel/Low/Level/Cur") == "1"));
			Assert.Equal("40", World.Label(Page + "/AttrPanel/Low/Attr/Cur"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}

	// The fusion tab (融合, EquipFusionUILogic, sub-panel 1703): the worn pieces, the helmet chosen (its material in the
	// bag, FB_EquipFusionAttr); fusing sends CG_EquipFusion and the answer counts it in the suit; the cloth's material short, the tip.
	[Fact]
	public void TheFusionTabFusesTheHelmetAndLacksTheClothsMaterial()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipFusionUILogic";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Transform grid = World.Find(Page + "/Left/Grid").transform;
			Assert.True(grid.childCount >= 3);
			Assert.Equal("蓝玉套装", World.Label(Page + "/Right/SuitName"));
			Assert.Equal("(0/10)", World.Label(Page + "/Right/SuitCount"));
			World.Click(Page + "/ActiveBtn");
			string ask = World.Sent("CG_EquipFusion");
			Assert.Contains("\"FustionIndex\":3", ask);
			Assert.True(World.RunUntil(() => World.Label(Page + "/Right/SuitCount") == "(1/10)"));

			for (int i = 0; i < grid.childCount; i++)
			{
				if (World.Label(grid.GetChild(i).gameObject, "Name") == "布衣")
				{
					grid.GetChild(i).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				}
			}
			World.RunFrames(2);
			World.Click(Page + "/ActiveBtn");
			Assert.True(World.TipShown(30003015));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}
	// The XiLian tab (洗练, EquipXiLianPanel, sub-panel 1705): the worn pieces by part (FB_FunctionBase 71 + part), the cloth
	// opened for XiLian (mission data 85/170) and chosen, its rows from the base data; washing sends CG_XiLianAttr_Ask and
	// the answer shows the new values; the helmet's part opens at level 60: its tip.
	[Fact]
	public void TheXiLianTabWashesTheClothAndTheHelmetIsTooLow()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(4).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipXiLianPanel";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Transform grid = World.Find(Page + "/Left/ScrollView/Grid").transform;
			Assert.True(grid.childCount >= 3);
			Assert.Equal("布衣", World.Label(grid.GetChild(0).gameObject, "OpenName"));
			Assert.EndsWith("+30", World.Label(Page + "/AttrInfo/0/Active/AttrInfo/AttrValue"));
			Assert.DoesNotContain(World.Find(Page).GetComponentsInChildren<UILabel>(), l => l.text.Contains("#{"));

			World.Click(Page + "/XiLianBtn");
			Assert.Contains("\"Component\":1", World.Sent("CG_XiLianAttr_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Page + "/AttrInfo/0/Active/AttrInfo/AttrValue").EndsWith("+55")));

			for (int i = 0; i < grid.childCount; i++)
			{
				if (World.Label(grid.GetChild(i).gameObject, "OpenName") == "铁盔")
				{
					grid.GetChild(i).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				}
			}
			Assert.True(World.TipShown(9111, 60));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}
}
