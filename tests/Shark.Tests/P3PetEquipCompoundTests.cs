using Games.LogicObj;
using UnityEngine;
using Xunit;

// The compound window's pet-equipment page (宠物装备: tab 4, DiamondCompoundPanel.TabType.PetEquipTab 5, sub-panel 705,
// PetEquipCompoundPanel; it opens from level 330): the kind 二星战魂 (FB_ItemCompoundType 501) opened on 三星紫龙角; with no
// soul in the slots the button shows the tip; the one-key button puts the three two-star souls the server gives in (100%),
// CG_NewCompound_Ask goes out and the answer takes them.
[Collection("network")]
public class P3PetEquipCompoundTests
{
	[Fact]
	public void TheThreeStarHornIsCompoundedFromThreeTwoStarOnes()
	{
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		int level = me.BaseAttr.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":330,\"ExpLeft\":0}");
		if (World.Find("MessageBox/OKBtn") != null) World.Click("MessageBox/OKBtn");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(4).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			PetEquipCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<PetEquipCompoundPanel>()) != null));
			GameObject root = page.gameObject;
			World.RunFrames(1);
			Assert.Equal("二星战魂", World.Label(root, "ScrollView/MainGrid/0/UnSelected/Name"));
			Assert.Contains("三星紫龙角", World.Label(root, "Right/Compound/TargetName"));
			World.Click(root, "Right/Compound/CompoundBtn");
			Assert.True(World.TipShown(1539));

			World.Send("GC_AddShenShouItem {\"List\":[{\"Id\":11,\"Guid\":5000061,\"StarCount\":2},{\"Id\":11,\"Guid\":5000062,\"StarCount\":2},{\"Id\":11,\"Guid\":5000063,\"StarCount\":2}]}");
			World.Click(root, "Right/Compound/OneKeyBtn");
			Assert.Equal("成功率：100%", World.Label(root, "Right/Compound/Rate"));
			World.Click(root, "Right/Compound/CompoundBtn");
			string ask = World.Sent("CG_NewCompound_Ask");
			Assert.Contains("\"ItemId\":12", ask);
			Assert.Contains("5000061", ask);
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.ShenShouData.GetShenShouItemByGuid(5000061) == null));
			Assert.True(World.RunUntil(() => World.Label(root, "Right/Compound/Rate") == "成功率：0%"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
		}
	}
}
