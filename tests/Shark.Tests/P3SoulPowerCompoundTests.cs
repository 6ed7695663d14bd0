using UnityEngine;
using Xunit;

// The compound window's SoulPower page (魂力合成: tab 7, TabType.SoulPowerTab 8, sub-panel 708, SoulPowerCompoundPanel):
// the recipe 魂力晶石 (FB_ItemCompoundBase Type 1201) chosen wants three 魂力碎片: with none the button shows the tip; with
// the three the server gives, CG_NewCompound_Ask goes out and the answer takes them.
[Collection("network")]
public class P3SoulPowerCompoundTests
{
	[Fact]
	public void TheSoulCrystalIsMadeOfThreeShards()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(7).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			SoulPowerCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<SoulPowerCompoundPanel>()) != null));
			World.RunFrames(1);
			Assert.Equal("魂力晶石", World.Label(page.gameObject, "Right/TargetName"));
			Assert.Contains("0[-]/3", World.Label(page.gameObject, "Right/Mat/Item/Count"));
			World.Click(page.gameObject, "Right/BtnPanel/ComposeBtn");
			Assert.True(World.TipShown(25550));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000034,\"ItemId\":108200001,\"ItemCount\":3}],\"IsNoTip\":true}");
			World.Click(page.gameObject, "ScrollView/Table/1201/ChildList/108200002");
			Assert.Contains("3/3", World.Label(page.gameObject, "Right/Mat/Item/Count"));
			World.Click(page.gameObject, "Right/BtnPanel/ComposeBtn");
			Assert.Contains("108200002", World.Sent("CG_NewCompound_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(108200001) == 0));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
