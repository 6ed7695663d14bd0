/*
 * Opens the star-soul window from the HUD menu, switches to the illusion tab and checks its list
 * of two star souls, the second of them locked. It then activates that one and shows it, checking
 * each request line sent and waiting for the reply to change the tab. The finally block closes the
 * window and resends the star-soul sync with only unit 1, selected, so later tests in the network
 * collection start without the second unit.
 */
using UnityEngine;
using Xunit;

// Star souls, the illusion tab: the star souls of the role's sect (FB_XingHunUnitBase), 天狼 worn, 北斗 locked with its
// condition met; its activation sends CG_ChangeXingHunUnit (OptType 1), the reply activates it; 幻化 (OptType 0) shows it.
[Collection("network")]
public class P4StarSoulIllusionTests
{
	const string Tab = "StarSoulMainUI/Panels/HuanHua/";

	[Fact]
	public void TheIllusionTabActivatesALockedStarSoulAndShowsIt()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		try
		{
			World.Click("StarSoulMainUI/RightTab/HuanHuaBtn");
			// The list grid holds one cell per star soul: index 0 is 天狼, index 1 is 北斗.
			Transform grid = World.Find(Tab + "List/Grid").transform;
			Assert.Equal(2, grid.childCount);
			Assert.NotNull(World.Find(Tab + "YiEquipBtn"));
			// SendMessage calls the cell's OnClick directly, and one frame lets the panel redraw
			// before its parts are looked up.
			grid.GetChild(1).gameObject.SendMessage("OnClick");
			World.RunFrames(1);
			Assert.NotNull(World.Find(Tab + "LockPanel"));
			Assert.NotNull(World.Find(Tab + "CanLock"));
			Assert.Equal("[00c200ff]星魂1阶1星解锁", World.Label(Tab + "Dic1"));
			Assert.Equal("[a9a9a9]800", World.Label(Tab + "Attr/Cur1"));

			World.Click(Tab + "Bottom/CultivateBtn");
			Assert.Equal("CG_ChangeXingHunUnit {\"OptType\":1,\"nId\":2}", World.Sent("CG_ChangeXingHunUnit"));
			// Both conditions must hold: the equip button shows and the lock panel is gone.
			Assert.True(World.RunUntil(() => World.Find(Tab + "EquipBtn") != null && World.Find(Tab + "LockPanel") == null));
			World.Click(Tab + "ChangeBtn");
			Assert.True(World.TipShown(4319, "北斗"));
			Assert.Equal("CG_ChangeXingHunUnit {\"OptType\":0,\"nId\":2}", World.Sent("CG_ChangeXingHunUnit"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "YiEquipBtn") != null));
		}
		finally
		{
			World.Click("StarSoulMainUI/CloseBtn");
			World.Send("GC_SyncXingHunLevelUpData {\"vData\":{\"Level\":1,\"Exp\":40,\"XingHunUnitList\":[1],\"SelectId\":1}}");
			World.Drain();
		}
	}
}
