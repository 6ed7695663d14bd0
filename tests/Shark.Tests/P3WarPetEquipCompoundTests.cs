using System.Linq;
using UnityEngine;
using Xunit;

// The compound window's war-pet-equipment page (战宠装备: tab 6, DiamondCompoundPanel.TabType.WarPetEquipTab 7, sub-panel 707,
// WarPetEquipCompoundPanel): the kind 白色战宠装备 (FB_ItemCompoundType 1101) opened on 青玉爪; with no claw in the slots the
// button shows the tip; the one-key button puts the three 白玉爪 the server gives in (100%), CG_NewCompound_Ask goes out and
// the answer takes them.
[Collection("network")]
public class P3WarPetEquipCompoundTests
{
	[Fact]
	public void TheGreenClawIsCompoundedFromThreeWhiteOnes()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(6).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			WarPetEquipCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<WarPetEquipCompoundPanel>()) != null));
			GameObject root = page.gameObject;
			World.RunFrames(1);
			Assert.Equal("白色战宠装备", World.Label(root, "ScrollView/MainGrid/0/UnSelected/Name"));
			Assert.Contains("青玉爪", World.Label(root, "Right/Compound/TargetName"));
			World.Click(root, "Right/Compound/CompoundBtn");
			Assert.True(World.TipShown(1539));

			for (int i = 1; i <= 3; i++)
				World.Send("GC_AddWarPetEquip {\"EquipData\":{\"Guid\":830000" + i + ",\"TabId\":201,\"Component\":1}}");
			World.Click(root, "Right/Compound/OneKeyBtn");
			Assert.Equal("成功率：100%", World.Label(root, "Right/Compound/Rate"));
			World.Click(root, "Right/Compound/CompoundBtn");
			string ask = World.Sent("CG_NewCompound_Ask");
			Assert.Contains("\"ItemId\":202", ask);
			Assert.Contains("8300001", ask);
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.WarPetData.BagEquipList.Count(e => e.Guid == 8300001) == 0));
			Assert.True(World.RunUntil(() => World.Label(root, "Right/Compound/Rate") == "成功率：0%"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
