using Shark;
using Xunit;

// 经验祝福 (ExpBlessing 423): from level 360 the role window's attribute page shows its button (UIInfo.EXP_BLESSING is
// 423); the window shows the blessing level and exp (the server's GC_LevelSealExp) and FB_LevelSealAttr's attributes;
// the free blessing sends CG_RequestLevelSealLevelUp 1 and the answer raises the level (tip 16525); with no stored exp
// left the blessing tips 16526.
[Collection("network")]
public class P6ExpBlessingTests
{
	[Fact]
	public void TheBlessingPoursTheStoredExpAndTipsWhenNoneIsLeft()
	{
		World.Enter();
		int level = GameManager.gameManager.PlayerDataPool.AttrData.Level;
		// the attribute page is made once and kept for the window's later showings: made at the role's own level, the
		// raised level below does not stay on it for later tests
		World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
		World.WaitUI(UIInfo.BAG);
		UIManager.CloseUI(UIInfo.BAG);
		World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":360,\"ExpLeft\":0}");
		try
		{
			MessageBoxLogic.CloseBox();
			World.Click("UI_MainUI/TopLeft/PlayerInfoUI/Head");
			World.WaitUI(UIInfo.BAG);
			World.Click("BAG/AtrBagPanel/RightAnchor/AttGroup/ExpBlessingBtn");
			World.WaitUI(UIInfo.ExpBlessing);
			Assert.Equal("Lv.1", World.Label("ExpBlessing/BlessingExp/Label"));
			Assert.Equal("2.00万/5.00万", World.Label("ExpBlessing/BlessingExp/ExpInfo/ExpLabel"));
			Assert.Equal("2000", World.Label("ExpBlessing/BlessingAttr/0/Next"));
			World.Drain();
			World.Click("ExpBlessing/ExpBegin");
			Assert.Equal("CG_RequestLevelSealLevelUp {\"Type\":1,\"CostType\":0}", World.Sent("CG_RequestLevelSealLevelUp"));
			Assert.True(World.RunUntil(() => World.Label("ExpBlessing/BlessingExp/Label") == "Lv.2"));
			Assert.True(World.TipShown(16525));
			World.Click("ExpBlessing/ExpBegin");
			Assert.True(World.TipShown(16526));
			Assert.DoesNotContain(World.SentDuring(0.3), line => line.StartsWith("CG_RequestLevelSealLevelUp"));
		}
		finally
		{
			UIManager.CloseUI(UIInfo.ExpBlessing);
			UIManager.CloseUI(UIInfo.BAG);
			World.Send("GC_LevelSealExp {\"Exp\":20000,\"Level\":1,\"StoreExp\":60000}");
			World.Send("GC_UserLevelUp {\"ObjId\":1,\"Level\":" + level + ",\"ExpLeft\":0}");
			// level 360 hid the HUD's exp ball for good (its OnDisable drops its event); a new login shows it again, as this
			World.Find("UI_MainUI/Left").transform.Find("FindExpBall").gameObject.SetActive(true);
			World.Send("GC_LoginPushExpGlobe {\"ExpGlobe\":{\"MissionExp\":5000,\"MissionCount\":3,\"MonsterExp\":2000,\"MonsterCount\":10}}");
			MessageBoxLogic.CloseBox();
		}
	}
}
