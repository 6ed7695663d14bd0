using UnityEngine;
using Xunit;

// The compound window's JieYuan page (结缘合成: tab 5, TabType.JieYuanTab 6, sub-panel 706, JieYuanCompoundPanel): the
// recipe 赤霞环 (FB_ItemCompoundBase Type 901) chosen wants two 残缺之环 of the JieYuan bag: with none the button shows the
// tip; with the two the server gives, CG_JieYuanCompound_Ask goes out and the answer takes them.
[Collection("network")]
public class P3JieYuanCompoundTests
{
	[Fact]
	public void TheRingIsCompoundedFromTwoBrokenRings()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/HeCheng/Close/Open/Btn");
		GameObject window = World.WaitUI(UIInfo.DiamondCompoundPanel);
		try
		{
			Assert.True(World.RunUntil(() => window.GetComponentInChildren<MenPiaoCompoundPanel>() != null));
			window.transform.Find("Tabs/Grid").GetChild(5).gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			JieYuanCompoundPanel page = null;
			Assert.True(World.RunUntil(() => (page = window.GetComponentInChildren<JieYuanCompoundPanel>()) != null));
			World.RunFrames(1);
			Assert.Equal("赤霞环", World.Label(page.gameObject, "Right/TargetName"));
			Assert.EndsWith("0[-]/2", World.Label(page.gameObject, "Right/Material1/Count"));
			World.Click(page.gameObject, "Right/ComposeBtn");
			Assert.True(World.TipShown(25550));

			World.Send("GC_AddJieYuanItem {\"ItemList\":[{\"Id\":4100002,\"Guid\":5000005},{\"Id\":4100002,\"Guid\":5000006}]}");
			World.Click(page.gameObject, "ScrollView/Table/901/ChildList/4100003");
			Assert.EndsWith("2[-]/2", World.Label(page.gameObject, "Right/Material1/Count"));
			World.Click(page.gameObject, "Right/ComposeBtn");
			Assert.Contains("[5000005,5000006]", World.Sent("CG_JieYuanCompound_Ask"));
			Assert.True(World.RunUntil(() => World.Label(page.gameObject, "Right/Material1/Count").EndsWith("0[-]/2")));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.DiamondCompoundPanel);
		}
	}
}
