/*
 * Each test enters the world and opens the compound window from the HUD menu, waits for its item
 * page (MenPiaoCompoundPanel), then clicks the third tab and waits for EquipCompoundPanel to
 * appear. The first two tests raise the role to level 100 with GC_UserLevelUp before opening the
 * window. Their finally blocks close the window and send the saved level back, so later tests in
 * the process see the role as it was. The third test leaves the level alone and counts logged
 * exceptions while the page opens.
 */
using System.Collections.Generic;
using System.Linq;
using Games.LogicObj;
using UnityEngine;
using Xunit;

// The compound window's equipment page (装备合成: tab 2, DiamondCompoundPanel.TabType.RoleEquipTab 3, sub-panel 703,
// EquipCompoundPanel; it opens from level 100): the kind 二星橙装 (FB_EquipCompoundType) on its fourth rank, the coat chosen;
// with no coat in the slots the button shows the tip; the one-key button puts the two purple coats the server gives in (100%),
// CG_NewCompound_Ask goes out and the answer takes them.
[Collection("network")]
public class P3EquipCompoundTests
{
	[Fact]
	public void TheOrangeCoatIsCompoundedFromTwoPurpleOnes()
	{
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		// Saved before the level change so the finally block can restore it.
		int level = me.BaseAttr.Level;
		// Sent before the window opens, because the equipment page only opens from level 100.
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":100,\"ExpLeft\":0}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			// The window first shows its item page, so the tab click has to wait until that page
			// exists.
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			EquipCompoundPanel page = null;
			// The lambda assigns page, so once RunUntil returns true, page holds the panel it
			// found.
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<EquipCompoundPanel>()) != null));
			GameObject root = page.gameObject;
			Assert.Equal("二星橙装", World.Label(root, "ScrollView/MainGrid/0/UnSelected/Name"));
			// Single() also checks that this kind's rank has exactly one part row; it throws if
			// there are none or more.
			EquipPointTableItem part = root.GetComponentsInChildren<EquipPointTableItem>().Single();
			Assert.Equal("四阶二星战衣", part.m_selectedNameLabel.text);
			part.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.Contains("四阶二星战衣", World.Label(root, "Right/Compound/TargetName"));
			World.Click(root, "Right/Compound/CompoundBtn");
			// The bag holds no such coat yet, so the button shows the same too-few-materials tip
			// (1539) as the item page.
			Assert.True(World.TipShown(1539));

			// Two coats with the same item id. Waiting for the second guid shows the whole message
			// has been handled.
			World.Send("GC_Add_ITEM {\"m_lstEquip\":[{\"ItemGuid\":3000071,\"ItemId\":112201044,\"StarCount\":2,\"ActiveTime\":-1},{\"ItemGuid\":3000072,\"ItemId\":112201044,\"StarCount\":2,\"ActiveTime\":-1}],\"IsNoTip\":true}");
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000072) != null));
			World.Click(root, "Right/Compound/OneKeyBtn");
			Assert.Equal("成功率：100%", World.Label(root, "Right/Compound/Rate"));
			World.Click(root, "Right/Compound/CompoundBtn");
			// A confirmation box may or may not appear here, so OK is clicked only when the box
			// exists.
			if (World.Find("MessageBox/OKBtn") != null) World.Click("MessageBox/OKBtn");
			string ask = World.Sent("CG_NewCompound_Ask");
			Assert.Contains("\"ItemId\":112201045", ask);
			Assert.Contains("3000071", ask);
			// The first coat leaving the bag shows that the server's answer was applied.
			Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemByGuid(3000071) == null));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
		}
	}

	// the TaiGu step-up list reuses the part rows: back on 二星橙装 its coat is still chosen by a click
	[Fact]
	public void TheCoatIsChosenAgainAfterTheTaiGuStepUpList()
	{
		World.Enter();
		var me = ObjManager.Instance.MainPlayer;
		int level = me.BaseAttr.Level;
		World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":100,\"ExpLeft\":0}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			EquipCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<EquipCompoundPanel>()) != null));
			GameObject root = page.gameObject;
			// Picking the TaiGuStepUp kind and then its sub-row refills the same part rows with
			// that list's item (精铁盔).
			root.GetComponentsInChildren<EquipTypeItem>().Single(k => k.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			root.GetComponentsInChildren<EquipSubTableItem>().Single(s => s.m_equipType == EquipTypeItem.EEquipType.TaiGuStepUp).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.Equal("精铁盔", root.GetComponentsInChildren<EquipPointTableItem>().Single().m_commonItem.Name);

			// Back on the Normal kind, the single row must show the coat again and still respond
			// to a click.
			root.GetComponentsInChildren<EquipTypeItem>().Single(k => k.m_equipType == EquipTypeItem.EEquipType.Normal).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			EquipPointTableItem part = root.GetComponentsInChildren<EquipPointTableItem>().Single();
			Assert.Equal("四阶二星战衣", part.m_selectedNameLabel.text);
			part.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.Contains("四阶二星战衣", World.Label(root, "Right/Compound/TargetName"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
			World.Send("GC_UserLevelUp {\"ObjId\":" + me.ServerID + ",\"Level\":" + level + ",\"ExpLeft\":0}");
		}
	}

	// below level 100 the page shows its level tip (1543) and opens without a throw (the inlay data its jump check reads
	// was only taken at level 100)
	[Fact]
	public void BelowLevelHundredThePageShowsItsLevelTip()
	{
		World.Enter();
		// This is the test's precondition: at level 100 or above, the level tip would not appear.
		Assert.True(ObjManager.Instance.MainPlayer.BaseAttr.Level < 100);
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		List<string> errors = new List<string>();
		// Collects only log lines that contain "Exception"; other log text is ignored.
		Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			// Subscribed after the item page is up, so only the tab switch and the page's opening
			// are watched.
			Application.logMessageReceived += keep;
			window.transform.Find("Tabs/Grid").GetChild(2).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<EquipCompoundPanel>() != null));
			Assert.True(World.TipShown(1543));
			Assert.Empty(errors);
		}
		finally
		{
			// Removed in finally, so the handler never outlives this test even when an assert
			// fails.
			Application.logMessageReceived -= keep;
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
