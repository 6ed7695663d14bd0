using Shark;
using UnityEngine;
using Xunit;

// The beast tab's soul bag (Equip/BagBtn): the souls the server pushed into the beast bag, best first; a double click on one
// below its place's lowest quality (青龙's horn place asks quality 2) shows its tip and sends nothing; on 紫龙角 it sends
// CG_EquipShenShouItem_Ask and the reply puts it in 青龙's first place.
[Collection("network")]
public class P4ShenShouSoulTests
{
	const string Tab = "ShenShouUIRoot/ShenShouUnitUILogic/";

	static void DoubleClick(GameObject cell)
	{
		World.Click(cell, "");
		World.Click(cell, "");
		cell.SendMessage("OnDoubleClick");
	}

	[Fact]
	public void ASoulFromTheBagIsPutOnTheBeast()
	{
		World.Enter();
		ShenShouData data = GameManager.gameManager.PlayerDataPool.ShenShouData;
		World.Send("GC_AddShenShouItem {\"List\":[{\"Id\":8,\"Guid\":5000051,\"StarCount\":1,\"Level\":1},{\"Id\":7,\"Guid\":5000052,\"Level\":1}]}");
		Assert.True(World.RunUntil(() => data.ShenShouBagList.Exists(i => i.Guid == 5000052)));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		try
		{
			World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/1") != null));
			World.Click(Tab + "Left/ScrollView/Grid/1");
			World.Click(Tab + "Equip/BagBtn");
			Transform bag = World.Find(Tab + "Bag/ScrollView/ItemList").transform;
			Assert.Equal("紫龙角", World.Label(bag.GetChild(0).gameObject, "Name"));
			Assert.Equal("白龙角", World.Label(bag.GetChild(1).gameObject, "Name"));

			DoubleClick(bag.GetChild(1).gameObject);
			Assert.True(World.TipShown(7103, Utils.GetQualityName(2)));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_EquipShenShouItem_Ask "));
			DoubleClick(bag.GetChild(0).gameObject);
			Assert.Equal("CG_EquipShenShouItem_Ask {\"Id\":1,\"Guid\":5000051}", World.Sent("CG_EquipShenShouItem_Ask"));
			Assert.True(World.RunUntil(() => World.Label(Tab + "Equip/Equip1/Name") == "紫龙角"));
		}
		finally
		{
			// the single clicks of the double clicks open the compare tip (471)
			if (World.UI(UIInfo.CommonEquipTipsUI) != null)
			{
				World.Click("CommonEquipTipsUI/CloseBtn");
			}
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
			if (data.ShenShouBagList.Exists(i => i.Guid == 5000011))
			{
				World.Send("GC_EquipShenShouItem_Ret {\"Guid\":5000011,\"Id\":1}");
			}
			World.Send("GC_DeleteShenShouItem {\"ItemList\":[5000051,5000052]}");
		}
	}
}
