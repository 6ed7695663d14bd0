using Xunit;

// Divine beasts: the HUD menu's beast item opens the beast window (341) on its beast tab (sub-panel 2901) with the
// server's beasts (each wearing five souls, beast 1 out, two may go out); the go-out button for beast 2 asks the server
// (CG_SelectShenShou_Ask), whose reply marks it out. With every place taken the button shows its tip and sends nothing.
[Collection("network")]
public class P4ShenShouTests
{
	const string Tab = "ShenShouUIRoot/ShenShouUnitUILogic/";

	static void OpenBeastWindow()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/ShenShou/Close/Open/Btn");
		World.WaitUI(UIInfo.ShenShouUIRoot);
		// with strengthen material in the bag the window opens on its strengthen tab: the beast tab is the first
		World.Find("ShenShouUIRoot/Tabs/Grid").transform.GetChild(0).gameObject.SendMessage("OnClick", UnityEngine.SendMessageOptions.DontRequireReceiver);
		Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/2") != null));
	}

	static void CloseBeastWindow()
	{
		if (World.UI(UIInfo.ShenShouUIRoot) != null)
		{
			World.Click("ShenShouUIRoot/UICommonTitle/Close");
		}
		// beast 2 back to rest, as after the server's answer to its rest button
		World.Send("GC_SelectShenShou_Ret {\"Id\":2,\"IsUnSelect\":true}");
	}

	[Fact]
	public void TheMenusBeastItemShowsTheBeastsAndGoOutSendsTheChosenBeast()
	{
		World.Enter();
		OpenBeastWindow();
		try
		{
			Assert.Equal("白虎", World.Label(Tab + "Left/ScrollView/Grid/2/Active/Name"));
			Assert.NotNull(World.Find(Tab + "Left/ScrollView/Grid/1/Select"));
			Assert.Equal("1/2", World.Label(Tab + "Left/SelectCount"));

			World.Click(Tab + "Left/ScrollView/Grid/2");
			World.Click(Tab + "Attr/SelectBtn");
			Assert.Equal("CG_SelectShenShou_Ask {\"Id\":2}", World.Sent("CG_SelectShenShou_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "Left/ScrollView/Grid/2/Select") != null));
			// the soul panel and the count refresh a moment after the beast goes out
			Assert.True(World.RunUntil(() => World.Label(Tab + "Left/SelectCount") == "2/2"));
		}
		finally
		{
			CloseBeastWindow();
		}
		Assert.Null(World.UI(UIInfo.ShenShouUIRoot));
	}

	[Fact]
	public void ABeastsAttributesCountItsSoulsStrengthening()
	{
		World.Enter();
		OpenBeastWindow();
		try
		{
			// 朱雀 at rest: attack 280 and defence 1700, its five souls' (level 1) base and strengthening, FB_ShenShouEquipLevelUp
			// part * 1000 + level: 30 + 30 attack, 20 + 100 defence
			World.Click(Tab + "Left/ScrollView/Grid/3");
			Assert.Equal("[818181]280[-][29895F]+60[-]", World.Label(Tab + "Attr/InActive/Attr1/Value"));
			Assert.Equal("[818181]1700[-][29895F]+120[-]", World.Label(Tab + "Attr/InActive/Attr2/Value"));
		}
		finally
		{
			CloseBeastWindow();
		}
	}

	[Fact]
	public void WithEveryPlaceTakenGoOutShowsItsTipAndSendsNothing()
	{
		World.Enter();
		World.Send("GC_SelectShenShou_Ret {\"Id\":2}");
		try
		{
			OpenBeastWindow();
			World.Click(Tab + "Left/ScrollView/Grid/3");
			World.Drain();
			World.Click(Tab + "Attr/SelectBtn");
			Assert.True(World.TipShown(7105));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_SelectShenShou_Ask "));
		}
		finally
		{
			CloseBeastWindow();
		}
	}
}
