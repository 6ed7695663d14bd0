using Xunit;

// The war-pet window's 技能 tab (sub-panel 7003), opened by the skill bar's war-pet "+": 玄冰龟's nine places (the first two open at level 1); the first one's add
// icon opens the learning panel on 烈焰冲击 with the pushed skill book, 学习 sends CG_WarPetSkillLevelUp and the reply shows
// the skill at level 1. A locked cell with no war pet to unlock shows "暂无可解锁的战宠" (30008099). The skill book
// (ShowSkillBtn) describes a skill at levels 1 and 5 (its top, FB_WarPetSkillLevelUp).
[Collection("network")]
public class P4WarPetSkillTests
{
	const string S = "CombatPetUI/CombatPetSkillLogic/";

	[Fact]
	public void APetLearnsASkillFromABook()
	{
		World.Enter();
		World.Send("GC_Add_ITEM {\"m_lstComItem\":[{\"ItemGuid\":4000041,\"ItemId\":103057001,\"ItemCount\":1}],\"IsNoTip\":true}");
		// the skill bar's war-pet "+" (no skill yet) opens the war-pet window on its skill tab
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/ExtraSkill/WarPetSkill/AddIcon");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(S + "Left/ScrollView/Grid/7000002") != null));
			Assert.Equal("玄冰龟", World.Label(S + "Right/Name"));
			Assert.Equal("可学习", World.Label(S + "SkillPanel/Skill0/Level"));

			World.Click(S + "Left/ScrollView/Grid/LockUnit");
			Assert.True(World.TipShown(30008099));

			World.Click(S + "SkillPanel/Skill0/0");
			Assert.Equal("烈焰冲击  Lv.1", World.Label(S + "SkillLearnPanel/Name"));
			World.Click(S + "SkillLearnPanel/LearnBtn");
			Assert.Equal("CG_WarPetSkillLevelUp {\"Guid\":7000002,\"SkillId\":101,\"Component\":0}", World.Sent("CG_WarPetSkillLevelUp"));
			Assert.True(World.RunUntil(() => World.Label(S + "SkillPanel/Skill0/Level") == "[DCE3EC]Lv.1"));
			World.Click(S + "Right/ShowSkillBtn");
			Assert.Equal("对敌人造成30%的伤害", World.Label(S + "SkillShowPanel/Desc2"));
		}
		finally
		{
			World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_WarPetSkillForget {\"Guid\":7000002,\"SkillId\":101}");
		}
	}

	// 火灵狐 at its top level (60): the list's hide-max-level button hides it, and pressing it again shows it.
	[Fact]
	public void TheHideButtonHidesAPetAtItsTopLevel()
	{
		World.Enter();
		World.Send("GC_WarPetCulture {\"Guid\":7000001,\"Level\":60,\"CurrIntegral\":600}");
		World.Click("UI_MainUI/Bottom/SkillUI/SkillPanel/SkillPanel/layermask/ExtraSkill/WarPetSkill/AddIcon");
		World.WaitUI(UIInfo.CombatPetUI);
		try
		{
			Assert.True(World.RunUntil(() => World.Find(S + "Left/ScrollView/Grid/7000001") != null));
			World.Click(S + "Left/HideBtn");
			Assert.Null(World.Find(S + "Left/ScrollView/Grid/7000001"));
			Assert.NotNull(World.Find(S + "Left/ScrollView/Grid/7000002"));
			World.Click(S + "Left/HideBtn");
			Assert.NotNull(World.Find(S + "Left/ScrollView/Grid/7000001"));
		}
		finally
		{
			PlayerPreferenceData.StarSoulHideMaxLevel = false;
			World.Click("CombatPetUI/UICommonTitle/Close");
			World.Send("GC_WarPetCulture {\"Guid\":7000001,\"Level\":1,\"CurrIntegral\":600}");
		}
	}
}
