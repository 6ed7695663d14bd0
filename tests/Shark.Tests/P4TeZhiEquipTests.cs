/*
 * OpenTab enters the world and opens the star-soul window's trait tab. The first test wears the
 * bag's first trait, 贪狼 with guid 6000002, into the empty place 2 and then takes it off. The
 * second strengthens 破军 (guid 6000001) in place 1 from Lv.1 to Lv.2, then finds too few points for
 * the next level. Its finally block sends the strengthening back to level 1 and the trait points
 * back to 120, so the other trait tests see the same state.
 */
using Xunit;

// Traits, wear / take off / strengthen: a trait clicked in the bag or in its place opens the trait tip (3199); its right
// button wears the trait (or, worn, takes it off) with CG_TeZhiOpt_Ask, its left one opens the strengthen window (430),
// whose level-up spends trait points; with too few points it shows its tip.
[Collection("network")]
public class P4TeZhiEquipTests
{
	const string Tab = "StarSoulMainUI/Panels/TeZhi/";

	/// <summary>
	/// Each test calls this first, and it includes World.Enter.
	/// </summary>
	static void OpenTab()
	{
		World.Enter();
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/StarSoul/Close/Open/Btn");
		World.WaitUI(UIInfo.StarSoulMainUI);
		World.Click("StarSoulMainUI/RightTab/TeZhiBtn");
	}

	[Fact]
	public void TheTipWearsATraitInItsEmptyPlaceAndTakesItOff()
	{
		OpenTab();
		try
		{
			World.Click(Tab + "BagBtn");
			// The trait bag is waited for by its EUIID rather than by a UIInfo entry.
			World.WaitUI(Shark.EUIID.UI_XingHunTeZhi);
			World.Click("UI_XingHunTeZhi/ScrollView/Grid/Row0/Item0");
			World.WaitUI(UIInfo.TipTeZhiItem);
			Assert.Equal("贪狼", World.Label("TipTeZhiItem/Name"));
			Assert.Equal("40", World.Label("TipTeZhiItem/FenJie/Value"));
			Assert.Equal("装备", World.Label("TipTeZhiItem/Button/Right/Label"));
			World.Click("TipTeZhiItem/Button/Right");
			Assert.Equal("CG_TeZhiOpt_Ask {\"Type\":0,\"ItemGuid\":6000002}", World.Sent("CG_TeZhiOpt_Ask"));
			Assert.Null(World.UI(UIInfo.TipTeZhiItem));
			World.Click("UI_XingHunTeZhi/CloseBtn");
			// Place 2 shows the trait's icon only after the reply is handled and the bag is
			// closed.
			Assert.True(World.RunUntil(() => World.Find(Tab + "Slots/Slot2/Icon") != null));

			World.Click(Tab + "Slots/Slot2");
			World.WaitUI(UIInfo.TipTeZhiItem);
			Assert.Equal("卸下", World.Label("TipTeZhiItem/Button/Right/Label"));
			World.Click("TipTeZhiItem/Button/Right");
			Assert.Equal("CG_TeZhiOpt_Ask {\"Type\":1,\"ItemGuid\":6000002}", World.Sent("CG_TeZhiOpt_Ask"));
			Assert.True(World.RunUntil(() => World.Find(Tab + "Slots/Slot2/Add") != null));
		}
		finally
		{
			World.Click("StarSoulMainUI/CloseBtn");
		}
	}

	[Fact]
	public void StrengtheningSpendsPointsAndTooFewShowTheTip()
	{
		OpenTab();
		try
		{
			World.Click(Tab + "Slots/Slot1");
			World.WaitUI(UIInfo.TipTeZhiItem);
			World.Click("TipTeZhiItem/Button/Left");
			World.WaitUI(UIInfo.TeZhiQiangHuaUI);
			const string P = "TeZhiQiangHuaUI/MainPanel/";
			Assert.Equal("破军", World.Label(P + "Name"));
			Assert.Equal("Lv.1", World.Label(P + "Item/Level"));
			// The label reads held points over cost: 120 points, 80 to reach Lv.2.
			Assert.Equal("[1851A6]120/80", World.Label(P + "Bottom/Cost/Label"));
			World.Click(P + "Bottom/LevelUpBtn");
			Assert.Equal("CG_TeZhiOpt_Ask {\"Type\":2,\"ItemGuid\":6000001}", World.Sent("CG_TeZhiOpt_Ask"));
			Assert.True(World.RunUntil(() => World.Label(P + "Item/Level") == "Lv.2"));

			// After the level-up, 120 − 80 = 40 points remain against the next cost of 100, so the
			// held part turns red.
			Assert.Equal("[ff0000]40[1851A6]/100", World.Label(P + "Bottom/Cost/Label"));
			World.Click(P + "Bottom/LevelUpBtn");
			Assert.True(World.TipShown(1662483));
			// A full second passes with no trait request.
			Assert.DoesNotContain(World.SentDuring(1), l => l.StartsWith("CG_TeZhiOpt_Ask"));
			World.Click("TeZhiQiangHuaUI/CloseBtn");
		}
		finally
		{
			// The close is guarded by Find so the finally block still runs on when the window is
			// already gone.
			if (World.Find("StarSoulMainUI/CloseBtn") != null) World.Click("StarSoulMainUI/CloseBtn");
			World.Send("GC_TeZhiOpt_Ret {\"Type\":2,\"StrengthenData\":{\"Component\":1,\"Level\":1}}");
			// This sync also carries 1000 yuanbao and VIP level 2 along with the 120 trait points.
			World.Send("GC_Sync_Coin {\"m_YuanBao\":1000,\"m_IsNoTip\":true,\"m_VipLvl\":2,\"m_TeZhiPoint\":120}");
			World.Drain();
		}
	}
}
