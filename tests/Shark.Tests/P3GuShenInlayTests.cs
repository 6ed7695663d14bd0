using UnityEngine;
using Xunit;

// The GuShen window's LingJing inlay tab (灵晶镶嵌, GuShenInlayPanel, sub-panel 4002): the first god's worn horn on the
// left, its six holes, the bag's attack LingJing for the first hole; choosing one sends CG_InlayOldGod_Ask and the
// answer puts it in the hole; the second god (nothing worn) shows its note.
[Collection("network")]
public class P3GuShenInlayTests
{
	[Fact]
	public void TheChosenLingJingGoesIntoTheFirstHole()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/GuShen/Close/Open/Btn");
		World.WaitUI(UIInfo.GuShenUI);
		try
		{
			World.Find("GuShenUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "GuShenUI/MainPanel/GuShenInlayPanel";
			Assert.True(World.RunUntil(() => World.Find(Page + "/Left/ScrollView/Grid/1") != null));
			Assert.Equal("赤龙之角", World.Label(Page + "/Left/ScrollView/Grid/1/ActiveBg/Name"));
			Assert.Equal("攻击灵晶孔", World.Label(Page + "/Center/Names/Name1"));
			Assert.Equal("赤龙攻击灵晶", World.Label(Page + "/Right/SelectList/ScrollView/Grid/2110101/Name"));

			World.Click(Page + "/Right/SelectList/ScrollView/Grid/2110102");
			string sent = World.Sent("CG_InlayOldGod_Ask");
			Assert.Contains("\"ItemId\":2110102", sent);
			Assert.True(World.RunUntil(() => World.Label(Page + "/Center/Names/Name1") == "赤龙攻击灵晶·贰"));

			World.Click(Page + "/GuShenTabs/2/InactiveBtn");
			Assert.True(World.TextShown("该古神尚未穿戴古神装备"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.GuShenUI);
		}
	}
}
