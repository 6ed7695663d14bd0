using Xunit;

// Destiny (506) from the menu's DestinyBlood item: its scene loads and the window opens on its blood page, which lists
// the bloods with the base data's levels; the galaxy tab, locked (function 541), shows its tip. (No page on this path
// sends a request: the natal chart's temper needs the scene's patches.)
[Collection("network")]
public class P2DestinyTests
{
	[Fact]
	public void TheMenuOpensTheBloodPage()
	{
		World.Enter();
		// the blood stand's model (FB_CharModel 40001) takes its colour as it loads
		var errors = new System.Collections.Generic.List<string>();
		UnityEngine.Application.LogCallback keep = (text, stack, type) => { if (text.Contains("Exception")) errors.Add(text); };
		UnityEngine.Application.logMessageReceived += keep;
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/DestinyBlood/Close/Open/Btn");
		World.WaitUI(UIInfo.DestinyUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find("DestinyUI/Panel/DestinyUI_Blood/Label") != null && World.Label("DestinyUI/Panel/DestinyUI_Blood/Label") != ""));
			Assert.True(World.RunUntil(() => World.Find("tianmingtaizi1/Player/Role(Clone)") != null));
			Assert.Empty(errors);
			Assert.Equal("青龙血脉 Lv.2\n白虎血脉 Lv.0", World.Label("DestinyUI/Panel/DestinyUI_Blood/Label"));
			World.Click("DestinyUI/Right/RightTabs/Galaxy");
			Assert.True(World.TipShown(160211));
		}
		finally
		{
			UnityEngine.Application.logMessageReceived -= keep;
			UIManager.CloseUI(UIInfo.DestinyUI);
		}
	}
}
