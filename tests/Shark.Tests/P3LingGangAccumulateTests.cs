using UnityEngine;
using Xunit;

// The LingGang window's accumulate tab (蓄灵, LingGangAccumlatePanel, sub-panel 1804): the four accumulations of
// GC_SyncLingGangXuLingData at level 0 with the star one's material (FB_LingGangXuLing); accumulating sends
// CG_LingGangXuLingLevelUp_Ask and the answer shows level 1; the moon one without its material shows the tip.
[Collection("network")]
public class P3LingGangAccumulateTests
{
	[Fact]
	public void AccumulatingTheStarRaisesItAndTheMissingMaterialGivesTheTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/LingGang/Close/Open/Btn");
		World.WaitUI(UIInfo.LingGangMainPanel);
		try
		{
			World.Find("LingGangMainPanel/Tabs/Grid").transform.GetChild(3).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			const string Page = "LingGangMainPanel/MainPanel/LingGangAccumlatePanel";
			Assert.True(World.RunUntil(() => World.Find(Page) != null));
			Transform tags = World.Find(Page + "/TagGrid").transform;
			Assert.Equal(4, tags.childCount);
			Assert.Equal("0级", tags.GetChild(0).Find("Level").GetComponent<UILabel>().text);

			World.Click(Page + "/ByItem/AccBtn");
			Assert.Contains("\"Type\":1", World.Sent("CG_LingGangXuLingLevelUp_Ask"));
			Assert.True(World.RunUntil(() => tags.GetChild(0).Find("Level").GetComponent<UILabel>().text == "1级"));

			tags.GetChild(1).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			World.Click(Page + "/ByItem/AccBtn");
			Assert.True(World.TipShown(4571));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.LingGangMainPanel);
		}
	}
}
