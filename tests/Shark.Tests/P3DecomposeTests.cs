using System.Linq;
using UnityEngine;
using Xunit;

// The bag's equipment decomposition: a sixth-rank piece's tip has 分解 (the equipment split): it asks the server
// whether a second password guards it (CG_Level2PwdShow, type 2 = ELevel2PwdUnLockType.UI_EquipSplit); the answer opens
// the decompose box (EquipDecomposePanel, 3040) with what it gives; its OK sends CG_EquipDecompose_Ask and the server
// takes the piece out and gives the essences. The high decomposition asks VIP 7 (the role has 2): its tip.
[Collection("network")]
public class P3DecomposeTests
{
	[Fact]
	public void TheBracersDecomposeButtonDecomposesIt()
	{
		World.Enter();
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/Bag");
		Assert.NotNull(World.WaitUI(UIInfo.BAG));
		PlayerData pool = GameManager.gameManager.PlayerDataPool;
		try
		{
			World.Find("BAG/AtrBagPanel/RightAnchor/BAG_PANEL/RightItemsPanel/ItemsBg/Scroll View/Table").GetComponentsInChildren<UIItemCtrl>()
				.First(c => c.Item != null && c.Item.ItemGuid == 3000014).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			GameObject tip = World.WaitUI(UIInfo.CommonEquipTipsUI);
			tip.GetComponentsInChildren<TipsBtnItem>().First(b => b.GetComponentInChildren<UILabel>().text == "分解")
				.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.Contains("\"type\":2", World.Sent("CG_Level2PwdShow"));
			const string Box = "BAG/AtrBagPanel/EquipDecomposePanel";
			Assert.True(World.RunUntil(() => World.Find(Box) != null && World.Find(Box).activeInHierarchy));
			Assert.Equal(StrDictionary.GetClientDictionaryString(1551), World.Label(Box + "/Content"));
			Assert.NotNull(World.Find(Box + "/Grid/103000503"));

			World.Find(Box + "/HighToggle").SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.TipShown(1550));
			World.Click(Box + "/OkBtn");
			Assert.Contains("\"EquipGuid\":3000014", World.Sent("CG_EquipDecompose_Ask"));
			Assert.True(World.RunUntil(() => pool.BackPack.GetItemByGuid(3000014) == null && pool.BackPack.GetItemByGuid(3000031) != null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.CommonEquipTipsUI);
			UIManager.CloseUI(UIInfo.BAG);
		}
	}
}
