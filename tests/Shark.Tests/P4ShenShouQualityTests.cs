/*
 * Adds one soul to the beast bag and checks that its bag cell shows the red quality effect.
 * GC_AddShenShouItem puts soul 11 (guid 5000053) into the bag, and the test waits until
 * ShenShouData holds it. It then opens the beast window on beast 1's soul bag and reads the first
 * cell. The finally block closes the window and deletes that guid again.
 */
using Shark;
using UnityEngine;
using Xunit;

// A red soul (FB_ShenShouEquipBase 11, quality 5) in the beast tab's soul bag lights its cell's red quality effect.
[Collection("network")]
public class P4ShenShouQualityTests
{
	const string Tab = "ShenShouUIRoot/ShenShouUnitUILogic/";

	[Fact]
	public void ARedSoulShowsItsQualityEffect()
	{
		World.Enter();
		ShenShouData data = GameManager.gameManager.PlayerDataPool.ShenShouData;
		World.Send("GC_AddShenShouItem {\"List\":[{\"Id\":11,\"Guid\":5000053,\"StarCount\":2,\"Level\":1}]}");
		// The soul must be in the data pool before the bag is opened, so the bag's list includes
		// it.
		Assert.True(World.RunUntil(() => data.ShenShouBagList.Exists(i => i.Guid == 5000053)));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		try
		{
			// Sends OnClick straight to the first child of the tabs grid, which selects the beast
			// tab.
			World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick");
			Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/1") != null));
			World.Click(Tab + "Left/ScrollView/Grid/1");
			World.Click(Tab + "Equip/BagBtn");
			GameObject cell = World.Find(Tab + "Bag/ScrollView/ItemList").transform.GetChild(0).gameObject;
			Assert.Equal("二星紫龙角", World.Label(cell, "Name"));
			Assert.True(cell.transform.Find("QualityEffect/Red").gameObject.activeSelf);
		}
		finally
		{
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
			World.Send("GC_DeleteShenShouItem {\"ItemList\":[5000053]}");
		}
	}
}
