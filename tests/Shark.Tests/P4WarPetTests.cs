using System;
using Xunit;

// War pets: the skill bar's war-pet skill (function eFO_WarPet) sends CG_UseWarPetSkill; the server's
// GC_UseWarPetSkill gives the cooldown's end, which the button shows; a click while it cools shows its tip.
// The server's stand-in keeps no clock, so the test gives the cooldown's end as its stdin would. The HUD menu's war-pet
// item opens the war-pet window (585) on its level-up tab (sub-panel 7001) with the server's war pets; level-up asks the
// server (CG_WarPetCulture), whose reply raises the pet's level; a pet at its stars' level cap shows its tip instead.
[Collection("network")]
public class P4WarPetTests
{
	const string Skill = "UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/ExtraSkill/WarPetSkill";

	[Fact]
	public void TheWarPetSkillIsUsedAndCoolsDownAndAClickWhileItCoolsShowsItsTip()
	{
		World.Enter();
		World.Drain();
		World.Click(Skill);
		Assert.Equal("CG_UseWarPetSkill {}", World.Sent("CG_UseWarPetSkill"));
		World.Send("GC_UseWarPetSkill {\"SkillCdEndTime\":" + (ServerTimeHelper.CurServerTime + 30000) + "}");
		Assert.True(World.RunUntil(() => World.Find(Skill + "/CDIcon") != null && World.Label(Skill + "/Label") == "30"));

		World.Click(Skill);
		Assert.True(World.TipShown(1662380));
		Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_UseWarPetSkill "));
	}

	const string LevelUp = "CombatPetUI/CombatPetLevelUpLogic/";

	static void OpenLevelUpTab()
	{
		World.Click("UI_MainUI/TopRight/MinMapUI/MenuBtn");
		World.Click("UI_MainUI/BottomRight/MenuPanel/Menu/Grid/WarPet/Close/Open/Btn");
		World.WaitUI(UIInfo.CombatPetUI);
	}

	[Fact]
	public void TheMenusWarPetItemShowsThePetsAndLevelUpRaisesTheChosenOne()
	{
		World.Enter();
		OpenLevelUpTab();
		try
		{
			Assert.Equal("火灵狐", World.Label(LevelUp + "Left/ScrollView/Grid/7000001/NameLabel"));
			Assert.Equal("玄冰龟", World.Label(LevelUp + "Right/Name"));
			Assert.Equal("150", World.Label(LevelUp + "Right/Attrs/Attr0/Value"));
			World.Click(LevelUp + "Right/Bottom/LevelUpBtn");
			Assert.Equal("CG_WarPetCulture {\"Guid\":7000002}", World.Sent("CG_WarPetCulture"));
			Assert.True(World.RunUntil(() => World.Label(LevelUp + "Left/ScrollView/Grid/7000002/Level") == "2"));
			Assert.Equal("180", World.Label(LevelUp + "Right/Attrs/Attr0/Value"));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_WarPetCulture {\"Guid\":7000002,\"Level\":1,\"CurrIntegral\":600}");
		}
		Assert.Null(World.UI(UIInfo.CombatPetUI));
	}

	[Fact]
	public void LevelUpAtTheStarsLevelCapShowsItsTipAndSendsNothing()
	{
		World.Enter();
		OpenLevelUpTab();
		try
		{
			World.Click(LevelUp + "Left/ScrollView/Grid/7000001");
			World.Drain();
			World.Click(LevelUp + "Right/Bottom/LevelUpBtn");
			Assert.True(World.TipShown(30008216));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_WarPetCulture "));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
		}
	}

	// The tactics tab (sub-panel 7006): the second position is locked; unlocking it needs two 阵位解锁令, else its tip;
	// with them it sends CG_WarPetArrayActive and the reply frees the position (its add button, renamed by its index).
	[Fact]
	public void UnlockingATacticsPositionNeedsTwoTokensThenTheReplyFreesIt()
	{
		const string Tac = "CombatPetUI/CombatPetTacticalLogic/";
		World.Enter();
		OpenLevelUpTab();
		try
		{
			World.Click(World.Find("CombatPetUI/Tabs/Grid").transform.GetChild(5).gameObject, "");
			Assert.True(World.RunUntil(() => World.Find(Tac + "Left/Items/Item1/Lock") != null));

			World.Click(Tac + "Left/Items/Item1/Lock");
			World.Click(Tac + "UnLockPanel/ActiveBtn");
			Assert.True(World.TipShown(30008166));
			Assert.DoesNotContain(World.SentDuring(0.2), line => line.StartsWith("CG_WarPetArrayActive "));
			World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000010,\"ItemId\":109200006,\"ItemCount\":2}],\"IsNoTip\":true}");
			World.Click(Tac + "Left/Items/Item1/Lock");
			World.Click(Tac + "UnLockPanel/ActiveBtn");
			Assert.Equal("CG_WarPetArrayActive {}", World.Sent("CG_WarPetArrayActive"));
			Assert.True(World.RunUntil(() => World.Find(Tac + "Left/Items/Item1/1") != null));
			Assert.True(World.TipShown(30008222));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_Delet_ITEM {\"m_nItemGuid\":4000010,\"m_nItemCount\":2}");
			World.Send("GC_WarPetArrayLevelUp_Ret {\"ArrayLevel\":0,\"ArrayExp\":0,\"ArrayList\":[0,-1,-1]}");
		}
	}
}

