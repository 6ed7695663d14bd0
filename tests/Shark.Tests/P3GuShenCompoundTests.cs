using UnityEngine;
using Xunit;

// The compound window's GuShen page (古神装备: tab 9, TabType.GuShenEquipTab 10, sub-panel 710, GuShenEquipCompoundPanel):
// the LingJing kind (Page 26) opened, its recipe 赤龙攻击灵晶·叁 wants two 赤龙灵晶碎片 of the LingJing bag: with none OneBtn
// shows the tip; with the two the server gives, CG_OldGodDiamondCompound_Ask goes out and the answer takes them.
[Collection("network")]
public class P3GuShenCompoundTests
{
	[Fact]
	public void TheLingJingIsCompoundedFromTwoShards()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(9).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GuShenEquipCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<GuShenEquipCompoundPanel>()) != null));
			World.RunFrames(1);
			World.Click(page.gameObject, "ScrollView/MainGrid/0");
			World.RunFrames(1);
			Assert.Contains("赤龙攻击灵晶·叁", World.Label(page.gameObject, "Right/Compound/TargetName"));
			Assert.Contains("0[-]/2", World.Label(page.gameObject, "Right/Compound/Slot2/GuShenDiamondItem/Count"));
			World.Click(page.gameObject, "Right/Compound/OneBtn");
			Assert.True(World.TipShown(1539));

			World.Send("GC_AddOldGodDiamond {\"ItemList\":[{\"Guid\":7100011,\"Id\":2110104},{\"Guid\":7100012,\"Id\":2110104}]}");
			page.GetComponentInChildren<GuShenSubTableItem>().gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.Contains("2/2", World.Label(page.gameObject, "Right/Compound/Slot2/GuShenDiamondItem/Count"));
			World.Click(page.gameObject, "Right/Compound/OneBtn");
			Assert.Contains("2110103", World.Sent("CG_OldGodDiamondCompound_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuShenData.GetItemCountByDiamondId(2110104) == 0));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
