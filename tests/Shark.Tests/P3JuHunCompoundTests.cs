using UnityEngine;
using Xunit;

// The compound window's JuHun page (聚魂合成: tab 3, DiamondCompoundPanel.TabType.JuHunTab 4, sub-panel 704, JuHunComposeUILogic):
// the kinds 魂晶 and 魄晶 (FB_ItemCompoundType 4, 41); 魄晶 opened on 二阶魄晶 without material shows the tip; with the two
// 一阶魄晶 the server pushes (the recipe clicked again), CG_ComposeJuHun_Ask goes out and the answer takes them.
[Collection("network")]
public class P3JuHunCompoundTests
{
	[Fact]
	public void TheSecondStageSoulGemIsComposedFromTwo()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(3).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Transform page = null;
			Assert.True(World.RunUntil(() => (page = window.transform.Find("MainPanel/JuHunComposeUILogic")) != null));
			GameObject root = page.gameObject;
			World.RunFrames(1);
			Assert.Equal("魂晶", World.Label(root, "ScrollView/Table/4/Name"));
			World.Click(root, "ScrollView/Table/41");
			Assert.Equal("二阶魄晶", World.Label(root, "Compound/TargetName"));
			Assert.Equal("[FBFFFF][FF5D6B]0[-]/2[-]", World.Label(root, "Compound/Mat1/Slot/Item/Count"));
			World.Click(root, "Compound/ComposeBtn");
			Assert.True(World.TipShown(85011));

			World.Send("GC_AddNewJuHun {\"List\":[{\"Guid\":8000011,\"Id\":108100011,\"Level\":1},{\"Guid\":8000012,\"Id\":108100011,\"Level\":1}]}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.JuHunData.GetJuHunCount(108100011) == 2));
			World.Click(root, "ScrollView/Table/41/ChildList/108100012");
			Assert.Equal("[FBFFFF]2/2[-]", World.Label(root, "Compound/Mat1/Slot/Item/Count"));
			World.Click(root, "Compound/ComposeBtn");
			Assert.Contains("\"TargetId\":108100012", World.Sent("CG_ComposeJuHun_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.JuHunData.GetJuHunCount(108100012) == 1));
			Assert.Equal("[FBFFFF][FF5D6B]0[-]/2[-]", World.Label(root, "Compound/Mat1/Slot/Item/Count"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
