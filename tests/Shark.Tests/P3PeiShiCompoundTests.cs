using System.Linq;
using UnityEngine;
using Xunit;

// The compound window's PeiShi page (佩饰合成: tab 10, DiamondCompoundPanel.TabType.PeiShiTab 11, sub-panel 711,
// PeiShiCompoundPanel): the avatar frames and bubbles of FB_PeiShiCompoundType; the bronze frame from its five shards
// (the server gives them) sends CG_NewCompound_Ask and the answer takes the shards; the silver frame (ten shards, none) its tip.
[Collection("network")]
public class P3PeiShiCompoundTests
{
	[Fact]
	public void TheBronzeFrameIsCompoundedFromItsShardsAndTheSilverOneLacksThem()
	{
		World.Enter();
		// the bronze frame's five shards, as the server gives them
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":3000018,\"ItemId\":150300101,\"ItemCount\":5}],\"IsNoTip\":true}");
		Assert.True(World.RunUntil(() => GameManager.gameManager.PlayerDataPool.BackPack.GetItemCountByDataId(150300101) == 5));
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(10).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			PeiShiCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<PeiShiCompoundPanel>()) != null));
			PeiShiMainTypeItem[] kinds = page.GetComponentsInChildren<PeiShiMainTypeItem>();
			Assert.Equal(new[] { "头像框", "聊天气泡" }, kinds.Select(k => k.m_nameLabel.text));

			// the frames: the first chosen kind lists the frames to make; the bronze one shows its shards, 5/5
			kinds[0].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			PeiShiPointTableItem[] frames = page.GetComponentsInChildren<PeiShiPointTableItem>();
			Assert.Equal(new[] { "青铜头像框", "白银头像框" }, frames.Select(f => f.m_nameLabel.text));
			frames[0].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			Assert.EndsWith("5[-]/5", World.Label(page.gameObject, "Right/Compound/Left/Count"));

			World.Click(page.gameObject, "Right/Compound/CompoundBtn");
			Assert.Contains("\"IsPeiShiCompound\":true", World.Sent("CG_NewCompound_Ask"));
			Assert.True(World.RunUntil(() => World.Label(page.gameObject, "Right/Compound/Left/Count").EndsWith("0[-]/5")));

			// the silver frame chosen (ten shards wanted, none in the bag)
			page.GetComponentsInChildren<PeiShiPointTableItem>(true).First(f => f.m_nameLabel.text == "白银头像框").gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.RunFrames(1);
			World.Click(page.gameObject, "Right/Compound/CompoundBtn");
			Assert.True(World.TipShown(1539));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
