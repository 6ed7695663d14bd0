/*
 * Both classes push war-pet equips with GC_AddWarPetEquip, open the war-pet window from the HUD
 * menu, and pick the tabs' second child. They then wait for pet 7000002's cell before touching the
 * tab, because the tab fills after the click. The second class also wears its piece through a
 * pushed GC_WearWarPetEquip before the window opens, so the strengthen panel has a worn piece to
 * list. Each finally block first takes the piece off with GC_FallOffWarPetEquip and then
 * decomposes the pushed guids, so the pet and the equip bag are empty again for later tests. The
 * guids 8300011, 8300021 and 8300022 must match between the pushes, the expected requests and the
 * clean-up.
 */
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
			// The left list's cells are named by pet guid, so this finds 7000002 once the list is
			// built.
			Assert.True(World.RunUntil(() => World.Find(E + "Left/ScrollView/Grid/7000002") != null));
			Assert.Equal("玄冰龟", World.Label(E + "Right/Name"));

			World.Click(E + "Left/ScrollView/Grid/LockUnit");
			Assert.True(World.TipShown(30008099));

			World.Click(E + "Right/Equips/Equip1");
			// The bag fills after the slot click, so the test waits until its first cell names the
			// pushed piece.
			Assert.True(World.RunUntil(() => World.Find(E + "BagPanel/ScrollView/Grid").transform.GetChild(0).Find("Name").GetComponent<UILabel>().text == "白玉爪"));
			GameObject cell = World.Find(E + "BagPanel/ScrollView/Grid").transform.GetChild(0).gameObject;
			World.Click(cell, "");
			World.Click(cell, "");
			// The double-click handler is reached by sending OnDoubleClick to the cell, after two
			// plain clicks.
			cell.SendMessage("OnDoubleClick");
			// The request pairs the chosen pet's guid with the pushed equip's guid.
			Assert.Equal("CG_WearWarPetEquip {\"WarPetGuid\":7000002,\"EquipGuid\":8300011}", World.Sent("CG_WearWarPetEquip"));
			Assert.True(World.RunUntil(() => World.Label(E + "Right/Equips/Equip1/Name") == "白玉爪"));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
			// The piece is taken off before it is decomposed.
			World.Send("GC_FallOffWarPetEquip {\"WarPetGuid\":7000002,\"EquipGuid\":8300011}");
			World.Send("GC_DecomposeWarPetEquip {\"DecomposeList\":[8300011]}");
		}
	}
}

// The 装备 tab's 分解 (601) lists the war-pet equip bag, picking what is no better than the chosen pet's worn piece, and its
// decompose (CG_DecomposeWarPetEquip) gives strengthen points; 强化 (602) lists the worn pieces: greyed without points, then
// CG_StrengthenLevelUp and the reply's "+1".
[Collection("network")]
public class P4WarPetEquipStrengthenTests
{
	const string E = "CombatPetUI/CombatPetEquipLogic/";

	[Fact]
	public void DecomposedEquipPaysForAStrengthen()
	{
		World.Enter();
		World.Send("GC_AddWarPetEquip {\"EquipData\":{\"Guid\":8300021,\"TabId\":201,\"Component\":1}}");
		// Wearing the piece through a server push means the strengthen panel lists it without any
		// bag interaction.
		World.Send("GC_WearWarPetEquip {\"WarPetGuid\":7000002,\"EquipGuid\":8300021}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(1).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(E + "Left/ScrollView/Grid/7000002") != null));

			World.Click(E + "Right/StrengthenBtn");
			World.WaitUI(UIInfo.CombatPetEquipPanel);
			Assert.Equal("白玉爪", World.Label("CombatPetEquipPanel/Left/ScrollView/Grid/8300021/Name"));
			// Zero points owned, in the first colour, against ten needed, so the level-up button
			// below is disabled.
			Assert.Equal("[FF5D6B]0[FFEAC5]/10", World.Label("CombatPetEquipPanel/Strengthen/Cost/Label"));
			Assert.False(World.Find("CombatPetEquipPanel/Strengthen/Btns/LevelUpBtn").GetComponent<UIButton>().isEnabled);
			World.Click("CombatPetEquipPanel/CloseBtn");

			// A second piece is pushed only to serve as decompose material; the equip window is
			// awaited again before its button is used.
			World.Send("GC_AddWarPetEquip {\"EquipData\":{\"Guid\":8300022,\"TabId\":201,\"Component\":1}}");
			World.WaitUI(UIInfo.CombatPetUI);
			World.Click(E + "Right/DecomposeBtn");
			World.WaitUI(UIInfo.CombatPetEquipDecomposeUI);
			// Decomposing this piece gives +10, exactly the ten the strengthen costs, so the
			// level-up becomes usable afterwards.
			Assert.Contains("+10", World.Label("CombatPetEquipDecomposeUI/Bottom/Money/Label"));
			World.Click("CombatPetEquipDecomposeUI/Bottom/DecomposeBtn");
			Assert.Equal("CG_DecomposeWarPetEquip {\"DecomposeList\":[8300022]}", World.Sent("CG_DecomposeWarPetEquip"));
			Assert.True(World.RunUntil(() => World.UI(UIInfo.CombatPetEquipDecomposeUI) == null));

			World.WaitUI(UIInfo.CombatPetUI);
			World.Click(E + "Right/StrengthenBtn");
			World.WaitUI(UIInfo.CombatPetEquipPanel);
			World.Click("CombatPetEquipPanel/Strengthen/Btns/LevelUpBtn");
			// The request names the worn piece 8300021 on pet 7000002, with Type 1.
			Assert.Equal("CG_StrengthenLevelUp {\"Type\":1,\"WarPetGuid\":7000002,\"EquipGuid\":8300021}", World.Sent("CG_StrengthenLevelUp"));
			Assert.True(World.RunUntil(() => World.Label("CombatPetEquipPanel/Strengthen/Level/Cur") == "+1"));
			World.Click("CombatPetEquipPanel/CloseBtn");
		}
		finally
		{
			// Each window is closed only if it is still open, since a failed assertion can leave
			// either one up.
			if (World.UI(UIInfo.CombatPetEquipPanel) != null) World.Click("CombatPetEquipPanel/CloseBtn");
			if (World.UI(UIInfo.CombatPetUI) != null) World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_FallOffWarPetEquip {\"WarPetGuid\":7000002,\"EquipGuid\":8300021}");
			// Both pushed guids are listed so that neither stays behind.
			World.Send("GC_DecomposeWarPetEquip {\"DecomposeList\":[8300021,8300022]}");
		}
	}
}
