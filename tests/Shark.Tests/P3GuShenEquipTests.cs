using System.Linq;
using UnityEngine;
using Xunit;

// The GuShen main-fight page: a double click on the bag's 赤龙之鳞 sends CG_EquipOldGod_Ask and the server's
// GC_EquipOldGod_Ret puts it on the god's second part (Center/EquipIcons/Icon2); a double click on it takes it off; the worn
// horn's tip (TipGuShenEquip, 656) offers 强化 (the level-up window) and 卸下; a bag horn opens the compare (205).
[Collection("network")]
public class P3GuShenEquipTests
{
	static GuShenItemCtrl[] Bag(string page)
	{
		return World.Find(page + "/Right/UnLock/Bag/ScrollView/Grid").GetComponentsInChildren<GuShenItemCtrl>();
	}

	static void DoubleClick(GameObject go)
	{
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
	}

	[Fact]
	public void ADoubleClickWearsTheScale()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			const string Page = "GuShenUI/MainPanel/GuShenMainPanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Right/UnLock/Bag/ScrollView/Grid") != null));
			GameObject scale = World.Find(Page + "/Right/UnLock/Bag/ScrollView/Grid").GetComponentsInChildren<GuShenItemCtrl>()
				.First(c => c.ItemUnit != null && c.ItemUnit.Guid == 7000002).gameObject;
			DoubleClick(scale);
			Assert.Contains("\"Guid\":7000002", World.Sent("CG_EquipOldGod_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/Center/EquipIcons/Icon2/2010201") != null));

			// a double click on the worn scale takes it off (CG_UnEquipOldGod_Ask): back in the bag, as a fresh start has it
			DoubleClick(World.Find(Page + "/Center/EquipIcons/Icon2/2010201"));
			Assert.Contains("\"Guid\":7000002", World.Sent("CG_UnEquipOldGod_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Page + "/Center/EquipIcons/Icon2/2010201") == null));

			// a single click on the worn horn opens its tip (656): 强化 opens the level-up window, 卸下 would take it off
			World.Find(Page + "/Center/EquipIcons/Icon1/2010101").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.TipGuShenEquip) != null));
			Assert.Contains("赤龙之角", World.Label("TipGuShenEquip/Name"));
			Assert.Equal("赤龙", World.Label("TipGuShenEquip/God"));
			Assert.Equal("卸下", World.Label("TipGuShenEquip/Buttons/RightBtn/Label"));
			Assert.Equal("强化", World.Label("TipGuShenEquip/Buttons/LeftBtn/Label"));
			World.Click("TipGuShenEquip/Buttons/LeftBtn");
			World.WaitUI(UIInfo.GuShenLevelUpUI);
			UIManager.CloseUI(UIInfo.GuShenLevelUpUI);

			// a bag horn (pushed by the server, taken back at the end) opens the compare (205): the worn horn and it, with 穿戴
			World.Send("GC_AddOldGodItem {\"ItemList\":[{\"Guid\":7000009,\"Id\":2010102,\"StarCount\":1}]}");
			Assert.True(World.RunUntil(() => Bag(Page).Any(c => c.ItemUnit != null && c.ItemUnit.Guid == 7000009)));
			Bag(Page).First(c => c.ItemUnit != null && c.ItemUnit.Guid == 7000009).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuShenTipsCompare) != null));
			Assert.Contains("赤龙之角", World.Label("GuShenTipsCompare/Left/Name"));
			Assert.Contains("赤龙旧角", World.Label("GuShenTipsCompare/Right/Name"));
			Assert.Equal("穿戴", World.Label("GuShenTipsCompare/Right/Buttons/RightBtn/Label"));
			World.Click("GuShenTipsCompare/CloseBtn");
			Assert.True(World.RunUntil(() => World.UI(UIInfo.GuShenTipsCompare) == null));
			World.Send("GC_DeleteOldGodItem {\"ItemGuid\":[7000009]}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.GuShenData.GetItemUnitInBagByGuid(7000009) == null));
		}
		finally
		{
			UIManager.CloseAllTipUI();
			UIManager.CloseUI(UIInfo.GuShenLevelUpUI);
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
