/*
 * Runs one end-to-end flow against the scripted server, from opening the compound window to the
 * step-up result. It first pushes the role to level 100 and saves the old level so the finally
 * block can send it back. Every server message goes in as a text line through World.Send. The test
 * then drives the UI through SendMessage clicks and waits with RunUntil or RunFrames. The order
 * matters: the point item is clicked twice, once before and once after the bag contents change.
 */
using System.Linq;
using Games.LogicObj;
using UnityEngine;
using Xunit;

// The equipment compound page's TaiGu step-up (sub-panel 703, FB_ItemCompoundType Page 0, FB_ItemStepUpBase): the kind 太古进阶
// opened on 精铁盔; without its stone the button shows the tip; with the stone and the 铁盔 the server pushes, the one-key button
// puts the helmet in, CG_EquipStepUp_Ask goes out and GC_UpdateItem_Ret turns the helmet into 精铁盔.
[Collection("network")]
public class P3EquipStepUpTests
{
	[Fact]
	public void TheIronHelmetStepsUp()
	{
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		// Saved here so the finally block can put the role back at this level for later tests in
		// the collection.
		int level = me.BaseAttr.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":100,\"ExpLeft\":0}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			// The window first builds its default page. Switching tabs before that page exists
			// would find no EquipCompoundPanel.
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			EquipCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<EquipCompoundPanel>()) != null));
			GameObject root = page.gameObject;
			EquipTypeItem kind = root.GetComponentsInChildren<EquipTypeItem>().Single(k => k.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp);
			kind.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			// One frame lets the clicked kind rebuild its sub-list before that list is searched.
			World.RunFrames(1);
			root.GetComponentsInChildren<EquipSubTableItem>().Single(s => s.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			EquipPointTableItem part = root.GetComponentsInChildren<EquipPointTableItem>().Single();
			Assert.Equal("精铁盔", part.m_commonItem.Name);
			part.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.Contains("精铁盔", World.Label(root, "Right/Compound/TargetName"));
			World.Click(root, "Right/Compound/CompoundBtn");
			// The bag holds no stone yet, so the compound button only raises tip 1539.
			Assert.True(World.TipShown(1539));

			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000093,\"ItemId\":103200011,\"ItemCount\":1}],\"m_lstEquip\":[{\"ItemGuid\":3000092,\"ItemId\":201000005,\"ActiveTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000092) != null));
			// Clicked again after the items arrive, so the panel reads the new bag contents.
			part.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(root, "Right/Compound/OneKeyBtn");
			Assert.Equal("成功率：100%", World.Label(root, "Right/Compound/Rate"));
			World.Click(root, "Right/Compound/CompoundBtn");
			// A confirmation box may or may not open. OK is clicked only when it exists.
			if (World.Find("MessageBox/OKBtn") != null) World.Click("MessageBox/OKBtn");
			string ask = World.Sent("CG_EquipStepUp_Ask");
			Assert.Contains("\"Guid\":3000092", ask);
			// The same guid, 3000092, must now carry ItemId 201000007.
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000092).ItemId == 201000007));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
		}
	}
}
