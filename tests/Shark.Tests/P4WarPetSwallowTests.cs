using Xunit;

// The war-pet window's 吞噬 tab (sub-panel 7005): the starred purple/orange pets; the first picked is the main pet, the second
// is swallowed (the star progress after it: "1星（50%）"); 吞噬 asks first, then sends CG_WarPetDevourAsk (keeping the left's
// talents) and the reply shows the success panel. With nothing picked 吞噬 shows its tip (30008150) and sends nothing.
[Collection("network")]
public class P4WarPetSwallowTests
{
	const string S = "CombatPetUI/CombatPetSwallowLogic/";

	[Fact]
	public void TheMainPetSwallowsTheSecond()
	{
		World.Enter();
		World.Send("GC_AddWarPet {\"WarPetData\":{\"Guid\":7000031,\"TabId\":1,\"Level\":1,\"warPetStarLevel\":1,\"warPetStarExp\":50}}");
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(4).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(S + "Left/ScrollView/Grid/7000031") != null));
			Assert.Equal("火灵狐", World.Label(S + "Left/ScrollView/Grid/7000001/NameLabel"));

			World.Click(S + "Bottom/TunShiBtn");
			Assert.True(World.TipShown(30008150));

			World.Click(S + "Left/ScrollView/Grid/7000001");
			World.Click(S + "Left/ScrollView/Grid/7000031");
			Assert.Equal("1星（0%）", World.Label(S + "Middle/LeftPet/Star"));
			Assert.Equal("1星（50%）", World.Label(S + "Middle/RightPet/Star"));
			World.Click(S + "Bottom/TunShiBtn");
			World.Click("MessageBox/OKBtn");
			Assert.Equal("CG_WarPetDevourAsk {\"DevourLaunch\":7000001,\"DevourPassive\":7000031,\"RetainType\":1}", World.Sent("CG_WarPetDevourAsk"));
			Assert.True(World.RunUntil(() => World.Find(S + "Success") != null));
			Assert.Equal("火灵狐", World.Label(S + "Success/Name1"));
			Assert.Null(World.Find(S + "Left/ScrollView/Grid/7000031"));
			World.Click(S + "Success/CloseBtn");
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
		}
	}
}
