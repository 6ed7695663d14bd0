using System;
using Xunit;

// War pets: the skill bar's war-pet skill (function eFO_WarPet) sends CG_UseWarPetSkill; the server's
// GC_UseWarPetSkill gives the cooldown's end, which the button shows; a click while it cools shows its tip.
// The server's stand-in keeps no clock, so the test gives the cooldown's end as its stdin would.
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
}
