using UnityEngine;
using Xunit;

// The war-pet window's 装备 tab (sub-panel 7002): 玄冰龟 chosen, its five empty slots; an empty slot opens the bag, where a
// double click on the pushed 白玉爪 sends CG_WearWarPetEquip and the reply puts it on the first slot. A locked cell with no
// war pet to unlock shows "暂无可解锁的战宠" (30008099).
[Collection("network")]
public class P4WarPetEquipTests
{
	const string E = "CombatPetUI/CombatPetEquipLogic/";

	[Fact]
	public void APetPutsOnAnEquipFromTheBag()
	{
		World.Enter();
		World.Send("GC_AddWarPetEquip {\"EquipData\":{\"Guid\":8300011,\"TabId\":201,\"Component\":1}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(1).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(E + "Left/ScrollView/Grid/7000002") != null));
			Assert.Equal("玄冰龟", World.Label(E + "Right/Name"));

			World.Click(E + "Left/ScrollView/Grid/LockUnit");
			Assert.True(World.TipShown(30008099));

			World.Click(E + "Right/Equips/Equip1");
			Assert.True(World.RunUntil(() => World.Find(E + "BagPanel/ScrollView/Grid").transform.GetChild(0).Find("Name").GetComponent<UILabel>().text == "白玉爪"));
			GameObject cell = World.Find(E + "BagPanel/ScrollView/Grid").transform.GetChild(0).gameObject;
			World.Click(cell, "");
			World.Click(cell, "");
			cell.SendMessage("OnDoubleClick");
			Assert.Equal("CG_WearWarPetEquip {\"WarPetGuid\":7000002,\"EquipGuid\":8300011}", World.Sent("CG_WearWarPetEquip"));
			Assert.True(World.RunUntil(() => World.Label(E + "Right/Equips/Equip1/Name") == "白玉爪"));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_FallOffWarPetEquip {\"WarPetGuid\":7000002,\"EquipGuid\":8300011}");
			World.Send("GC_DecomposeWarPetEquip {\"DecomposeList\":[8300011]}");
		}
	}
}
