using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Wings, the illusion tab: the wing window's second tab lists the wings (FB_WingTransmog): the one shown, another owned and
// one not got; picking the owned one shows its properties (FB_WingBase 零阶1星); showing it sends CG_WingChange_Ask and the
// reply makes it the one shown, both without error; the one not got, without its unlock material, shows the tip.
[Collection("network")]
public class P4WingFantasyTests
{
	[Fact]
	public void AnOwnedWingIsShownAndOneNotGotShowsTheTip()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/Wing/Close/Open/Btn");
		World.WaitUI(UIInfo.WingUI);
		List<string> errors = new List<string>();
		Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
		Application.logMessageReceived += keep;
		try
		{
			World.Find("WingUI/Tabs/Grid").transform.GetChild(1).gameObject.SendMessage("OnClick");
			UnityEngine.Transform grid = World.Find("WingUI/Fantasy/ScrollView/Grid").transform;
			Assert.True(grid.GetChild(1).Find("OnShow").gameObject.activeSelf);
			Assert.True(grid.GetChild(2).Find("Lock").gameObject.activeSelf);

			grid.GetChild(2).Find("Item").gameObject.SendMessage("OnClick");
			World.RunFrames(1);
			World.Click("WingUI/Fantasy/ShowBtn");
			Assert.True(World.TipShown(1430));

			grid.GetChild(0).Find("Item").gameObject.SendMessage("OnClick");
			World.RunFrames(1);
			Assert.Equal("初生之翼", World.Label("WingUI/Fantasy/WingName"));
			Assert.Equal("50", World.Label("WingUI/Fantasy/Property/Attrs/Line0/Value"));
			Assert.Equal("外观经验：", World.Label("WingUI/Fantasy/Property/Attrs/Line6/Name"));
			World.Click("WingUI/Fantasy/ShowBtn");
			Assert.Equal("CG_WingChange_Ask {\"wingId\":1,\"type\":1}", World.Sent("CG_WingChange_Ask"));
			Assert.True(World.RunUntil(() => grid.GetChild(0).Find("OnShow").gameObject.activeSelf));
			Assert.Empty(errors);
		}
		finally
		{
			Application.logMessageReceived -= keep;
			World.Click("WingUI/UICommonTitle/Close");
			World.Send("GC_WingChange_Ret {\"wingId\":2,\"result\":0,\"type\":0}");
			World.Drain();
		}
	}
}
