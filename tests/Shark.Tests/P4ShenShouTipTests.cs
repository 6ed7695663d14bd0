using Shark;
using UnityEngine;
using Xunit;

// The soul bag's compare tip (471, CommonEquipTipsUI's beast-soul part): a click on a soul in the bag shows the worn soul of its
// place beside it (龙角+1 and 紫龙角+1, attributes, description) with its buttons; 穿戴 sends CG_EquipShenShouItem_Ask and the
// reply puts it on the beast.
[Collection("network")]
public class P4ShenShouTipTests
{
	const string Tab = "ShenShouUIRoot/ShenShouUnitUILogic/";

	[Fact]
	public void TheCompareTipPutsASoulOn()
	{
		World.Enter();
		ShenShouData data = GameManager.gameManager.PlayerDataPool.ShenShouData;
		World.Send("GC_AddShenShouItem {\"List\":[{\"Id\":8,\"Guid\":5000051,\"StarCount\":1,\"Level\":1}]}");
		Assert.True(World.RunUntil(() => data.ShenShouBagList.Exists(i => i.Guid == 5000051)));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		try
		{
			World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/1") != null));
			World.Click(Tab + "Left/ScrollView/Grid/1");
			World.Click(Tab + "Equip/BagBtn");
			World.Click(World.Find(Tab + "Bag/ScrollView/ItemList").transform.GetChild(0).gameObject, "");
			GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
			Assert.Equal("龙角+1", World.Label(tip, "Two/Worn/EquipTips/Name"));
			Assert.Equal("紫龙角+1", World.Label(tip, "Two/Self/EquipTips/Name"));
			Assert.Equal("一只紫龙的角所化的战魂。", World.Label(tip, "Two/Self/EquipTips/Desc/ShenShouDesc"));
			Assert.Equal("穿戴", World.Label(tip, "Two/BtnList/BtnList/Grid/TipsBtnItem/Label"));

			World.Click(tip, "Two/BtnList/BtnList/Grid/TipsBtnItem");
			Assert.Equal("CG_EquipShenShouItem_Ask {\"Id\":1,\"Guid\":5000051}", World.Sent("CG_EquipShenShouItem_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Equip/Equip1/Name") == "紫龙角"));
		}
		finally
		{
			if (World.UI(UIInfo.CommonEquipTipsUI) != null)
			{
				World.Click("CommonEquipTipsUI/CloseBtn");
			}
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
			if (data.ShenShouBagList.Exists(i => i.Guid == 5000011))
			{
				World.Send("GC_EquipShenShouItem_Ret {\"Guid\":5000011,\"Id\":1}");
			}
			World.Send("GC_DeleteShenShouItem {\"ItemList\":[5000051]}");
			World.Drain();
		}
	}
}
