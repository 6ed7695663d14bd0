using System.Linq;
using UnityEngine;
using Xunit;

// The ShenZhuang tab's decompose button (UIName.DecomposeSelectPanel = the ShenZhuang equipment decompose window, 3315,
// ShenZhuangEquipDecomposeLogic): the bag's equipment that is no god outfit, the pushed 旧护腕 among them; nothing chosen,
// decompose shows the tip; chosen, it shows the shards (FB_EquipAttr.FenJieCount), CG_EquipFenJie_Ask goes out and the server
// takes the bracer.
[Collection("network")]
public class P3ShenZhuangDecomposeTests
{
	[Fact]
	public void TheOldBracerIsBrokenIntoShards()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstEquip\":[{\"ItemGuid\":3000096,\"ItemId\":201000008,\"ActiveTime\":-1}],\"IsNoTip\":true}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000096) != null));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Equip/Close/Open/Btn");
		World.WaitUI(UIInfo.TattooPanel);
		try
		{
			World.Find("TattooPanel/Tabs/Grid").transform.GetChild(7).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "TattooPanel/PanelContainer/EquipShenZhuangStrengthenPanel";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			World.Click(Page + "/Btns/DecomposeBtn");
			GameObject window = World.WaitUI(UIInfo.ShenZhuangEquipDecomposeLogic);
			Assert.Equal("全部", World.Label(window, "FliterBtn/Label"));
			World.Click(window, "DecomposeBtn");
			Assert.True(World.TipShown(7230));
			UIItemCtrl cell = window.GetComponentsInChildren<UIItemCtrl>().First(c => c.Item != null && c.Item.ItemGuid == 3000096);
			cell.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.Equal("5", World.Label(window, "AddExp"));
			World.Click(window, "DecomposeBtn");
			Assert.Contains("\"FenJieList\":[3000096]", World.Sent("CG_EquipFenJie_Ask"));
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000096) == null));
			Assert.Null(UIManager.GetUIByUIInfo(UIInfo.ShenZhuangEquipDecomposeLogic));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ShenZhuangEquipDecomposeLogic);
			UIManager.CloseUI(UIInfo.TattooPanel);
		}
	}
}
